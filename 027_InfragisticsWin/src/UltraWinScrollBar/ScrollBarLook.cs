namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The look of a scroll bar, shared by the scroll bars of a control and handed to each
	/// <see cref="ScrollBarInfo"/>.
	/// </summary>
	public class ScrollBarLook
	{
	}
}
