using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// This class defines the column bindings that map columns in the SeriesDataTable to series properties.
	/// </summary>
	public class GanttSeriesDataAppearance : SeriesDataAppearance
	{
		#region Member Vars

		/// <summary>
		/// These column names start as null, unlike the other appearances whose columns start
		/// empty; none has a DefaultValue attribute or a ShouldSerialize method here.
		/// </summary>
		private string _StartTimeColumn;
		private string _EndTimeColumn;
		private string _TimeEntryIDColumn;
		private string _LinkToIDColumn;
		private string _PercentCompleteColumn;
		private string _OwnerColumn;

		#endregion Member Vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public GanttSeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public GanttSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructor

		#region Properties

		#region StartTimeColumn

		/// <summary>
		/// Identifies the name of the datatable column holding the start time series
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string StartTimeColumn 
		{
			// Returns null until a column is assigned.
			get
			{
				return this._StartTimeColumn;
			}
			set
			{
				// Stored as given with no check that the column exists or holds date values.
				this._StartTimeColumn = value;
			}
		}

		#endregion StartTimeColumn

		#region EndTimeColumn

		/// <summary>
		/// Identifies the name of the datatable column holding the end time series
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string EndTimeColumn 
		{
			get
			{
				return this._EndTimeColumn;
			}		
			set
			{
				this._EndTimeColumn = value;
			}		
		}

		#endregion EndTimeColumn

		#region TimeEntryIDColumn

		/// <summary>
		/// Identifies the name of the datatable column holding the time entry ID series
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string TimeEntryIDColumn 
		{
			get
			{
				return this._TimeEntryIDColumn;
			}
			set
			{
				// Stored as given with no check that the column exists or holds integers.
				this._TimeEntryIDColumn = value;
			}		
		}

		#endregion TimeEntryIDColumn

		#region LinkToIDColumn

		/// <summary>
		/// Identifies the name of the datatable column holding the link to ID series
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string LinkToIDColumn 
		{
			get
			{
				return this._LinkToIDColumn;
			}		
			set
			{
				this._LinkToIDColumn = value;
			}		
		}

		#endregion LinkToIDColumn

		#region PercentCompleteColumn

		/// <summary>
		/// Identifies the name of the datatable column holding the percent complete series
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string PercentCompleteColumn 
		{
			get
			{
				return this._PercentCompleteColumn;
			}		
			set
			{
				this._PercentCompleteColumn = value;
			}		
		}

		#endregion PercentCompleteColumn

		#region OwnerColumn

		/// <summary>
		/// Identifies the name of the datatable column holding the Owner series
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string OwnerColumn 
		{
			get
			{
				return this._OwnerColumn;
			}		
			set
			{
				// Stored as given; null clears the binding.
				this._OwnerColumn = value;
			}		
		}

		#endregion OwnerColumn

		#endregion Properties
	}

}
