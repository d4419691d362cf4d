/*
 * Auto is 1 and IGDataChart 0, so default(ZoomableWidgetType) is IGDataChart, not Auto.
 */
namespace Infragistics.Web.Mvc
{
    public enum ZoomableWidgetType
    {
        Auto = 1,
        IGDataChart = 0
    }
}
