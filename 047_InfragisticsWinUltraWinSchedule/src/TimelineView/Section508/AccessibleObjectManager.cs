namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508
{
	using System.Windows.Forms;

	/// <summary>
	/// What an accessible navigation from an element of the timeline view looks for.
	/// </summary>
	public enum NavigationTargetType
	{
		/// <summary>The elements of the same owner (row).</summary>
		Owner,
	}

	/// <summary>
	/// Finds where accessibility clients navigate to from an element of the timeline view: the
	/// element before or after it among its siblings.
	/// </summary>
	public class AccessibleObjectManager
	{
		/// <summary>The accessible object navigated to from the element in the direction, or null.</summary>
		public AccessibleObject GetNavigationTarget( UIElement element, AccessibleNavigation navdir, NavigationTargetType targetType )
		{
			return element.AccessibilityNavigationHelper( navdir );
		}
	}
}
