using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public partial class UIElement
	{
		/// <summary>
		/// The app styling role of the control the element is drawn in, or null when that control
		/// does not take part in app styling.
		/// </summary>
		internal ComponentRole GetComponentRole()
		{
			ControlUIElementBase controlElement = this.ControlElement;
			if ( null == controlElement )
				return null;

			ISupportAppStyling styled = controlElement.Control as ISupportAppStyling;
			return null != styled ? styled.ComponentRole : null;
		}
	}
}
