/*
 * Indicator builder with no options beyond those inherited from StrategyBasedIndicator.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class CustomIndicator<T> : StrategyBasedIndicator<T, CustomIndicatorModel, CustomIndicator<T>> where T : class
	{
	}
}
