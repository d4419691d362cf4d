/*
 * Two-value enum; Visible is 0 and therefore the default value.
 */
namespace Infragistics.Web.Mvc
{
    public enum Visibility
    {
        Visible = 0,
        Collapsed = 1
    }
}
