/*
 * Two-value enum with explicit numbers; its default value is Normal (0).
 */
namespace Infragistics.Web.Mvc
{
    public enum ViewerSurfaceUsage
    {
        Normal = 0,
        Minimal = 1
    }
}
