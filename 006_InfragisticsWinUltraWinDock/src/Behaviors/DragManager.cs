using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock.Behaviors
{
	/// <summary>
	/// Runs the drag of a pane by its caption: a mouse down makes the drag pending, moving past the
	/// system drag size starts it (the docking indicators show), and the mouse up drops the pane
	/// where the mouse is (docked at the side of the indicator it is over, else floating there).
	/// Escape or losing the focus cancels it.
	/// </summary>
	internal class DragManager
	{
		private UltraDockManager manager;
		private DockableControlPane pane;
		private DockControlBase source;
		private Point mouseDownPoint;
		private Point dragPoint;
		private bool isDragPending;
		private bool isDragging;
		private bool useReversibleFrame;

		internal DragManager( UltraDockManager manager, DockableControlPane pane, DockControlBase source, Point mouseDownScreenPoint )
		{
			this.manager = manager;
			this.pane = pane;
			this.source = source;
			this.mouseDownPoint = mouseDownScreenPoint;
		}

		internal bool IsDragPending
		{
			get { return this.isDragPending; }
		}

		internal bool IsDragging
		{
			get { return this.isDragging; }
		}

		internal DockableControlPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>True when the drag shows a frame drawn over the screen instead of the docking indicators.</summary>
		internal bool UseReversibleFrame
		{
			get { return this.useReversibleFrame; }
			set { this.useReversibleFrame = value; }
		}

		/// <summary>Makes the drag pending on the source control; false when the control could not take it.</summary>
		internal bool Start()
		{
			if ( !this.source.PotentialStartDrag( this, true ) )
				return false;

			this.isDragPending = true;
			return true;
		}

		internal void MouseDown( MouseEventArgs e )
		{
		}

		internal void MouseMove( MouseEventArgs e )
		{
			Point screenPoint = this.source.PointToScreen( e.Location );

			if ( this.isDragPending )
			{
				Size dragSize = SystemInformation.DragSize;
				Rectangle noDragRect = new Rectangle( this.mouseDownPoint.X - dragSize.Width / 2, this.mouseDownPoint.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height );

				if ( noDragRect.Contains( screenPoint ) )
					return;

				this.isDragPending = false;
				this.isDragging = true;
				this.source.StartDrag();
			}

			if ( this.isDragging )
			{
				this.dragPoint = screenPoint;
				this.manager.OnPaneDragMove( this.pane, screenPoint );
			}
		}

		internal void MouseUp( MouseEventArgs e )
		{
			// The drop is where the last move put the pointer: Mono can give a mouse up released
			// left of the window that has the mouse captured as y = -1.
			Point screenPoint = this.dragPoint;
			bool drop = this.isDragging;
			DockedLocation location = drop ? this.manager.GetDropLocation( screenPoint ) : DockedLocation.Floating;

			this.End();

			if ( drop )
				this.manager.DropPane( this.pane, location, screenPoint, this.mouseDownPoint );
		}

		internal void Click()
		{
		}

		internal void KeyDown( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Escape )
			{
				this.CancelDrag( true );
				e.Handled = true;
			}
		}

		internal void KeyUp( KeyEventArgs e )
		{
		}

		/// <summary>Losing the focus cancels the drag, unless the docking indicators being shown took it.</summary>
		internal void LostFocus( EventArgs e )
		{
			DockingIndicatorManager indicators = this.manager.DockingIndicatorManager;
			if ( null != indicators && indicators.IsShowing )
				return;

			this.CancelDrag( false );
		}

		/// <summary>Ends the drag without dropping the pane.</summary>
		internal void CancelDrag( bool hasFocus )
		{
			this.End();
		}

		private void End()
		{
			bool wasActive = this.isDragPending || this.isDragging;

			this.isDragPending = false;
			this.isDragging = false;

			if ( wasActive )
			{
				this.source.EndDrag();
				this.manager.OnPaneDragEnded( this );
			}
		}
	}
}
