namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The properties of the tree and its nodes that notify a change.</summary>
	public enum PropertyIds
	{
		CheckedState,
		DataKey,
		Enabled,
		IsExpanded,
		LeftImagesAlignment,
		Override,
		RightImagesAlignment,
		Visible,
		Images,
		Text,
		ViewStyle,
		NotificationBadgeText,
	}
}
