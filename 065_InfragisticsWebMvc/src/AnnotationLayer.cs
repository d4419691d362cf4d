/*
 * Abstract fluent base for annotation layers, adding four boolean switches; each writes to Model
 * and returns this cast to the concrete builder type A.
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
	public abstract class AnnotationLayer<T, M, A> : Series<T,M,A>
		where T : class
		where M : AnnotationLayerModel, new()
		where A : AnnotationLayer<T, M, A>
    {

		/// <summary>
		/// The cast through object to A lets chained calls keep the subclass type; it throws
		/// InvalidCastException if an instance is not actually an A.
		/// </summary>
		public A UseIndex( bool useIndex) {
			this.Model.UseIndex = useIndex;
			return (A)((object)this);
		}
		public A UseLegend( bool useLegend) {
			this.Model.UseLegend = useLegend;
			return (A)((object)this);
		}
		public A IsDefaultCrosshairDisabled( bool isDefaultCrosshairDisabled) {
			this.Model.IsDefaultCrosshairDisabled = isDefaultCrosshairDisabled;
			return (A)((object)this);
		}
		public A ShouldRenderAsOverlay( bool shouldRenderAsOverlay) {
			this.Model.ShouldRenderAsOverlay = shouldRenderAsOverlay;
			return (A)((object)this);
		}

    }
}
