/*
 * Lays out one row of a list view item: for every visible column it places either an image and the
 * main text area, or an editor-provided element for a sub-item, side by side from left to right.
 * The item's columns are walked in visible order, widths come from the column width cache, and
 * existing child elements are reused where a matching type is found. It also chooses what a click
 * selects, paints a background and focus rectangle only in full-row-select mode, and shows a
 * tooltip for the editor element under the cursor on hover.
 */
#pragma warning disable S101
#pragma warning disable SA1512
namespace Infragistics.Win.UltraWinListView
{
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

/// <summary>
/// Display area of either a cell or an item
/// </summary>
public class UltraListViewItemEditorAreaUIElement : UltraListViewItemConstituentUIElementBase
{
	/// <summary>
	/// Create a new instance of UltraListViewItemEditorAreaUIElement
	/// </summary>
	/// <param name="parent">The parent element of the newly created UltraListViewItemEditorAreaUIElement</param>
	public UltraListViewItemEditorAreaUIElement(UltraListViewItemUIElement parent)
		: base(parent)
	{ 
	}

    /// <summary>
    /// Overridden. 
    /// </summary>
    public override ISelectableItem SelectableItem
	{
		get 
		{
			// With full-row select the item itself is returned, so a click anywhere in this area
			// selects the item; otherwise the lasso selection manager is returned when lasso
			// selection is enabled, and null when it is not.
			if (this.ListView.ItemSettingsResolved.FullRowSelect)
			{
				return this.Item;
			}
			else if (this.ListView == null || !this.ListView.LassoSelectEnabled)
			{
				return null;
			}

			return this.ListView.LassoSelectionManager;
		}
	}

	/// <summary>
	/// True if the image background should be drawn for this element
	/// </summary>
	protected internal override bool ShouldDrawImageBackground
	{
		get 
		{
			return false;
		}
	}

    /// <summary>
    /// Draw item background color if the item is selected or active
    /// </summary>
    /// <param name="drawParams"></param>
	protected override void DrawBackColor(ref UIElementDrawParams drawParams)
	{
		UltraListViewItem item = this.Item;
		ItemStates states = item.GetItemState(true);

		// The back color is painted here only when the item has some state and full-row select is
		// on; without full-row select, UltraListViewMainItemTextAreaUIElement paints its own back
		// color instead, so only one of the two elements fills the background.
		if (states != ItemStates.None && this.ListView.ItemSettingsResolved.FullRowSelect)
		{
			base.DrawBackColor(ref drawParams);
		}
	}

    /// <summary>
    /// Overridden to initialize the appearance with the required colors.
    /// </summary>
    /// <param name="appearance"></param>
    /// <param name="requestedProps"></param>
	protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
	{
		// Removes the bits of a fixed flag mask from the request before anything else is resolved,
		// so those properties never come from this element in any branch below.
		requestedProps = requestedProps & ~(AppearancePropFlags)0x3E00008;

        UltraListViewItem item = this.Item;
		ItemStates itemState = item.GetItemState(true);

		if (ItemStates.None != itemState)
		{
			AppearancePropFlags backgroundRequestedProps = UltraListViewItemAppearanceManager.BackgroundProperties | 
				UltraListViewItemAppearanceManager.ImageBackgroundProperties;

			// Narrows the request to background and image-background properties only, so an item
			// in any state contributes just its fill here and leaves text and other properties to
			// the child elements.
			requestedProps = requestedProps & backgroundRequestedProps;
            this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(item, ref appearance, ref requestedProps, itemState, ItemAppearanceResolutionContext.TextArea);
        }
		else
		{
            // An item with no state gets a transparent back color, so the control's own background
            // shows through this area.
            UltraListViewItemAppearanceManager.MakeBackColorTransparent(ref appearance, ref requestedProps);  
        }
	}

