/*
 * Highlight layer model holding a target axis string, an interpolation flag and a band highlight
 * width, each under its own camelCase key.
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
	public class CategoryHighlightLayerModel : AnnotationLayerModel
	{

		/// <summary>
		/// A reference type, so no Nullable wrapper is needed for it to be left unset.
		/// </summary>
		public string TargetAxis {
			get
			{
				return this.GetString("targetAxis");
			}
			set {
				this.SetString("targetAxis", value);
			}
		}
		public Nullable<bool> UseInterpolation {
			get
			{
				return this.GetBool("useInterpolation");
			}
			set {
				this.SetBool("useInterpolation", value);
			}
		}
		public Nullable<double> BandHighlightWidth {
			get
			{
				return this.GetDouble("bandHighlightWidth");
			}
			set {
				this.SetDouble("bandHighlightWidth", value);
			}
		}

    }
}
