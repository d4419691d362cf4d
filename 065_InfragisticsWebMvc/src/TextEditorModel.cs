using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc
{

    /// <summary>
    /// Represents an MVC widget that wraps the jQuery Editor widget and allows users to enter and edit text in an input element in multiple edit modes.
    /// </summary>
    public class TextEditorModel : BaseEditorModel
    {
        /// <summary>
        /// Gets or sets the location and alignment of buttons shown in the editor.
        /// </summary>
        public TextEditorButtonType? ButtonType
        {
            get
            {
                string value = this.GetString("buttonType");

                // Combined button types are stored as comma-separated strings; swapping "," for
                // "and" turns the text back into the combined enum member name.
                if (value != null && value.Contains(","))
                {
                    value = value.Replace(",", "and");
                    // Enum.Parse ignores case here and throws if the rebuilt name is not a member
                    // of TextEditorButtonType.
                    return (TextEditorButtonType?)Enum.Parse(typeof (TextEditorButtonType), value, true);
                }

                return this.GetStringEnum<TextEditorButtonType>("buttonType");
            }
            set
            {
                // The setter calls value.ToString() without a null check, so passing null throws
                // NullReferenceException.
                var fixedValue = value.ToString().ToLowerInvariant();

                // Any enum name containing "and" is written in its comma form; for example, a
                // member named "DropdownAndClear" is stored as "dropdown,clear".
                if (fixedValue.Contains("and"))
                {
                    fixedValue = fixedValue.Replace("and", ",");
                    this.SetString("buttonType", fixedValue);
                }
                else
                {
                    // Single button types go through SetStringEnum, which the getter reads back
                    // with GetStringEnum.
                    this.SetStringEnum<TextEditorButtonType>("buttonType", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of options that will appear both in an attached drop down list and in a combination widget within the editor.
        /// </summary>
        public List<Object> ListItems
        {
            get { return GetIEnumerable<List<Object>>("listItems"); }
            set { SetIEnumerable<List<Object>>("listItems", value); }
        }

        /// <summary>
        /// Gets or sets the number of milliseconds the mouse must hover over a drop down list item before it is highlighted indicating it can be selected.
        /// </summary>
        public int ListItemHoverDuration
        {
            // Int and bool options are non-nullable, so an option that was never set reads back as
            // the type's default value.
            get { return this.GetValue<int>("listItemHoverDuration"); }
            set { this.SetValue<int>("listItemHoverDuration", value); }
        }

        /// <summary>
        /// Gets or sets the width of the attached drop down list that contains <see cref="W:Infragistics.Web.Mvc.TextEditorModel.ListItems"/>.
        /// </summary>
        public int ListWidth
        {
            get { return this.GetValue<int>("listWidth"); }
            set { this.SetValue<int>("listWidth", value); }
        }

        /// <summary>
        /// Gets or sets the maximum number of characters that can be input into the editor widget.
        /// </summary>
        public int MaxLength
        {
            get { return this.GetValue<int>("maxLength"); }
            set { this.SetValue<int>("maxLength", value); }
        }

        /// <summary>
        /// Gets or sets whether the <xref href="#Infragistics.Web.Mvc.TextEditorModel.ListItems">ListItems</xref> drop down list is attach to the body in regular flow or child of an editor element.
        /// </summary>
        public bool DropDownAttachedToBody
        {
            get { return this.GetValue<bool>("dropDownAttachedToBody"); }
            set { this.SetValue<bool>("dropDownAttachedToBody", value); }
        }

        /// <summary>
        /// Gets or sets number of milliseconds used to animate the <xref href="#Infragistics.Web.Mvc.TextEditorModel.ListItems">ListItems</xref> drop down list.
        /// </summary>
        public int DropDownAnimationDuration
        {
            get { return this.GetValue<int>("dropDownAnimationDuration"); }
            set { this.SetValue<int>("dropDownAnimationDuration", value); }
        }

        /// <summary>
        /// Gets or sets number indicating the <xref href="#Infragistics.Web.Mvc.TextEditorModel.ListItems">ListItems</xref> drop down list will show.
        /// </summary>
        public int VisibleItemsCount
        {
            get { return this.GetValue<int>("visibleItemsCount"); }
            set { this.SetValue<int>("visibleItemsCount", value); }
        }

        /// <summary>
        /// Gets or sets a string of case-sensitive characters that will be allowed when a user enters text in the widget.
        /// </summary>
        public string IncludeKeys
        {
            get { return GetString("includeKeys"); }
            set { SetString("includeKeys", value); }
        }

        /// <summary>
        /// Gets or sets a string of characters that will not be allowed when a user enters text in the widget.
        /// </summary>
        public string ExcludeKeys
        {
            get { return GetString("excludeKeys"); }
            set { SetString("excludeKeys", value); }
        }

        /// <summary>
        /// Gets or sets a string that indicates the text alignment within the input element for all modes of the widget.
        /// </summary>
        public TextEditorTextAlignment? TextAlign
        {
            get { return this.GetStringEnum<TextEditorTextAlignment>("textAlign"); }
            set { this.SetStringEnum<TextEditorTextAlignment>("textAlign", value); }
        }

        /// <summary>
        /// Gets or sets a string that will be presented in the input element to denote what the application is expecting for input for certain modes of the widget.
        /// </summary>
        public string PlaceHolder
        {
            get { return GetString("placeHolder"); }
            set { SetString("placeHolder", value); }
        }

        /// <summary>
        /// Gets or sets a string that indicates whether text in the input element will be highlighted when it receives focus, in the same way the Text alignment option does.
        /// </summary>
        public TextEditorSelectionOnFocus? SelectionOnFocus
        {
            get { return this.GetStringEnum<TextEditorSelectionOnFocus>("selectionOnFocus"); }
            // SelectionOnFocus is written camelized, while most other enum options here use
            // SetStringEnum.
            set { this.SetCamelizedStringEnum<TextEditorSelectionOnFocus>("selectionOnFocus", value); }
        }

        /// <summary>
        /// Gets or sets the edit mode that the <xref href="#Infragistics.Web.Mvc.TextEditorModel">TextEditor</xref> will be in when it is initialized.
        /// </summary>
        public TextEditorTextMode? TextMode
        {
            get { return this.GetStringEnum<TextEditorTextMode>("textMode"); }
            set { this.SetStringEnum<TextEditorTextMode>("textMode", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the buttons in the editor will wrap their associated value.
        /// </summary>
        public bool SpinWrapAround
        {
            // NumericEditorModel declares its own SpinWrapAround on the same "spinWrapAround" key,
            // so both properties read and write the same stored value.
            get { return this.GetValue<bool>("spinWrapAround"); }
            set { this.SetValue<bool>("spinWrapAround", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether widget input is limited to the values listed off in the <xref href="#Infragistics.Web.Mvc.TextEditorModel.ListItems">ListItems</xref> collection.
        /// </summary>
        public bool IsLimitedToListValues
        {
            get { return this.GetValue<bool>("isLimitedToListValues"); }
            set { this.SetValue<bool>("isLimitedToListValues", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether must revert to a valid value when the text be contained in the editor is not valid.
        /// </summary>
        public bool RevertIfNotValid
        {
            get { return this.GetValue<bool>("revertIfNotValid"); }
            set { this.SetValue<bool>("revertIfNotValid", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the Enter key will submit form.
        /// </summary>
        public bool PreventSubmitOnEnter
        {
            get { return this.GetValue<bool>("preventSubmitOnEnter"); }
            set { this.SetValue<bool>("preventSubmitOnEnter", value); }
        }

        /// <summary>
        /// Gets or sets the orientation between the attached drop-down list and editor element.
        /// </summary>
        public EditorDropDownOrientation? DropDownOrientation
        {
            get { return this.GetStringEnum<EditorDropDownOrientation>("dropDownOrientation"); }
            set { this.SetStringEnum<EditorDropDownOrientation>("dropDownOrientation", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value that when true, all alpha characters will be converted to uppercase when entered into the widget.
        /// </summary>
        public bool ToUpper
        {
            get { return this.GetValue<bool>("toUpper"); }
            set { this.SetValue<bool>("toUpper", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value that when true, all alpha characters will be converted to lowercase when entered into the widget.
        /// </summary>
        public bool ToLower
        {
            get { return this.GetValue<bool>("toLower"); }
            set { this.SetValue<bool>("toLower", value); }
        }

        /// <summary>
        /// Gets or sets an object that helps support localization to different regions and also setting localized text string labels used in widget behavior.
        /// </summary>
        public EditorLocaleOptions Locale
        {
            // Locale is stored as a nested model, so it is serialized as a child object instead of
            // a flat value.
            get { return GetModel<EditorLocaleOptions>("locale"); }
            set { SetModel<EditorLocaleOptions>("locale", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value that determines whether the <xref href="#Infragistics.Web.Mvc.TextEditorModel.ListItems">ListItems</xref> drop-down list will appear when the editor is read only.
        /// </summary>
        public bool DropDownOnReadOnly {
            get { return this.GetValue<bool>("dropDownOnReadOnly"); }
            set { this.SetValue<bool>("dropDownOnReadOnly", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value that determines whether the user will have feedback that something has gone wrong.
        /// </summary>
        public bool SuppressNotifications
        {
            get { return this.GetValue<bool>("suppressNotifications"); }
            set { this.SetValue<bool>("suppressNotifications", value); }
        }

        /// <summary>
        /// Gets or sets a boolean value that disables the key down handling for the widget element.
        /// </summary>
        public bool SuppressKeyboard
        {
            get { return this.GetValue<bool>("suppressKeyboard"); }
            set { this.SetValue<bool>("suppressKeyboard", value); }
        }

        /// <summary>
        /// Gets the name of the underlying jQuery widget rendered by the wrapper.
        /// </summary>
        public override string WidgetName
        {
            get { return "igTextEditor"; }
        }

        /// <summary>
        /// Gets the id to be used by the wrapper when generating a missing id attribute based on the
        /// parent element and the type of the wrapper.
        /// </summary>
        public override string WidgetIdBase
        {
            get { return "TextEditor"; }
        }

        /// <summary>
        /// Gets a client value 
        /// </summary>
        /// <param name="request">The request object.</param>
        /// <param name="name">The name of the client value.</param>
        public static string GetClientValue(System.Web.HttpRequest request, string name)
        {
            // Params merges the query string, form, cookies and server variables; when a name
            // repeats, the values come back joined with commas.
            var query = request.Params;

            if (query != null)
            {
                return query[name];
            }

            return null;
        }

        /// <summary>
        /// Gets a client value 
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="name">The name of the client value.</param>
        public static string GetClientValue(Controller controller, string name)
        {
            // This returns null when there is no controller or request instead of throwing.
            if (controller == null || controller.Request == null)
            {
                return null;
            }

            var query = controller.Request.Params;

            if (query != null)
            {
                return query[name];
            }

            return null;
        }

        /// <summary>
        /// Gets a client value 
        /// </summary>
        /// <param name="helper">The Html helper.</param>
        /// <param name="name">The name of the client value.</param>
        public static string GetClientValue(System.Web.Mvc.HtmlHelper helper, string name)
        {
            return StringFromClient(helper, name);
        }

        internal static string StringFromClient(HtmlHelper helper, string name)
        {
            return StringFromClient(helper, name, null);
        }

        /// <summary>
        /// The request can be an HttpRequestBase or an HttpRequest; any other object type gives no
        /// query, so the result is null.
        /// </summary>
        internal static string StringFromClient(HtmlHelper helper, string name, object request)
        {
            NameValueCollection query = null;
            
            // An explicit request comes first, then the helper's view context, then
            // HttpContext.Current, which is null outside a request thread.
            if (request == null && helper != null && helper.ViewContext != null && helper.ViewContext.HttpContext != null)
            {
                request = helper.ViewContext.HttpContext.Request;
            }

            if (request == null && HttpContext.Current != null)
            {
                request = HttpContext.Current.Request;
            }

            if (request != null)
            {
                if (request is HttpRequestBase)
                {
                    query = ((HttpRequestBase)request).Params;
                }
                else if (request is HttpRequest)
                {
                    query = ((HttpRequest)request).Params;
                }
            }

            if (query != null)
            {
                return query[name];
            }

            return null;
        }
    }
}
