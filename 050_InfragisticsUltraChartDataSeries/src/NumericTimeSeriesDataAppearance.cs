namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.ComponentModel;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	
	/// <summary>
	/// Provides access to data bound data of chart data types that use a numeric value and a datetime value.
	/// </summary>
    public class NumericTimeSeriesDataAppearance : SeriesDataAppearance
	{
		#region Private Variables
		/// <summary>
		/// Both column names start as null.
		/// </summary>
		private string _ValueColumn;
		/// <summary>
		/// Holds the name of the time column; it is set apart from the value column and is not
		/// checked against it.
		/// </summary>
		private string _TimeValueColumn;
		#endregion //Private Variables



		/// <summary>
		/// Constructor
		/// </summary>
		public NumericTimeSeriesDataAppearance() : this( null )
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public NumericTimeSeriesDataAppearance( IChartComponent chartComponent ) : base( chartComponent )
		{  }
		








		#region ValueColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve values.
		/// </summary>          
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueColumn
		{
			// This may return null when no column is bound.
			get
			{
				return this._ValueColumn;
			}
			// Stored as given.
			set
			{
				this._ValueColumn = value;
			}
		}
		#endregion  //ValueColumn



		#region TimeValueColumn

		/// <summary>
		/// Gets or sets the column from which to retrieve time values
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string TimeValueColumn
		{
			// This may return null when no time column is bound.
			get
			{
				return this._TimeValueColumn;
			}
			// Stored as given.
			set
			{
				this._TimeValueColumn = value;
			}
		}
		#endregion  //TimeValueColumn
	}
}
