using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// A collection of <see cref="KeyedSubObjectBase"/> items that finds them by key. Keys compare
	/// without regard to case; an empty key is never looked up and may repeat.
	/// </summary>
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>True when two items may have the same key. False by default.</summary>
		protected virtual bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>True when an item has the key <paramref name="key"/>.</summary>
		public bool Exists(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		/// <summary>The position of the first item with the key <paramref name="key"/>, or -1.</summary>
		public virtual int IndexOf(string key)
		{
			if (key == null || key.Length == 0)
				return -1;

			IList list = this.List;
			for (int i = 0; i < list.Count; i++)
			{
				KeyedSubObjectBase item = list[i] as KeyedSubObjectBase;
				if (item != null && string.Compare(item.Key, key, StringComparison.OrdinalIgnoreCase) == 0)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The item with the key <paramref name="key"/>; an ArgumentException when there is none.
		/// </summary>
		public virtual object GetItem(string key)
		{
			int index = this.IndexOf(key);
			if (index < 0)
				throw new ArgumentException("Key not found: " + key, "key");
			return this.List[index];
		}

		/// <summary>
		/// Throws an ArgumentException when <paramref name="key"/> is already the key of an item
		/// other than <paramref name="item"/> and duplicates are not allowed.
		/// </summary>
		public virtual void ValidateKey(string key, KeyedSubObjectBase item)
		{
			if (this.AllowDuplicateKeys)
				return;

			int index = this.IndexOf(key);
			if (index >= 0 && this.List[index] != item)
				throw new ArgumentException("Key already exists: " + key, "key");
		}

		/// <summary>Appends a keyed item after checking its key.</summary>
		protected override int InternalAdd(object item)
		{
			KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
			if (keyed != null)
				this.ValidateKey(keyed.Key, keyed);

			int index = base.InternalAdd(item);
			if (keyed != null && keyed.PrimaryCollection == null)
				keyed.SetPrimaryCollection(this);
			return index;
		}

		/// <summary>Inserts a keyed item after checking its key.</summary>
		protected override void InternalInsert(int index, object item)
		{
			KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
			if (keyed != null)
				this.ValidateKey(keyed.Key, keyed);

			base.InternalInsert(index, item);
			if (keyed != null && keyed.PrimaryCollection == null)
				keyed.SetPrimaryCollection(this);
		}

		/// <summary>Removes the item at <paramref name="index"/>; it no longer checks its key here.</summary>
		protected override void InternalRemove(int index)
		{
			KeyedSubObjectBase keyed = this.List[index] as KeyedSubObjectBase;
			base.InternalRemove(index);
			if (keyed != null && keyed.PrimaryCollection == this)
				keyed.SetPrimaryCollection(null);
		}
	}
}
