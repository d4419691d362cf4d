using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents an MVC widget that wraps the jQuery <xref href="Editor.html">Editor</xref> widget built specifically for numeric edit mode. 
    /// In this mode, only numeric characters can be entered in the widget. A custom numeric format can be specified.
    /// If no format is specified, the current browser culture's default format for a number is applied.
    /// </summary>
    public class NumericEditorModel : TextEditorModel
    {
        /// <summary>
        /// Gets or sets the regional options to be used with the numeric editor widget
        /// </summary>
        public object Regional
        {
            // Regional is passed through as an untyped object, the same way it is for the mask
            // editor.
            get { return this.GetValue<object>("regional"); }
            set { this.SetValue<object>("regional", value); }
        }
        
        /// <summary>
        /// Gets or sets the character that will set the widget as a negative number when entered at the left or right of numeric characters,
        /// depending on its placement in the <see cref="W:Infragistics.Web.Mvc.NumericEditorModel.NegativePattern"/>.
        /// </summary>
        public char? NegativeSign
        {
            get { return GetChar("negativeSign"); }
            set { SetChar("negativeSign", value); }
        }

        /// <summary>
        /// Gets or sets the format to display for negative numbers. It will value and the <see cref="W:Infragistics.Web.Mvc.NumericEditorModel.NegativeSign"/> in sequence and orientation, depending on the format you specify.
        /// </summary>
        public string NegativePattern
        {
            get { return GetString("negativePattern"); }
            set { SetString("negativePattern", value); }
        }

        /// <summary>
        /// Gets or sets the minimum value that the widget allows.
        /// </summary>
        public double? MinValue
        {
            get { return GetDouble("minValue"); }
            // FixNumber runs before the value is stored, so NaN clears the option and infinities
            // are clamped to finite bounds that the client can parse.
            set { SetDouble("minValue", FixNumber(value)); }
        }

        /// <summary>
        /// Gets or sets the maximum value that the widget allows.
        /// </summary>
        public double? MaxValue
        {
            get { return GetDouble("maxValue"); }
            // MaxValue gets the same clamping as MinValue; for example, PositiveInfinity is stored
            // as Double.MaxValue.
            set { SetDouble("maxValue", FixNumber(value)); }
        }

        /// <summary>
        /// Gets or sets the maximum numbers that can be allowed after the decimal point.
        /// </summary>
        public int? MaxDecimals
        {
            get { return GetInt("maxDecimals"); }
            set { SetInt("maxDecimals", value); }
        }

        /// <summary>
        /// Gets or sets the least number of decimals to display after the decimal separator, using zeros to pad.
        /// </summary>
        public int? MinDecimals
        {
            get { return GetInt("minDecimals"); }
            set { SetInt("minDecimals", value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the value of the editor is new-style, in-place or old-style double.
        /// </summary>
        public NumericEditorDataMode? DataMode
        {
            get { return this.GetStringEnum<NumericEditorDataMode>("dataMode"); }
            // Unlike MaskEditorModel.DataMode, this one is written with SetStringEnum and is not
            // camelized.
            set { this.SetStringEnum<NumericEditorDataMode>("dataMode", value); }
        }

        /// <summary>
        /// Gets or sets the character that will be used to denote where decimal portions of numbers should be positioned.
        /// </summary>
        public char? DecimalSeparator
        {
            get { return GetChar("decimalSeparator"); }
            set { SetChar("decimalSeparator", value); }
        }

        /// <summary>
        /// Gets or sets the character or string that will be used to denote the beginning of a new grouping when displaying groupings in numbers.
        /// </summary>
        public string GroupSeparator
        {
            // GroupSeparator is held as a string so that separators longer than one character are
            // allowed; the char overload in the wrapper converts into it.
            get { return GetString("groupSeparator"); }
            set { SetString("groupSeparator", value); }
        }

        /// <summary>
        /// Gets or sets the way that scientific notation is displayed when scientific display mode is enabled.
        /// </summary>
        public NumericEditorScientificFormat? ScientificFormat
        {
            get 
            {
                // Only the four exact, case-sensitive strings map back to a value; any other
                // stored text, or none, reads as null.
                switch ( GetString( "scientificFormat" ) )
                {
                    case "E":
                        return NumericEditorScientificFormat.E;
                    case "E+":
                        return NumericEditorScientificFormat.EPlus;
                    case "e":
                        return NumericEditorScientificFormat.e;
                    case "e+":
                        return NumericEditorScientificFormat.ePlus;
                    default:
                        return null;
                }
            }
            set
            {
                // A null value, or a value not among the four, stores null and so clears the
                // option; the mapping must stay the mirror of the getter.
                string valueAsString = 
                    value == NumericEditorScientificFormat.E ? "E" :
                    value == NumericEditorScientificFormat.EPlus ? "E+" :
                    value == NumericEditorScientificFormat.e ? "e" :
                    value == NumericEditorScientificFormat.ePlus ? "e+" : null;
                this.SetString( "scientificFormat", valueAsString );
            }
        }

        /// <summary>
        /// Gets or sets the number by which the value of the Edit Mode Spin Buttons will increment or decrement.
        /// </summary>
        public double SpinDelta
        {
            // SpinDelta is a non-nullable double, so reading it when it was never set gives
            // GetValue's default for double.
            get { return this.GetValue<double>("spinDelta"); }
            set { this.SetValue<double>("spinDelta", value); }
        }

        /// <summary>
        /// Gets or sets a value which determines whether the editor editMode spinButtons wrap their value.
        /// </summary>
        public bool SpinWrapAround
        {
            get { return this.GetValue<bool>("spinWrapAround"); }
            set { this.SetValue<bool>("spinWrapAround", value); }
        }

        /// <summary>
        /// Gets or sets the sizes that will be used to group groups between the breaks in a number by.
        /// </summary>
        public int[] Groups 
        { 
            get
            {
                // Groups is kept as a raw JavaScript array literal, such as "[3,2]", rather than
                // as a JSON value, so it is rendered verbatim.
                return this.GetGroupsJSLiteral("groups");
            }
            set 
            {
                this.SetGroupsJSLiteral("groups", value);
            }
        }

        /// <summary>
        /// Gets or sets a value which determines whether decimals should be rounded if the input exceeds the value of the MaxDecimals.
        /// </summary>
        public bool RoundDecimals
        {
            get { return this.GetValue<bool>("roundDecimals"); }
            set { this.SetValue<bool>("roundDecimals", value); }
        }

        /// <summary>
        /// Gets the name of the underlying jQuery widget rendered by the wrapper.
        /// </summary>
        public override string WidgetName
        {
            get { return "igNumericEditor"; }
        }

        /// <summary>
        /// Gets the id to be used by the wrapper when generating a missing id attribute based on the
        /// parent element and the type of the wrapper.
        /// </summary>
        public override string WidgetIdBase
        {
            get { return "NumericEditor"; }
        }

        /// <summary>
        /// Gets a client value 
        /// </summary>
        /// <param name="request">The request object.</param>
        /// <param name="name">The name of the client value.</param>
        public static double? GetClientValue(HttpRequest request, string name)
        {
            // Params merges the query string, form, cookies and server variables, so a name can be
            // matched by a cookie or a server variable of the same name.
            NameValueCollection query = request.Params;

            // A missing name and a value that will not parse both give null, so callers cannot
            // tell the two apart.
            return StrToNum(query == null ? null : query[name]);
        }

        /// <summary>
        /// Gets a client value 
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="name">The name of the client value.</param>
        public static double? GetClientValue(Controller controller, string name)
        {
            // This overload checks for a missing controller or request; the HttpRequest overload
            // does not check its argument.
            if (controller == null || controller.Request == null)
            {
                return null;
            }

            NameValueCollection query = controller.Request.Params;

            return StrToNum(query == null ? null : query[name]);
        }

        /// <summary>
        /// Gets a client value via an HtmlHelper instance.
        /// </summary>
        /// <param name="helper">The HtmlHelper.</param>
        /// <param name="name">The name of the client value.</param>
        public static double? GetClientValue(HtmlHelper helper, string name)
        {
            // This reads the request found through the helper's view context, or through
            // HttpContext.Current when the helper gives none.
            return StrToNum(StringFromClient(helper, name));
        }

        private static double? StrToNum(string str)
        {
            if (str == null)
            {
                return null;
            }

            double result;

            // An empty string and the literal text "null" both count as no value; for example,
            // "12.5" gives 12.5 and "abc" gives null.
            if (str.Length > 0 && str != "null" && ConvertUtils.TryChangeType<double>(str, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }        

        internal static double? FixNumber(double? number)
        {
            if (number == null)
            {
                // Null passes through unchanged, which lets a caller clear MinValue or MaxValue.
                return(number);
            }

            double integer = (double)number;

            if (double.IsNaN(integer))
            {
                return null;
            }
            else if (double.IsNegativeInfinity(integer))
            {
                // The negative-infinity check has to come before IsInfinity, which is true for
                // both signs; swapping the two would turn negative infinity into Double.MaxValue.
                return Double.MinValue;
            }
            else if (double.IsInfinity(integer))
            {
                return Double.MaxValue;
            }

            return number;
        }

        internal int[] GetGroupsJSLiteral(string modelProperty)
        {
            string intArrayString = this.GetJSLiteral(modelProperty);

            if (string.IsNullOrEmpty(intArrayString))
            {
                return null;
            }

            // This strips the first and last characters, the brackets, then splits on commas; for
            // example, "[3,2]" becomes {3, 2}.
            string[] intArrayStringArray = intArrayString
                .Substring(1, intArrayString.Length - 2)
                .Split(',');

            var stringsCount = intArrayStringArray.Length;
            var ints = new int[stringsCount];

            // The loop fills the array from the end; int.Parse throws on any entry that is not an
            // integer.
            while (stringsCount-- > 0)
            {
                ints[stringsCount] = int.Parse(intArrayStringArray[stringsCount]);
            }

            return ints;
        }

        internal void SetGroupsJSLiteral(string modelProperty, int[] value)
        {
            var i = -1;
            var length = value == null ? 0 : value.Length;
            // A null or empty array stores null, which clears the option instead of writing "[]".
            var jsLiteral = length == 0 ? null : "[";

            while (++i < length)
            {
                if (i > 0)
                {
                    jsLiteral += ",";
                }

                // The numbers are joined with commas and no spaces; for example, {3, 2} gives
                // "[3,2]", which the getter parses back.
                jsLiteral += value[i];
            }

            if (length > 0)
            {
                jsLiteral += "]";
            }

            this.SetJSLiteral(modelProperty, jsLiteral);
        }
    }
}
