/*
 * Option model for the absolute volume oscillator. ShortPeriod and LongPeriod are nullable ints
 * kept under the keys "shortPeriod" and "longPeriod" through the base GetInt and SetInt helpers,
 * and each is stored independently of the other.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AbsoluteVolumeOscillatorIndicatorModel : StrategyBasedIndicatorModel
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
