using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.Mvc.Mobile
{
	internal class PopupRenderer : ContentRenderer
	{
		private PopupModel _popup;

		public PopupRenderer(HtmlHelper helper, PopupModel model) : base(helper, model)
		{
			// Checked after the base constructor has already received the model, so a null model
			// reaches the base before this throw.
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			this._popup = model;
		}

		/// <summary>
		/// The resources produced by this renderer.  Not localized.
		/// </summary>
		/// <value></value>
		public override string Resource
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Allows modifications of the tag before the main element is rendered.
		/// </summary>
		/// <param name="tag">The tag.</param>
		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);

			// MergeAttribute keeps an existing value, so a "type" already put on the tag, for
			// example by the base class, is not replaced here.
			tag.MergeAttribute("type", "Popup");
		}

		/// <summary>
		/// Gets the name of the jQuery Mobile role attribute for this widget.  (i.e. for a Button, the role attribute value is "button".)
		/// </summary>
		/// <value></value>
		protected override string RoleName
		{
			get { return "popup"; }
		}

		/// <summary>
		/// Gets the minimum jQuery Mobile version required to render this widget.
		/// </summary>
		protected override string MinimumJQueryMobileVersion
		{
			// Popups need at least this jQuery Mobile version; the base renderer compares against
			// it.
			get { return "1.2"; }
		}
	}

	/// <summary>
	/// A class used to generate all of the HTML markup for a popup.
	/// </summary>
	public class PopupWrapper
	{
		private HtmlHelper _helper;

		/// <summary>
		/// Holds all of the information about the popup.
		/// </summary>
		public PopupModel Model { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupWrapper"/> class.
		/// </summary>
		/// <param name="helper">The helper.</param>
		public PopupWrapper(HtmlHelper helper)
		{
			_helper = helper;
			// Unlike PageWrapper and RadioButtonWrapper, the model is built with the view context,
			// so _helper must not be null here or the constructor throws.
			Model = new PopupModel(_helper.ViewContext);
		}

		/// <summary>
		/// Provides a unique ID to the popup so it can be referenced via JavaScript.
		/// </summary>
		/// <param name="id">The ID to set for this widget.</param>
		/// <returns></returns>
		public PopupWrapper ID(string id)
		{
			Model.ID = id;
			return this;
		}

		/// <summary>
		/// The theme for this widget.  Color themes have letter names.  Each theme contains a set of colors and fonts as well as button, list divider, content block and page background styling.
		/// </summary>
		/// <param name="theme">The color theme</param>
		/// <returns></returns>
		public PopupWrapper Theme(string theme)
		{
			Model.Theme = theme;
			return this;
		}

		/// <summary>
		/// Determines if the popup window should have round corners.
		/// </summary>
		public PopupWrapper Corners(bool? corners)
		{
			Model.Corners = corners;
			return this;
		}

		/// <summary>
		/// Theme to use for the overlay background behind the popup window with data-overlay-theme.
		/// </summary>
		public PopupWrapper OverlayTheme(string overlayTheme)
		{
			Model.OverlayTheme = overlayTheme;
			return this;
		}

		/// <summary>
		/// Determines if the popup window should have a shadow.
		/// </summary>
		public PopupWrapper Shadow(bool? shadow)
		{
			Model.Shadow = shadow;
			return this;
		}

		public PopupWrapper Transition(string transition)
		{
			Model.Transition = transition;
			return this;
		}

		public PopupWrapper PositionTo(string positionTo)
		{
			Model.PositionTo = positionTo;
			return this;
		}

		/// <summary>
		/// A single value is applied to all four sides.
		/// </summary>
		public PopupWrapper Tolerance(int commonTolerance)
		{
			Model.Tolerance = commonTolerance.ToString();
			return this;
		}

		public PopupWrapper Tolerance(int topBottomTolerance, int rightLeftTolerance)
		{
			// Two values: the first for top and bottom, the second for right and left;
			// Tolerance(5, 10) stores "5,10".
			Model.Tolerance = topBottomTolerance + "," + rightLeftTolerance;
			return this;
		}

		/// <summary>
		/// Same format as PopupModel.SetTolerance: Tolerance(1, 2, 3, 4) stores "1,2,3,4".
		/// </summary>
		public PopupWrapper Tolerance(int top, int right, int bottom, int left)
		{
			Model.Tolerance = top + "," + right + "," + bottom + "," + left;
			return this;
		}

		public PopupWrapper History(bool? history)
		{
			Model.History = history;
			return this;
		}

		/// <summary>
		/// An IDictionary which defines other HTML attributes.  (class, alt, etc.)
		/// </summary>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns></returns>
		public PopupWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Optionally set the defaults to be applied to this widget.
		/// </summary>
		/// <param name="defaults">Whether or not to use defaults</param>
		/// <returns></returns>
		public PopupWrapper Defaults(bool? defaults)
		{
			Model.Defaults = defaults;
			return this;
		}

		/// <summary>
		/// Begins rendering the content by creating the opening tag and setting any related values.
		/// </summary>
		/// <returns></returns>
		public PopupModel BeginRender()
		{
			// BeginRender and EndRender must be called as a pair around the popup content; each
			// builds its own renderer over the same Model.
			var renderer = new PopupRenderer(_helper, Model);
			renderer.BeginRender();

			return Model;
		}

		/// <summary>
		/// Completes rendering the content by creating the closing tag and setting any related values.
		/// </summary>
		/// <returns></returns>
		public MvcHtmlString EndRender()
		{
			var renderer = new PopupRenderer(_helper, Model);
			var builder = renderer.EndRender();

			return new MvcHtmlString(builder);
		}
	}
}
