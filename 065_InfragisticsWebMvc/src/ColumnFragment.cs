/*
 * Fluent base for column-style fragments adding RadiusX and RadiusY setters; each stores a double
 * on Model and returns this cast to A, so derived fragments such as BarFragment keep their type.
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
	public class ColumnFragment<T, M, A> : FragmentBase<T,M,A>
		where T : class
		where M : ColumnFragmentModel, new()
		where A : ColumnFragment<T, M, A>
    {

		public A RadiusX( double radiusX) {
			this.Model.RadiusX = radiusX;
			return (A)((object)this);
		}
		public A RadiusY( double radiusY) {
			this.Model.RadiusY = radiusY;
			return (A)((object)this);
		}

    }

}
