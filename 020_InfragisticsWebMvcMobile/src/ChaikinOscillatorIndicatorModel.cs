/*
 * Chaikin oscillator model holding two nullable ints, "shortPeriod" and "longPeriod", through
 * GetInt and SetInt. Each is stored on its own, with no relation between them required by this
 * code.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ChaikinOscillatorIndicatorModel : StrategyBasedIndicatorModel
    {
        public int? ShortPeriod
        {
            get
            {
                return GetInt("shortPeriod");
            }
            set
            {
                SetInt("shortPeriod", value);
            }
        }
        public int? LongPeriod
        {
            get
            {
                return GetInt("longPeriod");
            }
            set
            {
                SetInt("longPeriod", value);
            }
        }
    }
}
