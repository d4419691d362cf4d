using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Shows an image over its appearance (back color, background image), scaled as
	/// <see cref="ScaleImage"/> says, with an optional drop shadow along its right and bottom edges.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPictureBox : UltraControlBase
	{
		private PictureBoxUIElement controlElement;
		private AppearanceBase appearance;
		private object image;
		private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;
		private Color borderShadowColor = SystemColors.ControlDark;
		private byte borderShadowDepth = 3;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Color imageTransparentColor = Color.Transparent;

		/// <summary>Creates a picture box.</summary>
		public UltraPictureBox()
		{
			this.SetStyle( ControlStyles.Selectable, false );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new PictureBoxUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The look of the control: back color, background image and its style.</summary>
		public AppearanceBase Appearance
		{
			get { return AppearanceProperty.Get( ref this.appearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.appearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>The image shown: an <see cref="System.Drawing.Image"/>.</summary>
		public object Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.Invalidate();
			}
		}

		/// <summary>When the image is scaled to the control (keeping its proportions).</summary>
		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set
			{
				this.scaleImage = value;
				this.Invalidate();
			}
		}

		/// <summary>The color of the drop shadow; none when empty.</summary>
		public Color BorderShadowColor
		{
			get { return this.borderShadowColor; }
			set
			{
				this.borderShadowColor = value;
				this.Invalidate();
			}
		}

		/// <summary>The width of the drop shadow in pixels; none when 0.</summary>
		public byte BorderShadowDepth
		{
			get { return this.borderShadowDepth; }
			set
			{
				this.borderShadowDepth = value;
				this.Invalidate();
			}
		}

		/// <summary>The border drawn around the picture (inside the shadow); none by default.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>The colour of the image drawn transparent; none when Transparent.</summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				this.imageTransparentColor = value;
				this.Invalidate();
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		internal int ShadowDepth
		{
			get { return this.borderShadowColor.IsEmpty ? 0 : this.borderShadowDepth; }
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.Invalidate();
		}

		/// <summary>The root element of a picture box: its appearance, the image and the shadow.</summary>
		internal class PictureBoxUIElement : ControlUIElementBase
		{
			internal PictureBoxUIElement( UltraPictureBox pictureBox )
				: base( pictureBox, pictureBox )
			{
			}

			private UltraPictureBox PictureBox
			{
				get { return (UltraPictureBox)this.Control; }
			}

			// The area inside the shadow.
			public override Rectangle RectInsideBorders
			{
				get
				{
					Rectangle rect = this.Rect;
					int depth = this.PictureBox.ShadowDepth;
					return new Rectangle( rect.X, rect.Y, Math.Max( 0, rect.Width - depth ), Math.Max( 0, rect.Height - depth ) );
				}
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.PictureBox.HasAppearance )
					this.PictureBox.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			protected override void DrawBackColor( ref UIElementDrawParams drawParams )
			{
				drawParams.DrawBackColor( this.RectInsideBorders );
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				UIElementBorderStyle borderStyle = this.PictureBox.BorderStyle;
				if ( borderStyle != UIElementBorderStyle.Default && borderStyle != UIElementBorderStyle.None )
					drawParams.DrawBorders( borderStyle, Border3DSide.All, this.RectInsideBorders );

				int depth = this.PictureBox.ShadowDepth;
				if ( depth <= 0 )
					return;

				Rectangle inner = this.RectInsideBorders;
				using ( SolidBrush brush = new SolidBrush( this.PictureBox.BorderShadowColor ) )
				{
					drawParams.Graphics.FillRectangle( brush, inner.Right, inner.Top + depth, depth, inner.Height );
					drawParams.Graphics.FillRectangle( brush, inner.Left + depth, inner.Bottom, inner.Width, depth );
				}
			}

			protected override void DrawImage( ref UIElementDrawParams drawParams )
			{
				Image image = this.PictureBox.Image as Image;
				if ( null == image )
					return;

				Rectangle area = this.RectInsideBorders;
				Size size = image.Size;
				ScaleImage scale = this.PictureBox.ScaleImage;
				bool tooBig = size.Width > area.Width || size.Height > area.Height;
				if ( size.Width > 0 && size.Height > 0 && ( ScaleImage.Always == scale || ( ScaleImage.Never != scale && tooBig ) ) )
				{
					// Proportional, as large as fits.
					double factor = Math.Min( (double)area.Width / size.Width, (double)area.Height / size.Height );
					size = new Size( (int)( size.Width * factor ), (int)( size.Height * factor ) );
				}

				HAlign hAlign = drawParams.AppearanceData.ImageHAlign;
				VAlign vAlign = drawParams.AppearanceData.ImageVAlign;
				int x = HAlign.Left == hAlign ? area.X : HAlign.Right == hAlign ? area.Right - size.Width : area.X + ( area.Width - size.Width ) / 2;
				int y = VAlign.Top == vAlign ? area.Y : VAlign.Bottom == vAlign ? area.Bottom - size.Height : area.Y + ( area.Height - size.Height ) / 2;
				Color transparent = this.PictureBox.ImageTransparentColor;
				if ( transparent.A > 0 && image is Bitmap )
				{
					using ( Bitmap copy = new Bitmap( image ) )
					{
						copy.MakeTransparent( transparent );
						drawParams.DrawImage( copy, new Rectangle( x, y, size.Width, size.Height ), true );
					}
					return;
				}

				drawParams.DrawImage( image, new Rectangle( x, y, size.Width, size.Height ), true );
			}
		}
	}
}
