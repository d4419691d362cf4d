using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains data used to serialize an UltimateOscillatorIndicator
    /// </summary>
    public class UltimateOscillatorIndicatorModel : StrategyBasedIndicatorModel
    {
    }

}
