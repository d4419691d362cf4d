/*
 * Abstract builder base that adds X and Y axis names to anchored category series and returns the
 * builder as type A.
 */
namespace Infragistics.Web.Mvc
{
    public abstract class HorizontalAnchoredCategorySeries<T, M, A> : AnchoredCategorySeries<T, M, A> where T : class where M : HorizontalAnchoredCategorySeriesModel, new() where A : HorizontalAnchoredCategorySeries<T, M, A>
    {

		public A XAxis(string xAxis)
		{
			Model.XAxis = xAxis;
			return (A)(object)this;
		}
		public A YAxis(string yAxis)
		{
			Model.YAxis = yAxis;
			return (A)(object)this;
		}
    }
}
