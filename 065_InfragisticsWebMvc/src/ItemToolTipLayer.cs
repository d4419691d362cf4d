/*
 * Annotation layer builder whose two methods store the interpolation and unknown-value flags on
 * the model and return the layer for chaining.
 */
namespace Infragistics.Web.Mvc
{
	public class ItemToolTipLayer<T> : AnnotationLayer<T, ItemToolTipLayerModel, ItemToolTipLayer<T>> where T : class
	{
		public ItemToolTipLayer<T> UseInterpolation(bool useInterpolation)
		{
			Model.UseInterpolation = useInterpolation;
			return this;
		}
		public ItemToolTipLayer<T> SkipUnknownValues(bool skipUnknownValues)
		{
			Model.SkipUnknownValues = skipUnknownValues;
			return this;
		}
	}
}
