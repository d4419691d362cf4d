using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An enumerator for the rows in a <see cref="RowsCollection"/>.
    /// </summary>
    public class RowEnumerator : IEnumerator
    {
        /// <summary>
        /// Wraps the enumerator of the underlying storage so one typed Current serves both the full
        /// and the selected row collections.
        /// </summary>
        private IEnumerator enumerator;

        /// <summary>
        /// Initialize's the new instance of the RowEnumerator class with the specifed RowsCollection.
        /// </summary>
        /// <param name="rows"></param>
        public RowEnumerator(RowsCollection rows)
        {
            // Enumerates the rows collection's sparse array, passing the array itself to
            // GetEnumerator.
            enumerator = rows.SparseArray.GetEnumerator(rows.SparseArray);
        }

        /// <summary>
        /// Initialize's the new instance of the RowEnumerator class with the specifed RowsCollection.
        /// </summary>
        /// <param name="rows">Selected rows collection to enumerate.</param>
        public RowEnumerator( SelectedRowsCollection rows )
        {
            // The cast goes through IEnumerable so the collection's non-generic enumerator is
            // used.
            this.enumerator = ( ( IEnumerable )rows ).GetEnumerator( );
        }

        /// <summary>
        /// Resets the enumerator to its initial position, which is before the first row.
        /// </summary>
        public void Reset()
        {
            enumerator.Reset();
        }

        object System.Collections.IEnumerator.Current
        {
            get { return enumerator.Current; }
        }

        /// <summary>
        /// Advances the enumerator to the next UltraGridRow in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }

        /// <summary>
        /// Gets the element in the collection at the current position of the enumerator. (Inherited from IEnumerator.) 
        /// </summary>
        public UltraGridRow Current
        {
            // The cast throws if the wrapped enumerator yields anything that is not an
            // UltraGridRow.
            get { return (UltraGridRow)enumerator.Current; }
        }
    }
}
