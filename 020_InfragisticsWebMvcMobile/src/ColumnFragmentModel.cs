/*
 * Column fragment model adding the nullable doubles RadiusX and RadiusY under the keys "radiusX"
 * and "radiusY". BarFragmentModel inherits both, and null can be assigned to either through the
 * property setters.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ColumnFragmentModel : FragmentBaseModel
    {
        public double? RadiusX
        {
            get
            {
                return GetDouble("radiusX");
            }
            set
            {
                SetDouble("radiusX", value);
            }
        }
        public double? RadiusY
        {
            get
            {
                return GetDouble("radiusY");
            }
            set
            {
                SetDouble("radiusY", value);
            }
        }
    }
}
