using System;
using System.Collections;

namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// A strongly-typed collection of ContextMenuItem objects.
	/// </summary>
	public class ContextMenuItemCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
		/// <summary>
		/// Items are attached to this owner, and every change is mirrored into owner.ViewItems so
		/// both lists keep the same order and indexes.
		/// </summary>
		private readonly ContextMenuItemBase owner;

		internal ContextMenuItemCollection(ContextMenuItemBase owner) { this.owner = owner; }

		/// <summary>
		/// Gets a value indicating whether the collection is read-only. (Overrides 
		/// <see cref="CollectionBase.IsReadOnly"/>.)
		/// </summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Gets the initial capacity that should be used for the collection. (Overrides 
		/// <see cref="Infragistics.Shared.DisposableObjectCollectionBase.InitialCapacity"/>.)
		/// </summary>
		protected override int InitialCapacity { get { return 4; } }

		/// <summary>
		/// Creates a new ContextMenuItem and inserts it at the end of the collection.
		/// </summary>
		/// <returns>A new ContextMenuItem.</returns>
		public ContextMenuItem Add()
		{
			// The item is built with the owner already set, so no InitializeOwner call is needed
			// here, unlike Add(ContextMenuItem).
			ContextMenuItem item = new ContextMenuItem(this.owner);
			base.InternalAdd(item);
			// The model list and the owner's ToolStrip items must change together, or indexes
			// shared by RemoveAt and Insert would drift apart.
			this.owner.ViewItems.Add(item.View);
			return item;
		}

		/// <summary>
		/// Creates a new ContextMenuItem with the specified caption and inserts it at the end of the collection.
		/// </summary>
		/// <param name="caption">Name displayed as menuitem caption</param>
		/// <returns>A new ContextMenuItem.</returns>
		public ContextMenuItem Add(string caption)
		{
			ContextMenuItem item = this.Add();
			item.Text = caption;
			return item;
		}

		/// <summary>
		/// Adds a range of items to the collection.
		/// </summary>
		/// <param name="items">An array of ContextMenuItem objects</param>
		public void AddRange(ContextMenuItem[] items)
		{
			// Each element goes through Add(ContextMenuItem), so a null element throws partway
			// through, and earlier elements stay added.
			foreach (ContextMenuItem item in items)
				this.Add(item);
		}

		/// <summary>
		/// Creates a new ContextMenuItem wired to the specified click event handler and inserts it at the end of the collection.
		/// </summary>
		/// <param name="caption">Name displayed as menuitem caption</param>
		/// <param name="onClick">Methods to fire in response to the event</param>
		/// <returns>A new ContextMenuItem.</returns>
		public ContextMenuItem Add(string caption, EventHandler onClick)
		{
			ContextMenuItem item = this.Add(caption);
			if (onClick != null)
				item.Click += onClick;
			return item;
		}

		/// <summary>
		/// Adds the specified ContextMenuItem to the end of the collection.
		/// </summary>
		/// <param name="value">The ContextMenuItem to add.</param>
		/// <returns>The index at which the item was added.</returns>
		public int Add(ContextMenuItem value)
		{
			if (value == null)
				throw new System.ArgumentException();

			// The owner is set before the item joins either list, because a separator from
			// CreateSeparator starts with no owner.
			value.InitializeOwner(this.owner);

			base.InternalAdd(value);
			// Returns the index in ViewItems, which matches the model index only while the two
			// lists are kept in step.
			int ret = this.owner.ViewItems.Add( value.View );
			return ret;
		}

		/// <summary>
		/// Creates a new separator ContextMenuItem and inserts it at the end of the collection.
		/// </summary>
		/// <returns>A new separator ContextMenuItem.</returns>
		public ContextMenuItem AddSeparator()
		{
			ContextMenuItem item = ContextMenuManager.CreateSeparator();
			item.InitializeOwner(this.owner);
			base.InternalAdd(item);
			this.owner.ViewItems.Add(item.View);
			return item;
		}

		/// <summary>
		/// Reset Owner and clear the underlying collection of items.
		/// </summary>
		public void Clear()
		{
			// Owners are reset on every item before both lists are emptied.
			foreach (ContextMenuItem item in this.owner.MenuItems)
				item.ResetOwner();

			base.InternalClear();
			this.owner.ViewItems.Clear();
		}

		/// <summary>
		/// Indexer property of ContextMenuItem.
		/// </summary>
		public ContextMenuItem this[int index] { get { return (ContextMenuItem)this.List[index]; } }

		/// <summary>
		/// Creates a new ContextMenuItem and inserts it at the specified index.
		/// </summary>
		/// <param name="index">The index of the item</param>
		/// <param name="caption">Text of the menu item</param>
		/// <returns>A new ContextMenuItem.</returns>
		public ContextMenuItem Insert(int index, string caption)
		{
			ContextMenuItem item = new ContextMenuItem(this.owner);
			item.Text = caption;
			base.InternalInsert(index, item);
			// The same index goes to both lists, which is valid only while they hold the same
			// number of items.
			this.owner.ViewItems.Insert(index, item.View);
			return item;
		}

		/// <summary>
		///		Inserts a new ContextMenuItem which is a separator at the specific index
		/// </summary>
		/// <param name="index">Index to insert at</param>
		/// <returns>The new ContextMenuItem inserted into the Collection</returns>
		public ContextMenuItem InsertSeparator(int index)
		{
			ContextMenuItem item = new ContextMenuItem(this.owner, true);
			base.InternalInsert(index, item);
			this.owner.ViewItems.Insert(index, item.View);
			return item;
		}

		/// <summary>
		/// Remove a specified ContextMenuItem from the collection.
		/// </summary>
		/// <param name="i">The index of the ContextMenuItem to remove</param>
		public void RemoveAt(int i)
		{
			ContextMenuItem item = this[i];
			// The item is looked up and detached before removal, because once removed this[i]
			// would refer to a different item.
			item.ResetOwner();

			this.owner.ViewItems.RemoveAt(i);
			base.InternalRemove(i);
		}
	}
}
