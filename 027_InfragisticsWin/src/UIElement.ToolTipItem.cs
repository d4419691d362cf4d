using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		private IToolTipItem toolTipItem;

		/// <summary>What gives the element's tool tip, or null for none.</summary>
		public IToolTipItem ToolTipItem
		{
			get { return this.toolTipItem; }
			set { this.toolTipItem = value; }
		}

		/// <summary>
		/// The accessible object of the sibling element before (up, left, previous) or after (down,
		/// right, next) this one, or of the first or last child; null when there is none.
		/// </summary>
		public AccessibleObject AccessibilityNavigationHelper( AccessibleNavigation navdir )
		{
			UIElementsCollection siblings = null != this.Parent ? this.Parent.ChildElements : null;

			switch ( navdir )
			{
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
				{
					UIElementsCollection children = this.ChildElements;
					if ( children.Count == 0 )
						return null;
					UIElement child = (UIElement)children[ navdir == AccessibleNavigation.FirstChild ? 0 : children.Count - 1 ];
					return child.AccessibilityInstance;
				}
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				{
					if ( null == siblings )
						return null;
					bool back = navdir == AccessibleNavigation.Up || navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Previous;
					int index = siblings.IndexOf( this ) + ( back ? -1 : 1 );
					if ( index < 0 || index >= siblings.Count )
						return null;
					return ( (UIElement)siblings[ index ] ).AccessibilityInstance;
				}
			}

			return null;
		}
	}
}
