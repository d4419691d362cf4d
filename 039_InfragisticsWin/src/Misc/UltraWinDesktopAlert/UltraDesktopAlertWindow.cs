using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The control a desktop alert window shows: the caption in bold, the text under it and a
	/// close button; it fills its <see cref="DesktopAlertWindowFormBase"/>.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraDesktopAlertWindow : UltraControlBase
	{
		private UltraDesktopAlertWindowInfo windowInfo;
		private UltraDesktopAlertWindowUIElement controlElement;
		private DesktopAlertWindowFormBase form;

		internal UltraDesktopAlertWindow( UltraDesktopAlertWindowInfo windowInfo )
		{
			this.windowInfo = windowInfo;
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
			this.form = new DesktopAlertWindowFormBase();
			this.form.Size = windowInfo.WindowSize;
			this.Dock = DockStyle.Fill;
			this.form.Controls.Add( this );
		}

		/// <summary>The window's info.</summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get { return this.windowInfo; }
		}

		/// <summary>The form the control fills.</summary>
		public DesktopAlertWindowFormBase Form
		{
			get { return this.form; }
		}

		/// <summary>The control's main element.</summary>
		public UltraDesktopAlertWindowUIElement UIElement
		{
			get { return (UltraDesktopAlertWindowUIElement)this.ControlUIElement; }
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraDesktopAlertWindowUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>Lays the elements out again and repaints.</summary>
		internal void DirtyControlElement()
		{
			this.ControlUIElement.DirtyChildElements( true );
		}

		/// <summary>Shows the form with the bounds and opacity, without taking the focus.</summary>
		internal void Show( Rectangle bounds, float opacity )
		{
			this.form.Bounds = bounds;
			this.form.Opacity = opacity;

			if ( false == this.form.Visible )
				this.form.Show();
		}

		/// <summary>One frame of an animation: the opacity, and the bounds unless they are all -1.</summary>
		internal void PerformAnimation( float opacity, Rectangle bounds )
		{
			if ( bounds != new Rectangle( -1, -1, -1, -1 ) )
				this.form.Bounds = bounds;
			this.form.Opacity = opacity;
		}

		internal void CloseWindow()
		{
			this.form.Close();
			this.form.Dispose();
		}
	}

	/// <summary>The borderless top-most form a desktop alert window shows in.</summary>
	public class DesktopAlertWindowFormBase : Form
	{
		/// <summary>Creates the form.</summary>
		public DesktopAlertWindowFormBase()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
		}

		/// <summary>The form shows without taking the focus.</summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}

	/// <summary>
	/// The element of a desktop alert window: the info back color, a border, the caption and text,
	/// and the close button.
	/// </summary>
	public class UltraDesktopAlertWindowUIElement : ControlUIElementBase
	{
		private const int Margin = 6;
		private DesktopAlertCloseButtonUIElement closeButton;

		/// <summary>Creates the element of the window.</summary>
		public UltraDesktopAlertWindowUIElement( UltraDesktopAlertWindow window ) : base( window, window ) { }

		private UltraDesktopAlertWindowInfo WindowInfo
		{
			get { return ( (UltraDesktopAlertWindow)this.Control ).WindowInfo; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal Rectangle CaptionRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				return new Rectangle( rect.X + Margin, rect.Y + Margin, Math.Max( 0, rect.Width - 3 * Margin - 12 ), this.Control.Font.Height + 2 );
			}
		}

		internal Rectangle TextRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				Rectangle caption = this.CaptionRect;
				return Rectangle.FromLTRB( rect.X + Margin, caption.Bottom + Margin, Math.Max( rect.X + Margin, rect.Right - Margin ), Math.Max( caption.Bottom + Margin, rect.Bottom - Margin ) );
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Info;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.InfoText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			if ( null == this.closeButton )
				this.closeButton = new DesktopAlertCloseButtonUIElement( this );

			Rectangle rect = this.RectInsideBorders;
			this.closeButton.Rect = new Rectangle( rect.Right - Margin - 12, rect.Y + Margin, 12, 12 );
			this.ChildElements.Clear();
			this.ChildElements.Add( this.closeButton );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraDesktopAlertWindowInfo info = this.WindowInfo;

			using ( Font bold = new Font( this.Control.Font, FontStyle.Bold ) )
				TextRenderer.DrawText( drawParams.Graphics, info.Caption, bold, this.CaptionRect, drawParams.AppearanceData.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis );

			UltraLabel.DrawText( ref drawParams, info.Text, this.TextRect, HAlign.Left, VAlign.Top, true, HotkeyPrefix.None );
		}
	}

	/// <summary>The cross at the window's top right corner: a click closes the window.</summary>
	public class DesktopAlertCloseButtonUIElement : UIElement
	{
		/// <summary>Creates the close button.</summary>
		public DesktopAlertCloseButtonUIElement( UIElement parent ) : base( parent ) { }

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			( (UltraDesktopAlertWindow)this.Control ).WindowInfo.BeforeCloseHelper( DesktopAlertCloseReason.CloseButtonClicked );
			return true;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			using ( Pen pen = new Pen( drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.InfoText : drawParams.AppearanceData.ForeColor, 2f ) )
			{
				drawParams.Graphics.DrawLine( pen, rect.Left + 2, rect.Top + 2, rect.Right - 3, rect.Bottom - 3 );
				drawParams.Graphics.DrawLine( pen, rect.Right - 3, rect.Top + 2, rect.Left + 2, rect.Bottom - 3 );
			}
		}
	}
}
