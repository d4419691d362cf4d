using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Shows its text with the colors, font and alignment of its <see cref="Appearance"/> (left and
	/// top aligned and wrapped unless the appearance says otherwise), over the appearance's back
	/// color and background image; a transparent back color shows what is behind the label.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraLabel : UltraControlBase
	{
		private LabelUIElement controlElement;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		private UIElementBorderStyle borderStyleOuter = UIElementBorderStyle.None;
		private Size padding = Size.Empty;
		private Size imageSize = Size.Empty;
		private bool mouseOver;

		/// <summary>Creates a label.</summary>
		public UltraLabel()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.TabStop = false;
			UltraLabel.RepaintOnChanges( this, false );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new LabelUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The look of the label: colors, font, text alignment, background image.</summary>
		public AppearanceBase Appearance
		{
			get { return UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance; }
			set
			{
				UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance = value;
				this.Invalidate();
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>Resets <see cref="Appearance"/>: the label takes the control's colors again.</summary>
		public void ResetAppearance()
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();
			this.Invalidate();
		}

		/// <summary>The look over <see cref="Appearance"/> while the mouse is over the label.</summary>
		public AppearanceBase HotTrackAppearance
		{
			get { return UltraLabel.GetHolder( ref this.hotTrackAppearanceHolder, this ).Appearance; }
			set
			{
				UltraLabel.GetHolder( ref this.hotTrackAppearanceHolder, this ).Appearance = value;
				this.Invalidate();
			}
		}

		/// <summary>The space between the borders and the text.</summary>
		public new Size Padding
		{
			get { return this.padding; }
			set { this.padding = value; this.Invalidate(); }
		}

		/// <summary>The size the appearance's image is drawn at (the text beside it); its own size when empty.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				this.imageSize = value;
				if ( this.AutoSize )
					this.Size = this.GetPreferredSize( Size.Empty );
				this.Invalidate();
			}
		}

		/// <summary>The size that shows the text on one line beside the image (of <see cref="ImageSize"/>), with the padding.</summary>
		public override Size GetPreferredSize( Size proposedSize )
		{
			Size text = TextRenderer.MeasureText( this.Text, this.Font );
			int width = text.Width + 2 * this.padding.Width;
			int height = text.Height;
			if ( !this.imageSize.IsEmpty )
			{
				width += this.imageSize.Width + 2;
				height = Math.Max( height, this.imageSize.Height );
			}
			return new Size( width, height + 2 * this.padding.Height );
		}

		/// <summary>An auto-sized label takes the size of its new text.</summary>
		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged( e );
			if ( this.AutoSize )
				this.Size = this.GetPreferredSize( Size.Empty );
		}

		/// <summary>Resolves the requested properties of the label's appearance as the label draws it.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ControlUIElement.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The back color (set by the designer's code).</summary>
		[System.ComponentModel.Browsable( false )]
		public Color BackColorInternal
		{
			get { return this.BackColor; }
			set
			{
				// A transparent back color shows the parent through the label.
				if ( value.A < 255 )
					this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
				this.BackColor = value;
			}
		}

		/// <summary>The border drawn around the label (none by default).</summary>
		public UIElementBorderStyle BorderStyleOuter
		{
			get { return this.borderStyleOuter; }
			set
			{
				this.borderStyleOuter = value;
				this.ControlUIElement.DirtyChildElements();
				this.Invalidate();
			}
		}

		/// <summary>The mouse is over the label: the hot-track appearance shows.</summary>
		protected override void OnMouseEnter( EventArgs e )
		{
			this.mouseOver = true;
			this.Invalidate();
			base.OnMouseEnter( e );
		}

		/// <summary>The mouse left the label.</summary>
		protected override void OnMouseLeave( EventArgs e )
		{
			this.mouseOver = false;
			this.Invalidate();
			base.OnMouseLeave( e );
		}

		/// <summary>Paints what is behind the label when its back color is transparent.</summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
			if ( !UltraLabel.PaintParentBackground( this, e, this.HasAppearance ? this.Appearance : null, this.InvokePaintBackground, this.InvokePaint ) )
				base.OnPaintBackground( e );
		}

		#region Helpers shared by the Misc controls

		/// <summary>Repaints the control when its text or enabled state (and, if asked, its focus) changes.</summary>
		internal static void RepaintOnChanges( Control control, bool focus )
		{
			EventHandler repaint = delegate { control.Invalidate(); };
			control.TextChanged += repaint;
			control.EnabledChanged += repaint;
			if ( focus )
			{
				control.GotFocus += repaint;
				control.LostFocus += repaint;
			}
		}

		/// <summary>
		/// Makes the holder on first use; a change of its appearance repaints the control.
		/// </summary>
		internal static AppearanceHolder GetHolder( ref AppearanceHolder holder, Control control )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { control.Invalidate( true ); };
			}
			return holder;
		}

		/// <summary>
		/// When the appearance's back color is transparent, paints the parent's background and
		/// content into the control's area and returns true.
		/// </summary>
		internal static bool PaintParentBackground( Control control, PaintEventArgs e, AppearanceBase appearance,
			Action<Control, PaintEventArgs> invokePaintBackground, Action<Control, PaintEventArgs> invokePaint )
		{
			if ( null == appearance || null == control.Parent )
				return false;

			Color back = appearance.BackColor;
			if ( back.IsEmpty || back.A == 255 )
				return false;

			System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
			try
			{
				e.Graphics.TranslateTransform( -control.Left, -control.Top );
				Rectangle clip = e.ClipRectangle;
				clip.Offset( control.Location );
				using ( PaintEventArgs parentArgs = new PaintEventArgs( e.Graphics, clip ) )
				{
					invokePaintBackground( control.Parent, parentArgs );
					invokePaint( control.Parent, parentArgs );
				}
			}
			finally
			{
				e.Graphics.Restore( state );
			}
			return true;
		}

		/// <summary>
		/// Draws the text in the rectangle with the alignment given, through GDI+ when the
		/// control's <see cref="TextRenderingMode"/> asks for it, else through GDI.
		/// </summary>
		internal static void DrawText( ref UIElementDrawParams drawParams, string text, Rectangle rect, HAlign hAlign, VAlign vAlign, bool wrap, HotkeyPrefix prefix )
		{
			if ( string.IsNullOrEmpty( text ) || rect.Width <= 0 || rect.Height <= 0 )
				return;

			UltraControlBase control = null != drawParams.ControlElement ? drawParams.ControlElement.Control as UltraControlBase : null;
			if ( null == control || control.TextRenderingMode != TextRenderingMode.GDIPlus )
			{
				ImageAndTextUIElement.DrawText( ref drawParams, text, rect, hAlign, vAlign, wrap, prefix );
				return;
			}

			using ( StringFormat format = new StringFormat() )
			using ( Brush brush = drawParams.TextBrush )
			{
				format.Alignment = hAlign == HAlign.Center ? StringAlignment.Center : hAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = vAlign == VAlign.Middle ? StringAlignment.Center : vAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Near;
				format.HotkeyPrefix = prefix;
				if ( !wrap )
					format.FormatFlags |= StringFormatFlags.NoWrap;
				drawParams.Graphics.DrawString( text, drawParams.Font, brush, rect, format );
			}
		}

		#endregion Helpers shared by the Misc controls

		/// <summary>The label's element: its appearance over the control's colors, and its text.</summary>
		private class LabelUIElement : ControlUIElementBase
		{
			internal LabelUIElement( UltraLabel label ) : base( label, label ) { }

			private UltraLabel Label
			{
				get { return (UltraLabel)this.Control; }
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return this.Label.borderStyleOuter; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraLabel label = this.Label;
				if ( label.mouseOver && null != label.hotTrackAppearanceHolder && label.hotTrackAppearanceHolder.HasAppearance )
					label.hotTrackAppearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );
				if ( this.Label.HasAppearance )
					this.Label.Appearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawImage( ref UIElementDrawParams drawParams )
			{
				Image image = drawParams.AppearanceData.GetImage( null );
				if ( null == image )
					return;

				Rectangle rect = this.RectInsideBorders;
				Size size = this.Label.ImageSize.IsEmpty ? image.Size : this.Label.ImageSize;
				HAlign hAlign = drawParams.AppearanceData.ImageHAlign;
				VAlign vAlign = drawParams.AppearanceData.ImageVAlign;
				int x = hAlign == HAlign.Right ? rect.Right - size.Width : hAlign == HAlign.Center ? rect.X + ( rect.Width - size.Width ) / 2 : rect.X;
				int y = vAlign == VAlign.Bottom ? rect.Bottom - size.Height : vAlign == VAlign.Middle ? rect.Y + ( rect.Height - size.Height ) / 2 : rect.Y;
				drawParams.DrawImage( image, new Rectangle( x, y, size.Width, size.Height ), false );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				AppearanceData app = drawParams.AppearanceData;
				HAlign hAlign = app.TextHAlign == HAlign.Default ? HAlign.Left : app.TextHAlign;
				VAlign vAlign = app.TextVAlign == VAlign.Default ? VAlign.Top : app.TextVAlign;
				Rectangle textRect = this.RectInsideBorders;
				textRect.Inflate( -this.Label.padding.Width, -this.Label.padding.Height );
				// With an image size given, the text goes right of a left-aligned image.
				if ( !this.Label.ImageSize.IsEmpty && null != app.GetImage( null ) && ( app.ImageHAlign == HAlign.Default || app.ImageHAlign == HAlign.Left ) )
					textRect = Rectangle.FromLTRB( textRect.Left + this.Label.ImageSize.Width + 2, textRect.Top, textRect.Right, textRect.Bottom );
				UltraLabel.DrawText( ref drawParams, this.Label.Text, textRect, hAlign, vAlign, true, HotkeyPrefix.Show );
			}
		}
	}
}
