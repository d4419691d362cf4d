using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>
		/// The item a click on the element selects (a list view item, a tree node ...); null when
		/// the element stands for none, so the click is offered to the element's parent.
		/// </summary>
		public virtual ISelectableItem SelectableItem
		{
			get { return null; }
		}
	}
}
