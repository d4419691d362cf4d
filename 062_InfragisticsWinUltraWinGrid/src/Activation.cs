namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a cell takes the user: edited, only activated, shown without editing, or not at all.</summary>
	public enum Activation
	{
		/// <summary>The cell may be activated and edited.</summary>
		AllowEdit,

		/// <summary>The cell may be activated, its text selected and copied, but not changed.</summary>
		ActivateOnly,

		/// <summary>The cell can't be activated or edited.</summary>
		NoEdit,

		/// <summary>The cell is shown disabled and can't be activated.</summary>
		Disabled,
	}
}
