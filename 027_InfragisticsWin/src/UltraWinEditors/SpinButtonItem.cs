namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The arrows of a spin button.</summary>
	public enum SpinButtonItem
	{
		/// <summary>Goes to the first item.</summary>
		First,
		/// <summary>Goes a page back.</summary>
		PreviousPage,
		/// <summary>Goes an item back.</summary>
		PreviousItem,
		/// <summary>Goes an item on.</summary>
		NextItem,
		/// <summary>Goes a page on.</summary>
		NextPage,
		/// <summary>Goes to the last item.</summary>
		Last,
		/// <summary>The same as <see cref="NextItem"/> (the up arrow).</summary>
		Next = NextItem,
		/// <summary>The same as <see cref="PreviousItem"/> (the down arrow).</summary>
		Previous = PreviousItem,
	}
}
