/*
 * Lists two load-on-demand modes; Button is zero and therefore the default.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    public enum LoadOnDemandMode
    {
        Button = 0,
        Automatic =1 
    }
}
