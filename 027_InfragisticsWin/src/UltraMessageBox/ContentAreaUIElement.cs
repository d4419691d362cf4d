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
	/// Specialized element that represents content area of the message box
	/// </summary>
	public class ContentAreaUIElement : MessageBoxAreaWithTextUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ContentAreaUIElement"/>
		/// </summary>
		public ContentAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Type of element. Used in conjuction with UIRole.
		/// </summary>
		internal override MessageBoxElement AreaType
		{
			// This drives AddImageAndTextElement to use the content text, wrapping, and a 15 by 25
			// inset.
			get
			{
				return MessageBoxElement.ContentArea;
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
			// Area-level styling comes solely from the content resolver; the text child resolves
			// its own appearance separately.
			this.MessageBoxInfo.ResolveContentAreaAppearance( ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// A string that identifies the role of this element.  <seealso cref="Infragistics.Win.AppStyling.StyleUtils"/>
		/// </summary>
		internal override string Role
		{
			// This role name is the key used by application styling, so renaming it breaks
			// existing style definitions.
			get { return "MessageBoxContentArea"; }
		}
	}
}
