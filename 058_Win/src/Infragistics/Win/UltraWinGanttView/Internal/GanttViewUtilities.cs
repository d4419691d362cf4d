namespace Infragistics.Win.UltraWinGanttView.Internal
{
	using Infragistics.Win.UltraWinGanttView.Grid;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinSchedule;

	/// <summary>
	/// Helpers of the Gantt view and its task dialog.
	/// </summary>
	internal static class GanttViewUtilities
	{
		/// <summary>The key of the grid column showing the task field.</summary>
		internal static string ColumnKeyFromTaskField( TaskField field )
		{
			return field.ToString( );
		}

		/// <summary>The grid's column showing the task field, or null when the grid has none (no rows bound yet).</summary>
		internal static UltraGridColumn ColumnFromTaskField( GanttViewGrid grid, TaskField field )
		{
			if ( null == grid || grid.DisplayLayout.Bands.Count == 0 )
				return null;

			ColumnsCollection columns = grid.DisplayLayout.Bands[ 0 ].Columns;
			string key = ColumnKeyFromTaskField( field );
			return columns.Exists( key ) ? columns[ key ] : null;
		}
	}
}
