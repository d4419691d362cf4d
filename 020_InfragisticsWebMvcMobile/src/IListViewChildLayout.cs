namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A child layout is configured with the same fluent methods as a list view, plus Key.
    /// </summary>
    public interface IListViewChildLayout<T> : IListView<T>
        where T : class
    {
        /// <summary>
        /// A property of the data to relate the parent object to the item.
        /// </summary>
        /// <param name="key">A property of the data to relate the parent object to the item.</param>
        /// <returns></returns>
        IListViewChildLayout<T> Key(string key);
    }
}
