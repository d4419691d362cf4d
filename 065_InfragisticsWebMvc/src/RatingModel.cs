using Infragistics.Web.Mvc.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Option model for igRating. Client option keys do not always match the property names; for
    /// example, VoteItemWidth is stored as "voteWidth".
    /// </summary>
    public class RatingModel : LocalizationBaseModel
    {
        public RatingModel()
        {
        }

        /// <summary>
        /// The ID HTML attribute for the control's host element. If the control is initialized on an existing HTML element then this property will contain the ID of that element. The default ID if not set by the user is "rating".
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// The HTML name attribute to be used for the hidden field containing the value (e.g. for posting the value to the server). The default value is "rating"
        /// </summary>
        public string InputName
        {
            get { return GetString("inputName"); }
            set { SetString("inputName", value); }
        }

        /// <summary>
        /// A dictionary allowing control of the HTML attributes of the resulting HTML element that is returned from this method.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes { get; set; }

        /// <summary>
        /// The value initial value (related only to the editor required properties).
        /// </summary>
        public double? Value
        {
            get { return GetDouble("value"); }
            set { SetDouble("value", value); }
        }

        /// <summary>
        /// Defines the fixed number of vote items for this control.
        /// </summary>
        public int? VoteCount
        {
            get { return GetInt("voteCount"); }
            set { SetInt("voteCount", value); }
        }

        /// <summary>
        /// Gets or sets whether the control is vertical or horizontal.
        /// </summary>
        public bool? Vertical
        {
            get { return GetBool("vertical"); }
            set { SetBool("vertical", value); }
        }

        /// <summary>
        /// Specifies precision of the control value.
        /// </summary>
        public RatingPrecision? Precision
        {
            get { return GetStringEnum<RatingPrecision>("precision"); }
            set { SetStringEnum<RatingPrecision>("precision", value); }
        }

        /// <summary>
        /// Disables the control for interactions.
        /// </summary>
        public bool? Disabled
        {
            get { return GetBool("disabled"); }
            set { SetBool("disabled", value); }
        }

        /// <summary>
        /// Gets or sets whether the control swaps direction. When set to true the control grows from right to left or from bottom to top. The default is false.
        /// </summary>
        public bool? SwapDirection
        {
            get { return GetBool("swapDirection"); }
            set { SetBool("swapDirection", value); }
        }

        /// <summary>
        /// Gets or sets whether the control is focusable and thus able to accept and handle keyboard input.
        /// </summary>
        public bool? Focusable
        {
            get { return GetBool("focusable"); }
            set { SetBool("focusable", value); }
        }

        /// <summary>
        /// Gets / Sets the width of each individual vote item. The vote item is suitable for images (so that any image could be used) but not limited to images only.
        /// </summary>
        public int? VoteItemWidth
        {
            get { return GetInt("voteWidth"); }
            set { SetInt("voteWidth", value); }
        }

        /// <summary>
        /// Gets / Sets the height of the individual vote item. The vote item is suitable for images (so that any image could be used) but not limited to images only.
        /// </summary>
        public int? VoteItemHeight
        {
            get { return GetInt("voteHeight"); }
            set { SetInt("voteHeight", value); }
        }

        /// <summary>
        /// This option allows the client to define the format of the value to be sent
        /// back to  the server as percents or as integers. When set to true percents
        /// are sent. When set to false integers are sent (this is the default).
        /// </summary>
        public bool? ValueAsPercent
        {
            get { return GetBool("valueAsPercent"); }
            set { SetBool("valueAsPercent", value); }
        }

        /// <summary>
        /// Defines a custom rounding of the value when vote items are defined with values for half, quarter or none-stacked vote items.
        /// </summary>
        public int? RoundedDecimalPlaces
        {
            get { return GetInt("roundedDecimalPlaces"); }
            set { SetInt("roundedDecimalPlaces", value); }
        }

        /// <summary>
        /// (Internal) Reserved for future theming purposes. The value is planned to be used for identifying desired theming engine that handles annotating the control markup with the required attributes to be visually configured via packaged CSS files.
        /// DO NOT change the property value unless you're absolutely sure of what you're doing.
        /// </summary>
        public string Theme
        {
            get { return GetString("theme"); }
            set { SetString("theme", value); }
        }

        /// <summary>
        /// Defines a special case of precision when a predefined element has a value of 0.
        /// When the number 0 is reached it is not possible to fit into 100% with the given available precision this option allows to distribute it in a different way.
        /// </summary>
        public double? PrecisionZeroVote
        {
            get { return GetDouble("precisionZeroVote"); }
            set { SetDouble("precisionZeroVote", value); }
        }

        /// <summary>
        /// Stored inside a RatingVoteCSSListHelperModel so that its ToJson writes the object
        /// literal form. The setter wraps the given list itself, so later changes to that list
        /// still appear.
        /// </summary>
        public List<RatingVoteCSS> CssVotes
        {
            get { return GetModel<RatingVoteCSSListHelperModel>("cssVotes").List; }
            set { SetModel<RatingVoteCSSListHelperModel>("cssVotes", new RatingVoteCSSListHelperModel(value)); }
        }

        public EditorValidatorOptions ValidatorOptions
        {
            get { return GetModel<EditorValidatorOptions>("validatorOptions"); }
            set { SetModel<EditorValidatorOptions>("validatorOptions", value); }
        }

        /// <summary>
        /// The request must not be null. A missing, empty, "null" or unparsable parameter yields
        /// null. Params covers the query string, form, cookies and server variables.
        /// </summary>
        public static double? GetClientValue(HttpRequest request, string name)
        {
            NameValueCollection requestParams = request.Params;
            return StrToNum(requestParams == null ? null : requestParams[name]);
        }

        /// <summary>
        /// Returns null when there is no controller or request, instead of throwing.
        /// </summary>
        public static double? GetClientValue(Controller controller, string name)
        {
            if (controller == null || controller.Request == null)
            {
                return null;
            }

            NameValueCollection requestParams = controller.Request.Params;
            return StrToNum(requestParams == null ? null : requestParams[name]);
        }

        /// <summary>
        /// Reads through the helper's request, or through HttpContext.Current when the helper gives
        /// none.
        /// </summary>
        public static double? GetClientValue(HtmlHelper helper, string name)
        {
            return StrToNum(StringFromClient(helper, name));
        }

        /// <summary>
        /// Empty text and the literal "null" are treated as no value, the same as a missing
        /// parameter, so a cleared field posts back as null.
        /// </summary>
        private static double? StrToNum(string str)
        {
            if (str == null)
            {
                return null;
            }

            double value;
            if (str.Length > 0 && str != "null" && ConvertUtils.TryChangeType(str, out value))
            {
                return value;
            }

            return null;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Is intended.")]
        private static string StringFromClient(HtmlHelper helper, string name)
        {
            // Held as object because it is either an HttpRequestBase from the view context or an
            // HttpRequest from HttpContext.Current. Each type is tested below.
            NameValueCollection requestParams = null;
            var httpRequest = (helper != null && helper.ViewContext != null && helper.ViewContext.HttpContext != null) ?
                helper.ViewContext.HttpContext.Request as object : null;

            // Fallback for a null helper or one without a view context.
            if (httpRequest == null && HttpContext.Current != null)
            {
                httpRequest = HttpContext.Current.Request;
            }

            var httpRequestBase = httpRequest as HttpRequestBase;
            if (httpRequestBase != null)
            {
                requestParams = httpRequestBase.Params;
            }
            else
            {
                var httpRequestPlain = httpRequest as HttpRequest;
                if (httpRequestPlain != null)
                {
                    requestParams = httpRequestPlain.Params;
                }
            }

            // Null when no request is reachable or the name is absent from it.
            if (requestParams != null)
            {
                return requestParams[name];
            }

            return null;
        }

        /// <summary>
        /// Internal option that the renderer fills from the current culture at every render. Its
        /// key does not follow the property name.
        /// </summary>
        internal string ServerDecimalSeparator
        {
            get { return GetString("_vsFormat"); }
            set { SetString("_vsFormat", value); }
        }
    }
}
