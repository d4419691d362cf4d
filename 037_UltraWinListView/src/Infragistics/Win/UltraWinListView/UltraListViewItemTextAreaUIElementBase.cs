/*
 * Base for an item's text area: it puts one embeddable editor element from the item settings over
 * its whole inner rectangle and styles itself by the item's state. A solid border appears only
 * while the item is in edit mode, a click always selects the item, and the image background is
 * drawn only when full-row select is off. UltraListViewMainItemTextAreaUIElement derives from it
 * and is created by UltraListViewItemEditorAreaUIElement for the main column.
 */
#pragma warning disable S101
#pragma warning disable SA1512
namespace Infragistics.Win.UltraWinListView
{
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

/// <summary>
/// Abstract base class.
/// </summary>
public abstract class UltraListViewItemTextAreaUIElementBase : UltraListViewItemConstituentUIElementBase
{
	#region Constructors

	/// <summary>
	/// Create a new instance of UltraListViewItemTextAreaUIElementBase
	/// </summary>
	/// <param name="parent">The parent element of the newly created UltraListViewItemTextAreaUIElementBase</param>
	public UltraListViewItemTextAreaUIElementBase(UIElement parent)
		: base(parent)
	{ 
	}
	#endregion Constructors

    /// <summary>
    /// Borderstyle of the UIElement
    /// </summary>
    public override UIElementBorderStyle BorderStyle
    {
		get
		{
			UltraListViewItem item = this.Item;

            // The solid border marks the area while the item's text is being edited; otherwise
            // there is none.
            return item.IsInEditMode == false ? UIElementBorderStyle.None : UIElementBorderStyle.Solid;
        }
    }

    /// <summary>
    /// Overridden. 
    /// </summary>
    public override ISelectableItem SelectableItem
	{
		get 
		{
			return this.Item;
		}
	}

    /// <summary>
    /// True if the image background should be drawn for this element.
    /// </summary>
	protected internal override bool ShouldDrawImageBackground
	{
		get 
		{
            UltraListView listView = this.ListView;
            // With full-row select the editor-area element paints the row, so this text area skips
            // its image background; a missing list view falls back to drawing it.
            if (listView != null && listView.ItemSettingsResolved.FullRowSelect)
				return false;
			return true;
        }
	}

    /// <summary>
    /// Overridden method that initializes the appearance data for item element
    /// </summary>
    /// <param name="appearance"></param>
    /// <param name="requestedProps"></param>
	protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
	{
		UltraListViewItem item = this.Item;
		ItemStates itemState = item.GetItemState(true);

        // Edit mode is tested first and takes priority over every other state: the back color goes
        // transparent and only border properties are resolved, which gives the solid edit border
        // its color.
        if ((itemState & ItemStates.InEditMode) == ItemStates.InEditMode)
        {
            UltraListViewItemAppearanceManager.MakeBackColorTransparent(ref appearance, ref requestedProps);
            requestedProps = requestedProps & UltraListViewItemAppearanceManager.BorderProperties;
            this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(item, ref appearance, ref requestedProps, itemState, ItemAppearanceResolutionContext.TextArea);
        }
        else if (ItemStates.None != itemState)
		{
			AppearancePropFlags backgroundRequestedProps = UltraListViewItemAppearanceManager.BackgroundProperties | 
				UltraListViewItemAppearanceManager.ImageBackgroundProperties;

			// Any other non-empty state resolves only background and image-background properties;
			// an item with no state is left transparent.
			requestedProps = requestedProps & backgroundRequestedProps;
            this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(item, ref appearance, ref requestedProps, itemState, ItemAppearanceResolutionContext.TextArea); 
        }
		else
		{
            UltraListViewItemAppearanceManager.MakeBackColorTransparent(ref appearance, ref requestedProps);  
        }
	}

	/// <summary>
	/// Positions the child elements.
	/// </summary>
	protected override void PositionChildElements()
	{
		// The old children are kept so an existing editor element can be reused; clearing the
		// field makes the base class start a new collection.
		UIElementsCollection oldChildElements = this.ChildElements;

		// Reset the child collection so the base class doesn't reuse it.
		this.childElementsCollection = null;

		Rectangle rect = this.RectInsideBorders;
        
        UltraListView listView = this.ListView;
        UltraListViewItem item = this.Item;

        bool isInEditMode = item.IsInEditMode;
        ItemSettingsResolved itemSettingsResolved = listView.ItemSettingsResolved;
        EmbeddableEditorBase editor = itemSettingsResolved.Editor;
        UltraListViewItemSettings itemSettings = listView.ItemSettings;
        EmbeddableEditorOwnerBase editorOwner = itemSettings.EditorOwner;
        // Whether the item may be edited is computed once and passed for both editing flags of the
        // editor element.
        bool allowEditing = itemSettingsResolved.CanEditItem(item, true);
        // Reuses an old child of the editor's element type when present, so the editor can update
        // it instead of building a new one.
        EmbeddableUIElementBase embeddableElem = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(
            oldChildElements, editor.GetEmbeddableElementType(), true);

        embeddableElem = editor.GetEmbeddableElement(this, editorOwner, item, allowEditing, allowEditing, false, embeddableElem);

        // The editor element fills the whole area inside the borders.
        embeddableElem.Rect = rect;
		this.ChildElements.Add(embeddableElem);
	}
}
}
