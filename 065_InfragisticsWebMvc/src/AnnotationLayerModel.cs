/*
 * Abstract model holding four nullable boolean annotation-layer options, each kept under a
 * camelCase key through GetBool and SetBool.
 */
using System;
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
	public abstract class AnnotationLayerModel : SeriesModel
	{

		/// <summary>
		/// Nullable so an option can stay unset; a plain bool from the builder converts implicitly
		/// to Nullable&lt;bool&gt;.
		/// </summary>
		public Nullable<bool> UseIndex {
			get
			{
				return this.GetBool("useIndex");
			}
			set {
				this.SetBool("useIndex", value);
			}
		}
		public Nullable<bool> UseLegend {
			get
			{
				return this.GetBool("useLegend");
			}
			set {
				this.SetBool("useLegend", value);
			}
		}
		public Nullable<bool> IsDefaultCrosshairDisabled {
			get
			{
				return this.GetBool("isDefaultCrosshairDisabled");
			}
			set {
				this.SetBool("isDefaultCrosshairDisabled", value);
			}
		}
		public Nullable<bool> ShouldRenderAsOverlay {
			get
			{
				return this.GetBool("shouldRenderAsOverlay");
			}
			set {
				this.SetBool("shouldRenderAsOverlay", value);
			}
		}

    }
}
