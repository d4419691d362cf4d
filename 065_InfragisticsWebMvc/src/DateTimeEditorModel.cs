#region Using

using System;
using System.Collections.Generic;

using System.Web;
using System.Web.Mvc;
using System.Collections.Specialized;

#endregion // Using

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Infragistics editor for date, time, date time, numeric and period-style masked entry. Masked entry works in both single entry and spreadsheet modes. Rules for entry are based on entry mode. Prompt characters and mask literals can be used in single entry and spreadsheet modes because they provide a visual clue to the user. Prompt characters are replaced by input from the use as it is entered. Mask literals are input as part of the user entry.
	/// </summary>
	public class DateTimeEditorModel : IEditorModel, IModel
	{
		/// <summary>
		/// Every option except ID and HtmlAttributes is stored in this helper. ToJson serializes
		/// this one instance and the internal Model property hands out the same one, so an option
		/// appears in ToJson output only if it is stored here.
		/// </summary>
		private EditorModel<Nullable<DateTime>, DateTime, DateTimeEditorDataMode> _editorHerlper = new EditorModel<Nullable<DateTime>, DateTime, DateTimeEditorDataMode>(2);

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeEditorModel"/> class.
		/// </summary>
		public DateTimeEditorModel()
		{
			// Date is set here so a new editor has a data mode before any option is assigned.
			// Assigning null through DataMode later replaces it with null.
			_editorHerlper.DataMode = DateTimeEditorDataMode.Date;
		}

		/// <summary>
		/// Get or set editor ID. Required.
		/// </summary>
		public String ID { get; set; }

		/// <summary>
		/// Get or set name of the html element.
		/// </summary>
		public String InputName {
			get { return _editorHerlper.InputName; }
			set { _editorHerlper.InputName = value; }
		}

		/// <summary>
		/// Holds additional html attributes.
		/// </summary>
		public IDictionary<String, Object> HtmlAttributes { get; set; }

		/// <summary>
		/// Get or set value.
		/// </summary>
		public DateTime? Value
		{
			get {
				return _editorHerlper.Value;
			}
			set {
				// DateTime.MinValue is what an unset non-nullable DateTime holds, so it is stored
				// as null (no date) rather than as a real date. Example: new DateTime() or
				// default(DateTime) becomes null. A null value passes through unchanged, since
				// Equals returns false for it.
				DateTime minDate = DateTime.MinValue;
				if (minDate.Equals(value)) {
					value = null;
				}
				_editorHerlper.Value = value;
			}
		}

		/// <summary>
		/// Determines the button or buttons that will display in the editor. The clear button can only display if the editor's Nullable property is set to True. Defined by the ButtonType enum.
		/// </summary>
		public Nullable<TextEditorButtonType> ButtonType
		{
			get { return _editorHerlper.ButtonType; }
			set { _editorHerlper.ButtonType = value; }
		}

		/// <summary>
		/// Gets or sets the text alignment. The value is defined by the TextAlignment enumeration.
		/// </summary>
		public Nullable<TextEditorTextAlignment> TextAlignment
		{
			get { return _editorHerlper.TextAlignment; }
			set { _editorHerlper.TextAlignment = value; }
		}

		/// <summary>
		/// Holds an enumeration that controls how the text will be selected when the editor receives focus.
		/// </summary>
		public Nullable<TextEditorSelectionOnFocus> SelectionOnFocus
		{
			get { return _editorHerlper.SelectionOnFocus; }
			set { _editorHerlper.SelectionOnFocus = value; }
		}

		/// <summary>
		/// Get or set whether the editor displays as an inline element on the page.
		/// </summary>
		public Nullable<TextEditorDisplay> Display
		{
			get { return _editorHerlper.Display; }
			set { _editorHerlper.Display = value; }
		}

		/// <summary>
		/// Get or set whether the editor is disabled.
		/// </summary>
		public Nullable<Boolean> Disabled
		{
			get { return _editorHerlper.Disabled; }
			set { _editorHerlper.Disabled = value; }
		}

		/// <summary>
		/// Holds a Boolean value that enables the user to edit the text of the web text editor. When this is set to true, it is read-only.
		/// </summary>
		public Nullable<Boolean> ReadOnly
		{
			get { return _editorHerlper.ReadOnly; }
			set { _editorHerlper.ReadOnly = value; }
		}

		/// <summary>
		/// Holds a Boolean value indicating if value can be changed using the spin button while the editor is in a read-only state.
		/// </summary>
		public Nullable<Boolean> SpinOnReadOnly
		{
			get { return _editorHerlper.SpinOnReadOnly; }
			set { _editorHerlper.SpinOnReadOnly = value; }
		}

		/// <summary>
		/// Holds a Boolean value that determines whether the drop down button displays when the editor is in a read-only state. Typically when an editor is read-only, its buttons do not display. This property lets you override this behavior and keep the drop down displaying if you choose. If false, the drop down button displays only in the case of the editors with DropDowns, e.g. DropDownList, ComboEditor.
		/// </summary>
		public Nullable<Boolean> DropDownOnReadOnly
		{
			get { return _editorHerlper.DropDownOnReadOnly; }
			set { _editorHerlper.DropDownOnReadOnly = value; }
		}

		/// <summary>
		/// Get or set the width of the editor specified in CSS pixel units.
		/// </summary>
		public Nullable<Int32> Width
		{
			get { return _editorHerlper.Width; }
			set { _editorHerlper.Width = value; }
		}

		/// <summary>
		/// Get or set the height of the editor specified in CSS pixel units.
		/// </summary>
		public Nullable<Int32> Height
		{
			get { return _editorHerlper.Height; }
			set { _editorHerlper.Height = value; }
		}

		/// <summary>
		/// Determines whether the editor's drop-down will close when the enter key is pressed.
		/// </summary>
		public Nullable<Boolean> HideEnterKey
		{
			get { return _editorHerlper.HideEnterKey; }
			set { _editorHerlper.HideEnterKey = value; }
		}

		/// <summary>
		/// Gets or sets the drop down triggers. This is a pipe delimited list of TextEditorDropDownTrigger enum values.
		/// </summary>
		public string DropDownTriggers
		{
			get { return _editorHerlper.DropDownTriggers; }
			set { _editorHerlper.DropDownTriggers = value; }
		}

		/// <summary>
		/// Get or set the null text.
		/// </summary>
		public String NullText
		{
			get { return _editorHerlper.NullText; }
			set { _editorHerlper.NullText = value; }
		}

		/// <summary>
		/// Get or set items to display in DropDown.
		/// </summary>
		public List<DateTime> ListItems
		{
			get { return _editorHerlper.ListItems; }
			set { _editorHerlper.ListItems = value; }
		}

		/// <summary>
		/// Get or set jQuery UI Theme.
		/// </summary>
		public String Theme
		{
			get { return _editorHerlper.Theme; }
			set { _editorHerlper.Theme = value; }
		}

		/// <summary>
		/// Get or set whether the editor is rendered inside of a span element.
		/// </summary>
		public Nullable<Boolean> RenderInContainer
		{
			get { return _editorHerlper.RenderInContainer; }
			set { _editorHerlper.RenderInContainer = value; }
		}

		/// <summary>
		/// Gets or sets whether the editor requires a value. If true, a red asterisk is displayed beside the editor.
		/// </summary>
		public Nullable<Boolean> Required
		{
			get { return _editorHerlper.Required; }
			set { _editorHerlper.Required = value; }
		}

		/// <summary>
		/// Determines validator options.
		/// </summary>
		public EditorValidatorOptions ValidatorOptions
		{
			get { return _editorHerlper.ValidatorOptions ?? (_editorHerlper.ValidatorOptions = new EditorValidatorOptions()); }
			set { _editorHerlper.ValidatorOptions = value; }
		}

		/// <summary>
		/// Get or set the width of the DropDown in CSS pixel units.
		/// </summary>
		public Nullable<Int32> ListWidth
		{
			get { return _editorHerlper.ListWidth; }
			set { _editorHerlper.ListWidth = value; }
		}

		/// <summary>
		/// Get or set the height in CSS pixels of the editor's drop-down list.
		/// </summary>
		public Nullable<Int32> ListMaxHeight
		{
			get { return _editorHerlper.ListMaxHeight; }
			set { _editorHerlper.ListMaxHeight = value; }
		}

		/// <summary>
		/// Get or set the columns in editor's drop down.
		/// </summary>
		public Nullable<Int32> ListColumns
		{
			get { return _editorHerlper.ListColumns; }
			set { _editorHerlper.ListColumns = value; }
		}

		/// <summary>
		/// Get or set the duration in milliseconds to show the editor's drop down.
		/// </summary>
		public Nullable<Int32> AnimationShowDuration
		{
			get { return _editorHerlper.AnimationShowDuration; }
			set { _editorHerlper.AnimationShowDuration = value; }
		}

		/// <summary>
		/// Get or set the duration in milliseconds to hide the editor's drop down.
		/// </summary>
		public Nullable<Int32> AnimationHideDuration
		{
			get { return _editorHerlper.AnimationHideDuration; }
			set { _editorHerlper.AnimationHideDuration = value; }
		}

		/// <summary>
		/// Get or set a value that indicates whether the editor's drop down will be appended to some parent element instead of document.body.
		/// </summary>
		public Nullable<Boolean> ListDropDownAsChild
		{
			get { return _editorHerlper.ListDropDownAsChild; }
			set { _editorHerlper.ListDropDownAsChild = value; }
		}

		/// <summary>
		/// Get or set a value indicating the regional version of the prompt text. This property may be used when supporting cultures other than "en" culture.
		/// </summary>
		public String Regional
		{
			get { return _editorHerlper.Regional; }
			set { _editorHerlper.Regional = value; }
		}

		/// <summary>
		/// Holds the display format for dates.
		/// </summary>
		public String DateDisplayFormat
		{
			get { return _editorHerlper.DateDisplayFormat; }
			set { _editorHerlper.DateDisplayFormat = value; }
		}

		/// <summary>
		/// Holds the input format for the date.
		/// </summary>
		public String DateInputFormat
		{
			get { return _editorHerlper.DateInputFormat; }
			set { _editorHerlper.DateInputFormat = value; }
		}

		/// <summary>
		/// Holds the minimum value for the editor.
		/// </summary>
		public DateTime? MinValue
		{
			get { return _editorHerlper.MinValue; }
			set { _editorHerlper.MinValue = value; }
		}

		/// <summary>
		/// Holds the maximum value for the editor.
		/// </summary>
		public DateTime? MaxValue
		{
			get { return _editorHerlper.MaxValue; }
			set { _editorHerlper.MaxValue = value; }
		}

		/// <summary>
		/// Holds a number indicating the minimum set of date fields to retain. Default is 3, data time editor.
		/// </summary>
		public Nullable<Int32> MinNumberOfDateFields
		{
			get { return _editorHerlper.MinNumberOfDateFields; }
			set { _editorHerlper.MinNumberOfDateFields = value; }
		}

		/// <summary>
		/// Holds the data mode for the editor. The default mode is Date.
		/// </summary>
		public DateTimeEditorDataMode? DataMode
		{
			get { return _editorHerlper.DataMode; }
			set { _editorHerlper.DataMode = value; }
		}

		/// <summary>
		/// Holds the character that represents a date field. It is through this character that the user will control date input.
		/// </summary>
		public Nullable<Char> PromptCharacter
		{
			get { return _editorHerlper.PromptCharacter; }
			set { _editorHerlper.PromptCharacter = value; }
		}

		/// <summary>
		/// Holds a Boolean value indicating whether date fields are saying something on focus (not empty).
		/// </summary>
		public Nullable<Boolean> HideMaskOnFocus
		{
			get { return _editorHerlper.HideMaskOnFocus; }
			set { _editorHerlper.HideMaskOnFocus = value; }
		}

		/// <summary>
		/// Allows a user to select a null value for the editor.
		/// </summary>
		public Nullable<Boolean> Nullable
		{
			// From here to SpinWrapAround, SpinDelta aside, options live under string keys in the
			// helper instead of typed properties. Getter and setter must use the same key, and the
			// key is spelled on its own, not taken from the property name.
			get { return _editorHerlper.GetBoolOption("nullable"); }
			set { _editorHerlper.SetBoolOption("nullable", value); }
		}

		/// <summary>
		/// Sets the tab index of the web date time editor.
		/// </summary>
		public Nullable<Int32> TabIndex
		{
			// TabIndex is a keyed option in the helper; it is not added to HtmlAttributes.
			get { return _editorHerlper.GetIntOption("tabIndex"); }
			set { _editorHerlper.SetIntOption("tabIndex", value); }
		}

		/// <summary>
		/// Century for strings with two-digit year.
		/// </summary>
		public Nullable<Int32> CenturyThreshold
		{
			get { return _editorHerlper.GetIntOption("centuryThreshold"); }
			set { _editorHerlper.SetIntOption("centuryThreshold", value); }
		}

		/// <summary>
		/// Gets or sets the value which indicates whether date value transfers to the UI using Universal Time.
		/// </summary>
		public Nullable<Boolean> EnableUTCDates
		{
			get { return _editorHerlper.GetBoolOption("enableUTCDates"); }
			set { _editorHerlper.SetBoolOption("enableUTCDates", value); }
		}

		/// <summary>
		/// Gets or sets the value which indicates whether to reduce day value of entered invalid date.
		/// </summary>
		public Nullable<Boolean> ReduceDayOfInvalidDate
		{
			get { return _editorHerlper.GetBoolOption("reduceDayOfInvalidDate"); }
			set { _editorHerlper.SetBoolOption("reduceDayOfInvalidDate", value); }
		}

		/// <summary>
		/// Gets or sets the value which indicates whether should last good date be used instead of a default date during parsing of the value.
		/// </summary>
		public Nullable<Boolean> UseLastGoodDate
		{
			get { return _editorHerlper.GetBoolOption("useLastGoodDate"); }
			set { _editorHerlper.SetBoolOption("useLastGoodDate", value); }
		}

		/// <summary>
		/// Gets or sets an integer that specifies how many years to shift edit/input value when the year (one or two digit) is specified.
		/// </summary>
		public Nullable<Int32> YearShift
		{
			get { return _editorHerlper.GetIntOption("yearShift"); }
			set { _editorHerlper.SetIntOption("yearShift", value); }
		}

		/// <summary>
		/// Enables spin buttons with spinDelta to work on single date field at cursor.
		/// </summary>
		public Nullable<Boolean> Spin1Field
		{
			get { return _editorHerlper.GetBoolOption("spin1Field"); }
			set { _editorHerlper.SetBoolOption("spin1Field", value); }
		}

		/// <summary>
		/// If true, date editor gets focus on spin up/down operations.
		/// </summary>
		public Nullable<Boolean> FocusOnSpin
		{
			get { return _editorHerlper.GetBoolOption("focusOnSpin"); }
			set { _editorHerlper.SetBoolOption("focusOnSpin", value); }
		}

		/// <summary>
		/// Gets or sets the value which indicates increment / decrement delta for spinning.
		/// </summary>
		public Nullable<Int32> SpinDelta
		{
			// Unlike its neighbours, SpinDelta is a typed property of the helper, not a keyed
			// option.
			get { return _editorHerlper.SpinDelta; }
			set { _editorHerlper.SpinDelta = value; }
		}

		/// <summary>
		/// Gets or sets the value which indicates whether date in field wraps around when the end of allowed range in spin operations is reached.
		/// </summary>
		public Nullable<Boolean> SpinWrapAround
		{
			get { return _editorHerlper.GetBoolOption("spinWrapAround"); }
			set { _editorHerlper.SetBoolOption("spinWrapAround", value); }
		}

		/// <summary>
		/// Title of the DropDown button.
		/// </summary>
		public String DropDownButtonTitle
		{
			// The key differs from the property name; both accessors must keep "buttonTitle".
			get { return _editorHerlper.GetStringOption("buttonTitle"); }
			set { _editorHerlper.SetStringOption("buttonTitle", value); }
		}

		/// <summary>
		/// Title of the clear button.
		/// </summary>
		public String ClearButtonTitle
		{
			get { return _editorHerlper.GetStringOption("clearTitle"); }
			set { _editorHerlper.SetStringOption("clearTitle", value); }
		}

		/// <summary>
		/// Title of the spin-down button.
		/// </summary>
		public String DecrementSpinButtonTitle
		{
			get { return _editorHerlper.GetStringOption("spinLowerTitle"); }
			set { _editorHerlper.SetStringOption("spinLowerTitle", value); }
		}

		/// <summary>
		/// Title of the spin-up button.
		/// </summary>
		public String IncrementSpinButtonTitle
		{
			get { return _editorHerlper.GetStringOption("spinUpperTitle"); }
			set { _editorHerlper.SetStringOption("spinUpperTitle", value); }
		}

		/// <summary>
		/// Holds key-value pairs of event name to JavaScript function. The event name may be without "on" prefix.
		/// </summary>
		public Dictionary<String, String> ClientEvents
		{
			// The setter hands a whole dictionary to the helper; AddClientEvent adds a single
			// entry instead.
			get { return _editorHerlper.ClientEvents; }
			set { _editorHerlper.ClientEvents = value; }
		}

		/// <summary>
		/// Adds client event.
		/// </summary>
		/// <param name="eventName">The event name may be without "on" prefix.</param>
		/// <param name="jsFunction">The JavaScript function.</param>
		public void AddClientEvent(String eventName, String jsFunction)
		{
			_editorHerlper.AddClientEvent(eventName, jsFunction);
		}

		/// <summary>
		/// Get date editor value received from client side.
		/// </summary>
		/// <param name="request">Request</param>
		/// <param name="name">Name of the html input element that holds the date.</param>
		/// <returns>DateTime or null if parsing is failed.</returns>
		public static DateTime? GetClientValue(HttpRequest request, String name)
		{
			// The request must be non-null. Params merges query string, form, cookie and server
			// variable values into one collection.
			NameValueCollection values = request.Params;
			// A name that was not posted gives null from the indexer, which StrToDate returns as
			// null.
			return StrToDate(values != null ? values[name] : null);
		}

		/// <summary>
		/// Get date editor value received from client side.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="name">Name of the html input element that holds the date.</param>
		/// <returns>DateTime or null if parsing is failed.</returns>
		public static DateTime? GetClientValue(Controller controller, String name)
		{
			// With no controller or no current request there is nothing to read, so null is
			// returned instead of throwing.
			if (controller == null || controller.Request == null) {
				return null;
			}
			NameValueCollection values = controller.Request.Params;
			return StrToDate(values != null ? values[name] : null);
		}

		/// <summary>
		/// Get date editor value received from client side.
		/// </summary>
		/// <param name="helper">HtmlHelper</param>
		/// <param name="name">Name of the html input element that holds the date.</param>
		/// <returns>DateTime or null if parsing is failed.</returns>
		public static DateTime? GetClientValue(HtmlHelper helper, String name)
		{
			// The posted text is read by TextEditorModel.StringFromClient; parsing follows the
			// same rules as the other overloads.
			return StrToDate(TextEditorModel.StringFromClient(helper, name));
		}

		/// <summary>
		/// Returns null for null, for an empty string, for the literal text "null", and for text
		/// the conversion rejects. A date comes back only when TryChangeType succeeds.
		/// </summary>
		private static DateTime? StrToDate(String str)
		{
			if (str == null) {
				return null;
			}
			DateTime date;
			// The length and "null" checks run first, so the conversion is only tried on text that
			// might hold a date.
			if (str.Length > 0 && str != "null" && ConvertUtils.TryChangeType<DateTime>(str, out date)) {
				return date;
			}
			return null;
		}

		String IEditorModel.IDPrefix
		{
			// The same prefix for every instance, whatever ID is set.
			get { return "DateTimeEditor"; }
		}

		Boolean IEditorModel.IsSpan
		{
			get {
				Nullable<Boolean> renderInContainer = RenderInContainer;
				// Null counts as false: the editor is treated as a span only when
				// RenderInContainer was explicitly set to true.
				return renderInContainer.GetValueOrDefault() && renderInContainer.HasValue;
			}
		}

		/// <summary>
		/// Returns a JavaScript Object Notation (JSON) representation of this instance.
		/// </summary>
		/// <returns></returns>
		public String ToJson()
		{
			return _editorHerlper.ToJson();
		}

		/// <summary>
		/// Gives code in this assembly the helper as ModelBase; it is the same instance ToJson
		/// serializes.
		/// </summary>
		internal ModelBase Model
		{
			get { return _editorHerlper; }
		}
	}
}
