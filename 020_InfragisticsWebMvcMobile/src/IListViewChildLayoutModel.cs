namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Adds Key to the list view model so a child layout can relate each item to its parent object.
    /// </summary>
    public interface IListViewChildLayoutModel : IListViewModel
    {
        /// <summary>
        /// A property of the data to relate the parent object to the item.
        /// </summary>
        string Key { get; set; }
    }
}
