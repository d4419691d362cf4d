namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The css cursors a web control can show (ButtonStyle.CursorToString writes the name,
	/// Handpointer as "pointer").
	/// </summary>
	public enum Cursors
	{
		/// <summary>Not set.</summary>
		NotSet = 0,
		/// <summary>default</summary>
		Default,
		/// <summary>auto</summary>
		Auto,
		/// <summary>hand / pointer</summary>
		Handpointer,
		/// <summary>pointer</summary>
		Pointer,
		/// <summary>crosshair</summary>
		Crosshair,
		/// <summary>move</summary>
		Move,
		/// <summary>text</summary>
		Text,
		/// <summary>wait</summary>
		Wait,
		/// <summary>wait (the WinForms name)</summary>
		WaitCursor = Wait,
		/// <summary>help</summary>
		Help,
		/// <summary>not-allowed</summary>
		NotAllowed,
	}
}
