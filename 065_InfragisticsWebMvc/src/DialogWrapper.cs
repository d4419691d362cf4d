using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Localization;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Creates igDialog widget
	/// </summary>
	public class DialogWrapper : LocalizationBaseWrapper<DialogModel, DialogWrapper>
	{
		private HtmlHelper _helper;

		/// <summary>
		/// Creates new instance of the DialogWrapper class
		/// </summary>
		/// <param name="helper">The HTML helper for current MVC app.</param>
		public DialogWrapper(HtmlHelper helper)
		{
			// Unlike ComboWrapper, the helper is not copied onto the model; only the renderer
			// receives it.
			this._helper = helper;
			this.Model = new DialogModel();
		}

		/// <summary>
		/// Gets or sets the id of the element.
		/// </summary>
		public DialogWrapper ID(string id)
		{
			this.Model.ID = id;
			return this;
		}

		/// <summary>
		/// Defines the jQuery selector for the element containing the Dialog's content.
		/// </summary>
		public DialogWrapper ContentJquerySelector(string value)
		{
			this.Model.ContentJquerySelector = value;
			return this;
		}





		/// <summary>
		/// Defines the id of the element containing the Dialog's content.
		/// </summary>
		public DialogWrapper ContentID(string value)
		{
			this.Model.ContentID = value;
			return this;
		}

		/// <summary>
		/// Defines the HTML string value of the element containing the Dialog's content.
		/// </summary>
		public DialogWrapper ContentHTML(string value)
		{
			// Apostrophes and line breaks in this HTML are escaped at render time, because it is
			// written into a single-quoted JS string.
			this.Model.ContentHTML = value;
			return this;
		}







		/// <summary>
		/// Defines the CSS class of the image in the Dialog's header.
		/// </summary>
		public DialogWrapper ImageClass(string value)
		{
			this.Model.ImageClass = value;
			return this;
		}

		/// <summary>
		/// Defines the title of the Dialog.
		/// </summary>
		public DialogWrapper HeaderText(string value)
		{
			this.Model.HeaderText = value;
			return this;
		}

		/// <summary>
		/// Defines the text of the Dialog's footer.
		/// </summary>
		public DialogWrapper FooterText(string value)
		{
			this.Model.FooterText = value;
			return this;
		}



		/// <summary>
		/// Defines the container within which the Dialog will be displayed.
		/// </summary>
		public DialogWrapper Container(string value)
		{
			this.Model.Container = value;
			return this;
		}




		/// <summary>
		/// Defines the height of the Dialog.
		/// </summary>
		public DialogWrapper Height(string value)
		{
			this.Model.Height = value;
			return this;
		}

		/// <summary>
		/// Defines the width of the Dialog.
		/// </summary>
		public DialogWrapper Width(string value)
		{
			this.Model.Width = value;
			return this;
		}





		/// <summary>
		/// Defines the open animation of the Dialog.
		/// </summary>
		public DialogWrapper OpenAnimation(string value)
		{
			this.Model.OpenAnimation = value;
			return this;
		}

		/// <summary>
		/// Defines the close animation of the Dialog.
		/// </summary>
		public DialogWrapper CloseAnimation(string value)
		{
			this.Model.CloseAnimation = value;
			return this;
		}



		/// <summary>
		/// Defines the close button title of the Dialog.
		/// </summary>
		public DialogWrapper CloseButtonTitle(string value)
		{
			this.Model.CloseButtonTitle = value;
			return this;
		}

		/// <summary>
		/// Defines the minimize button title of the Dialog.
		/// </summary>
		public DialogWrapper MinimizeButtonTitle(string value)
		{
			this.Model.MinimizeButtonTitle = value;
			return this;
		}

		/// <summary>
		/// Defines the maximize button title of the Dialog.
		/// </summary>
		public DialogWrapper MaximizeButtonTitle(string value)
		{
			this.Model.MaximizeButtonTitle = value;
			return this;
		}

		/// <summary>
		/// Defines the pin button title of the Dialog.
		/// </summary>
		public DialogWrapper PinButtonTitle(string value)
		{
			this.Model.PinButtonTitle = value;
			return this;
		}

		/// <summary>
		/// Defines the unpin button title of the Dialog.
		/// </summary>
		public DialogWrapper UnpinButtonTitle(string value)
		{
			this.Model.UnpinButtonTitle = value;
			return this;
		}

		/// <summary>
		/// Defines the restore button title of the Dialog.
		/// </summary>
		public DialogWrapper RestoreButtonTitle(string value)
		{
			this.Model.RestoreButtonTitle = value;
			return this;
		}



		/// <summary>
		/// Defines the CSS class for the Dialog's outermost element.
		/// </summary>
		public DialogWrapper DialogClass(string value)
		{
			this.Model.DialogClass = value;
			return this;
		}

		/// <summary>
		/// Defines the temporary Url of the Dialog. If this property is set the Dialog will be loaded via AJAX from the given URL when it is first displayed.
		/// </summary>
		public DialogWrapper TemporaryUrl(string value)
		{
			this.Model.TemporaryUrl = value;
			return this;
		}

		/// <summary>
		/// Gets or sets the value of the igDialog.position option.
		/// You must not use singlequotes or apostrophes, only double quotes in the expected string. Strings enclosed in singlequotes will be treated as code.
		/// However you can use singlequote instead of apostrophe, for example: Resx.GetString('IGDialog_Templates1').
		/// </summary>
		public DialogWrapper Position(string value)
		{
			// The value is emitted as a JS literal, so it must be valid script. "[10,20]" is an
			// array; a plain word would be read as a variable name.
			this.Model.Position = value;
			return this;
		}




		/// <summary>
		/// Defines whether the Dialog is pinned.
		/// </summary>
		public DialogWrapper Pinned(bool? value)
		{
			this.Model.Pinned = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog should have close button.
		/// </summary>
		public DialogWrapper ShowCloseButton(bool? value)
		{
			this.Model.ShowCloseButton = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog should have maximize button.
		/// </summary>
		public DialogWrapper ShowMaximizeButton(bool? value)
		{
			this.Model.ShowMaximizeButton = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog should have minimize button.
		/// </summary>
		public DialogWrapper ShowMinimizeButton(bool? value)
		{
			this.Model.ShowMinimizeButton = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog should have pin button.
		/// </summary>
		public DialogWrapper ShowPinButton(bool? value)
		{
			this.Model.ShowPinButton = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog should be pinned when it is minimized.
		/// </summary>
		public DialogWrapper PinOnMinimized(bool? value)
		{
			this.Model.PinOnMinimized = value;
			return this;
		}

		/// <summary>
		/// Indicates whether the header is displayed.
		/// </summary>
		public DialogWrapper ShowHeader(bool? value)
		{
			this.Model.ShowHeader = value;
			return this;
		}

		/// <summary>
		/// Indicates whether the footer is displayed.
		/// </summary>
		public DialogWrapper ShowFooter(bool? value)
		{
			this.Model.ShowFooter = value;
			return this;
		}





		/// <summary>
		/// Defines whether the Dialog could be resized.
		/// </summary>
		public DialogWrapper Resizable(bool? value)
		{
			this.Model.Resizable = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog could be dragged.
		/// </summary>
		public DialogWrapper Draggable(bool? value)
		{
			this.Model.Draggable = value;
			return this;
		}

		/// <summary>
		/// Defines whether the Dialog is modal.
		/// </summary>
		public DialogWrapper Modal(bool? value)
		{
			this.Model.Modal = value;
			return this;
		}

		/// <summary>
		/// Defines whether focus shouuld be put on the window and all its when user clicks on an anchor the focus will stay in the widgets after the navigation was finished
		/// The widget should be hosted in a container with a class of `ui-dialog and be used with a ui framework.
		/// </summary>
		public DialogWrapper TrackFocus(bool? value)
		{
			this.Model.TrackFocus = value;
			return this;
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the focus can be put on the header of the dialog when its loaded or clicked.
		/// </summary>
		public DialogWrapper EnableHeaderFocus(bool? value)
		{
			this.Model.EnableHeaderFocus = value;
			return this;
		}

		/// <summary>
		/// Defines whether Dialog should be closed when escape key is pressed.
		/// </summary>
		public DialogWrapper CloseOnEscape(bool? value)
		{
			this.Model.CloseOnEscape = value;
			return this;
		}

		/// <summary>
		/// Gets whether double click is enabled.
		/// </summary>
		public DialogWrapper EnableDblclick(bool? value)
		{
			// Null does not clear the option; it sets it to "auto".
			this.Model.EnableDblclick = value;
			return this;
		}






		/// <summary>
		/// Defines the minimum width to which the Dialog can be resized.
		/// </summary>
		public DialogWrapper MinWidth(int? value)
		{
			this.Model.MinWidth = value;
			return this;
		}

		/// <summary>
		/// Defines the maximum width to which the Dialog can be resized.
		/// </summary>
		public DialogWrapper MaxWidth(int? value)
		{
			this.Model.MaxWidth = value;
			return this;
		}


		/// <summary>
		/// Defines the minimum height to which the Dialog can be resized.
		/// </summary>
		public DialogWrapper MinHeight(int? value)
		{
			this.Model.MinHeight = value;
			return this;
		}

		/// <summary>
		/// Defines the maximum height to which the Dialog can be resized.
		/// </summary>
		public DialogWrapper MaxHeight(int? value)
		{
			this.Model.MaxHeight = value;
			return this;
		}


		/// <summary>
		/// Defines the tab index of the Dialog.
		/// </summary>
		public DialogWrapper TabIndex(int? value)
		{
			this.Model.TabIndex = value;
			return this;
		}

		/// <summary>
		/// Defines the z-index of the Dialog. When set to -1, which is the
		/// default value the igWindow will take care of recalculating its z-index to bring itself to the front
		/// whenever it is clicked. If you set the z-index to 0 or a positive number the window's stack zindex counter will be disabled and you
		/// will have to manage window layering on your own.
		/// </summary>
		public DialogWrapper ZIndex(int? value)
		{
			this.Model.ZIndex = value;
			return this;
		}

		/// <summary>
		/// Defines the state of the Dialog.
		/// </summary>
		public DialogWrapper State(DialogState? value)
		{
			// Null is stored as DialogState.Opened.
			this.Model.State = value;
			return this;
		}

		/// <summary>
		/// Allows providing custom HTML attributes.
		/// </summary>
		/// <param name="value"></param>
		public DialogWrapper HtmlAttributes(IDictionary<String, Object> value)
		{
			// At render time these attributes become the mainElement option, not attributes on the
			// content div.
			this.Model.HtmlAttributes = value;
			return this;
		}

		/// <summary>
		/// Sticks the Dialog to concrete place in the screen.
		/// </summary>
		public DialogWrapper SetLeftTop(int left, int top)
		{
			// Overwrites any value set through Position.
			this.Model.SetLeftTop(left, top);
			return this;
		}

		/// <summary>
		/// Used to define events for the igDialog.
		/// </summary>
		/// <param name="events"></param>
		/// <returns></returns>
		public DialogWrapper ClientEvents(Dictionary<String, String> events)
		{
			// Replaces the whole ClientEvents map with the given dictionary.
			Model.ClientEvents = events;
			return this;
		}

		/// <summary>
		/// Used to define events for the igDialog.
		/// </summary>
		/// <param name="eventName"></param>
		/// <param name="jsFunction"></param>
		/// <returns></returns>
		public DialogWrapper AddClientEvent(string eventName, string jsFunction)
		{
			this.Model.AddClientEvent(eventName, jsFunction);
			return this;
		}

		/// <summary>
		/// Renders output.
		/// </summary>
		/// <param name="useExistingElement">Wheter to use existing element as content of the dialog or whether to create new div element from the string value of the ContentHTML option.</param>
		public MvcHtmlString Render(bool useExistingElement = false)
		{
			// The renderer calls AddMainElement on the model, so calling Render also adds
			// mainElement to the model.
			return MvcHtmlString.Create(new DialogRenderer(this._helper, this.Model).Render(useExistingElement));
		}

	}
}
