using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The content area of a group box, from the middle of the header down: its appearance
	/// behind the children, and the <see cref="GroupBoxContentAreaBorderUIElement"/> drawing the
	/// border in the box's border style, broken where the header's caption and indicator are.
	/// </summary>
	public class GroupBoxContentAreaUIElement : UIElement
	{
		private GroupBoxContentAreaBorderUIElement border;

		/// <summary>Creates the content area.</summary>
		public GroupBoxContentAreaUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>The group box.</summary>
		public UltraGroupBox GroupBox
		{
			get { return this.Control as UltraGroupBox; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.GroupBox.ResolveContentAreaAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The area above the content (behind the header) keeps the group box's own color.
			Rectangle contentRect = Rectangle.Intersect( this.Rect, this.GroupBox.ContentAreaRect );
			if ( contentRect.Width > 0 && contentRect.Height > 0 )
				drawParams.DrawBackColor( contentRect );
		}

		protected override void PositionChildElements()
		{
			if ( null == this.border )
				this.border = new GroupBoxContentAreaBorderUIElement( this );

			// The border element draws its outer lines one pixel inside its rectangle.
			this.border.Rect = Rectangle.Inflate( this.Rect, 1, 1 );
			this.ChildElements.Clear();
			this.ChildElements.Add( this.border );
		}
	}

	/// <summary>
	/// The header strip of a group box: its caption at the near end and, for an expandable box,
	/// the expansion indicator at the far end. It draws nothing itself, so the group box shows
	/// between them.
	/// </summary>
	public class GroupBoxHeaderUIElement : UIElement
	{
		private GroupBoxCaptionUIElement captionElem;
		private GroupBoxExpansionIndicatorUIElement expansionElem;

		/// <summary>Creates the header.</summary>
		public GroupBoxHeaderUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>The caption, or null without caption text.</summary>
		public UIElement CaptionElem
		{
			get { return this.ChildElements.Contains( this.captionElem ) ? this.captionElem : null; }
		}

		/// <summary>The expansion indicator, or null when none shows.</summary>
		public UIElement ExpansionElem
		{
			get { return this.ChildElements.Contains( this.expansionElem ) ? this.expansionElem : null; }
		}

		private UltraGroupBox GroupBox
		{
			get { return (UltraGroupBox)this.Control; }
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) { }

		protected override void PositionChildElements()
		{
			UltraGroupBox groupBox = this.GroupBox;
			Rectangle rect = this.Rect;
			int right = rect.Right;
			this.ChildElements.Clear();

			if ( groupBox.ShowsExpansionIndicator )
			{
				if ( null == this.expansionElem )
					this.expansionElem = new GroupBoxExpansionIndicatorUIElement( this );

				int size = Math.Max( 0, Math.Min( 11, rect.Height - 4 ) );
				this.expansionElem.Rect = new Rectangle( rect.Right - size, rect.Top + ( rect.Height - size ) / 2, size, size );
				this.ChildElements.Add( this.expansionElem );
				right = this.expansionElem.Rect.Left - GroupBoxUtil.CaptionOffset;
			}

			if ( groupBox.HasCaptionText )
			{
				if ( null == this.captionElem )
					this.captionElem = new GroupBoxCaptionUIElement( this );

				int width;
				using ( Font font = this.captionElem.CreateCaptionFont() )
					width = TextRenderer.MeasureText( groupBox.Text, font ).Width + 6;

				this.captionElem.Rect = new Rectangle( rect.Left, rect.Top, Math.Max( 0, Math.Min( width, right - rect.Left ) ), rect.Height );
				this.ChildElements.Add( this.captionElem );
			}
		}
	}

	/// <summary>A group box's caption: its text with the header appearance, over the header's back color.</summary>
	public class GroupBoxCaptionUIElement : UIElement
	{
		/// <summary>Creates the caption.</summary>
		public GroupBoxCaptionUIElement( UIElement parent ) : base( parent ) { }

		private UltraGroupBox GroupBox
		{
			get { return (UltraGroupBox)this.Control; }
		}

		internal Font CreateCaptionFont()
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.InitAppearance( ref data, ref flags );
			return data.CreateFont( this.GroupBox.Font );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.GroupBox.HasHeaderAppearance )
				this.GroupBox.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			AppearanceData app = drawParams.AppearanceData;
			HAlign hAlign = app.TextHAlign == HAlign.Default ? HAlign.Center : app.TextHAlign;
			VAlign vAlign = app.TextVAlign == VAlign.Default ? VAlign.Middle : app.TextVAlign;
			UltraLabel.DrawText( ref drawParams, this.GroupBox.Text, this.Rect, hAlign, vAlign, false, HotkeyPrefix.Show );
		}
	}
}
