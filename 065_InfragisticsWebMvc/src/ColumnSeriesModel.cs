/*
 * Column series settings kept in the inherited key store. The corner radii are nullable doubles,
 * and the consolidated column position is an enum that the setter writes in camelized string form
 * under "consolidatedColumnVerticalPosition".
 */
namespace Infragistics.Web.Mvc
{

    public class ColumnSeriesModel : HorizontalAnchoredCategorySeriesModel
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
		public ConsolidatedItemsPosition? ConsolidatedColumnVerticalPosition
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.ConsolidatedItemsPosition>("consolidatedColumnVerticalPosition");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.ConsolidatedItemsPosition>("consolidatedColumnVerticalPosition", value);}
		}
    }
}
