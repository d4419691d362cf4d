namespace Infragistics.UltraChart.Data.Series
{
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;


    /// <summary>
    /// A strongly typed collection of XYDataPoints.
    /// </summary>
    public class XYDataPointCollection : Infragistics.UltraChart.Data.Series.DataPointCollection
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public XYDataPointCollection() : this( null )
		{ }

        /// <summary>
        /// Constructor
        /// </summary>
        public XYDataPointCollection( IChartComponent component ) : base( component )
        {}


        #region Subscript

        /// <summary>
        /// Returns or sets a XYDataPoint object that contains a data point element
        /// </summary>
        /// <param name="index">The zero-based index of the element retrieved. Value can be from 0 to list count - 1</param>
        /// <returns></returns>
        public XYDataPoint this[int index]
        {
            // An item of another type reads back as null instead of throwing.
            get { return this.List[index] as XYDataPoint; }
            // Setting by index bypasses Add and AddPoint.
            set { this.List[index] = value; }
        }
        #endregion //Subscript

        #region Add

        /// <summary>
        /// Adds a DataPoint object to collection
        /// </summary>
        /// <param name="point">A DataPoint object containing an appearance element to add to the collection.</param>
        /// <returns></returns>
        public new int Add(XYDataPoint point)
        {
            // Typed adds share the base AddPoint entry path.
            return this.AddPoint(point);
        }
        #endregion //Add

        #region Clone

        /// <summary>
        /// Clones this collection
        /// </summary>
        protected override Infragistics.UltraChart.Data.Series.DataPointCollection OnClone()
        {
            // The base clone hook returns the typed deep copy.
            return this.Clone();
        }

        /// <summary>
        /// Clones this collection
        /// </summary>
        public new XYDataPointCollection Clone()
        {
            // The copy starts with no chart component.
            XYDataPointCollection items = new XYDataPointCollection();

            for (int i = 0; i < this.Count; i++)
                items.Add(this[i].Clone());

            return items;
        }
        #endregion //Clone

        #region OnAddNew

        /// <summary>
        /// Defines logic executing when a new item is added to a collection
        /// </summary>
        protected override object OnAddNew()
        {
            // The index returned by Add is used to fetch the point that was just added.
            return this[this.Add(new XYDataPoint())];
        }
        #endregion //OnAddNew


    }
}
