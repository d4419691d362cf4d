using System.Collections.Generic;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Color picker model that describes the options that apply to the client side control.
    /// </summary>
    public class ColorPickerModel : ModelWidgetBase
    {
        private string[][] _colors;
        private string[] _standardColors;

        /// <summary>
        /// Initializes a new instance of the ColorPickerModel class.
        /// </summary>
        public ColorPickerModel()
        {
        }

        /// <summary>
        /// Gets or sets the ID attribute for the rendered element.
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name/value pairs that will be rendered as attributes for the generated html element.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the collection of color arrays.
        /// </summary>
        public string[][] Colors
        {
            get { return _colors; }
            set
            {
                // The field keeps the raw array for the getter, while the client option gets only
                // its JSON form.
                _colors = value;
                string json = string.Empty;
                if (value != null)
                {
                    json = JsonConvert.SerializeObject(value);
                }
                // A null array is sent as the JavaScript literal null rather than left out, so a
                // cleared value reaches the client as null.
                SetJSLiteral("colors", json.Length == 0 ? "null" : json);
            }
        }

        /// <summary>
        /// Gets or sets the collection of standard colors.
        /// </summary>
        public string[] StandardColors
        {
            get { return _standardColors; }
            set
            {
                _standardColors = value;
                string json = string.Empty;
                if (value != null)
                {
                    json = JsonConvert.SerializeObject(value);
                }
                // Same rule as Colors: a null array becomes the literal null in the client
                // options.
                SetJSLiteral("standardColors", json.Length == 0 ? "null" : json);
            }
        }
    }
}
