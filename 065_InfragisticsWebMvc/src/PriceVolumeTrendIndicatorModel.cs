using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The Price Volume Trend indicator helps indicate the strength of a current trend and highlight divergences between the price and volume. When the Price Volume Trend moves above zero or crosses its SMA line, it is a bullish sign. When the Price Volume Trend moves below zero or crosses below the SMA, it is a bearish sign.
    /// </summary>
    public class PriceVolumeTrendIndicatorModel : StrategyBasedIndicatorModel
    {

    }
}
