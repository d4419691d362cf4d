using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The control a <see cref="DockAreaPane"/> is shown in: docked to its side of the host (or
	/// filling a floating window), with the windows of its pinned panes side by side and, when
	/// docked, a splitter bar on its inner edge that resizes it.
	/// </summary>
	[ToolboxItem( false )]
	public class WindowDockingArea : DockControlBase, IDockingArea
	{
		private DockAreaPane dockAreaPane;
		private WindowDockingAreaUIElement controlElement;

		internal WindowDockingArea( DockAreaPane dockAreaPane, UltraDockManager manager )
		{
			this.dockAreaPane = dockAreaPane;
			this.Owner = manager;
		}

		/// <summary>
		/// Initializes an area control that a form's designer code makes and places (its dock side,
		/// size and pane windows); its manager (the Owner set next) takes it for the dock area whose
		/// panes it holds, or for one docked at its side, when its initialization ends.
		/// </summary>
		public WindowDockingArea()
		{
		}

		/// <summary>The area shown.</summary>
		public DockAreaPane DockAreaPane
		{
			get { return this.dockAreaPane; }
		}

		internal void SetDockAreaPane( DockAreaPane area )
		{
			this.dockAreaPane = area;
		}

		/// <summary>The main element of the control, which lays out and draws it.</summary>
		[Browsable( false )]
		public ControlUIElementBase MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		internal UltraDockManager Manager
		{
			get { return this.Owner as UltraDockManager; }
		}

		/// <summary>The main element of the area.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new WindowDockingAreaUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>True once the main element was made.</summary>
		protected internal override bool HasControlUIElement
		{
			get { return null != this.controlElement; }
		}

		internal bool IsVertical
		{
			get { return this.Dock == DockStyle.Left || this.Dock == DockStyle.Right; }
		}

		/// <summary>The width of the splitter bar; none in a floating window.</summary>
		internal int SplitterWidth
		{
			get
			{
				if ( null == this.dockAreaPane || this.dockAreaPane.DockedLocation == DockedLocation.Floating || null == this.Manager )
					return 0;

				return this.Manager.SplitterBarWidthResolved;
			}
		}

		/// <summary>The splitter bar on the side facing the host's middle.</summary>
		internal Rectangle SplitterRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				int width = this.SplitterWidth;
				switch ( this.Dock )
				{
					case DockStyle.Left: return new Rectangle( rect.Right - width, rect.Y, width, rect.Height );
					case DockStyle.Right: return new Rectangle( rect.X, rect.Y, width, rect.Height );
					case DockStyle.Top: return new Rectangle( rect.X, rect.Bottom - width, rect.Width, width );
					case DockStyle.Bottom: return new Rectangle( rect.X, rect.Y, rect.Width, width );
					default: return Rectangle.Empty;
				}
			}
		}

		/// <summary>The part of the area the pane windows take.</summary>
		internal Rectangle PanesRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				int width = this.SplitterWidth;
				switch ( this.Dock )
				{
					case DockStyle.Left: rect.Width -= width; break;
					case DockStyle.Right: rect.X += width; rect.Width -= width; break;
					case DockStyle.Top: rect.Height -= width; break;
					case DockStyle.Bottom: rect.Y += width; rect.Height -= width; break;
				}
				return rect;
			}
		}

		/// <summary>
		/// Lays the pane windows out side by side: one above the other in a left or right area (and
		/// when floating), one beside the other in a top or bottom area, sharing the length evenly.
		/// </summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );

			Rectangle rect = this.PanesRect;
			int count = 0;
			foreach ( Control child in this.Controls )
			{
				if ( child is DockableWindow && child.Visible )
					count++;
			}

			if ( count == 0 || null == this.dockAreaPane )
				return;

			bool stackVertically = this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom;
			int length = stackVertically ? rect.Height : rect.Width;
			int offset = 0;
			int index = 0;

			foreach ( DockableControlPane pane in this.dockAreaPane.PinnedVisiblePanes )
			{
				DockableWindow window = pane.DockableWindow;
				if ( null == window || window.Parent != this )
					continue;

				int size = index == count - 1 ? length - offset : length / count;
				window.Bounds = stackVertically
					? new Rectangle( rect.X, rect.Y + offset, rect.Width, size )
					: new Rectangle( rect.X + offset, rect.Y, size, rect.Height );
				offset += size;
				index++;
			}
		}

		int IDockingArea.PriorityLevel
		{
			get { return Infragistics.Win.UltraWinDock.DockingAreaManager.PRIORITY_LEVEL_DOCKED_WINDOW; }
		}
	}

	/// <summary>
	/// The main element of a <see cref="WindowDockingArea"/>: the area's background and its splitter bar.
	/// </summary>
	public class WindowDockingAreaUIElement : ControlUIElementBase
	{
		private WindowDockingArea area;

		internal WindowDockingAreaUIElement( WindowDockingArea area )
			: base( area, area.Manager, ProcessEvent.MouseDown | ProcessEvent.MouseMove | ProcessEvent.MouseUp | ProcessEvent.MouseLeave | ProcessEvent.Click )
		{
			this.area = area;
		}

		/// <summary>The area.</summary>
		public WindowDockingArea DockingArea
		{
			get { return this.area; }
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle splitter = this.area.SplitterRect;
			if ( splitter.Width > 0 && splitter.Height > 0 )
			{
				SplitterBarUIElement bar = new SplitterBarUIElement( this, this.area );
				bar.Rect = splitter;
				this.ChildElements.Add( bar );
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
	}

	/// <summary>
	/// The splitter bar of a docked area: dragging it changes the area's extent.
	/// </summary>
	public class SplitterBarUIElement : UIElement
	{
		private WindowDockingArea area;
		private Point dragStart;
		private int startExtent;

		internal SplitterBarUIElement( UIElement parent, WindowDockingArea area )
			: base( parent )
		{
			this.area = area;
		}

		public override Cursor Cursor
		{
			get { return this.area.IsVertical ? Cursors.VSplit : Cursors.HSplit; }
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.dragStart = this.area.PointToScreen( e.Location );
			this.startExtent = this.area.DockAreaPane.Extent;
			captureMouseForElement = this;
			return true;
		}

		/// <summary>The area grows by the distance dragged towards the host's middle.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			Point point = this.area.PointToScreen( e.Location );
			int delta;
			switch ( this.area.Dock )
			{
				case DockStyle.Left: delta = point.X - this.dragStart.X; break;
				case DockStyle.Right: delta = this.dragStart.X - point.X; break;
				case DockStyle.Top: delta = point.Y - this.dragStart.Y; break;
				default: delta = this.dragStart.Y - point.Y; break;
			}

			this.area.DockAreaPane.Extent = Math.Max( 20, this.startExtent + delta );
			return true;
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The manager's splitter bar appearance gives the bar's colour, when it sets one.
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			if ( null != this.area.Manager )
				this.area.Manager.MergeSplitterBarAppearance( ref data, ref flags );

			if ( ( flags & AppearancePropFlags.BackColor ) == 0 && !data.BackColor.IsEmpty )
			{
				using ( SolidBrush brush = new SolidBrush( data.BackColor ) )
					drawParams.Graphics.FillRectangle( brush, this.Rect );
				return;
			}

			drawParams.Graphics.FillRectangle( SystemBrushes.Control, this.Rect );
		}
	}
}
