/*
 * Itemwise indicator builder with no options beyond those of its base class.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class MarketFacilitationIndexIndicator<T> : ItemwiseStrategyBasedIndicator<T, MarketFacilitationIndexIndicatorModel, MarketFacilitationIndexIndicator<T>> where T : class
	{
	}
}
