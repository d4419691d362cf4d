/*
 * Indicator builder with no options beyond those inherited from StrategyBasedIndicator.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class EaseOfMovementIndicator<T> : StrategyBasedIndicator<T, EaseOfMovementIndicatorModel, EaseOfMovementIndicator<T>> where T : class
	{
	}
}
