namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTreeNode
	{
		/// <summary>The text of the notification badge shown beside the node's text; empty for none.</summary>
		public string NotificationBadgeText
		{
			get { return this.notificationBadgeText ?? string.Empty; }
			set
			{
				if ( value == this.notificationBadgeText )
					return;
				this.notificationBadgeText = value;
				this.NotifyPropChange( PropertyIds.NotificationBadgeText );
				if ( null != this.owningControl )
					this.owningControl.UIElement.DirtyChildElements( true );
			}
		}
	}
}
