using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// The wrapper class for the <see cref="SelectMenuGroupOption"/>
	/// </summary>
	public class SelectMenuGroupOptionWrapper
	{
		/// <summary>
		/// Gets the <see cref="SelectMenuGroupOption"/> wrapped in the model.
		/// </summary>
		public SelectMenuGroupOption GroupOption { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectMenuGroupOptionWrapper"/> class.
		/// </summary>
		public SelectMenuGroupOptionWrapper()
        {
            // A group option renders as an optgroup that takes its label from Text.
            GroupOption = new SelectMenuGroupOption();
        }

		/// <summary>
		/// Sets the text of the <see cref="SelectMenuGroupOption"/>
		/// </summary>
		/// <param name="text">The <see cref="SelectMenuGroupOption"/>'s new <see cref="SelectMenuItem.Text"/> value</param>
		/// <returns>A reference to this SelectMenuGroupOptionWrapper</returns>
		public SelectMenuGroupOptionWrapper Text(string text)
		{
			// The text becomes the optgroup's label attribute rather than inner text.
			GroupOption.Text = text;
			return this;
		}
	}
}
