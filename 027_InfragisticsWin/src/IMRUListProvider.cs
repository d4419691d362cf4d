using System.Collections;

namespace Infragistics.Win
{
	/// <summary>Gives a <see cref="ValueList"/> the data values of its most recently used items, shown at the top of its drop-down.</summary>
	public interface IMRUListProvider
	{
		/// <summary>Whether the provider keeps a most-recently-used list.</summary>
		bool SupportsMRUList { get; }

		/// <summary>The most items the list holds (0: none).</summary>
		int MaxItems { get; }

		/// <summary>The data values of the most recently used items, most recent first.</summary>
		ArrayList MRUList { get; }

		/// <summary>The item was committed: it goes to the top of the list.</summary>
		void OnSelectionChangeCommitted( ValueListItem item );
	}
}
