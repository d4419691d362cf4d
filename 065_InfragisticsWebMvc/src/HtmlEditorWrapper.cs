using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a wrapper around the HtmlEditorModel to allow extensibility needs without the need to edit Ignite UI product files.
	/// </summary>
	public class HtmlEditorWrapper : Infragistics.Web.Mvc.Framework.LocalizationBaseWrapper<HtmlEditorModel, HtmlEditorWrapper>
	{
		private HtmlHelper _helper;

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlEditorWrapper"/> class.
		/// </summary>
		/// <param name="helper">An instance of HtmlHelper class used to render to markup.</param>
		public HtmlEditorWrapper(HtmlHelper helper)
		{
			_helper = helper;
			// Each wrapper starts with its own empty model. The methods below fill it and return
			// this wrapper for chaining.
			Model = new HtmlEditorModel();
		}

		/// <summary>
		/// Creates and initializes the model for a client-side toolbar as part of the toolbar structure of the editor.
		/// </summary>
		/// <param name="builderAction">An action that takes a <see cref="ToolbarBuilder"/> for manipulation so that a client-side toolbar model may be built.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ToolbarSettings(Action<ToolbarBuilder> builderAction)
		{
			// The action runs immediately against a ToolbarBuilder over the model's
			// ToolbarSettings list.
			var toolbarSettingsBuilder = new ToolbarBuilder(Model.ToolbarSettings);
			builderAction(toolbarSettingsBuilder);
			return this;
		}

		/// <summary>
		/// Creates and initializes the model for a set of client-side custom toolbars to append to the editor.
		/// </summary>
		/// <param name="builderAction">An action that takes a <see cref="CustomToolbarBuilder"/> for manipulation that allows the addition of toolbars to this editor.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper CustomToolbars(Action<CustomToolbarBuilder> builderAction)
		{
			// The action runs immediately against a CustomToolbarBuilder over the model's
			// CustomToolbars list. Toolbars are added in the order the action adds them.
			var customToolbarsBuilder = new CustomToolbarBuilder(Model.CustomToolbars);
			builderAction(customToolbarsBuilder);
			return this;
		}	

		/// <summary>
		/// Sets the id attribute of the underlying container element that holds the HTML editor component's elements.
		/// </summary>
		/// <param name="id">Id attribute of the underlying container element that holds the HTML editor component's elements.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ID(string id)
		{
		    // If this is left empty, the renderer generates an ID from the HtmlHelper when Render
		    // runs and stores it back in the model.
		    Model.ID = id;
			return this;
		}

		/// <summary>
		/// Sets the HTML attributes used to render the underlying container element that contains the HTML editor component's UI.
		/// </summary>
		/// <param name="htmlAttributes">HTML attributes used to render the underlying container element that contains the HTML editor component's UI.
		/// The HTML attributes are specified as a collection of name/value pairs.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes)
		{
		    // Replaces any earlier attribute set. An "id" entry here does not override ID when
		    // rendered.
		    Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Sets the width of the HTML editor.
		/// </summary>
		/// <param name="width">Width of the HTML editor.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper Width(string width)
		{
		    // Kept as text, so the size is passed on with whatever unit is given.
		    Model.Width = width;
			return this;
		}

		/// <summary>
		/// Sets the height of the HTML editor.
		/// </summary>
		/// <param name="height">Height of the HTML editor.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper Height(string height)
		{
		    Model.Height = height;
			return this;
		}

		/// <summary>
		/// Sets whether formatting commands are rendered in the toolbar.
		/// </summary>
		/// <param name="showFormattingToolbar">Indicator of whether formatting commands are rendered in the toolbar.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ShowFormattingToolbar(bool? showFormattingToolbar)
		{
		    Model.ShowFormattingToolbar = showFormattingToolbar;
			return this;
		}

		/// <summary>
		/// Sets whether text commands are rendered in the toolbar.
		/// </summary>
		/// <param name="showTextToolbar">Indicator of whether text commands are rendered in the toolbar.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ShowTextToolbar(bool? showTextToolbar)
		{
		    Model.ShowTextToolbar = showTextToolbar;
			return this;
		}

		/// <summary>
		/// Sets whether inserting elements (like links, images, etc.) is rendered in the toolbar.
		/// </summary>
		/// <param name="showInsertObjectToolbar">Indicator of whether inserting elements is rendered in the toolbar.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ShowInsertObjectToolbar(bool? showInsertObjectToolbar)
		{
		    Model.ShowInsertObjectToolbar = showInsertObjectToolbar;
			return this;
		}

		/// <summary>
		/// Sets whether copy/paste commands are rendered in the toolbar.
		/// </summary>
		/// <param name="showCopyPasteToolbar">Indicator of whether copy/paste commands are rendered in the toolbar.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ShowCopyPasteToolbar(bool? showCopyPasteToolbar)
		{
		    Model.ShowCopyPasteToolbar = showCopyPasteToolbar;
			return this;
		}

		/// <summary>
		/// Sets the name attribute of the hidden field that holds a reference to the client-side control.
		/// </summary>
		/// <param name="inputName">Name attribute of the hidden field that holds a reference to the client-side control.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper InputName(string inputName)
		{
		    Model.InputName = inputName;
			return this;
		}

		/// <summary>
		/// Sets a string that specifies the value of a field associated with the elements of the HTML editor component.
		/// </summary>
		/// <param name="value">String that specifies the value of a field associated with the elements of the HTML editor component.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper Value(string value)
		{
		    Model.Value = value;
			return this;
		}

		/// <summary>
		/// Sets a client-side collection of custom JavaScript handlers that need to be invoked when the relevant event is triggered by the editor component.
		/// </summary>
		/// <param name="clientEvents">Key-value pairs representing the event name ('global' method name' to invoke) associations.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper ClientEvents(Dictionary<string, string> clientEvents)
		{
		    Model.ClientEvents = clientEvents;
			return this;
		}

		/// <summary>
		/// Sets a client-side custom event handler to be invoked when the relevant event is triggered by the editor component.
		/// </summary>
		/// <param name="eventName">Name of the client event.</param>
		/// <param name="eventHandler">Name of the function to be invoked.</param>
		/// <returns>The modified <see cref="HtmlEditorWrapper"/>.</returns>
		public HtmlEditorWrapper AddClientEvent(string eventName, string eventHandler)
		{
		    // Adds a single handler by event name. The handler value is the name of a client-side
		    // function, not code.
		    Model.AddClientEvent(eventName, eventHandler);
			return this;
		}

		/// <summary>
		/// Creates the Ignite UI igHtmlEditor markup and inline JavaScript linking the markup to the Ignite UI igHtmlEditor jQuery plugin.
		/// </summary>
		/// <returns>An HtmlString representing the igHtmlEditor markup.</returns>
		public System.Web.Mvc.MvcHtmlString Render()
		{
			// Always renders a new container div; the renderer's existing-element mode is not used
			// from here. The result is marked as already-encoded HTML, so MVC writes it without
			// escaping.
			return System.Web.Mvc.MvcHtmlString.Create(new HtmlEditorRenderer(_helper, Model).Render(false));
		}
	}
}
