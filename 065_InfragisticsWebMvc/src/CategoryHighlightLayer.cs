/*
 * Highlight layer builder adding target axis, interpolation and band width setters to
 * AnnotationLayer; each stores its value on Model and returns this builder.
 */
using Newtonsoft.Json;

using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using Infragistics.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	public class CategoryHighlightLayer<T> : AnnotationLayer<T, CategoryHighlightLayerModel, CategoryHighlightLayer<T>> where T : class
    {

		/// <summary>
		/// The axis is given as a string and stored without checking that such an axis exists.
		/// </summary>
		public CategoryHighlightLayer<T> TargetAxis( string targetAxis) {
			this.Model.TargetAxis = targetAxis;
			return this;
		}
		public CategoryHighlightLayer<T> UseInterpolation( bool useInterpolation) {
			this.Model.UseInterpolation = useInterpolation;
			return this;
		}
		public CategoryHighlightLayer<T> BandHighlightWidth( double bandHighlightWidth) {
			this.Model.BandHighlightWidth = bandHighlightWidth;
			return this;
		}

    }
}
