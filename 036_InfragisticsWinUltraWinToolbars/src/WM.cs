namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The window messages the toolbars manager's message filter looks at.</summary>
	internal static class WM
	{
		/// <summary>
		/// These values are the Win32 message identifiers. They are fixed by the platform, so they
		/// must not be renumbered.
		/// </summary>
		internal const int KEYDOWN = 0x0100;
		internal const int KEYUP = 0x0101;
		internal const int SYSKEYDOWN = 0x0104;
		internal const int SYSKEYUP = 0x0105;
		internal const int CONTEXTMENU = 0x007B;
		internal const int NCLBUTTONDOWN = 0x00A1;
		internal const int NCRBUTTONDOWN = 0x00A4;
		internal const int NCMBUTTONDOWN = 0x00A7;
		internal const int LBUTTONDOWN = 0x0201;
		internal const int RBUTTONDOWN = 0x0204;
		internal const int MBUTTONDOWN = 0x0207;
		internal const int MOUSEWHEEL = 0x020A;
	}
}
