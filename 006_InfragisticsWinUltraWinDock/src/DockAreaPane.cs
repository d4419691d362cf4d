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
		private Guid dockedBefore = Guid.Empty;
		private Size size;

		/// <summary>Initializes an area at the location given.</summary>
		public DockAreaPane( DockedLocation location )
		{
			this.dockedLocation = location;
		}

		/// <summary>Initializes an area at the location given, with the id a form's designer code or a saved layout knows it by.</summary>
		public DockAreaPane( DockedLocation location, Guid id )
			: this( location )
		{
			this.InternalId = id;
		}

		/// <summary>
		/// The id of the docked area this one docks before: this area takes the edge of the host
		/// first and the other docks inside it. Guid.Empty for none.
		/// </summary>
		public Guid DockedBefore
		{
			get { return this.dockedBefore; }
			set
			{
				this.dockedBefore = value;
				if ( null != this.Manager )
					this.Manager.OnDockedBeforeChanged();
			}
		}

		/// <summary>
		/// The size of the area: of a docked area, its extent across (the width of a left or right
		/// area, the height of a top or bottom one) and its control's length; of a floating one,
		/// its window's size.
		/// </summary>
		public Size Size
		{
			get
			{
				if ( this.dockedLocation == DockedLocation.Floating )
					return this.FloatingSize;

				bool vertical = this.dockedLocation == DockedLocation.DockedLeft || this.dockedLocation == DockedLocation.DockedRight;
				if ( vertical )
					return new Size( this.extent, null != this.dockingArea ? this.dockingArea.Height : this.size.Height );

				return new Size( null != this.dockingArea ? this.dockingArea.Width : this.size.Width, this.extent );
			}
			set
			{
				this.size = value;

				if ( this.dockedLocation == DockedLocation.Floating )
					this.FloatingSize = value;
				else if ( this.dockedLocation == DockedLocation.DockedLeft || this.dockedLocation == DockedLocation.DockedRight )
					this.Extent = value.Width;
				else
					this.Extent = value.Height;
			}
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

				this.extent = this.ClampExtent( Math.Max( 0, value ) );
				if ( null != this.Manager )
					this.Manager.OnDockAreaExtentChanged( this );
			}
		}

		/// <summary>Brings the extent within its panes' limits after one of them changed.</summary>
		internal void ApplyExtentLimits()
		{
			int value = this.ClampExtent( this.extent );
			if ( value == this.extent )
				return;

			this.extent = value;
			if ( null != this.Manager )
				this.Manager.OnDockAreaExtentChanged( this );
		}

		/// <summary>
		/// The extent kept within the minimum and maximum sizes of the area's panes (across the
		/// area: heights of a top or bottom area, widths of a left or right one; 0 sets no limit).
		/// </summary>
		private int ClampExtent( int value )
		{
			bool vertical = this.dockedLocation == DockedLocation.DockedLeft || this.dockedLocation == DockedLocation.DockedRight;
			System.Collections.ArrayList panes = new System.Collections.ArrayList();
			this.GetControlPanes( panes );

			foreach ( DockableControlPane pane in panes )
			{
				int min = vertical ? pane.MinimumSize.Width : pane.MinimumSize.Height;
				int max = vertical ? pane.MaximumSize.Width : pane.MaximumSize.Height;

				if ( max > 0 && value > max )
					value = max;
				if ( min > 0 && value < min )
					value = min;
			}

			return value;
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
