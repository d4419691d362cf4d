namespace Infragistics.Win
{
	/// <summary>The window messages and object ids the controls' window procedures look for.</summary>
	internal static class Win32
	{
		/// <summary>A key went down.</summary>
		internal const int WM_KEYDOWN = 0x0100;

		/// <summary>The left mouse button went down.</summary>
		internal const int WM_LBUTTONDOWN = 0x0201;

		/// <summary>An accessibility client asks for the window's object.</summary>
		internal const int WM_GETOBJECT = 0x003D;

		/// <summary>The object id of a WM_GETOBJECT that asks for the UI Automation provider.</summary>
		internal const int UiaRootObjectId = -25;
	}
}
