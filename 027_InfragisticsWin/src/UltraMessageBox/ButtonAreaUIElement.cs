using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Printing;
using System.Security.Permissions;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.FormattedLinkLabel;
using Keys = System.Windows.Forms.Keys;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Specialized element that represents collection of buttons in MessageBox
	/// </summary>
	public class ButtonAreaUIElement : MessageBoxAreaUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="ButtonAreaUIElement"/>
		/// </summary>
		public ButtonAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Method to override in derived elements to supply element specific accessibility instance
		/// </summary>
		/// <returns>Returns an instance of element accessibility object</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			// Exposed as a plain window role so accessibility clients treat the button row as a
			// container rather than a control of its own.
			UIElementAccessibleObject obj = new UIElementAccessibleObject(this, AccessibleRole.Window);
			return obj.AccessibleObject;
		}

		/// <summary>
		/// Virtual method called from InitAppearance to allow setting border properties and calling UIElementDrawParams.DrawBorder.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Only the top edge gets a raised border, which draws a single separating line between
			// the content above and the button row.
			drawParams.DrawBorders( UIElementBorderStyle.Raised, Border3DSide.Top );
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
			UltraMessageBoxInfo mbi = this.MessageBoxInfo;

			// Appearance is resolved entirely by the message box info, so styling changes for the
			// button row belong there rather than here.
			mbi.ResolveButtonAreaAppearance( ref appearance, ref requestedProps, true );
		}
	
		/// <summary>
		/// Called by the accessibility object for this element requests that another accessibility object
		/// be resolved based on the navigation request passed in.
		/// </summary>
		/// <param name="navdir"></param>
		/// <param name="includedTypes"></param>
		/// <returns>An AccessibilityObject to navigate to or null.</returns>
		public override AccessibleObject Navigate( AccessibleNavigation navdir, Type[] includedTypes )
		{
			UIElementsCollection elementsCollection = this.ChildElements;

			// With no buttons there is nothing to jump to, so every direction falls through to the
			// base navigation.
			if ( elementsCollection.Count > 0 )
			{
				switch ( navdir )
				{
					// Left wraps to the last button and Right to the first, so arrow navigation
					// entering the area lands on the far end in that direction.
					case AccessibleNavigation.Left:
					case AccessibleNavigation.LastChild:
						return elementsCollection[elementsCollection.Count - 1].AccessibilityInstanceResolved;
					case AccessibleNavigation.Right:
					case AccessibleNavigation.FirstChild:
						return elementsCollection[0].AccessibilityInstanceResolved;
				}
			}

			return base.Navigate( navdir, includedTypes );
		}

		/// <summary>
		/// Method to position child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Child elements are rebuilt from scratch on every layout pass, so any state kept on a
			// button element is lost here.
			UltraMessageBoxInfo mbi = this.MessageBoxInfo;

			IList<MessageBoxButton> buttons = mbi.Metrics.Buttons;
			HAlign buttonAlignment = mbi.ButtonAlignmentResolved;

			// The control is assumed to be a MessageBoxControl; any other host fails on the next
			// line.
			MessageBoxControl control = this.Control as MessageBoxControl;
			int activeButtonIndex = control.ActiveButtonIndex;

			ChildElements.Clear();

			Size buttonSize = Size.Empty;
			int x = 0;
			int y = 0;

			// Position buttons horizontally
			//
			if ( buttonAlignment == HAlign.Right )
			{
				// Right alignment lays buttons out from the right edge leftward, each taking its
				// width plus a 10 pixel gap. With widths 75 and 75 and Right at 300, the last
				// button sits at 215 and the first at 130.
				x = rectValue.Right;

				for ( int i = buttons.Count - 1; i >= 0; i-- )
				{
					MessageBoxButtonUIElement buttonUI = new MessageBoxButtonUIElement( this, buttons[i] );

					buttonSize = buttons[i].ButtonSize;

					x -= buttonSize.Width + 10;
					y = rectValue.Y + 11;

					buttonUI.Rect = new Rectangle( x, y, buttonSize.Width, buttonSize.Height );

					if ( i == activeButtonIndex )
						buttonUI.IsDefaultButton = true;

					// Inserting at the front keeps ChildElements in the same order as the buttons
					// list even though they are placed in reverse.
					ChildElements.Insert( 0, buttonUI );
				}

				// Returning early skips the left-to-right loop below, which uses an 8 pixel gap
				// instead of 10.
				return;
			}
			else if ( buttonAlignment == HAlign.Center )
			{
				int minWidthOfButtonArea = mbi.Metrics.GetMinWidthBasedOnButtons();

				// Centers the minimum button-row width inside the area and then adds the same 10
				// pixel lead used for left alignment. With Right 400 and minimum width 200, x
				// starts at 110.
				x = ( rectValue.Right - minWidthOfButtonArea ) / 2 + 10;
			}
			else
				x = rectValue.X + 10;

			for ( int i = 0; i < buttons.Count; i++ )
			{
				MessageBoxButtonUIElement buttonUI = new MessageBoxButtonUIElement( this, buttons[i] );

				buttonSize = buttons[i].ButtonSize;

				y = rectValue.Y + 11;

				buttonUI.Rect = new Rectangle( x, y, buttonSize.Width, buttonSize.Height );

				// Only the button at the control's active index is marked default, which is what
				// makes it draw the focus rectangle. An index outside the range marks none.
				if ( i == activeButtonIndex )
					buttonUI.IsDefaultButton = true;

				ChildElements.Add( buttonUI );

				x += buttonSize.Width + 8;
			}
		}

		/// <summary>
		/// A string that identifies the role of this element.  <seealso cref="Infragistics.Win.AppStyling.StyleUtils"/>
		/// </summary>
		internal override string Role
		{
			get { return "MessageBoxButtonArea"; }
		}
	}
}
