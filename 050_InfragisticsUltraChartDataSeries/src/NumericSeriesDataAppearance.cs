namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.ComponentModel;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Shared.Providers;
	using Infragistics.UltraChart.Resources.Appearance.TypeConverters;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Business;
	using Infragistics.Win.UltraWinChart;
	
	/// <summary>
	/// Data Appearance for a series that displays a numeric value
	/// </summary>
	public class NumericSeriesDataAppearance : SeriesDataAppearance
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NumericSeriesDataAppearance() : this( null )
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public NumericSeriesDataAppearance( IChartComponent chartComponent ) : base( chartComponent )
		{  }
		
		#region Private Variables

		/// <summary>
		/// Starts as null, which matches DefaultValue(null), so an unset column is not serialized.
		/// </summary>
		private string _ValueColumn;

		#endregion //Private Variables

		#region ValueColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue(null)]
        public string ValueColumn
		{
			// This may return null when no column is bound.
			get
			{
				return this._ValueColumn;
			}
			// Stored as given; the name is not checked against the data source here.
			set
			{
				this._ValueColumn = value;
			}
		}
		#endregion  //ValueColumn
	}
}
