/*
 * List view model for a child layout: the same settings plus a Key string.
 */
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

    public interface IListViewChildLayoutModel : IListViewModel
    {
        #region Key
        string Key
        {
            get;
            set;
        }
        #endregion // Key
    }
}
