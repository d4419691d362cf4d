using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents base data series for vertical anchored category series. 
	/// </summary>
	/// <typeparam name="T">The item type of the series.</typeparam>
	/// <typeparam name="M">The model type of the series.</typeparam>
	/// <typeparam name="A">The actual object type that builds the series.</typeparam>
	public abstract class VerticalAnchoredCategorySeries<T, M, A> :
		AnchoredCategorySeries<T, M, A>
		where T : class
		where M : VerticalAnchoredCategorySeriesModel, new()
		where A : VerticalAnchoredCategorySeries<T, M, A>
	{
		/// <summary>
		/// Sets the <see cref="VerticalAnchoredCategorySeriesModel.XAxis"/> property.
		/// </summary>
		/// <param name="xAxis">The name of the x-axis.</param>
		/// <returns>The chart series object</returns>
		public A XAxis(string xAxis)
		{
			// The cast to A returns the concrete builder type, so chained calls keep the methods
			// of the derived series.
			M model = this.Model;
			model.XAxis = xAxis;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="VerticalAnchoredCategorySeriesModel.YAxis"/> property.
		/// </summary>
		/// <param name="yAxis">The name of the y-axis.</param>
		/// <returns>The chart series object</returns>
		public A YAxis(string yAxis)
		{
			// Stores only the axis name; the axis with that name has to exist on the chart for the
			// series to bind.
			M model = this.Model;
			model.YAxis = yAxis;
			return (A)this;
		}
	}
}
