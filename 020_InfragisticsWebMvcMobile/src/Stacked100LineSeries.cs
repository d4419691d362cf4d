using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents series of stacked data in which <see cref="Stacked100LineSeries&lt;T&gt;"/> is like <see cref="StackedLineSeries&lt;T, M, A&gt;"/>;
	/// but it maps the maximum values of the data stacks to 100% to create a 100% stacked column like graph.
	/// </summary>
	/// <typeparam name="T">The item type of the series.</typeparam>
	public class Stacked100LineSeries<T>:
		StackedLineSeries<T, Stacked100LineSeriesModel, Stacked100LineSeries<T>> where T : class
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Stacked100LineSeries&lt;T&gt;"/> class.
		/// </summary>
		public Stacked100LineSeries()
			: base()
		{
		}
    }
}
