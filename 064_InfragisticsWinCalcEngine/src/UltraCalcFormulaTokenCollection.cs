/*
 * Holds formula tokens in an ArrayList; tokens are added only through Add, and the ICollection
 * members forward to that list.
 */
using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	public class UltraCalcFormulaTokenCollection : ICollection
	{
		private ArrayList	TokenArray;

		public UltraCalcFormulaTokenCollection()
		{
			TokenArray = new ArrayList();
		}

		public void Add(UltraCalcFormulaToken token)
		{
			TokenArray.Add(token);
		}

		/// <summary>
		/// Shrinks the list's capacity to its Count; a later Add grows it again.
		/// </summary>
		public void TrimToSize()
		{
			TokenArray.TrimToSize();
		}

		/// <summary>
		/// Returns a new object[] snapshot, so callers cast each element back to
		/// UltraCalcFormulaToken.
		/// </summary>
		public object[] ToArray()
		{
			return TokenArray.ToArray();
		}

		#region ICollection
		public void CopyTo(Array array, int index)
		{
			TokenArray.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			get { return TokenArray.IsSynchronized; }
		}

		public int Count
		{
			get { return TokenArray.Count; }
		}

		public System.Object SyncRoot
		{
			get { return TokenArray.SyncRoot; }
		}
		#endregion ICollection

		#region IEnumerator

		public IEnumerator GetEnumerator()
		{
			return TokenArray.GetEnumerator();
		}
		#endregion IEnumerator
	}
}
