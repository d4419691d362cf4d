/*
 * Full stochastic oscillator model with three nullable int options, "period", "smoothingPeriod"
 * and "triggerPeriod", read and written through GetInt and SetInt. The three are stored
 * independently, and the property setters accept null even though the builder only ever passes
 * ints.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class FullStochasticOscillatorIndicatorModel : StrategyBasedIndicatorModel
    {
        public int? Period
        {
            get
            {
                return GetInt("period");
            }
            set
            {
                SetInt("period", value);
            }
        }
        public int? SmoothingPeriod
        {
            get
            {
                return GetInt("smoothingPeriod");
            }
            set
            {
                SetInt("smoothingPeriod", value);
            }
        }
        public int? TriggerPeriod
        {
            get
            {
                return GetInt("triggerPeriod");
            }
            set
            {
                SetInt("triggerPeriod", value);
            }
        }
    }
}
