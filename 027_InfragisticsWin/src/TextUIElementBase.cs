using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Win
{
	/// <summary>
	/// The base of the elements that show a text: the text inside the element's padding, on one line
	/// unless MultiLine or WrapText, with its hotkey prefix; the back colour is filled only when the
	/// element draws it.
	/// </summary>
	public abstract class TextUIElementBase : UIElement
	{
		private string text = string.Empty;
		private bool multiLine;
		private bool wrapText;
		private bool vertical;
		private Size padding = Size.Empty;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;

		/// <summary>Creates the element.</summary>
		protected TextUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The text shown.</summary>
		public virtual string Text
		{
			get { return this.text; }
			set { this.text = null != value ? value : string.Empty; }
		}

		/// <summary>Whether the text's line breaks start new lines.</summary>
		public virtual bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		/// <summary>Whether a long line wraps.</summary>
		public virtual bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>Whether the text runs top to bottom.</summary>
		public virtual bool Vertical
		{
			get { return this.vertical; }
			set { this.vertical = value; }
		}

		/// <summary>The space left round the text inside the borders.</summary>
		public virtual Size Padding
		{
			get { return this.padding; }
			set { this.padding = value; }
		}

		/// <summary>How an ampersand in the text is drawn.</summary>
		public virtual HotkeyPrefix HotkeyPrefix
		{
			get { return this.hotkeyPrefix; }
			set { this.hotkeyPrefix = value; }
		}

		/// <summary>Whether the element fills its back colour (else its parent's shows through).</summary>
		protected virtual bool DrawsBackColor
		{
			get { return true; }
		}

		/// <summary>Fills the back colour when the element draws it.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( this.DrawsBackColor )
				base.DrawBackColor( ref drawParams );
		}

		/// <summary>Draws the text inside the padding.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			Size padding = this.Padding;
			rect.Inflate( -padding.Width, -padding.Height );
			bool wrap = this.WrapText || this.MultiLine;
			ImageAndTextUIElement.DrawText( ref drawParams, this.Text, rect, HAlign.Left, wrap ? VAlign.Top : VAlign.Middle, wrap, this.HotkeyPrefix );
		}
	}
}
