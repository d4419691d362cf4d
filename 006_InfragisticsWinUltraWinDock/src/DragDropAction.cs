namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The step of an OLE drag and drop over a dock manager control that is passed to the manager.
	/// </summary>
	internal enum DragDropAction
	{
		DragEnter,
		DragOver,
		DragLeave,
		DragDrop,
	}
}
