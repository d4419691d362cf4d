using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Provides methods that simplify creating a complete Infragistics DateTimeEditor control with specified settings by specifying
	/// one or more properties.
	/// </summary>
	public class DateTimeEditorWrapper
	{
		/// <summary>
		/// Kept for Render, which needs the view's HtmlHelper; the fluent methods only write to
		/// Model.
		/// </summary>
		private HtmlHelper _helper;

		/// <summary>
		/// Holds the model of this editor.
		/// </summary>
		public DateTimeEditorModel Model
		{
			get;
			// Replacing the model discards earlier fluent settings; later calls and Render use
			// whichever model is current.
			set;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeEditorWrapper"/> class.
		/// </summary>
		/// <param name="helper">HtmlHelper</param>
		public DateTimeEditorWrapper(HtmlHelper helper)
		{
			_helper = helper;
			// Each wrapper starts from a fresh model with the model's defaults, DataMode Date
			// included. Every fluent method writes straight to Model and returns this, so calls
			// chain in any order and a later call for the same option wins.
			Model = new DateTimeEditorModel();
		}

		/// <summary>
		/// Sets an editor ID.
		/// Editor ID.
		/// </summary>
		/// <param name="id">The id of the editor.</param>
		public DateTimeEditorWrapper ID(String id)
		{
			// The model documents ID as required; set it in every chain.
			Model.ID = id;
			return this;
		}

		/// <summary>
		/// Sets input name.
		/// Name of the html element.
		/// </summary>
		/// <param name="inputName">The name of the html element.</param>
		public DateTimeEditorWrapper InputName(String inputName)
		{
			Model.InputName = inputName;
			return this;
		}

		/// <summary>
		/// Sets HTML attributes.
		/// Additional html attributes
		/// </summary>
		/// <param name="htmlAttributes">Additional html attributes.</param>
		public DateTimeEditorWrapper HtmlAttributes(IDictionary<String, Object> htmlAttributes)
		{
			// The caller's dictionary is stored by reference, so changes made to it before Render
			// still show up.
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Sets value.
		/// Value that controls the user input. Value can be a string or a number depending on the EntryMode and DataMode.
		/// </summary>
		/// <param name="value">The value to assign.</param>
		public DateTimeEditorWrapper Value(DateTime? value)
		{
			// DateTime.MinValue is stored as null by the model's Value setter.
			Model.Value = value;
			return this;
		}

		/// <summary>
		/// Sets ButtonType.
		/// Determines the button or buttons that will display in the editor.
		/// </summary>
		/// <param name="buttonType">The button type.</param>
		public DateTimeEditorWrapper ButtonType(TextEditorButtonType? buttonType)
		{
			Model.ButtonType = buttonType;
			return this;
		}

		/// <summary>
		/// Sets TextAlignment.
		/// Gets or sets the text alignment.
		/// </summary>
		/// <param name="textAlignment">The text alignment.</param>
		public DateTimeEditorWrapper TextAlignment(TextEditorTextAlignment? textAlignment)
		{
			Model.TextAlignment = textAlignment;
			return this;
		}

		/// <summary>
		/// Sets SelectionOnFocus.
		/// Controls how the text will be selected when the editor receives focus.
		/// </summary>
		/// <param name="selectionOnFocus">The selection on focus.</param>
		public DateTimeEditorWrapper SelectionOnFocus(TextEditorSelectionOnFocus? selectionOnFocus)
		{
			Model.SelectionOnFocus = selectionOnFocus;
			return this;
		}

		/// <summary>
		/// Sets Display.
		/// Determines whether the editor renders as a inline element
		/// </summary>
		/// <param name="display">The display value.</param>
		public DateTimeEditorWrapper Display(TextEditorDisplay? display)
		{
			Model.Display = display;
			return this;
		}

		/// <summary>
		/// Sets Disabled.
		/// Determines whether the editor is disabled.
		/// </summary>
		/// <param name="disabled">True to disable editor.</param>
		public DateTimeEditorWrapper Disabled(Boolean? disabled)
		{
			Model.Disabled = disabled;
			return this;
		}

		/// <summary>
		/// Sets ReadOnly.
		/// Controls whether the text of an editor can be edited.
		/// </summary>
		/// <param name="readOnly">True, puts editor in a readOnly mode.</param>
		public DateTimeEditorWrapper ReadOnly(Boolean? readOnly)
		{
			Model.ReadOnly = readOnly;
			return this;
		}

		/// <summary>
		/// Sets SpinOnReadOnly.
		/// Determines if the spin buttons will be modifiable when the editor is readonly.
		/// </summary>
		/// <param name="spinOnReadOnly">True, modify spin buttons when editor is readOnly.</param>
		public DateTimeEditorWrapper SpinOnReadOnly(Boolean? spinOnReadOnly)
		{
			Model.SpinOnReadOnly = spinOnReadOnly;
			return this;
		}

		/// <summary>
		/// Sets DropDownOnReadOnly.
		/// Determines whether the drop down button displays when the editor is in a readOnly state.
		/// </summary>
		/// <param name="dropDownOnReadOnly">True, keep the drop down button showing when a editor is readOnly.</param>
		public DateTimeEditorWrapper DropDownOnReadOnly(Boolean? dropDownOnReadOnly)
		{
			Model.DropDownOnReadOnly = dropDownOnReadOnly;
			return this;
		}

		/// <summary>
		/// Sets Width.
		/// Gets or sets the width.
		/// </summary>
		/// <param name="width">The width.</param>
		public DateTimeEditorWrapper Width(Int32? width)
		{
			Model.Width = width;
			return this;
		}

		/// <summary>
		/// Sets Height.
		/// Gets or sets the height.
		/// </summary>
		/// <param name="height">The height.</param>
		public DateTimeEditorWrapper Height(Int32? height)
		{
			Model.Height = height;
			return this;
		}

		/// <summary>
		/// Sets HideEnterKey.
		/// Determines whether the editor's drop-down will close when the enter key is pressed.
		/// </summary>
		/// <param name="hideEnterKey">True, hide drop down list on Enter key.</param>
		public DateTimeEditorWrapper HideEnterKey(Boolean? hideEnterKey)
		{
			Model.HideEnterKey = hideEnterKey;
			return this;
		}

		/// <summary>
		/// Sets DropDownTriggers.
		/// Gets or sets the drop down triggers. This is a space delimited list of DropDownTrigger enum values.
		/// </summary>
		/// <param name="dropDownTriggers">The space delimited list of DropDownTrigger enum values.</param>
		public DateTimeEditorWrapper DropDownTriggers(String dropDownTriggers)
		{
			Model.DropDownTriggers = dropDownTriggers;
			return this;
		}

		/// <summary>
		/// Sets NullText.
		/// Gets or sets the null text.
		/// </summary>
		/// <param name="nullText">The null text.</param>
		public DateTimeEditorWrapper NullText(String nullText)
		{
			Model.NullText = nullText;
			return this;
		}

		/// <summary>
		/// Sets ListItems.
		/// Gets or sets the items to display in dropDown.
		/// </summary>
		/// <param name="listItems">The list data source.</param>
		public DateTimeEditorWrapper ListItems(List<DateTime> listItems)
		{
			Model.ListItems = listItems;
			return this;
		}

		/// <summary>
		/// Sets Theme.
		/// Json theme for this editor.
		/// </summary>
		/// <param name="theme">The JS theme.</param>
		public DateTimeEditorWrapper Theme(String theme)
		{
			Model.Theme = theme;
			return this;
		}

		/// <summary>
		/// Sets RenderInContainer.
		/// Gets or sets a value indicating whether rendered as a container or as an input.
		/// </summary>
		/// <param name="renderInContainer">If true, render as container.</param>
		public DateTimeEditorWrapper RenderInContainer(Boolean? renderInContainer)
		{
			Model.RenderInContainer = renderInContainer;
			// Only an explicit true makes the model report itself as a span; null and false both
			// mean no span.
			return this;
		}

		/// <summary>
		/// Sets Required.
		/// Determines whether the editor requires a value. If true, a red asterisk is displayed beside the editor.
		/// </summary>
		/// <param name="required">True if the required property is true.</param>
		public DateTimeEditorWrapper Required(Boolean? required)
		{
			Model.Required = required;
			return this;
		}

		/// <summary>
		/// Sets inner wrapper properties. Use the parameterless overload to specify the default properties.
		/// </summary>
		/// <param name="wrapperAction"></param>
		public DateTimeEditorWrapper ValidatorOptions(Action<EditorValidatorOptionsWrapper> wrapperAction)
		{
			// A null action clears the validator options altogether instead of leaving them as
			// they were.
			if (wrapperAction == null) {
				Model.ValidatorOptions = null;
			} else {
				// The wrapper is given the model's current options object and nothing is assigned
				// back, so the action's changes reach the model only through that object.
				EditorValidatorOptionsWrapper wrapper = new EditorValidatorOptionsWrapper(Model.ValidatorOptions);
				wrapperAction(wrapper);
			}
			return this;
		}

		/// <summary>
		/// Sets Validator options.
		/// </summary>
		public DateTimeEditorWrapper ValidatorOptions()
		{
			EditorValidatorOptions validatorOptions = Model.ValidatorOptions;
			// OnBlur gets its own value back, so every option stays as it was.
			validatorOptions.OnBlur = validatorOptions.OnBlur;
			return this;
		}

		/// <summary>
		/// Sets Validator options.
		/// </summary>
		public DateTimeEditorWrapper ValidatorOptions(ValidatorKeepFocus? keepFocus, Boolean? onBlur, Boolean? onChange, Boolean? onSubmit, String customErrorMessage)
		{
			// All five options are overwritten, so passing null for one clears it instead of
			// keeping an earlier value.
			EditorValidatorOptions validatorOptions = Model.ValidatorOptions;
			validatorOptions.KeepFocus = keepFocus;
			validatorOptions.OnBlur = onBlur;
			validatorOptions.OnChange = onChange;
			validatorOptions.OnSubmit = onSubmit;
			validatorOptions.CustomErrorMessage = customErrorMessage;
			return this;
		}

		/// <summary>
		/// Sets ListWidth.
		/// Gets or sets the width of the DropDown.
		/// </summary>
		/// <param name="listWidth">The width.</param>
		public DateTimeEditorWrapper ListWidth(Int32? listWidth)
		{
			Model.ListWidth = listWidth;
			return this;
		}

		/// <summary>
		/// Sets ListMaxHeight.
		/// Gets or sets the height in CSS pixels of the editor's drop-down list.
		/// </summary>
		/// <param name="listMaxHeight">The height.</param>
		public DateTimeEditorWrapper ListMaxHeight(Int32? listMaxHeight)
		{
			Model.ListMaxHeight = listMaxHeight;
			return this;
		}

		/// <summary>
		/// Sets ListColumns.
		/// Gets or sets the columns in editor's drop down.
		/// </summary>
		/// <param name="listColumns">The columns</param>
		public DateTimeEditorWrapper ListColumns(Int32? listColumns)
		{
			Model.ListColumns = listColumns;
			return this;
		}

		/// <summary>
		/// Sets AnimationShowDuration.
		/// Gets or sets the duration in milliseconds to show the editor's drop down.
		/// </summary>
		/// <param name="animationShowDuration">The duration.</param>
		public DateTimeEditorWrapper AnimationShowDuration(Int32? animationShowDuration)
		{
			Model.AnimationShowDuration = animationShowDuration;
			return this;
		}

		/// <summary>
		/// Sets AnimationHideDuration.
		/// Gets or sets the duration in milliseconds to hide the editor's drop down.
		/// </summary>
		/// <param name="animationHideDuration">The duration.</param>
		public DateTimeEditorWrapper AnimationHideDuration(Int32? animationHideDuration)
		{
			Model.AnimationHideDuration = animationHideDuration;
			return this;
		}

		/// <summary>
		/// Sets ListDropDownAsChild.
		/// Gets or sets a value that indicates whether the editor's drop down will be appended to some parent element instead of document.body.
		/// </summary>
		/// <param name="listDropDownAsChild">True to append drop down as a child of some parent element.</param>
		public DateTimeEditorWrapper ListDropDownAsChild(Boolean? listDropDownAsChild)
		{
			Model.ListDropDownAsChild = listDropDownAsChild;
			return this;
		}

		/// <summary>
		/// Sets Regional.
		/// Gets or sets a value indicating the regional version of the prompt text. This property may be used when supporting cultures other than "en" culture.
		/// </summary>
		public DateTimeEditorWrapper Regional(String regional)
		{
			Model.Regional = regional;
			return this;
		}

		/// <summary>
		/// Sets DateDisplayFormat.
		/// Gets or sets the display format for dates, e.g. mm/yy
		/// </summary>
		public DateTimeEditorWrapper DateDisplayFormat(String dateDisplayFormat)
		{
			Model.DateDisplayFormat = dateDisplayFormat;
			return this;
		}

		/// <summary>
		/// Sets DateInputFormat.
		/// Gets or sets the input format for the date, e.g. mm/yy/dd
		/// </summary>
		public DateTimeEditorWrapper DateInputFormat(String dateInputFormat)
		{
			Model.DateInputFormat = dateInputFormat;
			return this;
		}

		/// <summary>
		/// Sets MinValue.
		/// Gets or sets the minimum possible value that can be entered in the editor.
		/// </summary>
		public DateTimeEditorWrapper MinValue(DateTime? minValue)
		{
			Model.MinValue = minValue;
			return this;
		}

		/// <summary>
		/// Sets MaxValue.
		/// Gets or sets the maximum possible value that can be entered in the editor.
		/// </summary>
		public DateTimeEditorWrapper MaxValue(DateTime? maxValue)
		{
			Model.MaxValue = maxValue;
			return this;
		}

		/// <summary>
		/// Sets MinNumberOfDateFields.
		/// Gets or sets a number indicating the minimum set of date fields to retain.
		/// </summary>
		public DateTimeEditorWrapper MinNumberOfDateFields(Int32? minNumberOfDateFields)
		{
			Model.MinNumberOfDateFields = minNumberOfDateFields;
			return this;
		}

		/// <summary>
		/// Sets DataMode.
		/// Gets or sets the data mode for the editor. The default mode is Date.
		/// </summary>
		public DateTimeEditorWrapper DataMode(DateTimeEditorDataMode? dataMode)
		{
			// Passing null replaces the Date default that the model constructor sets.
			Model.DataMode = dataMode;
			return this;
		}

		/// <summary>
		/// Sets PromptCharacter.
		/// Gets or sets the character that represents a date field. It is through this character that the user will control date input.
		/// </summary>
		public DateTimeEditorWrapper PromptCharacter(Char? promptCharacter)
		{
			Model.PromptCharacter = promptCharacter;
			return this;
		}

		/// <summary>
		/// Sets HideMaskOnFocus.
		/// Gets or sets a Boolean value indicating whether date fields are saying something on focus (not empty).
		/// </summary>
		public DateTimeEditorWrapper HideMaskOnFocus(Boolean? hideMaskOnFocus)
		{
			Model.HideMaskOnFocus = hideMaskOnFocus;
			return this;
		}

		/// <summary>
		/// Sets Nullable.
		/// Gets or sets a value indicating whether editor can have empty value.
		/// </summary>
		public DateTimeEditorWrapper Nullable(Boolean? enable)
		{
			// Per the ButtonType description, the clear button also needs Nullable set to true;
			// ButtonType alone is not enough.
			Model.Nullable = enable;
			return this;
		}

		/// <summary>
		/// Sets TabIndex.
		/// Sets the tab index of the web date time editor.
		/// </summary>
		public DateTimeEditorWrapper TabIndex(Int32? index)
		{
			// Stored as a keyed option in the helper, not as an entry in HtmlAttributes.
			Model.TabIndex = index;
			return this;
		}

		/// <summary>
		/// Sets CenturyThreshold.
		/// Gets and sets century for strings with two-digit year.
		/// </summary>
		public DateTimeEditorWrapper CenturyThreshold(Int32? value)
		{
			Model.CenturyThreshold = value;
			return this;
		}

		/// <summary>
		/// Sets YearShift.
		/// Gets or sets an integer that specifies how many years to shift edit/input value when the year (1- or 2-digit) is specified.
		/// </summary>
		public DateTimeEditorWrapper YearShift(Int32? value)
		{
			Model.YearShift = value;
			return this;
		}

		/// <summary>
		/// Sets EnableUTCDates.
		/// Gets or sets value which indicates whether date value transfers to the UI using Universal Time.
		/// </summary>
		public DateTimeEditorWrapper EnableUTCDates(Boolean? enable)
		{
			Model.EnableUTCDates = enable;
			return this;
		}

		/// <summary>
		/// Sets ReduceDayOfInvalidDate.
		/// Gets or sets value which indicates whether to reduce day value of entered invalid date.
		/// </summary>
		public DateTimeEditorWrapper ReduceDayOfInvalidDate(Boolean? enable)
		{
			Model.ReduceDayOfInvalidDate = enable;
			return this;
		}

		/// <summary>
		/// Sets UseLastGoodDate.
		/// Gets or sets value which indicates whether should last good date be used instead of a default date during parsing of the value.
		/// </summary>
		public DateTimeEditorWrapper UseLastGoodDate(Boolean? enable)
		{
			Model.UseLastGoodDate = enable;
			return this;
		}

		/// <summary>
		/// Sets Spin1Field.
		/// Gets or sets a value indicating wether spin buttons with spinDelta work on single date field at cursor.
		/// </summary>
		public DateTimeEditorWrapper Spin1Field(Boolean? enable)
		{
			Model.Spin1Field = enable;
			return this;
		}

		/// <summary>
		/// Sets FocusOnSpin.
		/// Gets or sets a value indicating whether date editor gets focus on spin up/down opeations.
		/// </summary>
		public DateTimeEditorWrapper FocusOnSpin(Boolean? enable)
		{
			Model.FocusOnSpin = enable;
			return this;
		}

		/// <summary>
		/// Sets SpinDelta.
		/// Gets or sets the value which indicates increment / decrement delta for spinning.
		/// </summary>
		public DateTimeEditorWrapper SpinDelta(Int32? delta)
		{
			// A typed helper property, while the spin flags around it are keyed options; both end
			// up in the same helper.
			Model.SpinDelta = delta;
			return this;
		}

		/// <summary>
		/// Sets SpinWrapAround.
		/// Gets and sets value which indicates whether date in field wraps around when the end of allowed range in spin operations is reached.
		/// </summary>
		public DateTimeEditorWrapper SpinWrapAround(Boolean? enable)
		{
			Model.SpinWrapAround = enable;
			return this;
		}

		/// <summary>
		/// Sets DropDownButtonTitle.
		/// The title of the DropDown button.
		/// </summary>
		public DateTimeEditorWrapper DropDownButtonTitle(String title)
		{
			Model.DropDownButtonTitle = title;
			return this;
		}

		/// <summary>
		/// Sets ClearButtonTitle.
		/// The title of the Clear button.
		/// </summary>
		public DateTimeEditorWrapper ClearButtonTitle(String title)
		{
			Model.ClearButtonTitle = title;
			return this;
		}

		/// <summary>
		/// Sets DecrementSpinButtonTitle.
		/// The title of the SpinLower button.
		/// </summary>
		public DateTimeEditorWrapper DecrementSpinButtonTitle(String title)
		{
			Model.DecrementSpinButtonTitle = title;
			return this;
		}

		/// <summary>
		/// Sets IncrementSpinButtonTitle.
		/// The title of the SpinUpper button.
		/// </summary>
		public DateTimeEditorWrapper IncrementSpinButtonTitle(String title)
		{
			Model.IncrementSpinButtonTitle = title;
			return this;
		}

		/// <summary>
		/// Sets ClientEvents.
		/// Holds key-value pairs of event name to JavaScript function.
		/// </summary>
		public DateTimeEditorWrapper ClientEvents(Dictionary<String, String> events)
		{
			// Assigns a whole dictionary to the model instead of adding to the current one; use
			// AddClientEvent for single entries.
			Model.ClientEvents = events;
			return this;
		}

		/// <summary>
		/// Adds client event.
		/// </summary>
		/// <param name="eventName">The event name may be without "on" prefix.</param>
		/// <param name="jsFunction">The JavaScript function.</param>
		public DateTimeEditorWrapper AddClientEvent(String eventName, String jsFunction)
		{
			Model.AddClientEvent(eventName, jsFunction);
			return this;
		}

		/// <summary>
		/// Renders the html for this control.
		/// </summary>
		public MvcHtmlString Render()
		{
			// The markup is built at this call from the model's state at that moment. Options set
			// on this wrapper afterwards do not change the returned string, and each call builds a
			// new renderer, so calling Render twice emits the control twice.
			return MvcHtmlString.Create(new EditorRenderer(_helper, Model).Render());
		}
	}
}
