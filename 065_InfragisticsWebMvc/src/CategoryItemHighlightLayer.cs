/*
 * Item highlight layer builder with four chainable setters, for interpolation, highlight type,
 * band width and skipping unknown values; each writes to Model and returns this builder.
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
	public class CategoryItemHighlightLayer<T> : AnnotationLayer<T, CategoryItemHighlightLayerModel, CategoryItemHighlightLayer<T>> where T : class
    {

		public CategoryItemHighlightLayer<T> UseInterpolation( bool useInterpolation) {
			this.Model.UseInterpolation = useInterpolation;
			return this;
		}
		/// <summary>
		/// Takes the enum directly; the model stores it through SetCamelizedStringEnum.
		/// </summary>
		public CategoryItemHighlightLayer<T> HighlightType( CategoryItemHighlightType highlightType) {
			this.Model.HighlightType = highlightType;
			return this;
		}
		public CategoryItemHighlightLayer<T> BandHighlightWidth( double bandHighlightWidth) {
			this.Model.BandHighlightWidth = bandHighlightWidth;
			return this;
		}
		/// <summary>
		/// Only records the flag; how unknown values are skipped is not decided here.
		/// </summary>
		public CategoryItemHighlightLayer<T> SkipUnknownValues( bool skipUnknownValues) {
			this.Model.SkipUnknownValues = skipUnknownValues;
			return this;
		}

    }
}
