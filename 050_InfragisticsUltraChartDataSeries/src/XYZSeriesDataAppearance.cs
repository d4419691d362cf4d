using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core.Serialization;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Serialization;
using Infragistics.UltraChart.Data.Probes;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Contains data source information for XYZ series.
	/// </summary>
	public class XYZSeriesDataAppearance : SeriesDataAppearance
	{
		#region Fields

		/// <summary>
		/// Holds null until set, and the getter returns it unchanged, so code reading these names
		/// must allow for an unset column.
		/// </summary>
		private string _ValueXColumn;
		private string _ValueYColumn;
		private string _ValueZColumn;

		#endregion // Fields


		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
		public XYZSeriesDataAppearance() : this( null )
		{

		}

        /// <summary>
        /// Constructor
        /// </summary>
		public XYZSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		#endregion // Constructor

		#region ValueXColumn

		/// <summary>
		/// Returns or sets the column that will be used as value column for the X axis for XYZ series.
		/// </summary>
		/// <value>The name of the column that will be used as value column for the X axis for XYZ series.</value>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))] 
		public string ValueXColumn
		{
			// Returns the stored name as set, with no trimming or case change, so it must match
			// the data-source column name as that source compares names.
			get
			{
				return _ValueXColumn;
			}
			set
			{
				// The name is stored exactly as given, with no check that the column exists or is
				// numeric and no change notification, so a bad name is only met when the series is
				// bound to its data source.
				_ValueXColumn = value;				
			}
		}

		#endregion //ValueXColumn

		#region ValueYColumn

		/// <summary>
		/// Returns or sets the column that will be used as value column for the Y axis for XYZ series.
		/// </summary>
		/// <value>The name of the column that will be used as value column for the Y axis for XYZ series.</value>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))] 
		public string ValueYColumn
		{
			get
			{
				return _ValueYColumn;
			}
			set
			{
				// As with the X column, any string, including null or empty, is accepted and kept.
				_ValueYColumn = value;				
			}
		}

		#endregion //ValueYColumn

		#region ValueZColumn

		/// <summary>
		/// Returns or sets the column that will be used as value column for the Z axis for XYZ series.
		/// </summary>
		/// <value>The name of the column that will be used as value column for the Z axis for XYZ series.</value>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))] 
		public string ValueZColumn
		{
			get
			{
				return _ValueZColumn;
			}
			set
			{
				// Same rule as X and Y: no validation here, and the three names may repeat one
				// column.
				_ValueZColumn = value;				
			}
		}

		#endregion //ValueZColumn
	}
}
