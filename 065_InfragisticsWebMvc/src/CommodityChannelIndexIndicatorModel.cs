/*
 * Indicator model holding a single optional integer period under "period".
 */
namespace Infragistics.Web.Mvc
{

    public class CommodityChannelIndexIndicatorModel : StrategyBasedIndicatorModel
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
