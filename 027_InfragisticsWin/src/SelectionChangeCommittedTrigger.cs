namespace Infragistics.Win
{
	/// <summary>What committed a combo editor's selection last.</summary>
	public enum SelectionChangeCommittedTrigger
	{
		/// <summary>Nothing yet.</summary>
		None = 0,
		/// <summary>A click on an item of the drop-down.</summary>
		MouseClick = 1,
		/// <summary>A key.</summary>
		Keyboard = 2,
	}
}
