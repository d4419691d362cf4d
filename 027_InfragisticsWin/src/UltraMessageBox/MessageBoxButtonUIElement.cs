using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Printing;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Specialized element that represents buttons in the MessageBoxArea
	/// </summary>
	public class MessageBoxButtonUIElement : ButtonUIElement
	{
		private AccessibleObject accessibleObject;
		private MessageBoxButton button;
		private UIRoleCache roleCache;

		internal MessageBoxButtonUIElement( UIElement parent, MessageBoxButton button )
			: base( parent )
		{
			this.button = button;
			this.Text = this.button.Text;
			// Publishing the accessible object on the button lets the control reach it; creating
			// it here runs CreateAccessibilityInstance during construction.
			this.button.AccessibleObjectInstance = this.AccessibilityInstance;
		}

		/// <summary>
		/// Draws the focus retangle onto the exposed area of the button
		/// </summary>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.RectInsideButtonBorders;

			// Shrinking the rect by one pixel on each side keeps the focus rectangle off the
			// button border.
			r.Inflate( -1, -1 );

			drawParams.DrawFocusRectangle(r);
		}

		/// <summary>
		/// Indicates if this element has focus appearance
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get 
			{
				return this.IsDefaultButton; 
			}
		}

		/// <summary>
		/// InitAppearance is called to initialize the appearance
		/// structure for the UIElement by the DrawElement method
		/// prior to drawing. The UIElement should set the properties
		/// in the appearance that it wants to override. On entry,
		/// ref 'appearance' parameter is initialized with values
		/// passed in from the parent element's initialize
		/// appearance. The requestedProps parameter should contain
		/// a filter for the unresolved properties that this UIElement
		/// is required to provide.
		/// </summary>
		/// <param name="appearance">Reference to the appearance structure to be initialized.</param>
		/// <param name="requestedProps">Indiates which properties the UIElement should resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MessageBoxInfo.ResolveButtonAppearance( ref appearance, ref requestedProps, true, this.ButtonState );
			// The message box settings are resolved first, so they take priority over the base
			// button defaults for any property both supply.
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Gets a value indicating whether the UIElement should enter its pressed (depressed) state
		/// when the user depresses the left mouse button with the mouse over the element and the ButtonStyle 
		/// property is set to a MouseActive setting (e.g. FlatMouseActive).
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get { return true; }
		}

		/// <summary>
		/// Called by the accessibility object for this element requests that another accessibility object
		/// be resolved based on the navigation request passed in.
		/// </summary>
		/// <param name="navdir"></param>
		/// <param name="includedTypes"></param>
		/// <returns>An AccessibilityObject to navigate to or null.</returns>
		public override AccessibleObject Navigate(AccessibleNavigation navdir, Type[] includedTypes)
		{
			// Sideways and sequential moves stay among sibling buttons; every other direction is
			// delegated to the button area.
			switch ( navdir )
			{
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
					return base.Navigate(navdir, includedTypes);				
			}

			return this.Parent.Navigate( navdir, includedTypes );
		}

		/// <summary>
		/// OnClick - Handle the left mouse down event.
		/// </summary>
		protected internal override void OnClick()
		{
			// The button click is raised only when the left mouse button started the click.
			if ( this.leftButtonDown )
			{
				MessageBoxControl control = this.Control as MessageBoxControl;
				control.PerformButtonClick( this.MessageBoxButtonType );
			}

			base.OnClick();
		}

		/// <summary>
		/// Method to position children
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();
			MessageBoxControl control = this.Control as MessageBoxControl;
			// Hotkey underlines follow the control's keyboard-cue setting. Without a
			// MessageBoxControl host, prefixes are not processed at all.
			this.textElement.HotkeyPrefix = control == null ? System.Drawing.Text.HotkeyPrefix.None : control.ShowKeyboardCuesInternal ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
		}

		/// <summary>
		/// Returns the role for this UIElement (e.g. button, textbox, treenode). Use this as the 'part' when calling StyleUtils.GetRoleProperties.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( this.roleCache.IsEmpty )
					this.roleCache = new UIRoleCache( this, "MessageBoxButton" );

				return this.roleCache.Role;
			}
		}

		/// <summary>
		/// Retrieves the MessageBoxButtonType that the button represents
		/// </summary>
		public MessageBoxButtonType MessageBoxButtonType
		{
			get
			{
				if (button == null)
					return MessageBoxButtonType.CANCEL;

				return this.button.Type;
			}
		}

		/// <summary>
		/// Gets the message box info.
		/// </summary>
		protected Infragistics.Win.UltraMessageBox.UltraMessageBoxInfo MessageBoxInfo
		{
			get 
			{
                return (this.Control as MessageBoxControl)?.MessageBoxInfo;
			}
		}

		/// <summary>
		/// Method to override in derived elements to supply element specific accessibility instance
		/// </summary>
		/// <returns>Returns an instance of element accessibility object</returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			ButtonUIElementBase.ButtonElementAccessibleObject obj = new ButtonUIElementBase.ButtonElementAccessibleObject(this, this.button.Text);
			return obj.AccessibleObject;
		}

		/// <summary>
		/// Gets an AccessibleObject allowing the element and its childen to be examined via an Accessibility client.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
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
