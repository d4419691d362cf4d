/*
 * Tooltip layer model with a target axis string and a nullable interpolation flag, using the same
 * keys as the category highlight layer model.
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
	public class CategoryToolTipLayerModel : AnnotationLayerModel
	{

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

    }
}
