using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the wrapper class for the <see cref="SelectMenuItemPlaceholder"/>.
	/// </summary>
	public class SelectMenuItemPlaceholderWrapper
	{
		/// <summary>
		/// Gets the components model.
		/// </summary>
		public SelectMenuItemPlaceholder Placeholder { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectMenuItemPlaceholderWrapper"/> class.
		/// </summary>
		public SelectMenuItemPlaceholderWrapper()
        {
			// The placeholder marks itself with the "placeholder" attribute and never has a value
			// or a selected state.
			Placeholder = new SelectMenuItemPlaceholder();
        }

		/// <summary>
		/// Specifies the text to be shown in the menu item
		/// </summary>
		/// <param name="text">The text to be shown in the menu item</param>
		/// <returns></returns>
		public SelectMenuItemPlaceholderWrapper Text(string text)
		{
			// For a placeholder, the text is the only thing that can be set.
			Placeholder.Text = text;
			return this;
		}
	}
}
