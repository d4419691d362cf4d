/*
 * Lets callers enumerate the slice of an IList from startIndex to endIndex, both ends inclusive.
 * GetEnumerator hands out a memberwise copy of one stored enumerator, so each loop gets its own
 * position. The stored enumerator is never advanced itself, so every copy starts before
 * startIndex.
 */
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
    internal class SubListEnumerable : IEnumerable
    {
        Enumerator ee;

        public SubListEnumerable(IList list, int startIndex, int endIndex)
        {
            this.ee = new Enumerator(list, startIndex, endIndex);
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return this.ee.Clone();
        }

        #endregion IEnumerable Members

        public static IEnumerable SubElements(IList list, int startIndex, int endIndex)
        {
            return new SubListEnumerable(list, startIndex, endIndex);
        }

        public class Enumerator : IEnumerator
        {
            IList list;
            int startIndex;
            int endIndex;
            int ii;

            public Enumerator(IList list, int startIndex, int endIndex)
            {
                this.list = list;
                this.startIndex = startIndex;
                this.endIndex = endIndex;

                this.Reset();
            }

            #region IEnumerator Members

            public object Current
            {
                // Items are read from the list at the moment of access, so changes made to the
                // list during enumeration are seen.
                get { return this.list[ii]; }
            }

            public bool MoveNext()
            {
                this.ii++;

                // For start 2 and end 4, the position goes from 1 to 2, 3 and 4, then 5 fails the
                // test. If endIndex is below startIndex, the first call already returns false,
                // giving an empty sequence.
                return ii <= this.endIndex;
            }

            public void Reset()
            {
                // Sits one before startIndex, so the first MoveNext lands on startIndex.
                this.ii = this.startIndex - 1;
            }

            public Enumerator Clone()
            {
                // The copy shares the list reference but has its own index, so advancing one copy
                // does not move the other copies.
                return (Enumerator)this.MemberwiseClone();
            }

            #endregion IEnumerator Members
        }
    }
}
