using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains data used to serialize an WeightedCloseIndicator
    /// </summary>
    public class WeightedCloseIndicatorModel : ItemwiseStrategyBasedIndicatorModel
    {
    }

}
