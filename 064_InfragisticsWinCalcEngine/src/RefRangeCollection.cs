/*
 * Enumerates a RefRange as its own enumerator, so every GetEnumerator call shares the one cursor
 * kept in current. MoveNext starts at the range's NormalizedFromBase, then increments one tuple of
 * the current parsed reference and builds a reference from the new text. A failed increment, a
 * result outside the range or a result that is not a RefBase ends the walk and clears the cursor.
 */
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	// RefRangeCollection allows for iterating over a  RefRange
	public class RefRangeCollection: IUltraCalcReferenceCollection, IEnumerator
	{
		RefRange range;
		RefBase current;

		public RefRangeCollection(RefRange range)
		{
			this.range = range;
			current = null;
		}

		public IEnumerator GetEnumerator()
		{
			return this;
		}

		public object Current
		{
			get 
			{
				if(current == null)
					throw new UltraCalcException(SR.GetString("Error_NoCurrentRangeElement"));

				return current;
			}

		}
		public bool MoveNext()
		{
			if(current == null)
			{
				current = range.NormalizedFromBase;
				return current != null;
			}

			RefParser rp = new RefParser(current.ParsedReference);

			int index = rp.TupleCount-1;
			
			// Steps the tuple before the last, unless the last tuple is a relative index or it is
			// the only tuple.
			if(rp.LastTuple.Scope != RefTuple.RefScope.RelativeIndex && index > 0)
				index -=1;

			if(rp[index].IncrementScope() && range.ContainsRP(rp))
			{
				IUltraCalcReference r = current.CreateReference(rp.ToString());

				if(r is RefBase)
				{
					current = (RefBase)r;
					
					return true;
				}
			}

			current = null;
			return false;
		}

		public void Reset()
		{
			current = null;
		}
	}
}
