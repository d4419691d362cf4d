namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>What an explorer bar group shows when it is expanded.</summary>
	public enum GroupStyle
	{
		/// <summary>Its items, or its container control when it has one.</summary>
		Default = 0,

		/// <summary>Its container control (holding a calculator), at the container's height.</summary>
		Calculator = 1,
	}
}
