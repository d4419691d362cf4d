using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the collections of sub-objects. Derived collections add and remove through the
	/// protected Internal methods, so they decide what the public may change (see <see cref="IsReadOnly"/>).
	/// </summary>
	public abstract class SubObjectsCollectionBase : SubObjectBase, ICollection, IEnumerable
	{
		private ArrayList list;

		/// <summary>The capacity the underlying list starts with.</summary>
		protected abstract int InitialCapacity { get; }

		/// <summary>True when the application may not add or remove items.</summary>
		public abstract bool IsReadOnly { get; }

		/// <summary>The underlying list, made on first use.</summary>
		protected virtual ArrayList List
		{
			get
			{
				if (this.list == null)
					this.list = new ArrayList(Math.Max(0, this.InitialCapacity));
				return this.list;
			}
		}

		/// <summary>The number of items.</summary>
		[Browsable(false)]
		public virtual int Count
		{
			get { return this.List.Count; }
		}

		/// <summary>
		/// All the items, in order. Setting it replaces the items (not allowed on a read-only collection).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual object[] All
		{
			get
			{
				object[] array = this.CreateArray();
				this.List.CopyTo(0, array, 0, Math.Min(array.Length, this.List.Count));
				return array;
			}
			set
			{
				if (this.IsReadOnly)
					throw new NotSupportedException();

				this.InternalClear();
				if (value != null)
				{
					foreach (object item in value)
						this.InternalAdd(item);
				}
			}
		}

		/// <summary>Makes the array <see cref="All"/> returns; derived classes may make a typed one.</summary>
		protected virtual object[] CreateArray()
		{
			return new object[this.Count];
		}

		/// <summary>The item at <paramref name="index"/>.</summary>
		public virtual object GetItem(int index)
		{
			return this.List[index];
		}

		/// <summary>True when <paramref name="item"/> is in the collection.</summary>
		public virtual bool Contains(object item)
		{
			return this.List.Contains(item);
		}

		/// <summary>The position of <paramref name="item"/>, or -1.</summary>
		public virtual int IndexOf(object item)
		{
			return this.List.IndexOf(item);
		}

		/// <summary>Appends <paramref name="item"/> and returns its position.</summary>
		protected virtual int InternalAdd(object item)
		{
			return this.List.Add(item);
		}

		/// <summary>Inserts <paramref name="item"/> at <paramref name="index"/>.</summary>
		protected virtual void InternalInsert(int index, object item)
		{
			this.List.Insert(index, item);
		}

		/// <summary>Removes <paramref name="item"/> if present.</summary>
		protected virtual void InternalRemove(object item)
		{
			int index = this.List.IndexOf(item);
			if (index >= 0)
				this.InternalRemove(index);
		}

		/// <summary>Removes the item at <paramref name="index"/>.</summary>
		protected virtual void InternalRemove(int index)
		{
			this.List.RemoveAt(index);
		}

		/// <summary>Removes every item.</summary>
		protected virtual void InternalClear()
		{
			for (int i = this.List.Count - 1; i >= 0; i--)
				this.InternalRemove(i);
		}

		/// <summary>Disposes every item that can be disposed, then empties the collection.</summary>
		protected virtual void DisposeCollectionItems()
		{
			foreach (object item in this.List.ToArray())
			{
				IDisposable disposable = item as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}

			this.List.Clear();
		}

		/// <summary>Enumerates the items in order.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		/// <summary>Copies the items into <paramref name="array"/> from <paramref name="index"/> on.</summary>
		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this.List.SyncRoot; }
		}
	}
}
