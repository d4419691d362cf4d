/*
 * Image modes for list items: None 0, Icon 1, ThumbNail 2.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using


    public enum ImageMode
    {
        None = 0,
        Icon = 1,
        ThumbNail = 2
    }
}
