/*
 * Abstract builder base that adds X and Y axis names to stacked series and returns the builder as
 * type A.
 */
namespace Infragistics.Web.Mvc
{
    public abstract class HorizontalStackedSeriesBase<T, M, A> : StackedSeriesBase<T, M, A> where T : class where M : HorizontalStackedSeriesBaseModel, new() where A : HorizontalStackedSeriesBase<T, M, A>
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
