namespace Infragistics.Win
{
	/// <summary>How items of one kind are selected: one at a time or several.</summary>
	public interface ISelectionStrategy
	{
		/// <summary>True when only one item is selected at a time.</summary>
		bool IsSingleSelect { get; }
	}
}