	/// <summary>
	/// Positions the child elements.
	/// </summary>
	protected override void PositionChildElements()
	{
		// The old children are kept so matching elements can be pulled out and reused by
		// ExtractExistingElement; clearing the field makes the base class build a fresh
		// collection, and any old child not extracted is simply dropped.
		UIElementsCollection oldChildElements = this.ChildElements;

		// Reset the child collection so the base class doesn't reuse it.
		this.childElementsCollection = null;

        UltraListView listView = this.ListView;

        UltraListViewStyle style = listView.View;
		UltraListViewItem item = this.Item;
		UltraListViewItemSettings itemSettings = listView.ItemSettings;
        ItemSettingsResolved itemSettingsResolved = itemSettings.SettingsResolved;
		VisibleColumnsCollection visibleColumns = listView.VisibleColumns; 
		// List view shows only the first visible column; every other view lays out all visible
		// columns.
		int columnCount = style == UltraListViewStyle.List ? 1 : visibleColumns.Count;

		Rectangle rect = this.RectInsideBorders;
		Rectangle elemRect = rect; 

		Point scrollPosition = listView.ScrollManager.ScrollPosition;

		Rectangle bounds = ((UIElement)this.ControlElement).RectInsideBorders;

		bool isDetailsView = style == UltraListViewStyle.Details;
		bool hasCheckboxes = listView.HasCheckboxesVisibleResolved;
		bool isInEditMode = item.IsInEditMode;
		bool isWideListView = style == UltraListViewStyle.List && itemSettingsResolved.FullRowSelect;

		int totalWidth = 0;

		List<int> colWidthCache = visibleColumns.ColumnWidths;

		for (int colIndex = 0; colIndex < columnCount; colIndex++)
		{
			UltraListViewColumnBase col = visibleColumns[colIndex];
			// In List view with full-row select the single column spans the whole inner width;
			// otherwise the cached width for that visible column index is used.
			int colWidth = isWideListView ? rect.Width : colWidthCache[colIndex];

			// totalWidth is the right edge of this column counted from the first column, taken
			// before any checkbox or image space is subtracted.
			totalWidth += colWidth;

			if (hasCheckboxes && colIndex == 0)
			{
				Size checkSize = UIElementDrawParams.GetGlyphSize(GlyphType.CheckBox, this);
                checkSize = listView.AdjustForTouchMode(checkSize);
				// Column 0 gives up room for the checkbox glyph plus padding on both sides;
				// elemRect is not moved here, so the checkbox area is handled outside this
				// element.
				colWidth -= checkSize.Width + ItemMetrics.checkBoxPadding.Width * 2;
			}

			// Columns wholly scrolled out on the left in Details view are skipped but still
			// advance X. Example: widths 100, 80, 120 with scroll X 150: column 0 ends at 100 and
			// is skipped, column 1 ends at 180 and is laid out starting 100 pixels in.
			if (isDetailsView && totalWidth < scrollPosition.X)
			{
				elemRect.X += colWidth;
				continue;
			}

			bool isMainColumn = col.SettingsResolved.IsMainColumn;

            EmbeddableUIElementBase embeddableElem = null;

            if (!isMainColumn)
            {
                UltraListViewSubItemColumn subItemColumn = col as UltraListViewSubItemColumn;

                EmbeddableEditorBase editor = col.SettingsResolved.Editor;
                EmbeddableEditorOwnerBase editorOwner = subItemColumn.EditorOwner;
                bool allowEditing = false;
                // A sub-item column gets its element from the column's editor, reusing an old
                // child of the editor's element type when one exists; editing is passed as false
                // for both editing flags.
                embeddableElem = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(
                    oldChildElements, editor.GetEmbeddableElementType(), true);

                embeddableElem = editor.GetEmbeddableElement(this, editorOwner, item, allowEditing, allowEditing, false, embeddableElem);
            }

            Size itemImageSize = itemSettingsResolved.ImageSize;

			if (itemImageSize.IsEmpty == false)
			{
				Image image = null;
				HAlign hAlign = HAlign.Left;
				VAlign vAlign = VAlign.Middle;

                // Only look for the image if the column is the MainColumn.
                if (isMainColumn == true && this.GetImageData(out image, out hAlign, out vAlign))
                {
					// In Details view with full-row select only a left-aligned image takes width
					// from the text; otherwise any image that is not centred does. Example: column
					// 100, image 16 wide, right-aligned outside that mode leaves 84.
					if (isDetailsView && itemSettingsResolved.FullRowSelect)
						colWidth -= (hAlign == HAlign.Left) ? itemImageSize.Width : 0;
					else
						colWidth -= (hAlign == HAlign.Center) ? 0 : itemImageSize.Width;

					UltraListViewImageUIElement imageElem = UIElement.ExtractExistingElement(
						oldChildElements,
						typeof(UltraListViewImageUIElement),
						true) as UltraListViewImageUIElement;

					// An existing image element is reinitialized rather than recreated; the second
					// argument is true when the image's own size differs from the configured item
					// image size.
					if (imageElem == null)
						imageElem = new UltraListViewImageUIElement(this, image, itemImageSize != image.Size);
					else
						imageElem.Initialize(image, itemImageSize != image.Size);

					Rectangle imageRect = elemRect;

					imageRect.Size = itemImageSize;
					// The image box, already given the configured size, is aligned inside the
					// remaining cell area horizontally and then vertically.
					UltraListViewItemUIElement.AdjustRectHorizontal(elemRect, ref imageRect, hAlign);
					UltraListViewItemUIElement.AdjustRectVertical(elemRect, ref imageRect, vAlign);

					// Only a left-aligned image pushes the following text to the right; a centred
					// image at the top pushes it down.
					if (hAlign == HAlign.Left)
						elemRect.X += itemImageSize.Width;
					else if (hAlign == HAlign.Center && vAlign == VAlign.Top)
					{
						// A centred image at the top pushes the text down, so the text area starts
						// below it and loses the same height.
						elemRect.Y += itemImageSize.Height;
						elemRect.Height -= itemImageSize.Height;
					}

					if (image.Size != itemImageSize)
						imageElem.Scaled = true;

					imageElem.Rect = imageRect;
					this.ChildElements.Add(imageElem);
				}
			}

			// The element width is reset to what is left of the column after checkbox and image
			// space.
			elemRect.Width = colWidth;

			// if the item is editable, give the text extra room so it can resize while the user
			// is editing it.
			if (isMainColumn)
			{
				// Outside edit mode the main text gets no more than its measured width; in edit
				// mode it may use the whole remaining column. Example: column 200 and text 60 wide
				// gives 60, or 200 while editing.
				int textWidth = isInEditMode ? colWidth : item.TextSizeList.Width;
				elemRect.Width = System.Math.Min(elemRect.Width, textWidth);
			}

			if (isMainColumn)
			{
				UltraListViewMainItemTextAreaUIElement textArea = UIElement.ExtractExistingElement(
					oldChildElements, typeof(UltraListViewMainItemTextAreaUIElement), true)
					as UltraListViewMainItemTextAreaUIElement;

				if (textArea == null)
					textArea = new UltraListViewMainItemTextAreaUIElement(this);
				else
					textArea.Initialize(null);

				Rectangle labelRect = elemRect;
				// labelRect keeps the full remaining column width while horizAdjustRect keeps the
				// narrower text width, so the alignment step can place the text box within the
				// column.
				labelRect.Width = colWidth;

				Rectangle horizAdjustRect = elemRect;

				AppearanceData appData = new AppearanceData();
				// Only the text horizontal alignment is requested, as it is the single value
				// needed to place the text box.
				AppearancePropFlags appFlags = AppearancePropFlags.TextHAlign;

				itemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(item, ref appData, ref appFlags, item.GetItemState(true), ItemAppearanceResolutionContext.TextArea); 

				UltraListViewItemUIElement.AdjustRectHorizontal(labelRect, ref horizAdjustRect, appData.TextHAlign);

				textArea.Rect = horizAdjustRect;
				this.ChildElements.Add(textArea);
			}
			else
			{
				embeddableElem.Rect = elemRect;
				this.ChildElements.Add(embeddableElem);
			}

			// X moves by the reduced column width; layout stops once X passes the right edge of
			// the control element, because later columns would be off screen.
			elemRect.X += colWidth;

			if (elemRect.X > bounds.Right)
				break;
		}
	}

