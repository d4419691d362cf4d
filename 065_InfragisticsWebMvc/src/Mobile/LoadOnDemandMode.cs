/*
 * Two load-on-demand modes; Button is 0, the default, Automatic 1.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

    public enum LoadOnDemandMode
    {
        Button,
        Automatic,
    }
}
