namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents series of stacked data in which <see cref="Stacked100SplineAreaSeries&lt;T&gt;"/> is represented in a similar way as <see cref="StackedSplineAreaSeries&lt;T, M, A&gt;"/>; 
    /// but it maps the maximum values of the data stacks to 100% to create a 100% stacked column like graph.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class Stacked100SplineAreaSeries<T>:
        StackedSplineAreaSeries<T, Stacked100SplineAreaSeriesModel, Stacked100SplineAreaSeries<T>> where T : class
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Stacked100SplineAreaSeries&lt;T&gt;"/> class.
		/// </summary>
		public Stacked100SplineAreaSeries()
			: base()
		{
		}
    }
}
