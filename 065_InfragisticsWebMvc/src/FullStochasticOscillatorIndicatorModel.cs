/*
 * Indicator model with three independent optional integers, keyed "period", "smoothingPeriod" and
 * "triggerPeriod".
 */
namespace Infragistics.Web.Mvc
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
