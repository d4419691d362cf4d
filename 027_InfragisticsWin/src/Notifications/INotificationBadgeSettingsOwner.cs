namespace Infragistics.Win.Notifications
{
	/// <summary>
	/// An object that owns notification badge settings (a component whose tools or items can
	/// show a badge).
	/// </summary>
	public interface INotificationBadgeSettingsOwner
	{
	}
}
