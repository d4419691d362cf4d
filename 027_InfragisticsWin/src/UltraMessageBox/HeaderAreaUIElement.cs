using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Printing;
using System.Security.Permissions;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Specialized element that represents header area of the message box
	/// </summary>
	public class HeaderAreaUIElement : MessageBoxAreaWithTextUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="HeaderAreaUIElement"/>
		/// </summary>
		public HeaderAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Type of element. Used in conjuction with UIRole.
		/// </summary>
		internal override MessageBoxElement AreaType
		{
			get
			{
				// This selects the header text, no wrapping, and a 15 pixel inset on every side.
				return MessageBoxElement.HeaderArea;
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
			// Header styling comes only from the header resolver.
			this.MessageBoxInfo.ResolveHeaderAppearance( ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// A string that identifies the role of this element.  <seealso cref="Infragistics.Win.AppStyling.StyleUtils"/>
		/// </summary>
		internal override string Role
		{
			// This is the styling key for the header area; changing it breaks existing style
			// definitions.
			get { return "MessageBoxHeader"; }
		}
	}
}
