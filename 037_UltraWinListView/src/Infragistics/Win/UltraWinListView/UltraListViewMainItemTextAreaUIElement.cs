#pragma warning disable S101
#pragma warning disable SA1512
namespace Infragistics.Win.UltraWinListView
{
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

/// <summary>
/// Represents the main column cells of the ultralistview control.
/// </summary>
public class UltraListViewMainItemTextAreaUIElement : UltraListViewItemTextAreaUIElementBase
{
	#region Constructors

	/// <summary>
	/// Create a new instance of UltraListViewMainItemTextAreaUIElement
	/// </summary>
	/// <param name="parent">The parent element of the newly created UltraListViewMainItemTextAreaUIElement</param>
	public UltraListViewMainItemTextAreaUIElement(UltraListViewItemEditorAreaUIElement parent)
		: base(parent)
	{ 
	}
	#endregion Constructors

    /// <summary>
    /// Returns the border style of the element.
    /// </summary>
    public override UIElementBorderStyle BorderStyle
    {
		get
		{
			UltraListViewItem item = this.Item;

			// The solid border appears only while the item is being edited.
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
	/// Returns true if the focus rect should be drawn around the label area.
	/// </summary>
	protected override bool DrawsFocusRect
	{
		get
		{
			UltraListView listView = this.ListView;

			UltraListViewItem item = this.Item;

            // Complements the editor area: this element draws the focus rectangle only when
            // full-row selection is off.
            return item.IsActive && item.IsInEditMode == false && listView.ItemSettingsResolved.FullRowSelect == false;
		}
	}

    /// <summary>
    /// Draw item background color if the item is selected or active
    /// Overridden. Draws the background color for the UIElement.
    /// </summary>
    /// <param name="drawParams">Specifies the parameters and context used when drawing the UIElement.</param>
	protected override void DrawBackColor(ref UIElementDrawParams drawParams)
	{
        UltraListViewItem item = this.Item;
        UltraListView listView = this.ListView;

		// Under full-row selection the parent editor area paints the background, so this element
		// skips it to avoid painting twice.
		if (listView.ItemSettingsResolved.FullRowSelect == false)
		{
			base.DrawBackColor(ref drawParams);
		}
	}

    /// <summary>
    /// Overridden method that initializes the appearance data for item element
    /// </summary>
    /// <param name="appearance"></param>
    /// <param name="requestedProps"></param>
	protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
	{
        base.InitAppearance(ref appearance, ref requestedProps);
    }



	/// <summary>
	/// Positions the child elements.
	/// </summary>
	protected override void PositionChildElements()
	{
		// The old children are kept so the editor's existing element can be reused.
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
        // Unlike sub-item cells, the main text honors whether the item may be edited.
        bool allowEditing = itemSettingsResolved.CanEditItem(item, true);
        EmbeddableUIElementBase embeddableElem = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(
            oldChildElements, editor.GetEmbeddableElementType(), true);

        embeddableElem = editor.GetEmbeddableElement(this, editorOwner, item, allowEditing, allowEditing, false, embeddableElem);

		// The editor element fills the whole inner rectangle of the text area.
		embeddableElem.Rect = rect;
		this.ChildElements.Add(embeddableElem);
	}
}
}
