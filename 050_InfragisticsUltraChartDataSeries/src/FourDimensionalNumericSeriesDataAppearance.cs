namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.ComponentModel;
	using Infragistics.UltraChart.Resources;



    /// <summary>
    /// Provides access to data bound data for four-dimensional chart types.
    /// </summary>
    public class FourDimensionalNumericSeriesDataAppearance : SeriesDataAppearance
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FourDimensionalNumericSeriesDataAppearance() : this( null )
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="chartComponent"></param>
        public FourDimensionalNumericSeriesDataAppearance( IChartComponent chartComponent ) : base( chartComponent )
        {}

        #region Private Variables
        /// <summary>
        /// Column names start as empty strings, matching DefaultValue(""), so an untouched property
        /// is not serialized.
        /// </summary>
        private string _ValueWColumn = "";
        private string _ValueXColumn = "";
        private string _ValueYColumn = "";
        private string _ValueZColumn = "";
        #endregion //Private Variables


        #region ValueWColumn

        /// <summary>
        /// Gets or sets the column name from which to retrieve W (Weight) values
        /// </summary>
        [ Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ DefaultValue("") ]
        public string ValueWColumn
        {
            // Returns the stored name as is; the name is not checked against the data source here.
            get
            {
                return this._ValueWColumn;
            }
            // Null is accepted and stored; the ShouldSerialize check treats it the same as empty.
            set
            {
                this._ValueWColumn = value;
            }
        }
        /// <summary>
        /// Returns true if this property value has been changed from its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeValueWColumn()
        {
            // Only a non-empty name is persisted; null and "" both count as the default.
            return ( null != this.ValueWColumn && this.ValueWColumn.Length > 0 );
        }
        /// <summary>
        /// Resets this property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetValueWColumn()
        {
            // Resets to "" so the value matches DefaultValue and serialization skips it.
            this.ValueWColumn = "";
        }
        #endregion  //ValueWColumn
        #region ValueXColumn

        /// <summary>
		/// Gets or sets the column name from which to retrieve X values
        /// </summary>
        [ Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ DefaultValue("") ]
        public string ValueXColumn
        {
            // Returns the stored name as is; the name is not checked against the data source here.
            get
            {
                return this._ValueXColumn;
            }
            // Null is accepted; ShouldSerializeValueXColumn treats it as unset.
            set
            {
                this._ValueXColumn = value;
            }
        }
        /// <summary>
        /// Returns true if this property value has been changed from its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeValueXColumn()
        {
            // Only a non-empty name is persisted; null and "" both count as the default.
            return ( null != this.ValueXColumn && this.ValueXColumn.Length > 0 );
        }
        /// <summary>
        /// Resets this property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetValueXColumn()
        {
            // Resets to "" so the value matches DefaultValue.
            this.ValueXColumn = "";
        }
        #endregion  //ValueXColumn
        #region ValueYColumn

        /// <summary>
		/// Gets or sets the column name from which to retrieve Y values
        /// </summary>
        [ Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ DefaultValue("") ]
        public string ValueYColumn
        {
            // Returns the stored name as is; the name is not checked against the data source here.
            get
            {
                return this._ValueYColumn;
            }
            // Null is accepted; ShouldSerializeValueYColumn treats it as unset.
            set
            {
                this._ValueYColumn = value;
            }
        }
        /// <summary>
        /// Returns true if this property value has been changed from its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeValueYColumn()
        {
            // Only a non-empty name is persisted; null and "" both count as the default.
            return ( null != this.ValueYColumn && this.ValueYColumn.Length > 0 );
        }
        /// <summary>
        /// Resets this property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetValueYColumn()
        {
            // Resets to "" so the value matches DefaultValue.
            this.ValueYColumn = "";
        }
        #endregion  //ValueYColumn
        #region ValueZColumn

        /// <summary>
		/// Gets or sets the column name from which to retrieve Z values
        /// </summary>
        [ Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ DefaultValue("") ]
        public string ValueZColumn
        {
            // Returns the stored name as is; the name is not checked against the data source here.
            get
            {
                return this._ValueZColumn;
            }
            // Null is accepted; ShouldSerializeValueZColumn treats it as unset.
            set
            {
                this._ValueZColumn = value;
            }
        }
        /// <summary>
        /// Returns true if this property value has been changed from its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeValueZColumn()
        {
            // Only a non-empty name is persisted; null and "" both count as the default.
            return ( null != this.ValueZColumn && this.ValueZColumn.Length > 0 );
        }
        /// <summary>
        /// Resets this property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetValueZColumn()
        {
            // Resets to "" so the value matches DefaultValue.
            this.ValueZColumn = "";
        }
        #endregion  //ValueZColumn
    }
}
