using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// A list that reports its changes through CollectionChanged.
    /// </summary>
    public class ArrayListCollection<T> : ObservableCollection<T>
    {
        public ArrayListCollection()
        {
        }

        public ArrayListCollection(IEnumerable<T> items)
            : base(items)
        {
        }
    }
}
