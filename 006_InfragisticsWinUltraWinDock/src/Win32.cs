namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The window message numbers the dock manager's message filter looks for.
	/// </summary>
	internal class Win32
	{
		internal const int WM_KEYDOWN = 0x0100;
		internal const int WM_KEYUP = 0x0101;
	}
}