	/// <summary>
	/// Returns true if the focus rect should be drawn around the label area.
	/// </summary>
	protected override bool DrawsFocusRect
	{
		get
		{
			UltraListView listView = this.ListView;

			UltraListViewItem item = this.Item;

			// Focus is drawn on this area only in full-row-select mode, for an active item that is
			// not being edited; UltraListViewMainItemTextAreaUIElement covers the opposite case.
			return item.IsActive && item.IsInEditMode == false && listView.ItemSettingsResolved.FullRowSelect;
		}
	}

    /// <summary>
    /// Occurs when a mouse is hovered over this element..
    /// </summary>
	protected override void OnMouseHover()
	{
		base.OnMouseHover();

        UltraListView listView = this.ListView;
        
        if (listView == null)
            return;

        // Iconic views get no hover tooltip from this element.
        if (listView.IsViewIconic)
           return;

		// Control.MousePosition is in screen coordinates, so it is converted to the list view's
		// client coordinates before hit testing.
		Point clientP = listView.PointToClient(Control.MousePosition);

		// Find the element over which the mouse is.
		UIElement elem = base.ElementFromPoint(clientP);

		EmbeddableUIElementBase embeddableElem = null;

		// Walks up from the element under the cursor to the first ancestor, or itself, that is an
		// embeddable editor element; if there is none, no tooltip is shown.
		for(; elem != null; elem = elem.Parent )
		{
			embeddableElem = elem as EmbeddableUIElementBase;

			if (embeddableElem != null)
				break;
		}

		string text = string.Empty;

		if ( embeddableElem != null )
		{
			bool isOwnerItemEditorOwner = embeddableElem.Owner is ItemEditorOwner;
			bool forceToolTipUnderCursor = isOwnerItemEditorOwner && 
										   listView.ItemSettings.TipStyle == ItemTipStyle.Automatic;

			// For the item's own editor with the automatic tip style, the tip goes one cursor
			// height below the pointer; otherwise it is anchored at the editor element's top-left
			// corner, converted to screen coordinates.
			Point p = forceToolTipUnderCursor ? 
						new Point(Control.MousePosition.X, 
						Control.MousePosition.Y + SystemInformation.CursorSize.Height) :
						listView.PointToScreen(embeddableElem.Rect.Location);

			text = listView.TooltipManager.GetToolTipText(embeddableElem);

			SubItemEditorOwner subItemEditorOwner = embeddableElem.Owner as SubItemEditorOwner;
			// The column is passed only when the element belongs to a sub-item editor owner; the
			// main item's text passes null.
			UltraListViewSubItemColumn subItemColumn = subItemEditorOwner != null ? 
				subItemEditorOwner.Column : null;

            listView.TooltipManager.ShowToolTip(text, p, this.Item, subItemColumn);
		}
	}


    /// <summary>
    /// Overridden. Returns true to notify the mouse is hovered over this element.
    /// </summary>
	protected override bool WantsMouseHoverNotification
	{
		get
		{
			// Always true, so this element asks for the hover notifications that OnMouseHover
			// above handles.
			return true;
		}
	}

	#region GetImageData

	private bool GetImageData(out Image image, out HAlign hAlign, out VAlign vAlign)
	{
		AppearanceData appData = new AppearanceData();
		// Requests the image and both image alignments, resolved in the image context;
		// PositionChildElements calls this only for the main column.
		AppearancePropFlags appFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
		UltraListViewItem item = this.Item;
		ItemStates states = item.GetItemState(false);

        this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(this.Item, ref appData, ref appFlags, states, ItemAppearanceResolutionContext.Image); 

        // The image is looked up against the view settings' image list; the alignments are still
        // set when no image resolves, and the method returns true only when an image was found.
        image = appData.GetImage(this.ListView.ViewSettings.ImageList);
		hAlign = appData.ImageHAlign;
		vAlign = appData.ImageVAlign;

		return image != null;
	}

	#endregion GetImageData
}
}
