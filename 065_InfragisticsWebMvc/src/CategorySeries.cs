/*
 * Abstract fluent base for category series, adding custom-style, marker-fidelity and transition-in
 * setters over MarkerSeries. Each setter writes one value to Model and returns this cast to A, so
 * a concrete series keeps its own type through a chain.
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
	public abstract class CategorySeries<T, M, A> : MarkerSeries<T,M,A>
		where T : class
		where M : CategorySeriesModel, new()
		where A : CategorySeries<T, M, A>
    {

		public A IsCustomCategoryStyleAllowed( bool isCustomCategoryStyleAllowed) {
			this.Model.IsCustomCategoryStyleAllowed = isCustomCategoryStyleAllowed;
			return (A)((object)this);
		}
		public A IsCustomCategoryMarkerStyleAllowed( bool isCustomCategoryMarkerStyleAllowed) {
			this.Model.IsCustomCategoryMarkerStyleAllowed = isCustomCategoryMarkerStyleAllowed;
			return (A)((object)this);
		}
		public A UseHighMarkerFidelity( bool useHighMarkerFidelity) {
			this.Model.UseHighMarkerFidelity = useHighMarkerFidelity;
			return (A)((object)this);
		}
		/// <summary>
		/// The transition mode and the IsTransitionInEnabled flag are separate settings; setting
		/// one does not change the other.
		/// </summary>
		public A TransitionInMode( CategoryTransitionInMode transitionInMode) {
			this.Model.TransitionInMode = transitionInMode;
			return (A)((object)this);
		}
		public A IsTransitionInEnabled( bool isTransitionInEnabled) {
			this.Model.IsTransitionInEnabled = isTransitionInEnabled;
			return (A)((object)this);
		}

    }
}
