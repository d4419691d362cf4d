using System.Web.Mvc;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A class used to generate all of the HTML/JavaScript for the radio button widget.
	/// </summary>
	public class RadioButtonWrapper
	{
		private HtmlHelper _helper;

		/// <summary>
		/// The radio button model.
		/// </summary>
		public RadioButtonModel Model { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="RadioButtonWrapper"/> class.
		/// </summary>
		/// <param name="helper">The helper.</param>
		public RadioButtonWrapper(HtmlHelper helper)
		{
			_helper = helper;
			// Unlike PopupWrapper, the model gets no view context.
			Model = new RadioButtonModel();
		}

		/// <summary>
		/// Provides a unique ID to the radio button so it can be referenced via JavaScript.
		/// </summary>
		/// <param name="id">The ID to set for this widget.</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper ID(string id)
		{
			Model.ID = id;
			return this;
		}

		/// <summary>
		/// The theme for this widget.  Color themes have letter names.  Each theme contains a set of colors and fonts as well as button, list divider, content block and page background styling.
		/// </summary>
		/// <param name="theme">The color theme</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper Theme(string theme)
		{
			Model.Theme = theme;
			return this;
		}

		/// <summary>
		/// Renders the radio button inline (compact) with proper padding for components' styling.  When using the compact option, labels are hidden or wrapped so setting data-labels="true" is an option.
		/// </summary>
		/// <param name="mini">True if the radio button mode is set to mini, false otherwise.</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper Mini(bool? mini)
		{
			Model.Mini = mini;
			return this;
		}

		/// <summary>
		/// Sets the text for this widget.
		/// </summary>
		/// <param name="text">The text to display in this widget.</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper Text(string text)
		{
			Model.Text = text;
			return this;
		}

		/// <summary>
		/// True if the radio button should be selected, false otherwise.
		/// </summary>
		/// <param name="selected">True if the radio button should be selected, false otherwise.</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper Selected(bool selected)
		{
			// Takes a plain bool, so through the wrapper Selected is always true or false and
			// never left null.
			Model.Selected = selected;
			return this;
		}

		/// <summary>
		/// An IDictionary which defines other HTML attributes.  (class, alt, etc.)
		/// </summary>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Optionally set the defaults to be applied to this widget.
		/// </summary>
		/// <param name="defaults">Whether or not to use defaults</param>
		/// <returns>The radio button wrapper.</returns>
		public RadioButtonWrapper Defaults(bool? defaults)
		{
			Model.Defaults = defaults;
			return this;
		}
	}
}
