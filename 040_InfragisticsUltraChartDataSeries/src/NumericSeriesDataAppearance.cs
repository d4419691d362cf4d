using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Serializer;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// This class defines the column bindings that map columns in the SeriesDataTable to series properties.
	/// </summary>
	public class NumericSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public NumericSeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public NumericSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructors

		#region Properties

		#region ValueColumn
		/// <summary>
		/// Identifies the name of the tree column holding the value data series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string ValueColumn
		{
			// Null by default, matching DefaultValue(null), so an unset column is not serialized.
			get { return this._ValueColumn; }
			set { this._ValueColumn = value; }
		}

		private string _ValueColumn;

		#endregion ValueColumn

		#endregion Properties
	}


}
