using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An export of a grid's rows run in steps on the grid's thread while the user goes on working:
	/// it waits while another export runs, prepares (takes the rows, through the expanded and
	/// collapsed child bands, less the filtered-out rows), begins, hands the exporter the rows a few
	/// at a time, and ends, or stops at the step after <see cref="Cancel"/>.
	/// </summary>
	internal class AsyncExportOperation
	{
		/// <summary>The rows handed to the exporter in one step.</summary>
		internal const int RowsPerStep = 50;

		private UltraGrid grid;
		private string exportDocumentType;
		private Action<UltraGridRow> exportRow;
		private Action endExport;
		private AsyncExportPhase phase = AsyncExportPhase.Pending;
		private ArrayList rows;
		private int rowCount;
		private bool cancelPending;

		/// <summary>Creates the export of the grid's rows; each row goes to exportRow, and endExport (may be null) ends the document.</summary>
		internal AsyncExportOperation( UltraGrid grid, string exportDocumentType, Action<UltraGridRow> exportRow, Action endExport )
		{
			this.grid = grid;
			this.exportDocumentType = exportDocumentType;
			this.exportRow = exportRow;
			this.endExport = endExport;
		}

		/// <summary>The grid exported.</summary>
		internal UltraGrid Grid { get { return this.grid; } }

		/// <summary>The kind of document written (e.g. "Excel"), as the status shows it.</summary>
		internal string ExportDocumentType { get { return this.exportDocumentType; } }

		/// <summary>The step the export is at.</summary>
		internal AsyncExportPhase CurrentAsyncExportPhase { get { return this.phase; } }

		/// <summary>The rows exported so far.</summary>
		internal int RowCount { get { return this.rowCount; } }

		/// <summary>Whether the export has ended (completed or cancelled).</summary>
		internal bool IsFinished
		{
			get { return AsyncExportPhase.Completed == this.phase || AsyncExportPhase.Cancelled == this.phase; }
		}

		/// <summary>Stops the export: a waiting export at once, a running one before its next step.</summary>
		internal void Cancel()
		{
			if ( this.IsFinished )
				return;
			if ( AsyncExportPhase.Pending == this.phase )
				this.phase = AsyncExportPhase.Cancelled;
			else
				this.cancelPending = true;
			AsynchronousExportManager.OnStatusChanged( this );
		}

		/// <summary>Runs the export's next step; false once it has ended.</summary>
		internal bool ProcessStep()
		{
			if ( this.IsFinished )
				return false;
			if ( this.cancelPending || this.grid.IsDisposed )
			{
				this.phase = AsyncExportPhase.Cancelled;
				return false;
			}

			switch ( this.phase )
			{
				case AsyncExportPhase.Pending:
					this.phase = AsyncExportPhase.PrepareForExport;
					break;
				case AsyncExportPhase.PrepareForExport:
					// A cell in edit mode writes its text first, so the export has the value shown.
					this.grid.ExitEditMode( true );
					this.rows = new ArrayList();
					AddRows( this.rows, this.grid.Rows );
					this.phase = AsyncExportPhase.AutoSizeColumns;
					break;
				case AsyncExportPhase.AutoSizeColumns:
					// The document takes the grid's column widths as they are.
					this.phase = AsyncExportPhase.BeginExport;
					break;
				case AsyncExportPhase.BeginExport:
					this.phase = AsyncExportPhase.ProcessRows;
					break;
				case AsyncExportPhase.ProcessRows:
					int end = Math.Min( this.rows.Count, this.rowCount + RowsPerStep );
					for ( ; this.rowCount < end; this.rowCount++ )
						this.exportRow( (UltraGridRow)this.rows[ this.rowCount ] );
					if ( this.rowCount >= this.rows.Count )
						this.phase = AsyncExportPhase.EndExport;
					break;
				case AsyncExportPhase.EndExport:
					if ( null != this.endExport )
						this.endExport();
					this.phase = AsyncExportPhase.Completed;
					break;
			}
			return !this.IsFinished;
		}

		/// <summary>Adds the rows that pass the filters, each followed by its child bands' rows.</summary>
		private static void AddRows( ArrayList list, RowsCollection rows )
		{
			foreach ( UltraGridRow row in rows )
			{
				if ( row.IsFilteredOut )
					continue;
				list.Add( row );
				foreach ( UltraGridBand childBand in row.Band.ChildBands )
				{
					if ( !childBand.Hidden )
						AddRows( list, row.GetChildRows( childBand ) );
				}
			}
		}

		/// <summary>The steps of an export.</summary>
		internal enum AsyncExportPhase
		{
			/// <summary>Waiting for another export to end.</summary>
			Pending,
			/// <summary>Taking the rows to export.</summary>
			PrepareForExport,
			/// <summary>Sizing the document's columns.</summary>
			AutoSizeColumns,
			/// <summary>Beginning the document.</summary>
			BeginExport,
			/// <summary>Handing the rows to the exporter.</summary>
			ProcessRows,
			/// <summary>Ending the document.</summary>
			EndExport,
			/// <summary>Every row was exported.</summary>
			Completed,
			/// <summary>Stopped by <see cref="Cancel"/>.</summary>
			Cancelled,
		}
	}

	public partial class UltraGridLayout
	{
		private Image asyncExportCompleteImage;
		private bool allowCancelAsyncExport = true;

		/// <summary>The image the export status shows when an asynchronous export has ended; null for the check mark.</summary>
		[DefaultValue( null )]
		public Image AsyncExportCompleteImage
		{
			get { return this.asyncExportCompleteImage; }
			set { this.asyncExportCompleteImage = value; }
		}

		/// <summary>Whether the export status over the grid shows a button that cancels the export.</summary>
		[DefaultValue( true )]
		public bool AllowCancelAsyncExport
		{
			get { return this.allowCancelAsyncExport; }
			set { this.allowCancelAsyncExport = value; }
		}
	}
}
