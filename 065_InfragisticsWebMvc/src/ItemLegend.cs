/*
 * Legend builder with no options beyond those inherited from LegendBase.
 */
namespace Infragistics.Web.Mvc
{
	public class ItemLegend<T> : LegendBase<T, ItemLegendModel, ItemLegend<T>> where T : class
	{
	}
}
