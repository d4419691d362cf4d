/*
 * Abstract builder base that adds X and Y axis names to range category series and returns the
 * builder as type A.
 */
namespace Infragistics.Web.Mvc
{
    public abstract class HorizontalRangeCategorySeries<T, M, A> : RangeCategorySeries<T, M, A> where T : class where M : HorizontalRangeCategorySeriesModel, new() where A : HorizontalRangeCategorySeries<T, M, A>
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
