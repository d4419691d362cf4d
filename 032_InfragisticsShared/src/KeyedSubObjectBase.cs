using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A sub-object with a string key by which its collection finds it.
	/// </summary>
	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		private string key;
		private KeyedSubObjectsCollectionBase primaryCollection;

		/// <summary>Makes an object without a key.</summary>
		protected KeyedSubObjectBase()
		{
		}

		/// <summary>Makes an object with the key <paramref name="key"/>.</summary>
		protected KeyedSubObjectBase(string key)
		{
			this.key = key;
		}

		/// <summary>
		/// The key (never null; empty when none is set). A collection that does not allow duplicate
		/// keys refuses a key another of its items already has.
		/// </summary>
		[DefaultValue("")]
		public virtual string Key
		{
			get { return this.key == null ? string.Empty : this.key; }
			set
			{
				if (string.Equals(this.key, value))
					return;

				if (this.primaryCollection != null)
					this.primaryCollection.ValidateKey(value, this);

				this.key = value;
			}
		}

		/// <summary>True when a key is set.</summary>
		public virtual bool ShouldSerializeKey()
		{
			return this.key != null && this.key.Length > 0;
		}

		/// <summary>Clears the key.</summary>
		public virtual void ResetKey()
		{
			this.Key = null;
		}

		/// <summary>The collection whose keys this object's key must not repeat, or null.</summary>
		[Browsable(false)]
		protected internal KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
		}

		internal void SetPrimaryCollection(KeyedSubObjectsCollectionBase collection)
		{
			this.primaryCollection = collection;
		}

		/// <summary>The key.</summary>
		public override string ToString()
		{
			return this.Key;
		}
	}
}
