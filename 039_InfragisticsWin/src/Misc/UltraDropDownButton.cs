using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>How an <see cref="UltraDropDownButton"/> splits its clicks.</summary>
	public enum SplitButtonDisplayStyle
	{
		/// <summary>The arrow part drops the popup down; the rest clicks.</summary>
		Default,
		/// <summary>Any click drops the popup down.</summary>
		DropDownButtonOnly
	}

	/// <summary>What a drop-down button shows below itself.</summary>
	public interface IPopupItem
	{
		/// <summary>True while the popup shows.</summary>
		bool IsDisplayed { get; }

		/// <summary>Shows the popup for the owner at the screen point.</summary>
		void Show( Control owner, Point screenLocation );

		/// <summary>Closes the popup.</summary>
		void Close();
	}

	/// <summary>
	/// A button with a drop-down arrow at its right that shows its <see cref="PopupItem"/> below
	/// it (and closes it when clicked again); with <see cref="SplitButtonDisplayStyle.Default"/>
	/// a click beside the arrow is an ordinary click.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraDropDownButton : UltraButton
	{
		internal const int ArrowWidth = 12;

		private IPopupItem popupItem;
		private SplitButtonDisplayStyle style = SplitButtonDisplayStyle.Default;
		private bool mouseDownOnArrow;

		/// <summary>The popup shown below the button.</summary>
		[DefaultValue( null )]
		public IPopupItem PopupItem
		{
			get { return this.popupItem; }
			set { this.popupItem = value; }
		}

		/// <summary>Whether only the arrow or the whole button drops the popup down.</summary>
		[DefaultValue( SplitButtonDisplayStyle.Default )]
		public SplitButtonDisplayStyle Style
		{
			get { return this.style; }
			set { this.style = value; this.Invalidate(); }
		}

		/// <summary>True while the popup shows.</summary>
		[Browsable( false )]
		public bool IsDroppedDown
		{
			get { return null != this.popupItem && this.popupItem.IsDisplayed; }
		}

		internal Rectangle ArrowRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				return new Rectangle( rect.Right - ArrowWidth - 3, rect.Top, ArrowWidth + 3, rect.Height );
			}
		}

		/// <summary>Shows the popup below the button, or closes it when it shows.</summary>
		public void ToggleDropDown()
		{
			if ( null == this.popupItem )
				return;

			if ( this.popupItem.IsDisplayed )
				this.popupItem.Close();
			else
				this.popupItem.Show( this, this.PointToScreen( new Point( 0, this.Height ) ) );
			this.Invalidate();
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.mouseDownOnArrow = this.ArrowRect.Contains( e.Location );
			base.OnMouseDown( e );
		}

		/// <summary>Drops the popup down for a click on the arrow (or anywhere with DropDownButtonOnly); else clicks.</summary>
		protected override void OnClick( EventArgs e )
		{
			bool dropDown = this.style == SplitButtonDisplayStyle.DropDownButtonOnly || this.mouseDownOnArrow;
			this.mouseDownOnArrow = false;

			if ( dropDown && null != this.popupItem )
				this.ToggleDropDown();
			else
				base.OnClick( e );
		}

		internal override ButtonControlUIElement CreateButtonControlUIElement()
		{
			return new DropDownButtonControlUIElement( this );
		}

		/// <summary>The button's element with the drop-down arrow over its right end.</summary>
		private class DropDownButtonControlUIElement : ButtonControlUIElement
		{
			private DropDownArrowUIElement arrow;

			internal DropDownButtonControlUIElement( UltraDropDownButton button ) : base( button ) { }

			protected override void PositionChildElements()
			{
				base.PositionChildElements();

				if ( null == this.arrow )
					this.arrow = new DropDownArrowUIElement( this );

				this.arrow.Rect = ( (UltraDropDownButton)this.Control ).ArrowRect;
				this.ChildElements.Add( this.arrow );
			}
		}
	}

	/// <summary>The arrow of a drop-down button (after a separator line in the split style).</summary>
	public class DropDownArrowUIElement : UIElement
	{
		/// <summary>Creates the arrow.</summary>
		public DropDownArrowUIElement( UIElement parent ) : base( parent ) { }

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraDropDownButton button = (UltraDropDownButton)this.Control;
			Rectangle rect = this.Rect;
			Color color = button.Enabled ? button.ForeColor : SystemColors.GrayText;

			using ( Pen pen = new Pen( color ) )
			using ( Brush brush = new SolidBrush( color ) )
			{
				if ( button.Style == SplitButtonDisplayStyle.Default )
					drawParams.Graphics.DrawLine( pen, rect.Left, rect.Top + 3, rect.Left, rect.Bottom - 4 );

				int x = rect.Left + ( rect.Width - 7 ) / 2 + 1;
				int y = rect.Top + ( rect.Height - 4 ) / 2;
				drawParams.Graphics.FillPolygon( brush, new Point[] { new Point( x, y ), new Point( x + 7, y ), new Point( x + 3, y + 4 ) } );
			}
		}
	}
}
