namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.ComponentModel;
	using Infragistics.UltraChart.Resources;
	
	/// <summary>
	/// Provides access to data bound data for Gantt charts.
	/// </summary>
    public class GanttSeriesDataAppearance : SeriesDataAppearance
	{
		#region Private Variables 

		/// <summary>
		/// These column names start as null, unlike the "" defaults in the four-dimensional
		/// settings, so readers must handle null.
		/// </summary>
		private string _StartTimeColumn;
		private string _EndTimeColumn;
		private string _TimeEntryIDColumn;
		private string _LinkToIDColumn;
		private string _PercentCompleteColumn;
		private string _OwnerColumn;
		#endregion //Private Variables 



		/// <summary>
		/// Constructor
		/// </summary>
		public GanttSeriesDataAppearance() : this( null )
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public GanttSeriesDataAppearance( IChartComponent chartComponent ) : base( chartComponent )
		{}










		#region StartTimeColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve start time values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string StartTimeColumn
		{
			// This is null until it is set; the getter does not substitute a default.
			get
			{
				return this._StartTimeColumn;
			}
			// Stored as given; the column type is not checked here.
			set
			{
				this._StartTimeColumn = value;
			}
		}
		#endregion  //StartTimeColumn



		#region EndTimeColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve end time values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string EndTimeColumn
		{
			// This is null until it is set.
			get
			{
				return this._EndTimeColumn;
			}
			// Stored as given; no ordering against the start column is enforced here.
			set
			{
				this._EndTimeColumn = value;
			}
		}
		#endregion  //EndTimeColumn



		#region TimeEntryIDColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve ID values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string TimeEntryIDColumn
		{
			// This is null until it is set.
			get
			{
				return this._TimeEntryIDColumn;
			}
			// Stored as given.
			set
			{
				this._TimeEntryIDColumn = value;
			}
		}
		#endregion  //TimeEntryIDColumn



		#region LinkToIDColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve LinkTo values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string LinkToIDColumn
		{
			// This is null until it is set.
			get
			{
				return this._LinkToIDColumn;
			}
			// Stored as given; the name is not checked against TimeEntryIDColumn.
			set
			{
				this._LinkToIDColumn = value;
			}
		}
		#endregion  //LinkToIDColumn



		#region PercentCompleteColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve percent complete values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string PercentCompleteColumn
		{
			// This is null until it is set.
			get
			{
				return this._PercentCompleteColumn;
			}
			// Stored as given; no range of values is enforced here.
			set
			{
				this._PercentCompleteColumn = value;
			}
		}
		#endregion  //PercentCompleteColumn



		#region OwnerColumn

		/// <summary>
		/// Gets or sets the column name from which to retrieve owner values.
		/// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string OwnerColumn
		{
			// This is null until it is set.
			get
			{
				return this._OwnerColumn;
			}
			// Stored as given.
			set
			{
				this._OwnerColumn = value;
			}
		}
		#endregion  //OwnerColumn
	}
}
