using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Printing;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Base message box area element 
	/// </summary>
	public abstract class MessageBoxAreaUIElementBase : UIElement
	{
		private AccessibleObject accessibleObject;
		private UIRoleCache roleCache;

		/// <summary>
		/// A string that identifies the role of this element.  <seealso cref="Infragistics.Win.AppStyling.StyleUtils"/>
		/// </summary>
		internal abstract string Role
		{
			get;
		}

		/// <summary>
		/// Method to override in derived elements to supply element specific accessibility instance
		/// </summary>
		/// <returns>Returns an instance of element accessibility object</returns>
		protected abstract AccessibleObject CreateAccessibilityInstance();

		/// <summary>
		/// Initializes a instance of <see cref="MessageBoxAreaUIElementBase"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		public MessageBoxAreaUIElementBase( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Returns the role for this UIElement (e.g. button, textbox, treenode). Use this as the 'part' when calling StyleUtils.GetRoleProperties.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// The role is looked up once and cached; the derived Role string must therefore
				// not change over the element's lifetime.
				if ( roleCache.IsEmpty )
					roleCache = new UIRoleCache( this, this.Role );

				return roleCache.Role;
			}
		}

		/// <summary>
		/// Gets the message box info.
		/// </summary>
		protected UltraMessageBoxInfo MessageBoxInfo
		{
			get 
			{
                // This is null when the element is not hosted in a MessageBoxControl, and most
                // callers dereference it without checking.
                return (this.Control as MessageBoxControl)?.MessageBoxInfo;
			}
		}

		/// <summary>
		/// Gets an AccessibleObject allowing the element and its childen to be examined via an Accessibility client.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created lazily and then reused, so text read at
				// creation time is not refreshed later.
				if ( this.accessibleObject == null )
					this.accessibleObject = CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Indicates whether the element can be navigated to by accessiblity mechanisms. An element with IsAccessibleElement == false
		/// will be treated as transparent from an accessibility point of view and any child elements will be accessible at its level.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

	}
}
