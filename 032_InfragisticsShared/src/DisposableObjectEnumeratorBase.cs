using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the typed enumerators of the shared collections: it walks the enumerator of the
	/// given collection; derived classes add a typed Current.
	/// </summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private IEnumerable collection;
		private IEnumerator enumerator;

		/// <summary>Makes an enumerator over <paramref name="collection"/>.</summary>
		protected DisposableObjectEnumeratorBase(IEnumerable collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			this.collection = collection;
			this.Reset();
		}

		object IEnumerator.Current
		{
			get { return this.enumerator.Current; }
		}

		/// <summary>Moves to the next item; false after the last.</summary>
		public bool MoveNext()
		{
			return this.enumerator.MoveNext();
		}

		/// <summary>Starts over before the first item.</summary>
		public void Reset()
		{
			// A collection's IEnumerable.GetEnumerator may itself build this enumerator, so a
			// collection's items are walked from a copy.
			ICollection items = this.collection as ICollection;
			if (items == null)
			{
				this.enumerator = this.collection.GetEnumerator();
				return;
			}
			object[] copy = new object[items.Count];
			items.CopyTo(copy, 0);
			this.enumerator = copy.GetEnumerator();
		}

		/// <summary>Releases the underlying enumerator.</summary>
		public void Dispose()
		{
			IDisposable disposable = this.enumerator as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}
}
