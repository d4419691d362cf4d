using System.Collections.Generic;

namespace Infragistics.Documents
{
	/// <summary>
	/// A container of a hierarchical array. Containers are not changed once made: inserting or
	/// removing items makes a new root, and the old root stays a valid version.
	/// </summary>
	internal abstract class HierarchicalArrayItemContainer<TItem, TWrapper, TFlags>
		: IHierarchicalArrayItemContainer<TItem, TWrapper, TFlags>
		where TItem : class, IHierarchicalArrayItem<TItem>
		where TFlags : struct
	{
		private readonly TItem[] _children;
		private readonly int _itemCount;
		private readonly int _length;

		protected HierarchicalArrayItemContainer(IList<TItem> children)
		{
			_children = new TItem[children.Count];
			children.CopyTo(_children, 0);

			foreach (TItem child in _children)
			{
				_itemCount += child.ItemCount;
				_length += child.Length;
			}
		}

		#region Properties

		public int ChildCount
		{
			get { return _children.Length; }
		}

		public int ItemCount
		{
			get { return _itemCount; }
		}

		public int Length
		{
			get { return _length; }
		}

		public TItem ItemToUse
		{
			get { return (TItem)(object)this; }
		}

		#endregion Properties

		#region Methods

		public TItem GetChildAtIndex(int index)
		{
			return _children[index];
		}

		public TWrapper GetItemWrapper(IHierarchicalArray<TItem, TWrapper, TFlags> array, int index, int offset = -1)
		{
			int overallIndex = 0;
			int overallOffset = 0;
			HierarchicalArrayItemContainer<TItem, TWrapper, TFlags> container = this;

			while (true)
			{
				TItem found = null;
				for (int i = 0; i < container.ChildCount; i++)
				{
					TItem child = container.GetChildAtIndex(i);
					bool isInChild = index >= 0
						? index < overallIndex + child.ItemCount
						: offset < overallOffset + child.Length;

					if (isInChild)
					{
						found = child;
						break;
					}

					overallIndex += child.ItemCount;
					overallOffset += child.Length;
				}

				if (found == null)
					return default(TWrapper);

				HierarchicalArrayItemContainer<TItem, TWrapper, TFlags> childContainer = found as HierarchicalArrayItemContainer<TItem, TWrapper, TFlags>;
				if (childContainer == null)
					return array.CreateItemWrapper(found, overallOffset, overallIndex);

				container = childContainer;
			}
		}

		/// <summary>
		/// Makes a new root with the items inserted at the index.
		/// </summary>
		public TItem InsertItems(IHierarchicalArray<TItem, TWrapper, TFlags> array, int index, IList<TItem> newItems, ref int depthCreated)
		{
			List<TItem> items = this.GetItems();
			items.InsertRange(index, newItems);
			return CreateRoot(array, items, index, index + newItems.Count - 1, ref depthCreated);
		}

		/// <summary>
		/// Makes a new root with the items removed from the index on.
		/// </summary>
		public TItem RemoveItems(IHierarchicalArray<TItem, TWrapper, TFlags> array, int index, int count)
		{
			List<TItem> items = this.GetItems();
			items.RemoveRange(index, count);

			int depthCreated = 0;
			return CreateRoot(array, items, index, index, ref depthCreated);
		}

		/// <summary>
		/// Makes a root over the same items whose tiers are as few as the load factor allows.
		/// </summary>
		public TItem CreateRebalancedRoot(IHierarchicalArray<TItem, TWrapper, TFlags> array)
		{
			List<TItem> items = this.GetItems();

			int depthCreated = 0;
			return CreateRoot(array, items, 0, items.Count - 1, ref depthCreated);
		}

		/// <summary>
		/// Called on a new root after its items changed, with the range of the changed items.
		/// </summary>
		protected virtual void OnItemsFinalized(int fromIndex, int thruIndex)
		{
		}

		internal static IEnumerable<TWrapper> GetItemEnumerable(IHierarchicalArray<TItem, TWrapper, TFlags> array, int startIndex, bool enumerateBackwards)
		{
			IHierarchicalArrayItemContainer<TItem, TWrapper, TFlags> root = array.RootContainer;
			if (enumerateBackwards)
			{
				for (int i = startIndex; i >= 0; i--)
					yield return root.GetItemWrapper(array, i);
			}
			else
			{
				for (int i = startIndex; i < root.ItemCount; i++)
					yield return root.GetItemWrapper(array, i);
			}
		}

		internal static IEnumerator<TWrapper> GetItemEnumerator(IHierarchicalArray<TItem, TWrapper, TFlags> array, int startIndex, bool enumerateBackwards)
		{
			return GetItemEnumerable(array, startIndex, enumerateBackwards).GetEnumerator();
		}

		private static TItem CreateRoot(IHierarchicalArray<TItem, TWrapper, TFlags> array, List<TItem> items, int fromIndex, int thruIndex, ref int depthCreated)
		{
			TItem root = array.CreateItemContainer(array.CreateItemContainerTiers(items, ref depthCreated));
			((HierarchicalArrayItemContainer<TItem, TWrapper, TFlags>)(object)root).OnItemsFinalized(fromIndex, thruIndex);
			return root;
		}

		private List<TItem> GetItems()
		{
			List<TItem> items = new List<TItem>(_itemCount);
			this.AddItems(items);
			return items;
		}

		private void AddItems(List<TItem> items)
		{
			foreach (TItem child in _children)
			{
				HierarchicalArrayItemContainer<TItem, TWrapper, TFlags> container = child as HierarchicalArrayItemContainer<TItem, TWrapper, TFlags>;
				if (container != null)
					container.AddItems(items);
				else
					items.Add(child);
			}
		}

		#endregion Methods
	}
}
