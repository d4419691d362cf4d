using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>The main element of a <see cref="ValueListDropDown"/>: the rows' container inside a border, with a vertical scroll bar when not every row fits.</summary>
	public class ValueListDropDownUIElement : ControlUIElementBase
	{
		internal ValueListDropDownUIElement( ValueListDropDown dropDown, IUltraControl ultraControl ) : base( dropDown, ultraControl )
		{
		}

		internal ValueListDropDown DropDown
		{
			get { return (ValueListDropDown)this.Control; }
		}

		/// <summary>Whether the element's rectangle is already scaled down by the control's zoom factor (it is not).</summary>
		internal bool ControlRectangeIsScaledDown
		{
			get { return false; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.DropDown.AppearanceManager.ResolveItemAppearance( ref appearance, ref requestedProps, false );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Metrics come first, because NeedsVerticalScrollbar and the scroll bar use them. Existing
		/// children are pulled out so they can be reused, then the list is rebuilt.
		/// </summary>
		protected override void PositionChildElements()
		{
			ValueListDropDown dropDown = this.DropDown;
			ValueListDropDownScrollManager scrollManager = dropDown.ScrollManager;
			scrollManager.RecalculateMetrics();

			ValueListItemContainerUIElement container = (ValueListItemContainerUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( ValueListItemContainerUIElement ), true );
			ScrollBarUIElement scrollBar = (ScrollBarUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( ScrollBarUIElement ), true );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			if ( scrollManager.NeedsVerticalScrollbar( rect.Height ) )
			{
				int width = ScrollBarLook.GetVerticalScrollBarWidthResolved( dropDown, scrollManager.ScrollBarLook, null );
				// The old scroll bar is reused only while it still shows the manager's current
				// VScrollBarInfo.
				if ( null == scrollBar || scrollBar.ScrollBarInfo != scrollManager.VScrollBarInfo )
					scrollBar = new ScrollBarUIElement( this, scrollManager.VScrollBarInfo );
				scrollBar.Rect = new Rectangle( rect.Right - width, rect.Top, width, rect.Height );
				// The scroll bar takes its width from the right edge. Example: a 200-wide rect
				// with a 17-wide bar leaves 183 for the rows.
				rect.Width -= width;
				this.ChildElements.Add( scrollBar );
			}

			if ( null == container )
				container = new ValueListItemContainerUIElement( this );
			container.Rect = rect;
			// Marked dirty so the rows are laid out again from the current scroll position.
			container.DirtyChildElements( false );
			// Inserted at index 0, so the container comes before the scroll bar among the
			// children.
			this.ChildElements.Insert( 0, container );
		}
	}

	/// <summary>The rows of a <see cref="ValueListDropDown"/> shown from its scroll position.</summary>
	public class ValueListItemContainerUIElement : UIElement
	{
		internal ValueListItemContainerUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			ValueListDropDown dropDown = (ValueListDropDown)this.Control;
			ValueListDropDownItemsCollection items = dropDown.Items;
			ValueListItemMetrics metrics = dropDown.ValueList.ItemMetrics;
			Rectangle rect = this.Rect;
			int top = rect.Top;
			// Starts at the scroll position and stops after the last item, or once a row's top
			// reaches the bottom. The last row may be cut off. Example: height 100 with rows of 18
			// gives six rows, the sixth partly shown.
			for ( int i = dropDown.ScrollManager.ScrollPosition; i < items.Count && top < rect.Bottom; i++ )
			{
				int height = metrics.GetItemSize( items[ i ], i, true, null ).Height;
				ValueListItemUIElement row = new ValueListItemUIElement( this, items[ i ], i );
				row.Rect = new Rectangle( rect.Left, top, rect.Width, height );
				this.ChildElements.Add( row );
				top += height;
			}
		}
	}

	/// <summary>A row of a <see cref="ValueListDropDown"/>: an item's text, highlighted when it is the highlighted row; the mouse over it highlights it.</summary>
	public class ValueListItemUIElement : UIElement
	{
		private ValueListItem valueListItem;
		private int listIndex;

		internal ValueListItemUIElement( UIElement parent, ValueListItem valueListItem, int listIndex ) : base( parent )
		{
			this.valueListItem = valueListItem;
			this.listIndex = listIndex;
		}

		/// <summary>The item shown.</summary>
		public ValueListItem ValueListItem
		{
			get { return this.valueListItem; }
		}

		/// <summary>The row's index among the drop-down's rows.</summary>
		public int ListIndex
		{
			get { return this.listIndex; }
		}

		private ValueListDropDown DropDown
		{
			get { return (ValueListDropDown)this.Control; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ValueListDropDown dropDown = this.DropDown;
			// The row is drawn highlighted only while its index equals HighlightItemIndex.
			dropDown.AppearanceManager.ResolveItemAppearance( ref appearance, ref requestedProps, dropDown.HighlightItemIndex == this.listIndex, this.valueListItem );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			ValueListDropDown dropDown = this.DropDown;
			ValueList valueList = dropDown.ValueList;
			// A DrawValueListItem handler may draw the row itself. If it clears DoDefaultDrawing,
			// the text is not drawn.
			if ( valueList.HasDrawValueListItemHandler )
			{
				AppearanceData appearance = drawParams.AppearanceData;
				DrawItemState state = dropDown.HighlightItemIndex == this.listIndex ? DrawItemState.Selected : DrawItemState.None;
				DrawItemEventArgs drawItemArgs = new DrawItemEventArgs( drawParams.Graphics, dropDown.Font, rect, this.listIndex, state, appearance.ForeColor, appearance.BackColor );
				DrawValueListItemEventArgs args = new DrawValueListItemEventArgs( this.valueListItem, drawItemArgs, appearance, rect, ref drawParams );
				valueList.RaiseDrawValueListItem( args );
				if ( !args.DoDefaultDrawing )
					return;
			}

			// Padding is applied on the left and right only.
			rect.Inflate( -ValueListItemMetrics.TextPadding, 0 );
			ImageAndTextUIElement.DrawText( ref drawParams, this.valueListItem.DisplayString, rect, HAlign.Left, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Other buttons return false and leave the highlight unchanged.
			if ( MouseButtons.Left != e.Button )
				return false;

			ValueListDropDown dropDown = this.DropDown;
			dropDown.LastMouseDownItemElement = this;
			dropDown.HighlightItemIndex = this.listIndex;
			// The whole container is invalidated so that both the old and the new highlighted rows
			// repaint.
			this.Parent.Invalidate();
			return true;
		}

		protected override void OnMouseEnter()
		{
			ValueListDropDown dropDown = this.DropDown;
			// The highlight follows the mouse only once MouseHasEnteredControl is set. Entering
			// the row that is already highlighted causes no repaint.
			if ( dropDown.MouseHasEnteredControl && dropDown.HighlightItemIndex != this.listIndex )
			{
				dropDown.HighlightItemIndex = this.listIndex;
				this.Parent.Invalidate();
			}
		}
	}
}
