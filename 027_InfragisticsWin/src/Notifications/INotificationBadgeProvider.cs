namespace Infragistics.Win.Notifications
{
	/// <summary>An item (a tree node ...) that can show a notification badge.</summary>
	public interface INotificationBadgeProvider
	{
	}
}
