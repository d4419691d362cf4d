namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Renders an axis for a RadialSegmentSeries that displays numeric labels with regular ticks on radius direction.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class NumericRadiusAxis<T>
		: NumericAxisBase<T, NumericRadiusAxisModel, NumericRadiusAxis<T>>
		where T : class
	{
		/// <summary>
		/// Gets or sets the outer radius extent scale factor of the NumericRadiusAxis.
		/// </summary>
		/// <param name="radiusExtentScale"></param>
		/// <returns></returns>
		public NumericRadiusAxis<T> RadiusExtentScale(double radiusExtentScale)
        {
			// Scale factors are fractions of the available radius, so 0.8 leaves the outer fifth
			// of the radius empty.
			this.Model.RadiusExtentScale = radiusExtentScale;
            return this;
        }


		/// <summary>
		/// Gets or sets the inner radius extent scale factor of the NumericRadiusAxis.
		/// </summary>
		/// <param name="innerRadiusExtentScale"></param>
		/// <returns></returns>
		public NumericRadiusAxis<T> InnerRadiusExtentScale(double innerRadiusExtentScale)
        {
			// The inner scale sets where the axis begins; with the outer scale at 0.8, 0.2 spans
			// the middle 60 percent of the radius.
			this.Model.InnerRadiusExtentScale = innerRadiusExtentScale;
            return this;
        }	
	}
}
