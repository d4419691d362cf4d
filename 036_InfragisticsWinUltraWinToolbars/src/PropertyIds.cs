namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Identifies the toolbars manager's properties (and its tools' and toolbars') in change notifications.</summary>
	public enum PropertyIds
	{
		Caption,
		Category,
		CustomizerCaption,
		DockAreaAppearance,
		DockAreaVerticalAppearance,
		DockWithinContainer,
		DropDownArrowStyle,
		FloatingToolbarFadeDelay,
		FormDisplayStyle,
		HorizontalToolbarGrabHandleAppearance,
		HorizontalToolbarGrabHandleWidth,
		ImageListLarge,
		ImageListSmall,
		ImageListTouchLarge,
		ImageListTouchSmall,
		ImageSizeLarge,
		ImageSizeSmall,
		ImageSizeTouchLarge,
		IsMainMenuBar,
		Key,
		Text,
		Visible,
	}
}
