/*
 * Indicator model that holds only an optional integer period, keyed "period".
 */
namespace Infragistics.Web.Mvc
{

    public class DetrendedPriceOscillatorIndicatorModel : StrategyBasedIndicatorModel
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
    }
}
