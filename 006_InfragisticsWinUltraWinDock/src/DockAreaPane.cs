using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The outermost group of panes: docked to a side of the host control in a
	/// <see cref="WindowDockingArea"/>, or floating in a <see cref="DockableWindow"/>'s form.
	/// </summary>
	public class DockAreaPane : DockableGroupPane
	{
		/// <summary>The extent of a docked area when none was given.</summary>
		internal const int DefaultExtent = 150;

		private DockedLocation dockedLocation;
		private int extent = DefaultExtent;
		private Point floatingLocation;
		private Size floatingSize = new Size( 200, 200 );
		private WindowDockingArea dockingArea;
		private DockableFloatingForm floatingForm;

		/// <summary>Initializes an area at the location given.</summary>
		public DockAreaPane( DockedLocation location )
		{
			this.dockedLocation = location;
		}

		/// <summary>Where the area is docked, or Floating.</summary>
		public new DockedLocation DockedLocation
		{
			get { return this.dockedLocation; }
		}

		internal void SetDockedLocation( DockedLocation location )
		{
			this.dockedLocation = location;
		}

		/// <summary>The width (left and right) or height (top and bottom) of the docked area.</summary>
		public int Extent
		{
			get { return this.extent; }
			set
			{
				if ( value == this.extent )
					return;

				this.extent = Math.Max( 0, value );
				if ( null != this.Manager )
					this.Manager.OnDockAreaExtentChanged( this );
			}
		}

		/// <summary>The screen location of the floating window.</summary>
		public Point FloatingLocation
		{
			get
			{
				if ( null != this.floatingForm && this.floatingForm.Visible )
					return this.floatingForm.Location;

				return this.floatingLocation;
			}
			set
			{
				this.floatingLocation = value;
				if ( null != this.floatingForm )
					this.floatingForm.Location = value;
			}
		}

		/// <summary>The size of the floating window.</summary>
		public Size FloatingSize
		{
			get
			{
				if ( null != this.floatingForm && this.floatingForm.Visible )
					return this.floatingForm.Size;

				return this.floatingSize;
			}
			set
			{
				this.floatingSize = value;
				if ( null != this.floatingForm )
					this.floatingForm.Size = value;
			}
		}

		/// <summary>The control the area is shown in.</summary>
		internal WindowDockingArea DockingArea
		{
			get { return this.dockingArea; }
			set { this.dockingArea = value; }
		}

		/// <summary>The form of a floating area.</summary>
		internal DockableFloatingForm FloatingForm
		{
			get { return this.floatingForm; }
			set { this.floatingForm = value; }
		}

		/// <summary>The control panes of the area that are shown pinned in it.</summary>
		internal DockableControlPane[] PinnedVisiblePanes
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				this.GetControlPanes( list );

				System.Collections.ArrayList shown = new System.Collections.ArrayList();
				foreach ( DockableControlPane pane in list )
				{
					if ( pane.IsVisible && !pane.IsUnpinned )
						shown.Add( pane );
				}

				return (DockableControlPane[])shown.ToArray( typeof( DockableControlPane ) );
			}
		}
	}
}
