using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Runs the grids' asynchronous exports one at a time, a step per tick of its timer, and shows
	/// each one's status over its grid in an <see cref="AsyncExportStatusDisplay"/> (whose cancel
	/// button cancels it); an ended export's status stays a moment and is then taken away.
	/// </summary>
	internal static class AsynchronousExportManager
	{
		/// <summary>How long an ended export's status stays over its grid.</summary>
		internal const int FinishedStatusMilliseconds = 1500;

		private static readonly List<AsyncExportOperation> operations = new List<AsyncExportOperation>();
		private static readonly Dictionary<AsyncExportOperation, DateTime> finishedAt = new Dictionary<AsyncExportOperation, DateTime>();
		private static readonly List<AsyncExportStatusDisplay> statusControls = new List<AsyncExportStatusDisplay>();
		private static Timer timer;

		/// <summary>
		/// Starts an export of the grid's rows (each row to exportRow, then endExport), after the
		/// exports started before it, with its status shown over the grid.
		/// </summary>
		internal static AsyncExportOperation BeginExport( UltraGrid grid, string exportDocumentType, Action<UltraGridRow> exportRow, Action endExport )
		{
			AsyncExportOperation operation = new AsyncExportOperation( grid, exportDocumentType, exportRow, endExport );
			operations.Add( operation );

			AsyncExportStatusDisplay display = FindStatusControl( grid );
			if ( null == display )
			{
				display = new AsyncExportStatusDisplay();
				// The grid is set first: the display lays out its panel for the grid's DPI when it is added.
				display.Grid = grid;
				display.Bounds = grid.ClientRectangle;
				display.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				grid.Controls.Add( display );
				display.BringToFront();
			}

			OnStatusChanged( operation );

			if ( null == timer )
			{
				timer = new Timer();
				timer.Interval = 20;
				timer.Tick += OnTimerTick;
			}
			timer.Enabled = true;
			return operation;
		}

		/// <summary>Registers a status display: it shows the exports of its grid.</summary>
		internal static void AddExportStatusControl( AsyncExportStatusDisplay display )
		{
			if ( !statusControls.Contains( display ) )
				statusControls.Add( display );
		}

		/// <summary>Unregisters a status display.</summary>
		internal static void RemoveExportStatusControl( AsyncExportStatusDisplay display )
		{
			statusControls.Remove( display );
		}

		/// <summary>The grid's export that has not ended (the first started), else null.</summary>
		internal static AsyncExportOperation FindExportOperation( UltraGrid grid )
		{
			foreach ( AsyncExportOperation operation in operations )
			{
				if ( operation.Grid == grid && !operation.IsFinished )
					return operation;
			}
			return null;
		}

		/// <summary>The operation's grid's status displays show its phase and row count.</summary>
		internal static void OnStatusChanged( AsyncExportOperation operation )
		{
			// An ended export's grid shows the next export of the grid when there is one.
			AsyncExportOperation shown = operation.IsFinished ? FindExportOperation( operation.Grid ) : null;
			if ( null == shown )
				shown = operation;

			foreach ( AsyncExportStatusDisplay display in statusControls.ToArray() )
			{
				if ( display.Grid != operation.Grid )
					continue;
				display.ExportDocumentType = shown.ExportDocumentType;
				display.UpdateStatus( shown );
			}
		}

		private static AsyncExportStatusDisplay FindStatusControl( UltraGrid grid )
		{
			foreach ( AsyncExportStatusDisplay display in statusControls )
			{
				if ( display.Grid == grid )
					return display;
			}
			return null;
		}

		private static void OnTimerTick( object sender, EventArgs e )
		{
			// The first export not ended runs a step; the others wait.
			foreach ( AsyncExportOperation operation in operations )
			{
				if ( operation.IsFinished )
					continue;
				operation.ProcessStep();
				OnStatusChanged( operation );
				break;
			}

			DateTime now = DateTime.Now;
			foreach ( AsyncExportOperation operation in operations.ToArray() )
			{
				if ( !operation.IsFinished )
					continue;
				if ( !finishedAt.ContainsKey( operation ) )
					finishedAt[ operation ] = now;
				else if ( ( now - finishedAt[ operation ] ).TotalMilliseconds >= FinishedStatusMilliseconds )
				{
					operations.Remove( operation );
					finishedAt.Remove( operation );
					if ( null == FindExportOperation( operation.Grid ) )
						RemoveStatusControls( operation.Grid );
				}
			}

			if ( 0 == operations.Count )
				timer.Enabled = false;
		}

		private static void RemoveStatusControls( UltraGrid grid )
		{
			AsyncExportStatusDisplay display;
			while ( null != ( display = FindStatusControl( grid ) ) )
			{
				// Clearing the grid unregisters the display.
				display.Grid = null;
				if ( null != display.Parent )
					display.Parent.Controls.Remove( display );
				display.Dispose();
			}
		}
	}
}
