using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// DatePickerOptions class for <see cref="DatePickerModel"/>
    /// </summary>
    public class DatePickerOptions : ModelWidgetBase
    {
        public DatePickerOptions() { }

        /// <summary>
        /// Gets or sets the date to highlight on first opening if the field is currently empty.
        /// </summary>
        public string DefaultDate
        {
            get { return GetString("defaultDate"); }
            set { SetString("defaultDate", value); }
        }
        /// <summary>
        /// Gets or sets the minimum selectable date.
        /// </summary>
        public string MinDate
        {
            get { return GetString("minDate"); }
            set { SetString("minDate", value); }
        }
        /// <summary>
        /// Gets or sets the maximum selectable date.
        /// </summary>
        public string MaxDate
        {
            get { return GetString("maxDate"); }
            set { SetString("maxDate", value); }
        }
        /// <summary>
        /// Gets or sets the day of the week to be displayed as the first day of the week within the week columns.
        /// </summary>
        public FirstWeekDay? FirstDay
        {
            // FirstDay is stored as its integer value, so the enum values must match the day
            // numbers the client expects.
            get { return (FirstWeekDay?)GetInt("firstDay"); }
            set { SetInt("firstDay", (int?)value); }
        }
        /// <summary>
        /// Gets or sets whether to show the week number to the left of each row of the calendar.
        /// </summary>
        public bool? ShowWeek
        {
            get { return GetBool("showWeek"); }
            set { SetBool("showWeek", value); }
        }
        /// <summary>
        /// Gets or sets the localized string to display for the week column.
        /// </summary>
        public string WeekHeader
        {
            get { return GetString("weekHeader"); }
            set { SetString("weekHeader", value); }
        }
        /// <summary>
        /// Gets or sets the list of very short day names, starting from Sunday.
        /// </summary>
        public List<string> DayNamesMin
        {
            get { return GetIEnumerable<List<string>>("dayNamesMin"); }
            set { SetIEnumerable<List<string>>("dayNamesMin", value); }
        }
        /// <summary>
        /// Gets or sets whether to show the days of other months to complete the current month’s header and footer rows.
        /// </summary>
        public bool? ShowOtherMonths
        {
            get { return GetBool("showOtherMonths"); }
            set { SetBool("showOtherMonths", value); }
        }
        /// <summary>
        /// Gets or sets whether days of other months shown at the start or end of the current month 
        /// are selectable rather than inactive text.
        /// </summary>
        public bool? SelectOtherMonths
        {
            get { return GetBool("selectOtherMonths"); }
            set { SetBool("selectOtherMonths", value); }
        }
        /// <summary>
        /// Gets or sets whether to hide the day picker's navigational links when they would apply past widget's 'minDate' or 'maxDate' bounds.
        /// </summary>
        public bool? HideIfNoPrevNext
        {
            get { return GetBool("hideIfNoPrevNext"); }
            set { SetBool("hideIfNoPrevNext", value); }
        }
        /// <summary>
        /// Gets or sets the text to display for the previous month link.
        /// </summary>
        public string PrevText
        {
            get { return GetString("prevText"); }
            set { SetString("prevText", value); }
        }
        /// <summary>
        /// Gets or sets the text to display for the next month link
        /// </summary>
        public string NextText
        {
            get { return GetString("nextText"); }
            set { SetString("nextText", value); }
        }
        /// <summary>
        /// Gets or sets whether to display multiple months starting from the one selected.
        /// </summary>
        public List<int> NumberOfMonths
        {
            // The list form lets the client take rows and columns of months, e.g. [2, 3] for two
            // rows of three.
            get { return GetIEnumerable<List<int>>("numberOfMonths"); }
            set { SetIEnumerable<List<int>>("numberOfMonths", value); }
        }
        /// <summary>
        /// Gets or sets the number of months to move when clicking the previous/next links.
        /// </summary>
        public int? StepMonths
        {
            get { return GetInt("stepMonths"); }
            set { SetInt("stepMonths", value); }
        }
        /// <summary>
        /// Gets or sets the position between multiple months within the datepicker field.
        /// </summary>
        public int? ShowCurrentAtPos
        {
            get { return GetInt("showCurrentAtPos"); }
            set { SetInt("showCurrentAtPos", value); }
        }
        /// <summary>
        /// Gets or sets whether the month should be rendered as a drop-down list instead of text.
        /// </summary>
        public bool? ChangeMonth
        {
            get { return GetBool("changeMonth"); }
            set { SetBool("changeMonth", value); }
        }
        /// <summary>
        /// Gets or sets the list of abbreviated month names, as used in the header, 
        /// on buttons, or optionally within the days.
        /// </summary>
        public List<string> MonthNamesShort
        {
            get { return GetIEnumerable<List<string>>("monthNamesShort"); }
            set { SetIEnumerable<List<string>>("monthNamesShort", value); }
        }
        /// <summary>
        /// Gets or sets whether the year should be rendered as a drop-down list instead of text.
        /// </summary>
        public bool? ChangeYear
        {
            get { return GetBool("changeYear"); }
            set { SetBool("changeYear", value); }
        }
        /// <summary>
        /// Gets or sets the range of years to display in drop-down when 'changeYear' is true.
        /// </summary>
        public string YearRange
        {
            get { return GetString("yearRange"); }
            set { SetString("yearRange", value); }
        }
        /// <summary>
        /// Gets or sets additional text to display after the year in the month headers.
        /// </summary>
        public string YearSuffix
        {
            get { return GetString("yearSuffix"); }
            set { SetString("yearSuffix", value); }
        }
        /// <summary>
        /// Gets or sets whether the month should be positioned after the year in the header.
        /// </summary>
        public bool? ShowMonthAfterYear
        {
            get { return GetBool("showMonthAfterYear"); }
            set { SetBool("showMonthAfterYear", value); }
        }
        /// <summary>
        /// Gets or sets whether to show the button panel.
        /// </summary>
        public bool? ShowButtonPanel
        {
            get { return GetBool("showButtonPanel"); }
            set { SetBool("showButtonPanel", value); }
        }
        /// <summary>
        /// Gets or sets whether the 'current' button should move the datepicker to the current date,
        /// otherwise it will set the date to this month and today if visible.
        /// </summary>
        public bool? GoToCurrent
        {
            // The C# name is GoToCurrent, but the client option key keeps the spelling
            // "gotoCurrent".
            get { return GetBool("gotoCurrent"); }
            set { SetBool("gotoCurrent", value); }
        }
        /// <summary>
        /// Gets or sets the text to display for the current day link.
        /// </summary>
        public string CurrentText
        {
            get { return GetString("currentText"); }
            set { SetString("currentText", value); }
        }
        /// <summary>
        /// Gets or sets the text to display for the close link.
        /// </summary>
        public string CloseText
        {
            get { return GetString("closeText"); }
            set { SetString("closeText", value); }
        }
        /// <summary>
        /// Gets or sets the animation to use for showing or hiding the widget.
        /// </summary>
        public AnimationEffect? ShowAnim
        {
            get { return GetStringEnum<AnimationEffect>("showAnim"); }
            // The setter writes a camel-cased name while the getter reads a plain string enum, so
            // the getter parses without regard to case or the value may not map back.
            set { SetCamelizedStringEnum<AnimationEffect>("showAnim", value); }
        }
        /// <summary>
        /// Gets or sets the additional options for an animation, if any.
        /// </summary>
        public IDictionary<string, object> ShowOptions
        {
            get { return GetValue<IDictionary<string, object>>("showOptions"); }
            set { SetValue<IDictionary<string, object>>("showOptions", value); }
        }
        /// <summary>
        /// Gets or sets whether the control should display in a RTL fashion.
        /// Defaults to false.
        /// </summary>
        public bool? IsRTL
        {
            get { return GetBool("isRTL"); }
            set { SetBool("isRTL", value); }
        }
    }

    /// <summary>DatePicker option wrapper class to wrap DatePickerOptions object.</summary>
    public class DatePickerOptionsWrapper
    {
        internal HtmlHelper _helper;

        /// <summary>Gets or set the DatePickerOptions object to be feed into the wrapper class.</summary>
        public DatePickerOptions Model { get; set; }

        /// <summary>Initializes a new instance of the DatePickerOptionsWrapper class using the specified DatePickerOptions object.</summary>
        /// <param name="model">The DatePickerOptions used to render the widget.</param>
        /// <param name="helper"></param>
        public DatePickerOptionsWrapper (DatePickerOptions model, HtmlHelper helper) { _helper = helper;  Model = model; }

        /// <summary>Sets DefaultDate of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="defaultDate">The value to set.</param>
        public DatePickerOptionsWrapper DefaultDate(string defaultDate) { Model.DefaultDate = defaultDate; return this; }
        /// <summary>Sets MinDate of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="minDate">The value to set.</param>
        public DatePickerOptionsWrapper MinDate(string minDate) { Model.MinDate = minDate; return this; }
        /// <summary>Sets MaxDate of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="maxDate">The value to set.</param>
        public DatePickerOptionsWrapper MaxDate(string maxDate) { Model.MaxDate = maxDate; return this; }
        /// <summary>Sets FirstDay of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="firstDay">The value to set.</param>
        public DatePickerOptionsWrapper FirstDay(FirstWeekDay? firstDay) { Model.FirstDay = firstDay; return this; }
        /// <summary>Sets ShowWeek of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showWeek">The value to set.</param>
        public DatePickerOptionsWrapper ShowWeek(bool? showWeek) { Model.ShowWeek = showWeek; return this; }
        /// <summary>Sets WeekHeader of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="weekHeader">The value to set.</param>
        public DatePickerOptionsWrapper WeekHeader(string weekHeader) { Model.WeekHeader = weekHeader; return this; }
        /// <summary>Sets DayNamesMin of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="dayNamesMin">The value to set.</param>
        public DatePickerOptionsWrapper DayNamesMin(List<string> dayNamesMin) { Model.DayNamesMin = dayNamesMin; return this; }
        /// <summary>Sets ShowOtherMonths of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showOtherMonths">The value to set.</param>
        public DatePickerOptionsWrapper ShowOtherMonths(bool? showOtherMonths) { Model.ShowOtherMonths = showOtherMonths; return this; }
        /// <summary>Sets SelectOtherMonths of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="selectOtherMonths">The value to set.</param>
        public DatePickerOptionsWrapper SelectOtherMonths(bool? selectOtherMonths) { Model.SelectOtherMonths = selectOtherMonths; return this; }
        /// <summary>Sets HideIfNoPrevNext of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="hideIfNoPrevNext">The value to set.</param>
        public DatePickerOptionsWrapper HideIfNoPrevNext(bool? hideIfNoPrevNext) { Model.HideIfNoPrevNext = hideIfNoPrevNext; return this; }
        /// <summary>Sets PrevText of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="prevText">The value to set.</param>
        public DatePickerOptionsWrapper PrevText(string prevText) { Model.PrevText = prevText; return this; }
        /// <summary>Sets NextText of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="nextText">The value to set.</param>
        public DatePickerOptionsWrapper NextText(string nextText) { Model.NextText = nextText; return this; }
        /// <summary>Sets NumberOfMonths of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="numberOfMonths">The value to set.</param>
        public DatePickerOptionsWrapper NumberOfMonths(List<int> numberOfMonths) { Model.NumberOfMonths = numberOfMonths; return this; }
        /// <summary>Sets StepMonths of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="stepMonths">The value to set.</param>
        public DatePickerOptionsWrapper StepMonths(int? stepMonths) { Model.StepMonths = stepMonths; return this; }
        /// <summary>Sets ShowCurrentAtPos of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showCurrentAtPos">The value to set.</param>
        public DatePickerOptionsWrapper ShowCurrentAtPos(int? showCurrentAtPos) { Model.ShowCurrentAtPos = showCurrentAtPos; return this; }
        /// <summary>Sets ChangeMonth of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="changeMonth">The value to set.</param>
        public DatePickerOptionsWrapper ChangeMonth(bool? changeMonth) { Model.ChangeMonth = changeMonth; return this; }
        /// <summary>Sets MonthNamesShort of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="monthNamesShort">The value to set.</param>
        public DatePickerOptionsWrapper MonthNamesShort(List<string> monthNamesShort) { Model.MonthNamesShort = monthNamesShort; return this; }
        /// <summary>Sets ChangeYear of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="changeYear">The value to set.</param>
        public DatePickerOptionsWrapper ChangeYear(bool? changeYear) { Model.ChangeYear = changeYear; return this; }
        /// <summary>Sets YearRange of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="yearRange">The value to set.</param>
        public DatePickerOptionsWrapper YearRange(string yearRange) { Model.YearRange = yearRange; return this; }
        /// <summary>Sets YearSuffix of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="yearSuffix">The value to set.</param>
        public DatePickerOptionsWrapper YearSuffix(string yearSuffix) { Model.YearSuffix = yearSuffix; return this; }
        /// <summary>Sets ShowMonthAfterYear of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showMonthAfterYear">The value to set.</param>
        public DatePickerOptionsWrapper ShowMonthAfterYear(bool? showMonthAfterYear) { Model.ShowMonthAfterYear = showMonthAfterYear; return this; }
        /// <summary>Sets ShowButtonPanel of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showButtonPanel">The value to set.</param>
        public DatePickerOptionsWrapper ShowButtonPanel(bool? showButtonPanel) { Model.ShowButtonPanel = showButtonPanel; return this; }
        /// <summary>Sets GoToCurrent of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="goToCurrent">The value to set.</param>
        public DatePickerOptionsWrapper GoToCurrent(bool? goToCurrent) { Model.GoToCurrent = goToCurrent; return this; }
        /// <summary>Sets CurrentText of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="currentText">The value to set.</param>
        public DatePickerOptionsWrapper CurrentText(string currentText) { Model.CurrentText = currentText; return this; }
        /// <summary>Sets CloseText of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="closeText">The value to set.</param>
        public DatePickerOptionsWrapper CloseText(string closeText) { Model.CloseText = closeText; return this; }
        /// <summary>Sets ShowAnim of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showAnim">The value to set.</param>
        public DatePickerOptionsWrapper ShowAnim(AnimationEffect? showAnim) { Model.ShowAnim = showAnim; return this; }
        /// <summary>Sets ShowOptions of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showOptions">The value to set.</param>
        public DatePickerOptionsWrapper ShowOptions(IDictionary<string, object> showOptions) { Model.ShowOptions = showOptions; return this; }
        /// <summary>Sets ShowOptions of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="showOptions">An anonymous object whose properties are used as the options.</param>
        public DatePickerOptionsWrapper ShowOptions(object showOptions) { Model.ShowOptions = _helper.AnonymousObjectToAttributes(showOptions); return this; }
        /// <summary>Sets IsRTL of the <see cref="DatePickerOptions"/> DatePickerModel to the value provided.</summary>
        /// <param name="isRTL">The value to set.</param>
        public DatePickerOptionsWrapper IsRTL(bool? isRTL) { Model.IsRTL = isRTL; return this; }
        /// <summary>All configuration settings on the client side widget can be set via the client event supplied by this widget.</summary>
        public DatePickerOptionsWrapper AddClientEvent(string eventName, string jsFunction) { Model.AddClientEvent(eventName, jsFunction); return this; }
    }
}
