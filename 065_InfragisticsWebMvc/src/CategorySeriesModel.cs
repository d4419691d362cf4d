/*
 * Abstract category series model holding nullable flags for custom styles, marker fidelity and
 * transition-in, plus a transition mode enum. Each property reads and writes one fixed camelCase
 * key through the base class.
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
	public abstract class CategorySeriesModel : MarkerSeriesModel
	{

		/// <summary>
		/// Nullable so the option can stay unset rather than being false.
		/// </summary>
		public Nullable<bool> IsCustomCategoryStyleAllowed {
			get
			{
				return this.GetBool("isCustomCategoryStyleAllowed");
			}
			set {
				this.SetBool("isCustomCategoryStyleAllowed", value);
			}
		}
		public Nullable<bool> IsCustomCategoryMarkerStyleAllowed {
			get
			{
				return this.GetBool("isCustomCategoryMarkerStyleAllowed");
			}
			set {
				this.SetBool("isCustomCategoryMarkerStyleAllowed", value);
			}
		}
		public Nullable<bool> UseHighMarkerFidelity {
			get
			{
				return this.GetBool("useHighMarkerFidelity");
			}
			set {
				this.SetBool("useHighMarkerFidelity", value);
			}
		}


		/// <summary>
		/// Enum values go through SetCamelizedStringEnum and come back through GetStringEnum for
		/// the transitionInMode key.
		/// </summary>
		public Nullable<CategoryTransitionInMode> TransitionInMode {
			get
			{
				return this.GetStringEnum<CategoryTransitionInMode>("transitionInMode");
			}
			set {
				this.SetCamelizedStringEnum<CategoryTransitionInMode>("transitionInMode", value);
			}
		}
		public Nullable<bool> IsTransitionInEnabled {
			get
			{
				return this.GetBool("isTransitionInEnabled");
			}
			set {
				this.SetBool("isTransitionInEnabled", value);
			}
		}

    }
}
