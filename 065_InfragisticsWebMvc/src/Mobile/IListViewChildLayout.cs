/*
 * Child-layout builder: every list view method plus a chainable Key setter.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

    public interface IListViewChildLayout<T> : IListView<T> where T : class
    {
        #region Key
        IListViewChildLayout<T> Key(string key);
        #endregion // Key
    }
}
