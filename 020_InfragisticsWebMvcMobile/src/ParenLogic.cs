/*
 * Lists five parenthesis placements; None is zero and therefore the default value.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    public enum ParenLogic
    {
        None = 0,
        Start = 1,
        End = 2,
        DoubleEnd = 3,
        Both = 4
    }
}
