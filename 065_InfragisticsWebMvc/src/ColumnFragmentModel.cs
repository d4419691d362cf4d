/*
 * Column fragment model that stores optional corner radii as nullable doubles under the "radiusX"
 * and "radiusY" keys.
 */
namespace Infragistics.Web.Mvc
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
