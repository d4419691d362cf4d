/*
 * Fluent builder for a crosshair annotation layer. Each call copies one option into
 * CrosshairLayerModel and returns the layer, so interpolation, unknown-value skipping and each
 * line's visibility can be set separately in one chain.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class CrosshairLayer<T> : AnnotationLayer<T, CrosshairLayerModel, CrosshairLayer<T>> where T : class
	{
		public CrosshairLayer<T> UseInterpolation(bool useInterpolation)
		{
			Model.UseInterpolation = useInterpolation;
			return this;
		}
		public CrosshairLayer<T> VerticalLineVisibility(Visibility verticalLineVisibility)
		{
			Model.VerticalLineVisibility = verticalLineVisibility;
			return this;
		}
		public CrosshairLayer<T> HorizontalLineVisibility(Visibility horizontalLineVisibility)
		{
			Model.HorizontalLineVisibility = horizontalLineVisibility;
			return this;
		}
		public CrosshairLayer<T> SkipUnknownValues(bool skipUnknownValues)
		{
			Model.SkipUnknownValues = skipUnknownValues;
			return this;
		}
	}
}
