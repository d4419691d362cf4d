#pragma warning disable S101
#pragma warning disable SA1512
namespace Infragistics.Win.UltraWinListView
{
using System.Windows.Forms;
using Infragistics.Shared;

/// <summary>
/// Base class for all elements which represent item sub-objects.
/// </summary>
public abstract class UltraListViewItemConstituentUIElementBase : UIElement
{
	#region Private Members

	private bool isMouseOver;
	private UltraListViewItem item;
	private UltraListView listView;

	#endregion Private Members

	#region Constructor

	/// <summary>
	/// Create a new instance of <em><b>UltraListViewItemConstituentUIElementBase</b></em>.
	/// </summary>
	/// <param name="parent">The parent UIElement used to instantiate UltraListViewItemConstituentUIElementBase instance.</param>
	public UltraListViewItemConstituentUIElementBase(UIElement parent)
		: base(parent)
	{
		// get the item containing this element
		UltraListViewItemUIElement itemElem = base.GetAncestor(typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;

		// Construction fails unless an item element is among the ancestors, since Item and the
		// mouse handlers depend on it.
		if (itemElem == null)
			throw new System.ArgumentNullException("Invalid parent element specified in UltraListViewItemConstituentUIElementBase constructor.");
	}

    /// <summary>
    /// Initializes the element.
    /// </summary>
    /// <param name="item"></param>
    public virtual void Initialize(UltraListViewItem item)
    {
		// Passing null makes the Item getter look the item up again from the ancestor item
		// element.
		this.item = item;
	}

	#endregion Constructor

	#region Base Class Overrides

		#region Item

	/// <summary>
	/// Returns the item the element represents.
	/// </summary>
	public UltraListViewItem Item
	{
		get
		{
			// The item is cached on first access after it is found through the ancestor element.
			if (this.item == null)
			{
				UltraListViewItemUIElement itemElem = base.GetAncestor(typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;
				this.item = itemElem.Item;
			}

			return this.item;
		}
	}

		#endregion Item

		#region ListView	

	/// <summary>
	/// Returns the ultralistview control the element belongs to.
	/// </summary>
	public UltraListView ListView
	{
		get
		{
			if (this.listView == null)
			{
				// Caches the owning control; it stays null if the control is not an UltraListView.
				this.listView = this.Control as UltraListView;
			}

			return this.listView;
		}
	}

		#endregion ListView

		#region SelectableItem

    /// <summary>
    /// Returns the item the element represents.
    /// </summary>
    public override ISelectableItem SelectableItem
	{
		get 
		{
			return this.Item;
		}
	}

		#endregion SelectableItem

		#region DrawImageBackground

    /// <summary>
	/// True if the image background should be drawn for this element
	/// </summary>
	protected internal virtual bool ShouldDrawImageBackground
	{
		get 
		{ 
			return false;
		}
	}

    /// <summary>
    /// Overriding the DrawImageBackground method to skip the call if this is not the main image
    /// </summary>
    /// <param name="drawParams"></param>
	protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
	{
		// if the image should be drawn then call the base
		if ( this.ShouldDrawImageBackground )
			base.DrawImageBackground(ref drawParams);
	}

		#endregion DrawImageBackground	

		#region OnMouseEnter

	/// <summary>
	/// Called when the cursor enters this element
	/// </summary>
	protected override void OnMouseEnter()
	{
		base.OnMouseEnter();

		// The flag is set before notifying the item element so that element can read the new hover
		// state.
		this.isMouseOver = true;

		UltraListViewItemUIElement item = base.GetAncestor(typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;
		item.OnMouseEnterOrLeave();
	}

		#endregion OnMouseEnter

		#region OnMouseLeave

	/// <summary>
	/// Called when the cursor leaves this element
	/// </summary>
	protected override void OnMouseLeave()
	{
		// Cleared before the base call and the item notification so both see the element as no
		// longer hovered.
		this.isMouseOver = false;

		base.OnMouseLeave();

		UltraListViewItemUIElement item = base.GetAncestor(typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;
		item.OnMouseEnterOrLeave();
	}

		#endregion OnMouseLeave

	#endregion Base Class Overrides

	#region Internal Members

	internal bool IsMouseOver
	{
		get{ return this.isMouseOver; }
	}

	#endregion Internal Members
}
}
