namespace Infragistics.Win
{
	/// <summary>Whether a drop-down shows a handle the user resizes it with.</summary>
	public enum DropDownResizeHandleStyle
	{
		/// <summary>The control's default (no handle).</summary>
		Default,
		/// <summary>No handle: the drop-down keeps its size.</summary>
		NoResizing,
		/// <summary>A handle at the drop-down's corner resizes it.</summary>
		AllowResizing,
	}
}
