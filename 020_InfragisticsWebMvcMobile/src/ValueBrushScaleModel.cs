/*
 * Model for the value brush scale. It holds four non-nullable options, stored under
 * "minimumValue", "maximumValue", "isLogarithmic" and "logarithmBase" through the nullable Get and
 * Set helpers. Its "type" key comes from the base constructor.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ValueBrushScaleModel : FillScaleBaseModel
    {
        public double MinimumValue
        {
            get
            {
                // Each getter here unwraps with .Value, so if the helper returns null for an
                // option that was never set, reading it throws InvalidOperationException; set each
                // option before reading it.
                return GetDouble("minimumValue").Value;
            }
            set
            {
                // The double converts implicitly to double? for SetDouble, so these setters can
                // never pass null.
                SetDouble("minimumValue", value);
            }
        }

        public double MaximumValue
        {
            get
            {
                return GetDouble("maximumValue").Value;
            }
            set
            {
                SetDouble("maximumValue", value);
            }
        }

        public bool IsLogarithmic
        {
            get
            {
                return GetBool("isLogarithmic").Value;
            }
            set
            {
                SetBool("isLogarithmic", value);
            }
        }

        public int LogarithmBase
        {
            get
            {
                return GetInt("logarithmBase").Value;
            }
            set
            {
                SetInt("logarithmBase", value);
            }
        }
    }
}
