namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Used for serializing a type of a category angle axis.
    /// </summary>
    public class CategoryAngleAxisModel : CategoryAxisBaseModel
    {
        #region Properties

        #region Public

        /// <summary>
        /// Gets or sets the position of the first angle item.
        /// </summary>
        /// <remarks>Use StartAngleOffset to specify the position of the first angle item, measured from the Top of
        /// the radial plot area, in degrees. Automatically calculated by default. 
        /// </remarks>
        public double? StartAngleOffset
        {
            get
            {
                return (double?)this.GetDouble("startAngleOffset");
            }
            set
            {
                this.SetDouble("startAngleOffset", value);
            }
        }

		/// <summary>
		/// Gets or sets a value that determines the distance between ticks.
		/// </summary>
		public double? Interval
		{
			get
			{
				return this.GetDouble("interval");
			}
			set
			{
				this.SetDouble("interval", value);
			}
		}
        #endregion
        #endregion
    }
}
