using System;
using System.Web;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Newtonsoft.Json;
using WC = System.Web.UI.WebControls;
using System.Collections.Specialized;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model wrapper for the jQuery igDateEditor.
    /// </summary>
    public class DateEditorModel : MaskEditorModel
    {
        /// <summary>
        /// Gets or sets the dateDisplayFormat option.
        /// </summary>
        public string DateDisplayFormat
        {
            get { return this.GetString("dateDisplayFormat"); }
            set { this.SetString("dateDisplayFormat", value); }
        }

        /// <summary>
        /// Gets or sets the dateInputFormat option.
        /// </summary>
        public string DateInputFormat
        {
            get { return this.GetString("dateInputFormat"); }
            set { this.SetString("dateInputFormat", value); }
        }

        /// <summary>
        /// Gets or sets the minValue option.
        /// </summary>
        public object MinValue
        {
            get { return this.GetValue<object>("minValue"); }
            set { this.SetValue<object>("minValue", value); }
        }

        /// <summary>
        /// Gets or sets the maxValue option.
        /// </summary>
        public object MaxValue
        {
            get { return this.GetValue<object>("maxValue"); }
            set { this.SetValue<object>("maxValue", value); }
        }

        /// <summary>
        /// Gets or sets the dataMode option.
        /// </summary>
        public DateEditorDataMode? DataMode
        {
            // The setter stores the camelized string form of the enum, unlike
            // EditorModel.DataMode, which uses SetStringEnum. The getter parses the stored string
            // back.
            get { return this.GetStringEnum<DateEditorDataMode>("dataMode"); }
            set { this.SetCamelizedStringEnum<DateEditorDataMode>("dataMode", value); }
        }

        /// <summary>
        /// Gets or sets the hideMaskOnFocus option.
        /// </summary>
        public bool? HideMaskOnFocus
        {
            get { return this.GetBool("hideMaskOnFocus"); }
            set { this.SetBool("hideMaskOnFocus", value); }
        }

        /// <summary>
        /// Gets or sets the centuryThreshold option.
        /// </summary>
        public int? CenturyThreshold
        {
            get { return this.GetInt("centuryThreshold"); }
            set { this.SetInt("centuryThreshold", value); }
        }

        /// <summary>
        /// Gets or sets the enableUTCDates option.
        /// </summary>
        public bool? EnableUTCDates
        {
            get { return this.GetBool("enableUTCDates"); }
            set { this.SetBool("enableUTCDates", value); }
        }

        /// <summary>
        /// Gets or sets the displayTimeOffset option.
        /// </summary>
        public double? DisplayTimeOffset
        {
            get { return this.GetDouble("displayTimeOffset"); }
            set { this.SetDouble("displayTimeOffset", value); }
        }

        /// <summary>
        /// Gets or sets the useLastGoodDate option.
        /// </summary>
        public bool? UseLastGoodDate
        {
            get { return this.GetBool("useLastGoodDate"); }
            set { this.SetBool("useLastGoodDate", value); }
        }

        /// <summary>
        /// Gets or sets the yearShift option.
        /// </summary>
        public int? YearShift
        {
            get { return this.GetInt("yearShift"); }
            set { this.SetInt("yearShift", value); }
        }

        /// <summary>
        /// Gets or sets the spinDelta option.
        /// </summary>
        public double SpinDelta
        {
            // SpinDelta and SpinDeltaObject share the spinDelta key, so setting one replaces the
            // other.
            get { return this.GetValue<double>("spinDelta"); }
            set { this.SetValue<double>("spinDelta", value); }
        }

        /// <summary>
        /// Gets or sets the spinDelta option.
        /// </summary>
        public EditorSpinDelta SpinDeltaObject
        {
            get { return this.GetModel<EditorSpinDelta>("spinDelta"); }
            set { this.SetModel<EditorSpinDelta>("spinDelta", value); }
        }

        /// <summary>
        /// Gets or sets the limitSpinToCurrentField option.
        /// </summary>
        public bool? LimitSpinToCurrentField
        {
            get { return this.GetBool("limitSpinToCurrentField"); }
            set { this.SetBool("limitSpinToCurrentField", value); }
        }

        /// <summary>
        /// Gets the name of the widget represented by this model. Must be overridden in the subclasses.
        /// </summary>
        public override string WidgetName
        {
            get { return "igDateEditor"; }
        }

        /// <summary>
        /// Gets the ID base name used by this model&#39;s default ID. Must be overridden in the subclasses.
        /// </summary>
        public override string WidgetIdBase
        {
            get { return "DateEditor"; }
        }

        /// <summary>
        /// Parses the control value sent in the request and returns it as a DateTime. 
        /// Note that it always returns the default locale's/culture's date, and not the custom formatted one.
        /// </summary>
        /// <param name="request">The request to parse the value from.</param>
        /// <param name="name">The unique name or id of the editor that has the value sent in the request.</param>
        /// <returns>The value sent in the request, converted to DateTime.</returns>
        public static DateTime? GetClientValue(HttpRequest request, string name)
        {
            // The request must not be null, because reading Params then throws. Only a missing
            // Params collection yields null.
            NameValueCollection p = request.Params;
            return StrToDate(p == null ? null : p[name]);
        }

        /// <summary>
        /// Parses the control value sent in the request and returns it as a DateTime. 
        /// Note that it always returns the default locale's/culture's date, and not the custom formatted one.
        /// </summary>
        /// <param name="controller">The controller whose request to parse the value from.</param>
        /// <param name="name">The unique name or id of the editor that has the value sent in the request.</param>
        /// <returns>The value sent in the request, parsed to DateTime.</returns>
        public static DateTime? GetClientValue(Controller controller, string name)
        {
            // Unlike the HttpRequest overload, a null controller or a null Request returns null
            // instead of throwing.
            if (controller == null || controller.Request == null)
            {
                return null;
            }
            NameValueCollection p = controller.Request.Params;
            return StrToDate(p == null ? null : p[name]);
        }

        /// <summary>
        /// Parses the control value sent in the request and returns it as a DateTime. 
        /// Note that it always returns the default locale's/culture's date, and not the custom formatted one.
        /// </summary>
        /// <param name="helper">The HTML helper whose context has the request to parse the value from.</param>
        /// <param name="name">The unique name or id of the editor that has the value sent in the request.</param>
        /// <returns>The value sent in the request, converted to DateTime.</returns>
        public static DateTime? GetClientValue(HtmlHelper helper, string name)
        {
            // The raw string comes from TextEditorModel.StringFromClient. Parsing follows the same
            // rules as the other overloads.
            return StrToDate(TextEditorModel.StringFromClient(helper, name));
        }


        /// <summary>
        /// Returns null for a missing value, an empty string, the literal text "null", or text that
        /// TryChangeType cannot convert.
        /// </summary>
        private static DateTime? StrToDate(string str)
        {
            if (str == null)
            {
                return null;
            }
            DateTime dt;
            // The length and "null" checks run first, so those inputs never reach TryChangeType.
            if (str.Length > 0 && str != "null" && ConvertUtils.TryChangeType(str, out dt))
            {
                return dt;
            }
            return null;
        }



        /// <summary>
        /// Converts the widget model to a JSON object.
        /// </summary>
        /// <returns>A string that contains the object serialized in JSON format.</returns>
        public override string ToJson()
        {
            // SetTimeOffset must run before serialization so that a derived displayTimeOffset
            // appears in the JSON. It writes to the store, so once an offset is stored, later
            // calls keep it even if Value changes.
            this.SetTimeOffset();
            return base.ToJson();
        }

        /// <summary>
        /// Sets the display time offset depending on whether Value is DateTimeOffset or DateTime, and whether it is Local or Utc.
        /// </summary>
        protected virtual void SetTimeOffset()
        {
            DateTimeOffset? dto = null;
            // TimeSpan.MinValue means "no offset found". It remains when Value has any other type,
            // and then nothing is written.
            TimeSpan offset = TimeSpan.MinValue;

            if (this.Value is DateTime) 
            {
                // For a DateTime only the Kind matters. Utc gives the UTC offset, which is zero.
                // Any other Kind gives the server's offset at the current moment, not at the
                // value's date.
                offset = ((DateTime)this.Value).Kind == DateTimeKind.Utc ? DateTimeOffset.UtcNow.Offset : DateTimeOffset.Now.Offset;
            }
            else if (this.Value is DateTimeOffset)
            {
                dto = (DateTimeOffset)this.Value;
                // A DateTimeOffset carries its own offset; for example, +05:30 becomes 330
                // minutes.
                offset = dto.Value.Offset;
            }
            else if (this.Value == null)
            {
                // With no value, the server's current local offset is used.
                offset = DateTimeOffset.Now.Offset;
            }

            // An offset already in the store, for example one set through the DisplayTimeOffset
            // wrapper method, is never overwritten here.
            if (!this.Store.ContainsKey("displayTimeOffset") && offset > TimeSpan.MinValue)
            {
                // The offset is stored in minutes: +02:00 becomes 120 and -05:00 becomes -300.
                this.DisplayTimeOffset = offset.TotalMinutes;
            }
        }

        /// <summary>
        /// Converts an object to a JSON-sublitt-able string.
        /// </summary>
        /// <param name="o">A DateTimeOffset.</param>
        /// <returns>A string to be replaced in the model code The result is pasted as verbatim in the model code.</returns>
        protected override string JsonFromObject(object o)
        {
            if (o is DateTimeOffset)
            {
                // Written as the UTC instant in round-trip format, inside single quotes. The
                // original offset is dropped from the string and is carried by displayTimeOffset
                // instead. For example, 10:00 at +02:00 is written as 08:00 with a Z suffix.
                return "'" + ((DateTimeOffset)o).UtcDateTime.ToString("o") + "'";
            }
            return base.JsonFromObject(o);
        }

        /// <summary>
        /// Converts a DateTime to a JSON-sublimit-able string.
        /// </summary>
        /// <param name="date">A DateTime.</param>
        /// <returns>A string to be replaced in the model code The result is pasted as verbatim in the model code.</returns>
        protected override string JsonFromDateTime(DateTime date)
        {
            // ToUniversalTime treats an Unspecified Kind as local time, so such a value is shifted
            // by the server's offset. A Utc value is written unchanged.
            return "'" + date.ToUniversalTime().ToString("o") + "'";
        }
    }
}
