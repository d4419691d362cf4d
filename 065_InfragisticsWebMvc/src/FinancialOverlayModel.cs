/*
 * Overlay model adding one optional integer, keyed "ignoreFirst".
 */
namespace Infragistics.Web.Mvc
{

    public abstract class FinancialOverlayModel : FinancialSeriesModel
    {
		public int? IgnoreFirst
		{
			get
			{
				return GetInt("ignoreFirst");
			}
			set
			{
				SetInt("ignoreFirst", value);
			}
		}
    }
}
