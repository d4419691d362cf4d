/*
 * Adds the "xAxis" and "yAxis" string keys to the anchored category series model.
 */
namespace Infragistics.Web.Mvc
{

    public abstract class HorizontalAnchoredCategorySeriesModel : AnchoredCategorySeriesModel
    {
		public string XAxis
		{
			get
			{
				return GetString("xAxis");
			}
			set
			{
				SetString("xAxis", value);
			}
		}
		public string YAxis
		{
			get
			{
				return GetString("yAxis");
			}
			set
			{
				SetString("yAxis", value);
			}
		}
    }
}
