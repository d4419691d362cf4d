using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Infragistics.JsonConverters;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the properties of the igValueBrushScale.
    /// </summary>
    public class ValueBrushScaleModel : FillScaleBaseModel 
    {
    
        #region Properties
            /// <summary>
            /// Gets or sets the Infragistics.Web.Mvc.igValueBrushScale.minimumValue option.
            /// </summary>
            public double MinimumValue
            {
                // The getter and setter must use the same "minimumValue" key, since it is the
                // option name passed on to the browser-side igValueBrushScale; the other
                // properties follow the same rule.
                get { return (double)GetDouble("minimumValue");  }               
                set { SetDouble("minimumValue", value); } 
            }

            /// <summary>
            /// Gets or sets the Infragistics.Web.Mvc.igValueBrushScale.maximumValue option.
            /// </summary>
            public double MaximumValue
            {
                get { return (double)GetDouble("maximumValue");  }               
                set { SetDouble("maximumValue", value); } 
            }

            /// <summary>
            /// Gets or sets the Infragistics.Web.Mvc.igValueBrushScale.isLogarithmic option.
            /// </summary>
            public bool IsLogarithmic
            {
                get { return (bool)GetBool("isLogarithmic");  }               
                set { SetBool("isLogarithmic", value); } 
            }

            /// <summary>
            /// Gets or sets the Infragistics.Web.Mvc.igValueBrushScale.logarithmBase option.
            /// </summary>
            public int LogarithmBase
            {
                // Stored as an int, so a fractional logarithm base cannot be set through this
                // property.
                get { return (int)GetInt("logarithmBase");  }               
                set { SetInt("logarithmBase", value); }
            }

        #endregion //Properties

    }
}
