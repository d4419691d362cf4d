using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The element of a floating toolbar's window: its border and caption area (the toolbar's
	/// dock area fills the rest as a child control).
	/// </summary>
	public class FloatingToolbarUIElement : ControlUIElementBase
	{
		private readonly FloatingToolbarWindowBase window;

		public FloatingToolbarUIElement( FloatingToolbarWindowBase window )
			: base( window, null, ProcessEvent.MouseDown | ProcessEvent.MouseMove | ProcessEvent.MouseUp | ProcessEvent.MouseEnter | ProcessEvent.MouseLeave | ProcessEvent.DoubleClick | ProcessEvent.Resize )
		{
			this.window = window;
		}

		public FloatingToolbarWindowBase Window
		{
			get { return this.window; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;
			if ( !this.window.Toolbar.ShowFloatingWindowCaption )
				return;

			FloatingToolbarCaptionAreaUIElement caption = (FloatingToolbarCaptionAreaUIElement)UIElement.ExtractExistingElement( old, typeof( FloatingToolbarCaptionAreaUIElement ), true ) ?? new FloatingToolbarCaptionAreaUIElement( this );
			Rectangle rect = this.Rect;
			caption.Rect = new Rectangle( rect.X + 2, rect.Y + 2, rect.Width - 4, this.window.ToolbarsManager.FloatingToolbarCaptionHeight );
			this.ChildElements.Add( caption );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			ControlPaint.DrawBorder3D( drawParams.Graphics, this.Rect, Border3DStyle.Raised );
		}

		protected override void OnMouseEnter()
		{
			this.window.OnControlElementMouseEnter();
		}

		protected override void OnMouseLeave()
		{
			this.window.OnControlElementMouseLeave();
		}
	}

	/// <summary>
	/// The caption of a floating toolbar: its text and close button. Dragging it moves the
	/// window, and letting go over an edge of the manager's container docks the toolbar there; a
	/// double click docks the toolbar back where it was docked last.
	/// </summary>
	public class FloatingToolbarCaptionAreaUIElement : UIElement
	{
		private Point dragOffset;
		private bool dragging;

		public FloatingToolbarCaptionAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		private FloatingToolbarWindowBase Window
		{
			get { return ( (FloatingToolbarUIElement)this.Parent ).Window; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ActiveCaption;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ActiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.Rect;
			int size = rect.Height - 2;
			FloatingToolbarCloseButtonUIElement close = (FloatingToolbarCloseButtonUIElement)UIElement.ExtractExistingElement( old, typeof( FloatingToolbarCloseButtonUIElement ), true ) ?? new FloatingToolbarCloseButtonUIElement( this );
			close.Rect = new Rectangle( rect.Right - size - 1, rect.Y + 1, size, size );
			this.ChildElements.Add( close );

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( old, typeof( TextUIElement ), true ) ?? new TextUIElement( this, string.Empty );
			text.Text = this.Window.Toolbar.Text;
			text.Rect = new Rectangle( rect.X + 2, rect.Y, rect.Width - size - 4, rect.Height );
			this.ChildElements.Add( text );
		}

		/// <summary>Starts moving the window.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.dragging = true;
			this.dragOffset = e.Location;
			this.Window.ToolbarsManager.FloatingWindowBeingDragged = this.Window;
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Moves the window with the mouse.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( !this.dragging )
				return;

			Point location = this.Window.Location;
			this.Window.Location = new Point( location.X + e.X - this.dragOffset.X, location.Y + e.Y - this.dragOffset.Y );
		}

		/// <summary>Lets the window go: over an edge of the container the toolbar docks there.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.dragging )
				return false;

			this.dragging = false;
			FloatingToolbarWindowBase window = this.Window;
			UltraToolbarsManager manager = window.ToolbarsManager;
			manager.FloatingWindowBeingDragged = null;
			Point screenPoint = window.PointToScreen( e.Location );
			if ( manager.GetDockedPositionAt( screenPoint ) != DockedPosition.Floating )
				manager.MoveToolbar( window.Toolbar, screenPoint );
			return true;
		}

		/// <summary>Docks the toolbar back at the edge it was docked at last.</summary>
		internal void ProcessDoubleClick()
		{
			UltraToolbar toolbar = this.Window.Toolbar;
			toolbar.DockedPosition = toolbar.LastDockedPosition;
		}

		protected override void OnDoubleClick( bool adjustableArea )
		{
			this.ProcessDoubleClick();
		}
	}

	/// <summary>The close button of a floating toolbar's caption: it hides the toolbar.</summary>
	public class FloatingToolbarCloseButtonUIElement : ButtonUIElementBase
	{
		public FloatingToolbarCloseButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		protected internal override void OnClick()
		{
			FloatingToolbarUIElement element = (FloatingToolbarUIElement)this.Parent.Parent;
			element.Window.Toolbar.Visible = false;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			rect.Inflate( -4, -4 );
			using ( Pen pen = new Pen( SystemColors.ActiveCaptionText, 2 ) )
			{
				drawParams.Graphics.DrawLine( pen, rect.Left, rect.Top, rect.Right, rect.Bottom );
				drawParams.Graphics.DrawLine( pen, rect.Left, rect.Bottom, rect.Right, rect.Top );
			}
		}
	}

	/// <summary>
	/// The button at the end of a toolbar that drops down its tools to show or hide; the
	/// toolbars here show no such button.
	/// </summary>
	public class QuickCustomizeToolUIElement : ButtonUIElementBase
	{
		public QuickCustomizeToolUIElement( UIElement parent ) : base( parent )
		{
		}
	}

	/// <summary>A toolbar in a task pane: a header toolbar over a content control.</summary>
	public class UltraTaskPaneToolbar : UltraToolbar
	{
		private bool wasEnterInvokedForContentControl;

		public UltraTaskPaneToolbar( string key ) : base( key )
		{
		}

		/// <summary>True when focus went into the content control before the pane's window was activated.</summary>
		internal bool WasEnterInvokedForContentControl
		{
			get { return this.wasEnterInvokedForContentControl; }
			set { this.wasEnterInvokedForContentControl = value; }
		}

		/// <summary>The toolbar at the top of the pane: the pane itself.</summary>
		internal UltraToolbar HeaderToolbar
		{
			get { return this; }
		}
	}
}
