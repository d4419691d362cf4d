using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a container that holds the properties and values of an HTML editor component.
	/// </summary>
	public class HtmlEditorModel : Infragistics.Web.Mvc.Framework.LocalizationBaseModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlEditorModel"/> class.
		/// </summary>
		public HtmlEditorModel()
			: base()
		{

		}

		/// <summary>
		/// Gets or sets the id attribute of the underlying container element that holds the HTML editor component's elements.
		/// </summary>
		/// <value>
		/// Returns a string value specifying the id attribute of the underlying container element.
		/// </value>
		public string ID
		{
			// ID and HtmlAttributes are plain properties, not stored under an option key. The
			// renderer uses them for the container element and replaces an empty ID with a
			// generated one.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets additional HTML attributes.
		/// </summary>
		/// <value>
		/// Returns a <strong>dictionary</strong>-key/value- of HTML/name- attributes.
		/// </value>
		public System.Collections.Generic.IDictionary<string, object> HtmlAttributes
		{
			// An "id" entry here does not replace ID, because the renderer merges these attributes
			// after setting the id, without overwriting.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the width of the HTML editor.
		/// </summary>
		/// <value>
		/// Returns a string value specifiying the width of the HTML editor.
		/// </value>
		public string Width
		{
			get 
			{
				// Width and Height stay text, so any unit given is kept unchanged.
				return this.GetString("width");
			}
			set
			{
				this.SetString("width", value);
			}
		}

		/// <summary>
		/// Gets or sets the height of the HTML editor.
		/// </summary>
		/// <value>
		/// Returns a string value specifying the height of the HTML editor.
		/// </value>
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
		/// Gets or sets whether formatting commands are rendered in the toolbar.
		/// </summary>
		/// <value>
		/// Returns a value specifying whether formatting commands are rendered in the toolbar.
		/// </value>
		public bool? ShowFormattingToolbar
		{
			get
			{
				return this.GetBool("showFormattingToolbar");
			}
			set
			{
				this.SetBool("showFormattingToolbar", value);
			}
		}

		/// <summary>
		/// Gets or sets whether text commands are rendered in the toolbar.
		/// </summary>
		/// <value>
		/// Returns a value specifying whether text commands are rendered in the toolbar.
		/// </value>
		public bool? ShowTextToolbar
		{
			get
			{
				return this.GetBool("showTextToolbar");
			}
			set
			{
				this.SetBool("showTextToolbar", value);
			}
		}

		/// <summary>
		/// Gets or sets whether inserting elements (like links, images, etc.) is rendered in the toolbar.
		/// </summary>
		/// <value>
		/// Returns a value specifying whether inserting elements is rendered in the toolbar.
		/// </value>
		public bool? ShowInsertObjectToolbar
		{
			get
			{
				return this.GetBool("showInsertObjectToolbar");
			}
			set
			{
				this.SetBool("showInsertObjectToolbar", value);
			}
		}

		/// <summary>
		/// Gets or sets whether copy/paste commands are rendered in the toolbar.
		/// </summary>
		/// <value>
		/// Returns a value specifying whether copy/paste commands are rendered in the toolbar.
		/// </value>
		public bool? ShowCopyPasteToolbar
		{
			get
			{
				return this.GetBool("showCopyPasteToolbar");
			}
			set
			{
				this.SetBool("showCopyPasteToolbar", value);
			}
		}

		/// <summary>
		/// Gets or sets a client-side collection of toolbar items that allows a client-side customization of the contents and order of the toolbar elements.
		/// </summary>
		/// <value>
		/// Returns an <strong>array</strong> of toolbar items that represent the model for a client-side customization of the toolbar elements.
		/// </value>
		public System.Collections.Generic.List<IToolbarModel> ToolbarSettings
		{
			get
			{
				// ToolbarSettings describes the built-in toolbars, while CustomToolbars adds new
				// ones. The wrapper passes each list to its own builder.
				return GetIEnumerable<System.Collections.Generic.List<IToolbarModel>>("toolbarSettings");
			}
			set
			{
				SetIEnumerable<System.Collections.Generic.List<IToolbarModel>>("toolbarSettings", value);
			}
		}

		/// <summary>
		/// Gets or sets a client-side collection of custom toolbars to display in the editor.
		 /// </summary>
		/// <value>
		/// Returns an <strong>array</strong> of toolbar items that represent custom toolbars to append to the editor.
		/// </value>
		public System.Collections.Generic.List<IToolbarModel> CustomToolbars
		{
			get
			{
			    // HtmlEditorWrapper.CustomToolbars passes the list returned here to a
			    // CustomToolbarBuilder, which adds toolbars to it in call order.
			    return GetIEnumerable<System.Collections.Generic.List<IToolbarModel>>("customToolbars"); 
			}
			set
			{
				SetIEnumerable<System.Collections.Generic.List<IToolbarModel>>("customToolbars", value);
			}
		}

		/// <summary>
		/// Gets or sets a string that specifies the value of a field associated with the elements of the HTML editor component.
		/// </summary>
		/// <value>
		/// Returns a string that specifies the value of a field associated with the elements of the HTML editor component.
		/// </value>
		public string Value
		{
			get
			{
				// Stored exactly as given; nothing here encodes or checks the content.
				return this.GetString("value");
			}
			set
			{
				this.SetString("value", value);
			}
		}

		/// <summary>
		/// Gets or sets the name attribute of the hidden field that holds a reference to the client-side control.
		/// </summary>
		/// <value>
		/// Returns a string that specifies the name attribute of the hidden field that holds a reference to the client-side control.
		/// </value>
		public string InputName
		{
			get
			{
				// This becomes the name of the hidden field, which a form post uses as the field
				// name.
				return this.GetString("inputName");
			}
			set
			{
				this.SetString("inputName", value);
			}
		}		
	}
}
