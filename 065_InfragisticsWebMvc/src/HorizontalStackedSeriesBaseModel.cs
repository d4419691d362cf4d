/*
 * Adds the "xAxis" and "yAxis" string keys to the stacked series base model.
 */
namespace Infragistics.Web.Mvc
{

    public abstract class HorizontalStackedSeriesBaseModel : StackedSeriesBaseModel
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
