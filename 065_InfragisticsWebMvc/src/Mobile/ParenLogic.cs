/*
 * Five paren states; None is 0 and so the default value.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

    public enum ParenLogic
    {
        None,
        Start,
        End,
        DoubleEnd,
        Both
    }
}
