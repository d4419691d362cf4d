using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Infragistics.Olap
{
    /// <summary>
    /// The items of one area of a data source.
    /// </summary>
    public class AreaItemsCollection : ObservableCollection<IAreaItemViewModel>
    {
        /// <summary>
        /// Removes each of the given items that the collection holds.
        /// </summary>
        public void RemoveRange(IEnumerable<IAreaItemViewModel> items)
        {
            foreach (IAreaItemViewModel item in items.ToList())
            {
                this.Remove(item);
            }
        }
    }
}
