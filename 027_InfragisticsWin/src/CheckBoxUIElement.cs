using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A check box (or radio button, by its glyph type) with its text beside it: the glyph is placed by the
	/// check alignment, the text element takes the rest of the element. A click moves to the next check
	/// state (through Indeterminate when <see cref="ThreeState"/>).
	/// </summary>
	public class CheckBoxUIElement : UIElement
	{
		/// <summary>The element of the text; null while there is no text.</summary>
		protected TextUIElement textElement;

		/// <summary>Where the glyph is placed in the element.</summary>
		protected ContentAlignment checkAlignValue = ContentAlignment.MiddleLeft;

		private GlyphType glyphType;
		private CheckState checkState = CheckState.Unchecked;
		private bool threeState;
		private bool vertical;
		private string text;

		/// <summary>Creates a check box element.</summary>
		public CheckBoxUIElement( UIElement parent )
			: this( parent, GlyphType.CheckBox )
		{
		}

		/// <summary>Creates a check box or radio button element.</summary>
		public CheckBoxUIElement( UIElement parent, GlyphType glyphType )
			: base( parent )
		{
			this.glyphType = glyphType;
		}

		/// <summary>Raised after the check state changed.</summary>
		public event EventHandler CheckStateChanged;

		/// <summary>The check state shown.</summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if ( value == this.checkState )
					return;

				this.checkState = value;
				this.Invalidate();
				if ( null != this.CheckStateChanged )
					this.CheckStateChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>Whether a click goes through the indeterminate state.</summary>
		public bool ThreeState
		{
			get { return this.threeState; }
			set { this.threeState = value; }
		}

		/// <summary>Where the glyph is placed.</summary>
		public ContentAlignment CheckAlign
		{
			get { return this.checkAlignValue; }
			set
			{
				this.checkAlignValue = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>Whether the text runs top to bottom.</summary>
		public bool Vertical
		{
			get { return this.vertical; }
			set
			{
				this.vertical = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>The text beside the glyph.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>The glyph drawn for the state.</summary>
		protected GlyphInfoBase GlyphInfo
		{
			get
			{
				return GlyphType.RadioButton == this.glyphType || GlyphType.OptionButton == this.glyphType
					? UIElementDrawParams.StandardRadioButtonGlyphInfo
					: UIElementDrawParams.StandardCheckBoxGlyphInfo;
			}
		}

		/// <summary>The size of the glyph.</summary>
		public Size CheckSize
		{
			get { return this.GlyphInfo.GetGlyphSizeResolved( this.Control ); }
		}

		/// <summary>The rectangle of the glyph, placed by the check alignment.</summary>
		protected Rectangle CheckRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				Size size = this.CheckSize;
				int x = rect.X, y = rect.Y + ( rect.Height - size.Height ) / 2;
				switch ( this.checkAlignValue )
				{
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						x = rect.X + ( rect.Width - size.Width ) / 2;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						x = rect.Right - size.Width;
						break;
				}
				switch ( this.checkAlignValue )
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						y = rect.Y;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						y = rect.Bottom - size.Height;
						break;
				}
				return new Rectangle( x, y, size.Width, size.Height );
			}
		}

		/// <summary>The text element beside the glyph (on the side away from it), when there is text.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			if ( string.IsNullOrEmpty( this.text ) )
			{
				this.textElement = null;
				return;
			}

			if ( null == this.textElement )
				this.textElement = new TextUIElement( this, this.text );
			this.textElement.Text = this.text;
			this.textElement.Vertical = this.vertical;
			this.textElement.TextHAlign = HAlign.Left;

			Rectangle rect = this.RectInsideBorders;
			Rectangle check = this.CheckRect;
			bool checkOnRight = 0 != ( this.checkAlignValue & ( ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight ) );
			this.textElement.Rect = checkOnRight
				? Rectangle.FromLTRB( rect.X, rect.Y, Math.Max( rect.X, check.X - 2 ), rect.Bottom )
				: Rectangle.FromLTRB( Math.Min( rect.Right, check.Right + 2 ), rect.Y, rect.Right, rect.Bottom );
			this.ChildElements.Add( this.textElement );
		}

		/// <summary>Draws the glyph of the check state.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UIElementButtonState state = this.Enabled ? UIElementButtonState.Normal : UIElementButtonState.Inactive;
			if ( CheckState.Checked == this.checkState )
				state |= UIElementButtonState.StateButtonDown;
			else if ( CheckState.Indeterminate == this.checkState )
				state |= UIElementButtonState.Indeterminate;

			this.GlyphInfo.DrawGlyph( drawParams.Graphics, this.CheckRect, state );
		}

		/// <summary>A left button down is taken, so the click comes to this element.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return MouseButtons.Left == e.Button;
		}

		/// <summary>A click moves to the next check state.</summary>
		protected internal override void OnClick()
		{
			this.CheckState = Utilities.GetNextCheckState( this.checkState, this.threeState );
		}
	}
}
