using System;
using System.Web;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Builders;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Creates dialog element
	/// </summary>
	public class DialogModel : LocalizationBaseModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="igDialog"/> class.
		/// </summary>
		public DialogModel()
		{
		}

		/// <summary>
		/// Gets or sets the id of the element.
		/// </summary>
		public string ID { get; set; }


		/// <summary>
		/// Defines the jQuery selector for the element containing the Dialog's content.
		/// </summary>
		public string ContentJquerySelector { get; set; }





		/// <summary>
		/// Defines the id of the element containing the Dialog's content.
		/// </summary>
		public string ContentID { get; set; }


		/// <summary>
		/// Defines the HTML string that will be used as Dialog's content.
		/// </summary>
		public string ContentHTML { get; set; }

		
		/// <summary>
		/// Defines the CSS class of the image in the Dialog's header.
		/// </summary>
		public string ImageClass
		{
			get
			{
				return this.GetString("imageClass");
			}
			set
			{
				this.SetString("imageClass", value);
			}
		}

		/// <summary>
		/// Defines the title of the Dialog.
		/// </summary>
		public string HeaderText
		{
			get
			{
				// Header text goes through the escape filter, unlike plain string options such as
				// ImageClass.
				return this.GetStringWithEscapeFilter("headerText");
			}
			set
			{
				this.SetStringWithEscapeFilter("headerText", value);
			}
		}

		/// <summary>
		/// Defines the text of the Dialog's footer.
		/// </summary>
		public string FooterText
		{
			get
			{
				return this.GetStringWithEscapeFilter("footerText");
			}
			set
			{
				this.SetStringWithEscapeFilter("footerText", value);
			}
		}




		/// <summary>
		/// Defines the container within which the Dialog will be displayed.
		/// </summary>
		public string Container
		{
			get
			{
				return this.GetString("container");
			}
			set
			{
				this.SetString("container", value);
			}
		}





		/// <summary>
		/// Defines the height of the Dialog.
		/// </summary>
		public string Height
		{
			get
			{
				return this.GetString("height");
			}
			set
			{
				this.SetString("height", value);
			}
		}

		/// <summary>
		/// Defines the width of the Dialog.
		/// </summary>
		public string Width
		{
			get
			{
				return this.GetString("width");
			}
			set
			{
				this.SetString("width", value);
			}
		}



		/// <summary>
		/// Defines the open animation of the Dialog.
		/// </summary>
		public string OpenAnimation
		{
			get
			{
				return this.GetString("openAnimation");
			}
			set
			{
				this.SetString("openAnimation", value);
			}
		}

		/// <summary>
		/// Defines the close animation of the Dialog.
		/// </summary>
		public string CloseAnimation
		{
			get
			{
				return this.GetString("closeAnimation");
			}
			set
			{
				this.SetString("closeAnimation", value);
			}
		}

		/// <summary>
		/// Defines the close button title of the Dialog.
		/// </summary>
		public string CloseButtonTitle
		{
			get
			{
				return this.GetStringWithEscapeFilter("closeButtonTitle");
			}
			set
			{
				this.SetStringWithEscapeFilter("closeButtonTitle", value);
			}
		}

		/// <summary>
		/// Defines the minimize button title of the Dialog.
		/// </summary>
		public string MinimizeButtonTitle
		{
			get
			{
				return this.GetStringWithEscapeFilter("minimizeButtonTitle");
			}
			set
			{
				this.SetStringWithEscapeFilter("minimizeButtonTitle", value);
			}
		}

		/// <summary>
		/// Defines the maximize button title of the Dialog.
		/// </summary>
		public string MaximizeButtonTitle
		{
			get
			{
				return this.GetStringWithEscapeFilter("maximizeButtonTitle");
			}
			set
			{
				this.SetStringWithEscapeFilter("maximizeButtonTitle", value);
			}
		}

		/// <summary>
		/// Defines the pin button title of the Dialog.
		/// </summary>
		public string PinButtonTitle
		{
			get
			{
				return this.GetStringWithEscapeFilter("pinButtonTitle");
			}
			set
			{
				this.SetStringWithEscapeFilter("pinButtonTitle", value);
			}
		}

		/// <summary>
		/// Defines the unpin button title of the Dialog.
		/// </summary>
		public string UnpinButtonTitle
		{
			get
			{
				return this.GetStringWithEscapeFilter("unpinButtonTitle");
			}
			set
			{
				this.SetStringWithEscapeFilter("unpinButtonTitle", value);
			}
		}

		/// <summary>
		/// Defines the restore button title of the Dialog.
		/// </summary>
		public string RestoreButtonTitle
		{
			get
			{
				return this.GetStringWithEscapeFilter("restoreButtonTitle");
			}
			set
			{
				this.SetStringWithEscapeFilter("restoreButtonTitle", value);
			}
		}




		/// <summary>
		/// Defines the CSS class for the Dialog's outermost element.
		/// </summary>
		public string DialogClass
		{
			get
			{
				return this.GetString("dialogClass");
			}
			set
			{
				this.SetString("dialogClass", value);
			}
		}

		/// <summary>
		/// Defines the temporary Url of the Dialog. If this property is set the Dialog will be loaded via AJAX from the given URL when it is first displayed.
		/// </summary>
		public string TemporaryUrl
		{
			get
			{
				// The URL also goes through the escape filter.
				return this.GetStringWithEscapeFilter("temporaryUrl");
			}
			set
			{
				this.SetStringWithEscapeFilter("temporaryUrl", value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the igDialog.position option.
		/// You must not use singlequotes or apostrophes, only double quotes in the expected string. Strings enclosed in singlequotes will be treated as code.
		/// However you can use singlequote instead of apostrophe, for example: Resx.GetString('IGDialog_Templates1').
		/// </summary>
		public string Position
		{
			get
			{
				// Stored as a JS literal, so the text is emitted as code, not as a quoted string.
				// That is why single quotes inside it are read as code.
				return this.GetJSLiteral("position");
			}
			set
			{
				this.SetJSLiteral("position", value);
			}
		}





		/// <summary>
		/// Defines the minimum width to which the Dialog can be resized.
		/// </summary>
		public int? MinWidth
		{
			get
			{
				return this.GetInt("minWidth");
			}
			set
			{
				this.SetInt("minWidth", value);
			}
		}

		/// <summary>
		/// Defines the maximum width to which the Dialog can be resized.
		/// </summary>
		public int? MaxWidth
		{
			get
			{
				return this.GetInt("maxWidth");
			}
			set
			{
				this.SetInt("maxWidth", value);
			}
		}



		/// <summary>
		/// Defines the minimum height to which the Dialog can be resized.
		/// </summary>
		public int? MinHeight
		{
			get
			{
				return this.GetInt("minHeight");
			}
			set
			{
				this.SetInt("minHeight", value);
			}
		}

		/// <summary>
		/// Defines the maximum height to which the Dialog can be resized.
		/// </summary>
		public int? MaxHeight
		{
			get
			{
				return this.GetInt("maxHeight");
			}
			set
			{
				this.SetInt("maxHeight", value);
			}
		}



		/// <summary>
		/// Defines the tab index of the Dialog.
		/// </summary>
		public int? TabIndex
		{
			get
			{
				return this.GetInt("tabIndex");
			}
			set
			{
				this.SetInt("tabIndex", value);
			}
		}

		/// <summary>
		/// Defines the z-index of the Dialog. When set to -1, which is the
		/// default value the igWindow will take care of recalculating its z-index to bring itself to the front
		/// whenever it is clicked. If you set the z-index to 0 or a positive number the window's stack zindex counter will be disabled and you
		/// will have to manage window layering on your own.
		/// </summary>
		public int? ZIndex
		{
			get
			{
				return this.GetInt("zIndex");
			}
			set
			{
				this.SetInt("zIndex", value);
			}
		}



		
		/// <summary>
		/// Defines whether the Dialog is pinned.
		/// </summary>
		public bool? Pinned
		{
			get
			{
				return this.GetBool("pinned");
			}
			set
			{
				this.SetBool("pinned", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog should have close button.
		/// </summary>
		public bool? ShowCloseButton
		{
			get
			{
				return this.GetBool("showCloseButton");
			}
			set
			{
				this.SetBool("showCloseButton", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog should have maximize button.
		/// </summary>
		public bool? ShowMaximizeButton
		{
			get
			{
				return this.GetBool("showMaximizeButton");
			}
			set
			{
				this.SetBool("showMaximizeButton", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog should have minimize button.
		/// </summary>
		public bool? ShowMinimizeButton
		{
			get
			{
				return this.GetBool("showMinimizeButton");
			}
			set
			{
				this.SetBool("showMinimizeButton", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog should have pin button.
		/// </summary>
		public bool? ShowPinButton
		{
			get
			{
				return this.GetBool("showPinButton");
			}
			set
			{
				this.SetBool("showPinButton", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog should be pinned when it is minimized.
		/// </summary>
		public bool? PinOnMinimized
		{
			get
			{
				return this.GetBool("pinOnMinimized");
			}
			set
			{
				this.SetBool("pinOnMinimized", value);
			}
		}

		/// <summary>
		/// Indicates whether the header is displayed.
		/// </summary>
		public bool? ShowHeader
		{
			get
			{
				return this.GetBool("showHeader");
			}
			set
			{
				this.SetBool("showHeader", value);
			}
		}

		/// <summary>
		/// Indicates whether the footer is displayed.
		/// </summary>
		public bool? ShowFooter
		{
			get
			{
				return this.GetBool("showFooter");
			}
			set
			{
				this.SetBool("showFooter", value);
			}
		}




		/// <summary>
		/// Defines whether the Dialog could be resized.
		/// </summary>
		public bool? Resizable
		{
			get
			{
				return this.GetBool("resizable");
			}
			set
			{
				this.SetBool("resizable", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog could be dragged.
		/// </summary>
		public bool? Draggable
		{
			get
			{
				return this.GetBool("draggable");
			}
			set
			{
				this.SetBool("draggable", value);
			}
		}

		/// <summary>
		/// Defines whether the Dialog is modal.
		/// </summary>
		public bool? Modal
		{
			get
			{
				return this.GetBool("modal");
			}
			set
			{
				this.SetBool("modal", value);
			}
		}

		/// <summary>
		/// Defines whether focus shouuld be put on the window and all its when user clicks on an anchor the focus will stay in the widgets after the navigation was finished
		/// The widget should be hosted in a container with a class of `ui-dialog and be used with a ui framework.
		/// </summary>
		public bool? TrackFocus
		{
			get
			{
				return this.GetBool("trackFocus");
			}
			set
			{
				this.SetBool("trackFocus", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the focus can be put on the header of the dialog when its loaded or clicked.
		/// </summary>
		public bool? EnableHeaderFocus
		{
			get
			{
				return this.GetBool("enableHeaderFocus");
			}
			set
			{
				this.SetBool("enableHeaderFocus", value);
			}
		}

		/// <summary>
		/// Defines whether Dialog should be closed when escape key is pressed.
		/// </summary>
		public bool? CloseOnEscape
		{
			get
			{
				return this.GetBool("closeOnEscape");
			}
			set
			{
				this.SetBool("closeOnEscape", value);
			}
		}

		/// <summary>
		/// Gets whether double click is enabled.
		/// </summary>
		public bool? EnableDblclick
		{
			get
			{
				string jsonValue = this.GetString("enableDblclick");
				// Both a missing value and "auto" read back as null, so null means "auto" on both
				// the read and the write side.
				if (string.IsNullOrEmpty(jsonValue) || jsonValue.Equals("auto"))
				{
					return null;
				}
				else
				{
					// Only a case-insensitive "true" gives true; any other stored text gives
					// false.
					return jsonValue.ToLowerInvariant().Equals("true");
				}
			}
			set
			{
				if (value.HasValue)
				{
					// The setter never removes the option: a non-null value writes a bool, and
					// null writes the string "auto".
					this.SetBool("enableDblclick", value);
				}
				else
				{
					this.SetString("enableDblclick", "auto");
				}
			}
		}



		/// <summary>
		/// Defines the state of the Dialog.
		/// </summary>
		public DialogState? State
		{
			get
			{
				int? jsonValue = this.GetInt("state");
				// The stored int is cast straight to DialogState with no range check.
				return jsonValue == null ? null : (DialogState?) jsonValue.Value;
			}
			set
			{
				// Null is stored as DialogState.Opened, so after setting null the getter returns
				// Opened, not null.
				this.SetInt("state", (int) (value == null ? DialogState.Opened : value.Value));
			}
		}



		/// <summary>
		/// Gets or sets the HTML attributes the Dialog will be rendered with.
		/// </summary>
		public IDictionary<string, object> HtmlAttributes { get; set; }

		/// <summary>
		/// Sticks the Dialog to concrete place in the screen.
		/// </summary>
		/// <param name="left">The left position.</param>
		/// <param name="top">The top position.</param>
		public void SetLeftTop(int left, int top)
		{
			// For example, left 10 and top 20 give "[10,20]", which Position emits as a JS array
			// literal.
			this.Position = "[" + left + "," + top + "]";
		}

		/// <summary>
		/// Defines the inputName option
		/// </summary>
		internal void SetInputName(string name)
		{
			// Internal, so only code in this assembly sets inputName.
			this.SetString("inputName", name);
		}

		///<summary>
		/// Creates a 'div' element if HtmlAttributes is with count > 0
		/// </summary>
		internal void AddMainElement()
		{
			//Points to div which will be used as main element;
			var attrs = this.HtmlAttributes;
			// With no attributes, mainElement is left unset and the widget uses its own element.
			if (attrs == null || attrs.Count == 0)
				return;

			var tag = new System.Web.Mvc.TagBuilder("div");
			tag.MergeAttributes(attrs);
			tag.ToString(TagRenderMode.StartTag); //this is needed for TagBuilder to properly serialize its attributes
			// For example, { class: "box" } gives $('<div class="box">'), a jQuery call that
			// builds the element in the browser.
			var divString = "$('" + tag.ToString(TagRenderMode.StartTag) + "')";

			// Set as a JS literal so the $(...) call runs in the browser instead of being sent as
			// a string.
			this.SetJSLiteral("mainElement", divString);
		}
	}
}
