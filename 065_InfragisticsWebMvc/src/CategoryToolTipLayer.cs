/*
 * Tooltip layer builder adding a target axis name and an interpolation flag to AnnotationLayer;
 * both setters write to Model and return this builder.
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
	public class CategoryToolTipLayer<T> : AnnotationLayer<T, CategoryToolTipLayerModel, CategoryToolTipLayer<T>> where T : class
    {

		public CategoryToolTipLayer<T> TargetAxis( string targetAxis) {
			this.Model.TargetAxis = targetAxis;
			return this;
		}
		public CategoryToolTipLayer<T> UseInterpolation( bool useInterpolation) {
			this.Model.UseInterpolation = useInterpolation;
			return this;
		}

    }
}
