using System;
using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the Collapsible widget.
	/// </summary>
	public class CollapsibleWrapper
	{
		private HtmlHelper _helper;

		/// <summary>
		/// Gets the components model.
		/// </summary>
		public CollapsibleModel Model { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="CollapsibleWrapper"/> class.
		/// </summary>		
		/// <param name="helper">The helper.</param>
		public CollapsibleWrapper(HtmlHelper helper)
		{
			// The helper is kept so that BeginRender and EndRender can build renderers against the
			// same view; a null helper fails here, on the ViewContext read.
			_helper = helper;
			// The model takes the ViewContext at construction, so a wrapper belongs to the one
			// view it was made for.
			this.Model = new CollapsibleModel(_helper.ViewContext);
		}

		/// <summary>
		/// Specifies the Collapsibles ID.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns></returns>
		public CollapsibleWrapper ID(string id)
		{
			// The ID set here is used as-is; when it is left empty, the renderer falls back to the
			// model's InputName, if there is one.
			this.Model.ID = id;
			return this;
		}

		/// <summary>Sets the collapsible header text attribute of the component.</summary>
		/// <param name="headerText">String - The collapsible header text.</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper HeaderText(string headerText)
		{
			this.Model.HeaderText = headerText;
			return this;
		}
		
		/// <summary>Sets the theme attribute of the component.</summary>
		/// <param name="theme">String - The theme.</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper Theme(string theme)
		{
			this.Model.Theme = theme;
			return this;
		}

		/// <summary>Sets the content-theme attribute of the component.</summary>
		/// <param name="contentTheme">String - The content theme.</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper ContentTheme(string contentTheme)
		{
			this.Model.ContentTheme = contentTheme;
			return this;
		}
		
		/// <summary>Sets the icon position attribute of the component.</summary>
		/// <param name="iconPostion">String - Sets icon position for the whole Collapsible set</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper IconPosition(string iconPostion)
		{
			this.Model.IconPosition = iconPostion;
			return this;
		}
		
		/// <summary>Sets the mini attribute of the component.</summary>
		/// <param name="mini">Boolean - Whether the collapsibleset collapsibleset and its collapsibles should be displayed as compact.</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper Mini(bool? mini)
		{
			// Null leaves the option unset, so the client default applies; only true or false is
			// written.
			this.Model.Mini = mini;
			return this;
		}
		
		/// <summary>Sets the expand cue text attribute of the component.</summary>
		/// <param name="expandCueText">String - Text displayed for accessibility for expand buttons in the Collapsible widget</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper ExpandCueText(string expandCueText)
		{
			this.Model.ExpandCueText = expandCueText;
			return this;
		}
		
		/// <summary>Sets the collapse cue text attribute of the component.</summary>
		/// <param name="collapseCueText">String - Text displayed for accessibility for collapse buttons in the Collapsible and Collapsibleset widgets</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper CollapseCueText(string collapseCueText)
		{
			this.Model.CollapseCueText = collapseCueText;
			return this;
		}
		
		/// <summary>Sets the collapsed attribute of the component.</summary>
		/// <param name="collapsed">Boolean - Whether the Collapsible is in collapsed state at initialization</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper Collapsed(bool? collapsed)
		{
			// Only an explicit false starts the hidden state input at "expand"; null and true both
			// start it at "collapse".
			this.Model.Collapsed = collapsed;
			return this;
		}
		
		/// <summary>Sets the inset attribute of the component.</summary>
		/// <param name="inset">Boolean - Whether the Collapsible is shown in inset mode</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper Inset(bool? inset)
		{
			this.Model.Inset = inset;
			return this;
		}
		
		/// <summary>Sets the collapsed icon attribute of the component.</summary>
		/// <param name="collapsedIcon">String - Icon to use for the Collapsible button in collapsed state</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper CollapsedIcon(string collapsedIcon)
		{
			this.Model.CollapsedIcon = collapsedIcon;
			return this;
		}
		
		/// <summary>Sets the expanded icon attribute of the component.</summary>
		/// <param name="expandedIcon">String - Icon to use for the Collapsible button in expanded state</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper ExpandedIcon(string expandedIcon)
		{
			this.Model.ExpandedIcon = expandedIcon;
			return this;
		}
		
		/// <summary>Sets the defaults attribute of the component.</summary>
		/// <param name="defaults">Boolean - Whether the default selectors should be used when rendering the JQuery Mobile markup.</param>
		/// <returns>The component wrapper instance allowing for method chaining.</returns>
		public CollapsibleWrapper Defaults(bool? defaults)
		{
			// Null leaves the choice of default selectors to the model's own rule.
			this.Model.Defaults = defaults;
			return this;
		}

		/// <summary>
		/// Renders the opening element and any style and script tags required by the component.
		/// </summary>
		public CollapsibleModel BeginRender()
		{
			// The renderer writes the open markup to the view itself, and its return value is
			// dropped; the model is handed back so the caller can reach it inside the section.
			new CollapsibleRenderer(_helper, this.Model).BeginRender();
			return this.Model;
		}

		/// <summary>
		/// Renders the closing element.
		/// </summary>
		public MvcHtmlString EndRender()
		{
			// A fresh renderer is built for the closing tag, so every setting must be made before
			// BeginRender; later changes do not reach markup that was already written.
			return new MvcHtmlString(new CollapsibleRenderer(_helper, this.Model).EndRender());
		}
		
	}
}
