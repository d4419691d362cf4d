using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// This class defines the column bindings that map columns in the SeriesDataTable to series properties.
	/// </summary>
	public class NumericTimeSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public NumericTimeSeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public NumericTimeSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructor

		#region Properties

		#region ValueColumn

		/// <summary>
		/// Null until assigned; no DefaultValue attribute is declared for this property.
		/// </summary>
		private string _ValueColumn;
		/// <summary>
		/// Identifies the name of the datatable column holding the percentage value series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]		
		public string ValueColumn 
		{
			get
			{
				return this._ValueColumn;
			}
			set
			{
				this._ValueColumn = value;
			}
		}

		#endregion ValueColumn

		#region TimeValueColumn

		/// <summary>
		/// Null until assigned; no DefaultValue attribute is declared for this property.
		/// </summary>
		private string _TimeValueColumn;
		/// <summary>
		/// Identifies the name of the datatable column holding the time value series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]		
		public string TimeValueColumn 
		{
			get
			{
				return this._TimeValueColumn;
			}		
			set
			{
				// Stored as given with no check that the column exists or holds date values.
				this._TimeValueColumn = value;
			}
		}
		#endregion TimeValueColumn

		#endregion Properties	
	}

}
