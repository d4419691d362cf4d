namespace Infragistics.Shared
{
	/// <summary>An item a selection strategy can select (a tree node, a grid row ...).</summary>
	public interface ISelectableItem
	{
		/// <summary>True when the item is selected.</summary>
		bool IsSelected { get; }

		/// <summary>True when the item is a tab stop.</summary>
		bool IsTabStop { get; }
	}
}
