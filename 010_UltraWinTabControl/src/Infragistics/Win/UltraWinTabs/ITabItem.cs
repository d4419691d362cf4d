namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// A tab that a <see cref="TabManager"/> lays out, draws and hit-tests.
	/// </summary>
	public interface ITabItem
	{
		/// <summary>The text shown on the tab.</summary>
		string Text { get; }

		/// <summary>False when the tab is not shown at all.</summary>
		bool Visible { get; }

		/// <summary>False when the tab can't be selected.</summary>
		bool Enabled { get; }
	}
}
