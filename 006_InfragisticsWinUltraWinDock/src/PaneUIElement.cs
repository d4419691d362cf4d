using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A control pane as drawn in its window: a border round the pane and the caption at its top;
	/// the pane's control fills the rest.
	/// </summary>
	public class PaneUIElement : UIElement
	{
		private DockableControlPane pane;

		/// <summary>Creates the element of the pane.</summary>
		public PaneUIElement( UIElement parent, DockableControlPane pane )
			: base( parent )
		{
			this.pane = pane;
		}

		/// <summary>The pane.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>The caption.</summary>
		public PaneCaptionUIElement CaptionElement
		{
			get { return this.ChildElements.Count > 0 ? this.ChildElements[0] as PaneCaptionUIElement : null; }
		}

		/// <summary>Lays the caption out at the top, inside the border.</summary>
		protected override void PositionChildElements()
		{
			PaneCaptionUIElement caption = this.CaptionElement;
			if ( null == caption )
				caption = new PaneCaptionUIElement( this, this.pane );

			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			DockableWindow window = this.Control as DockableWindow;
			int height = null != window ? window.CaptionHeight : Control.DefaultFont.Height + 6;

			if ( height <= 0 )
				return;

			caption.Rect = new Rectangle( rect.X, rect.Y, rect.Width, Math.Min( height, rect.Height ) );
			this.ChildElements.Add( caption );
		}

		/// <summary>Draws the pane (border and caption) into the graphics given, as its window would.</summary>
		public void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			this.VerifyChildElements( true );

			UIElementDrawParams drawParams = new UIElementDrawParams( graphics, this.ControlElement, invalidRectangle, alphaBlendMode );
			this.DrawElement( ref drawParams );
		}

		/// <summary>A one pixel border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>The pane's border is the control dark color.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
				drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
		}
	}

	/// <summary>
	/// The caption of a pane: its text, and the pin and close buttons at the right. Pressing the
	/// left button on it starts a drag of the pane; the active pane's caption is highlighted.
	/// </summary>
	public class PaneCaptionUIElement : UIElement
	{
		private DockableControlPane pane;

		/// <summary>Creates the caption of the pane.</summary>
		public PaneCaptionUIElement( UIElement parent, DockableControlPane pane )
			: base( parent )
		{
			this.pane = pane;
		}

		/// <summary>The pane.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		private bool IsActive
		{
			get { return null != this.pane.Manager && this.pane.Manager.ActivePane == this.pane; }
		}

		/// <summary>The close button, then the pin button, from the right; a floating pane has no pin button.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.Rect;
			int size = Math.Max( 0, rect.Height - 4 );
			int right = rect.Right - 2;

			if ( this.pane.ShowsCloseButton )
			{
				PaneButtonUIElement close = new PaneButtonUIElement( this, this.pane, PaneButton.Close );
				close.Rect = new Rectangle( right - size, rect.Y + 2, size, size );
				this.ChildElements.Add( close );
				right -= size + 2;
			}

			if ( !this.pane.IsFloating )
			{
				PaneButtonUIElement pin = new PaneButtonUIElement( this, this.pane, PaneButton.Pin );
				pin.Rect = new Rectangle( right - size, rect.Y + 2, size, size );
				this.ChildElements.Add( pin );
			}
		}

		/// <summary>The active caption color for the active pane, else the inactive one.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The pane's own caption appearances, then the manager's defaults, come before the system colours.
			this.pane.Settings.MergeCaptionAppearance( this.IsActive, ref appearance, ref requestedProps );
			if ( null != this.pane.Manager && this.pane.Manager.HasDefaultPaneSettings )
				this.pane.Manager.DefaultPaneSettings.MergeCaptionAppearance( this.IsActive, ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = this.IsActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = this.IsActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The pane's text, left aligned, up to the buttons.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			int buttons = this.ChildElements.Count * ( rect.Height - 2 );
			Rectangle textRect = new Rectangle( rect.X + 3, rect.Y, Math.Max( 0, rect.Width - 6 - buttons ), rect.Height );
			ImageAndTextUIElement.DrawText( ref drawParams, this.pane.Text, textRect, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );
		}

		/// <summary>A left button press activates the pane and makes a drag of it pending.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || null == this.pane.Manager )
				return false;

			DockControlBase control = this.Control as DockControlBase;
			if ( null == control )
				return false;

			this.pane.Manager.StartPaneDrag( this.pane, control, control.PointToScreen( e.Location ) );
			return true;
		}
	}

	/// <summary>The buttons of a pane's caption.</summary>
	public enum PaneButton
	{
		/// <summary>Closes the pane.</summary>
		Close,
		/// <summary>Unpins the pane, or pins an unpinned pane back.</summary>
		Pin,
	}

	/// <summary>Handles the PaneButtonClick event.</summary>
	public delegate void PaneButtonEventHandler( object sender, PaneButtonEventArgs e );

	/// <summary>Arguments of the PaneButtonClick event; a handler can cancel the button's action.</summary>
	public class PaneButtonEventArgs : System.ComponentModel.CancelEventArgs
	{
		private DockableControlPane pane;
		private PaneButton button;

		/// <summary>Initializes the arguments.</summary>
		public PaneButtonEventArgs( DockableControlPane pane, PaneButton button )
		{
			this.pane = pane;
			this.button = button;
		}

		/// <summary>The pane.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>The button clicked.</summary>
		public PaneButton Button
		{
			get { return this.button; }
		}
	}

	/// <summary>
	/// A button of a pane's caption: a cross that closes the pane, or a pin that unpins it (lying
	/// on its side while the pane is unpinned, and pinning it back then).
	/// </summary>
	public class PaneButtonUIElement : UIElement
	{
		private DockableControlPane pane;
		private PaneButton button;
		private bool hot;

		/// <summary>Creates the button.</summary>
		public PaneButtonUIElement( UIElement parent, DockableControlPane pane, PaneButton button )
			: base( parent )
		{
			this.pane = pane;
			this.button = button;
		}

		/// <summary>Which button this is.</summary>
		public PaneButton Button
		{
			get { return this.button; }
		}

		/// <summary>A close button is disabled (shown, but does nothing) when the pane's settings refuse closing.</summary>
		public override bool Enabled
		{
			get { return base.Enabled && ( this.button != PaneButton.Close || this.pane.CanClose ); }
		}

		/// <summary>The press is taken here so that it starts no drag of the pane.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return e.Button == MouseButtons.Left;
		}

		/// <summary>Closes, unpins or pins the pane.</summary>
		protected internal override void OnClick()
		{
			if ( null != this.pane.Manager && this.Enabled )
				this.pane.Manager.OnPaneButtonClick( this.pane, this.button );
		}

		protected override void OnMouseEnter()
		{
			this.hot = true;
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.hot = false;
			this.Invalidate();
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Button3D buttons always stand out; the others only under the mouse.
			bool button3D = null != this.pane.Manager && this.pane.Manager.CaptionButtonStyle == UIElementButtonStyle.Button3D;
			if ( ( this.hot && this.Enabled ) || button3D )
				ControlPaint.DrawBorder3D( drawParams.Graphics, this.Rect, this.hot && this.Enabled ? Border3DStyle.RaisedInner : Border3DStyle.Raised );
		}

		/// <summary>The cross or the pin, in the caption's text color.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			rect.Inflate( -3, -3 );
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			using ( Pen pen = new Pen( this.Enabled ? drawParams.TextColor : SystemColors.GrayText ) )
			{
				Graphics g = drawParams.Graphics;
				if ( this.button == PaneButton.Close )
				{
					g.DrawLine( pen, rect.Left, rect.Top, rect.Right - 1, rect.Bottom - 1 );
					g.DrawLine( pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Top );
				}
				else if ( this.pane.IsUnpinned )
				{
					// lying pin: head at the right
					int y = rect.Top + rect.Height / 2;
					g.DrawLine( pen, rect.Left, y, rect.Right - 4, y );
					g.DrawRectangle( pen, rect.Right - 4, y - 2, 3, 4 );
				}
				else
				{
					// standing pin: head at the top
					int x = rect.Left + rect.Width / 2;
					g.DrawRectangle( pen, x - 2, rect.Top, 4, 4 );
					g.DrawLine( pen, x, rect.Top + 4, x, rect.Bottom - 1 );
				}
			}
		}
	}
}
