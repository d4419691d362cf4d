using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Handles <see cref="UltraTabControl.SelectedTabChanging"/>.
	/// </summary>
	public delegate void SelectedTabChangingEventHandler( object sender, SelectedTabChangingEventArgs e );

	/// <summary>
	/// Handles <see cref="UltraTabControl.SelectedTabChanged"/>.
	/// </summary>
	public delegate void SelectedTabChangedEventHandler( object sender, SelectedTabChangedEventArgs e );

	/// <summary>
	/// The tab about to be selected; setting Cancel keeps the selected tab.
	/// </summary>
	public class SelectedTabChangingEventArgs : CancelEventArgs
	{
		private readonly UltraTab tab;

		/// <summary>Creates the arguments for the tab about to be selected.</summary>
		public SelectedTabChangingEventArgs( UltraTab tab )
		{
			this.tab = tab;
		}

		/// <summary>The tab about to be selected (null when none will be).</summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>
	/// The tab that was selected and the one selected before it.
	/// </summary>
	public class SelectedTabChangedEventArgs : System.EventArgs
	{
		private readonly UltraTab tab;
		private readonly UltraTab previousSelectedTab;

		/// <summary>Creates the arguments for a change of the selected tab.</summary>
		public SelectedTabChangedEventArgs( UltraTab previousSelectedTab, UltraTab tab )
		{
			this.previousSelectedTab = previousSelectedTab;
			this.tab = tab;
		}

		/// <summary>The tab now selected (null when none is).</summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}

		/// <summary>The tab selected before.</summary>
		public UltraTab PreviousSelectedTab
		{
			get { return this.previousSelectedTab; }
		}
	}
}
