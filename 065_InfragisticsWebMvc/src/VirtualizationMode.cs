/*
 * Two-value enum; Fixed is 0, so an unset value reads as Fixed.
 */
namespace Infragistics.Web.Mvc
{
    public enum VirtualizationMode
    {
        Fixed = 0,
        Continuous = 1
    }
}
