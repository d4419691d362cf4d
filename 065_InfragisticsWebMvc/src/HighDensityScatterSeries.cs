/*
 * Fluent builder for a high-density scatter series. Axis names, X and Y member paths, the loading
 * and mouse-over flags, the heat bounds and the point extent are each copied to
 * HighDensityScatterSeriesModel, and every method returns this builder.
 */
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    public class HighDensityScatterSeries<T> : Series<T, HighDensityScatterSeriesModel, HighDensityScatterSeries<T>> where T : class
    {

		public HighDensityScatterSeries<T> XAxis(string xAxis)
		{
			Model.XAxis = xAxis;
			return this;
		}
		public HighDensityScatterSeries<T> YAxis(string yAxis)
		{
			Model.YAxis = yAxis;
			return this;
		}
		public HighDensityScatterSeries<T> XMemberPath(string xMemberPath)
		{
			Model.XMemberPath = xMemberPath;
			return this;
		}
		public HighDensityScatterSeries<T> YMemberPath(string yMemberPath)
		{
			Model.YMemberPath = yMemberPath;
			return this;
		}
		public HighDensityScatterSeries<T> UseBruteForce(bool useBruteForce)
		{
			Model.UseBruteForce = useBruteForce;
			return this;
		}
		public HighDensityScatterSeries<T> ProgressiveLoad(bool progressiveLoad)
		{
			Model.ProgressiveLoad = progressiveLoad;
			return this;
		}
		public HighDensityScatterSeries<T> MouseOverEnabled(bool mouseOverEnabled)
		{
			Model.MouseOverEnabled = mouseOverEnabled;
			return this;
		}
		/// <summary>
		/// HeatMinimum and HeatMaximum are stored independently, and no check is made here on their
		/// order.
		/// </summary>
		public HighDensityScatterSeries<T> HeatMinimum(double heatMinimum)
		{
			Model.HeatMinimum = heatMinimum;
			return this;
		}
		public HighDensityScatterSeries<T> HeatMaximum(double heatMaximum)
		{
			Model.HeatMaximum = heatMaximum;
			return this;
		}
		/// <summary>
		/// The point extent is an integer, unlike the double heat bounds.
		/// </summary>
		public HighDensityScatterSeries<T> PointExtent(int pointExtent)
		{
			Model.PointExtent = pointExtent;
			return this;
		}
    }
}
