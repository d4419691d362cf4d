/*
 * Two-value enum where Deferred is 0 and Immediate 1, the reverse of ZoomActionType.
 */
namespace Infragistics.Web.Mvc
{
    public enum WindowResponse
    {
        Deferred = 0,
        Immediate = 1
    }
}
