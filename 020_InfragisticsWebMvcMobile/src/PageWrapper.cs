using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Infragistics.Web.Mvc.Mobile;
using System.Web.Mvc.Html;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A class used to generate all of the HTML markup for a page.
	/// </summary>
	public class PageWrapper
	{
		/// <summary>
		/// Kept from construction and handed to each renderer, so the page writes into the view
		/// that created this wrapper.
		/// </summary>
		private HtmlHelper _helper;

		/// <summary>
		/// Holds all of the information about the page.
		/// </summary>
		public PageModel Model { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PageWrapper"/> class.
		/// </summary>
		/// <param name="helper">The helper.</param>
		public PageWrapper(HtmlHelper helper)
		{
			this._helper = helper;
			// Each wrapper starts from a fresh model; every fluent setter below only overwrites
			// one field and returns this, so calls can be chained in any order and the last call
			// for a field wins.
			Model = new PageModel(helper.ViewContext);
		}

		/// <summary>
		/// Provides a unique ID to the page so it can be referenced via JavaScript.
		/// </summary>
		/// <param name="id">The ID to set for this widget.</param>
		/// <returns>The page wrapper</returns>
		public PageWrapper ID(string id)
		{
			Model.ID = id;
			return this;
		}

		/// <summary>
		/// The theme for this widget.  Color themes have letter names.  Each theme contains a set of colors and fonts as well as button, list divider, content block and page background styling.
		/// </summary>
		/// <param name="theme">The color theme</param>
		/// <returns>The page wrapper</returns>
		public PageWrapper Theme(string theme)
		{
			Model.Theme = theme;
			return this;
		}

		/// <summary>
		/// To link to an external page using standard HTML syntax.
		/// </summary>
		/// <param name="url">Url of the page</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper Url(string url)
		{
			Model.Url = url;
			return this;
		}

		/// <summary>
		/// Sets the text of the back button.  (By default, it is "Back".)
		/// </summary>
		/// <param name="backButtonText">The text shown in the button.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper BackButtonText(string backButtonText)
		{
			Model.BackButtonText = backButtonText;
			return this;
		}

		/// <summary>
		/// Adds a back button to the page.
		/// </summary>
		/// <param name="addBackButton">True to show a back button, false otherwise.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper AddBackButton(bool addBackButton)
		{
			Model.AddBackButton = addBackButton;
			return this;
		}

		/// <summary>
		/// The theme to use on the page's back button.
		/// </summary>
		/// <param name="backButtonTheme">The theme name.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper BackButtonTheme(string backButtonTheme)
		{
			Model.BackButtonTheme = backButtonTheme;
			return this;
		}

		/// <summary>
		/// Sets the text of the close button.  (By default, it is "Close".)
		/// </summary>
		/// <param name="closeButtonText">The text shown in the button.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper CloseButtonText(string closeButtonText)
		{
			Model.CloseButtonText = closeButtonText;
			return this;
		}

		/// <summary>
		/// Caches the page in the DOM.
		/// </summary>
		/// <param name="domCache">True to cache the page, false otherswise.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper DomCache(bool domCache)
		{
			Model.DomCache = domCache;
			return this;
		}

		/// <summary>
		/// the theme for the overlay to show when loading another page.
		/// </summary>
		/// <param name="overlayTheme">The theme to use</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper OverlayTheme(string overlayTheme)
		{
			Model.OverlayTheme = overlayTheme;
			return this;
		}

		/// <summary>
		/// Sets the title.
		/// </summary>
		/// <param name="title">The title displayed in the page's header.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper Title(string title)
		{
			Model.Title = title;
			return this;
		}

		/// <summary>
		/// An IDictionary which defines other HTML attributes.  (class, alt, etc.)
		/// </summary>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Sets the dialog flag for the page.  When true, the page will be a dialog-styled page.
		/// </summary>
		/// <param name="dialog">True if the page should be a dialog, false otherwise.</param>
		/// <returns>The page wrapper.</returns>
		public PageWrapper Dialog(bool? dialog)
		{
			// Nullable so that null leaves the dialog option unset rather than writing an explicit
			// false.
			Model.Dialog = dialog;
			return this;
		}

		/// <summary>
		/// Begins rendering the page by creating the opening tag and setting any related values.
		/// </summary>
		/// <returns>The page model.</returns>
		public PageModel BeginRender()
		{
			// A new renderer is built per call, so BeginRender and EndRender share state only
			// through Model; changes made to Model between the two calls are seen by EndRender.
			var renderer = new PageRenderer(_helper, Model);
			renderer.BeginRender();

			return Model;
		}

		/// <summary>
		/// Completes rendering the page by creating the closing tag and setting any related values.
		/// </summary>
		/// <returns>The HTML string of the page.</returns>
		public MvcHtmlString EndRender()
		{
			// The renderer returns the markup as a string, which is wrapped here so Razor writes
			// it without HTML-encoding it again.
			var renderer = new PageRenderer(_helper, Model);
			var builder = renderer.EndRender();

			return new MvcHtmlString(builder);
		}
	}
}
