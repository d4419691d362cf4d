using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The phases of drawing an element, in the order they run.</summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 1 << 0,
		BeforeDrawBackColor = 1 << 1,
		AfterDrawBackColor = 1 << 2,
		BeforeDrawImageBackground = 1 << 3,
		AfterDrawImageBackground = 1 << 4,
		BeforeDrawBorders = 1 << 5,
		AfterDrawBorders = 1 << 6,
		BeforeDrawImage = 1 << 7,
		AfterDrawImage = 1 << 8,
		BeforeDrawForeground = 1 << 9,
		AfterDrawForeground = 1 << 10,
		BeforeDrawChildElements = 1 << 11,
		AfterDrawChildElements = 1 << 12,
		BeforeDrawFocus = 1 << 13,
		AfterDrawFocus = 1 << 14,
		AfterDrawElement = 1 << 15,
	}

	/// <summary>Lets the owner of a control draw an element's phases itself.</summary>
	public interface IUIElementDrawFilter
	{
		/// <summary>The phases of the element to be offered to <see cref="DrawElement"/>.</summary>
		DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams );

		/// <summary>Called for each phase asked for; true skips the element's own drawing of it.</summary>
		bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams );
	}

	/// <summary>Lets the owner of a control change an element's child elements.</summary>
	public interface IUIElementCreationFilter
	{
		/// <summary>Called after the element positioned its children.</summary>
		void AfterCreateChildElements( UIElement parent );

		/// <summary>Called before; true means the filter positioned them and the element does not.</summary>
		bool BeforeCreateChildElements( UIElement parent );
	}

	/// <summary>Lets the owner of a control choose the cursor over an element.</summary>
	public interface IUIElementCursorFilter
	{
		/// <summary>The cursor to show over the element, or null for the element's own.</summary>
		Cursor BeforeSetCursor( UIElement element );
	}

	/// <summary>Data of an element event.</summary>
	public class UIElementEventArgs : EventArgs
	{
		private UIElement element;

		public UIElementEventArgs( UIElement element )
		{
			this.element = element;
		}

		public UIElement Element { get { return this.element; } }
	}

	public delegate void UIElementEventHandler( object sender, UIElementEventArgs e );

	/// <summary>The widths of an element's borders.</summary>
	public struct UIElementBorderWidths
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public UIElementBorderWidths( int left, int top, int right, int bottom )
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}
	}

	/// <summary>
	/// What an element draws with: the graphics, its resolved appearance, the invalid area and
	/// the phase being drawn.
	/// </summary>
	public partial struct UIElementDrawParams
	{
		private Graphics graphics;
		private UIElement element;
		private ControlUIElementBase controlElement;
		/// <summary>The element's resolved appearance; a field, so a draw filter or element may change it.</summary>
		public AppearanceData AppearanceData;
		private Rectangle invalidRect;
		private DrawPhase drawPhase;
		private AlphaBlendMode alphaBlendMode;
		private Font font;
		private bool ownsFont;

		internal UIElementDrawParams( Graphics graphics, ControlUIElementBase controlElement, Rectangle invalidRect, AlphaBlendMode alphaBlendMode )
		{
			this.graphics = graphics;
			this.element = controlElement;
			this.controlElement = controlElement;
			this.AppearanceData = new AppearanceData();
			this.invalidRect = invalidRect;
			this.drawPhase = DrawPhase.None;
			this.alphaBlendMode = alphaBlendMode;
			this.font = null;
			this.ownsFont = false;
			this.themedElementRegion = null;
			this.mirroringThemes = false;
		}

		public Graphics Graphics { get { return this.graphics; } }

		public UIElement Element { get { return this.element; } }

		public ControlUIElementBase ControlElement { get { return this.controlElement; } }

		public Rectangle InvalidRect { get { return this.invalidRect; } }

		public DrawPhase DrawPhase { get { return this.drawPhase; } }

		public AlphaBlendMode AlphaBlendMode { get { return this.alphaBlendMode; } }

		public bool IsElementEnabled { get { return null != this.element && this.element.Enabled; } }

		public Rectangle ElementDrawingRect { get { return null != this.element ? this.element.Rect : Rectangle.Empty; } }

		public Rectangle ElementDrawingRectInsideBorders { get { return null != this.element ? this.element.RectInsideBorders : Rectangle.Empty; } }

		/// <summary>The font of the element: the control's font with the appearance's font data applied.</summary>
		public Font Font
		{
			get
			{
				if ( null == this.font )
				{
					Font baseFont = null != this.controlElement && null != this.controlElement.Control
						? this.controlElement.Control.Font
						: Control.DefaultFont;

					if ( this.AppearanceData.HasFontData )
					{
						this.font = this.AppearanceData.CreateFont( baseFont );
						this.ownsFont = true;
					}
					else
						this.font = baseFont;
				}

				return this.font;
			}
		}

		/// <summary>The color text is drawn in (the disabled color when the element is disabled).</summary>
		public Color TextColor
		{
			get
			{
				if ( !this.IsElementEnabled && this.AppearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
					return this.AppearanceData.ForeColorDisabled;

				if ( !this.IsElementEnabled )
					return SystemColors.GrayText;

				return this.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : this.AppearanceData.ForeColor;
			}
		}

		public Brush TextBrush { get { return new SolidBrush( this.TextColor ); } }

		public Pen GetPen( Color color ) { return new Pen( color ); }

		public Brush CreateSolidBrush( Color color ) { return new SolidBrush( color ); }

		internal void Prepare( UIElement element, ref AppearanceData appearance )
		{
			this.ReleaseFont();
			this.element = element;
			this.AppearanceData = appearance;
		}

		internal void SetPhase( DrawPhase phase )
		{
			this.drawPhase = phase;
		}

		internal void ReleaseFont()
		{
			if ( this.ownsFont && null != this.font )
				this.font.Dispose();

			this.font = null;
			this.ownsFont = false;
		}

		/// <summary>Fills the rectangle with the resolved back color (and BackColor2 gradient).</summary>
		public void DrawBackColor( Rectangle rect )
		{
			AppearanceData app = this.AppearanceData;
			Color back = !this.IsElementEnabled && !app.BackColorDisabled.IsEmpty ? app.BackColorDisabled : app.BackColor;
			Color back2 = !this.IsElementEnabled && !app.BackColorDisabled2.IsEmpty ? app.BackColorDisabled2 : app.BackColor2;

			if ( back.IsEmpty || rect.Width <= 0 || rect.Height <= 0 )
				return;

			if ( !back2.IsEmpty && app.BackGradientStyle != GradientStyle.None && app.BackGradientStyle != GradientStyle.Default )
			{
				LinearGradientMode mode = app.BackGradientStyle == GradientStyle.Horizontal
					? LinearGradientMode.Horizontal
					: app.BackGradientStyle == GradientStyle.ForwardDiagonal
						? LinearGradientMode.ForwardDiagonal
						: app.BackGradientStyle == GradientStyle.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal : LinearGradientMode.Vertical;

				using ( LinearGradientBrush brush = new LinearGradientBrush( rect, back, back2, mode ) )
					this.graphics.FillRectangle( brush, rect );
			}
			else
			{
				using ( SolidBrush brush = new SolidBrush( back ) )
					this.graphics.FillRectangle( brush, rect );
			}
		}

		/// <summary>Draws the borders of the rectangle in the style given.</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect )
		{
			this.DrawBorders( borderStyle, sides, this.AppearanceData.BorderColor, rect );
		}

		/// <summary>Draws the borders of the rectangle in the style and color given.</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Rectangle rect )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			switch ( borderStyle )
			{
				case UIElementBorderStyle.None:
				case UIElementBorderStyle.Default:
					return;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.InsetSoft:
					ControlPaint.DrawBorder3D( this.graphics, rect, borderStyle == UIElementBorderStyle.Inset ? Border3DStyle.Sunken : Border3DStyle.SunkenOuter, sides );
					return;
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.RaisedSoft:
					ControlPaint.DrawBorder3D( this.graphics, rect, borderStyle == UIElementBorderStyle.Raised ? Border3DStyle.Raised : Border3DStyle.RaisedInner, sides );
					return;
				case UIElementBorderStyle.Etched:
					ControlPaint.DrawBorder3D( this.graphics, rect, Border3DStyle.Etched, sides );
					return;
			}

			Color color = borderColor.IsEmpty ? SystemColors.ControlDark : borderColor;
			using ( Pen pen = new Pen( color ) )
			{
				if ( borderStyle == UIElementBorderStyle.Dashed )
					pen.DashStyle = DashStyle.Dash;
				else if ( borderStyle == UIElementBorderStyle.Dotted )
					pen.DashStyle = DashStyle.Dot;

				int right = rect.Right - 1, bottom = rect.Bottom - 1;
				if ( ( sides & Border3DSide.Left ) != 0 ) this.graphics.DrawLine( pen, rect.Left, rect.Top, rect.Left, bottom );
				if ( ( sides & Border3DSide.Top ) != 0 ) this.graphics.DrawLine( pen, rect.Left, rect.Top, right, rect.Top );
				if ( ( sides & Border3DSide.Right ) != 0 ) this.graphics.DrawLine( pen, right, rect.Top, right, bottom );
				if ( ( sides & Border3DSide.Bottom ) != 0 ) this.graphics.DrawLine( pen, rect.Left, bottom, right, bottom );
			}
		}

		/// <summary>Draws the image in the rectangle, grayed when the element is disabled.</summary>
		public void DrawImage( Image image, Rectangle rect, bool scale )
		{
			if ( null == image )
				return;

			if ( !scale )
				rect = new Rectangle( rect.Location, image.Size );

			if ( this.IsElementEnabled )
				this.graphics.DrawImage( image, rect );
			else
				ControlPaint.DrawImageDisabled( this.graphics, image, rect.X, rect.Y, Color.Transparent );
		}

		/// <summary>Draws a focus rectangle.</summary>
		public void DrawFocusRectangle( Rectangle rect )
		{
			ControlPaint.DrawFocusRectangle( this.graphics, rect );
		}
	}
}
