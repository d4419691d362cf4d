/*
 * Generic fluent base for column-style fragments. RadiusX and RadiusY store doubles in the model
 * and return this cast to A, so a BarFragment chain keeps returning BarFragment<T> with its own
 * methods.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ColumnFragment<T, M, A> : FragmentBase<T, M, A>
        where T : class
        where M : ColumnFragmentModel, new()
        where A : ColumnFragment<T, M, A>
    {
        public A RadiusX(double radiusX)
        {
            Model.RadiusX = radiusX;
            return (A)this;
        }
        public A RadiusY(double radiusY)
        {
            Model.RadiusY = radiusY;
            return (A)this;
        }
    }
}
