/*
 * Abstract fluent base for category axes adding gap, overlap and clustering-mode setters; every
 * setter returns this cast to A so subclasses keep their own type in a chain.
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
	public abstract class CategoryAxisBase<T, M, A> : Axis<T,M,A>
		where T : class
		where M : CategoryAxisBaseModel, new()
		where A : CategoryAxisBase<T, M, A>
    {

		/// <summary>
		/// Gap and Overlap are passed through as doubles with no range check.
		/// </summary>
		public A Gap( double gap) {
			this.Model.Gap = gap;
			return (A)((object)this);
		}
		public A Overlap( double overlap) {
			this.Model.Overlap = overlap;
			return (A)((object)this);
		}
		public A UseClusteringMode( bool useClusteringMode) {
			this.Model.UseClusteringMode = useClusteringMode;
			return (A)((object)this);
		}

    }
}
