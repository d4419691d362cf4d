using System.Collections.Generic;

namespace Infragistics.Documents
{
	/// <summary>
	/// A list of items kept in a tree of containers, so a new version with items inserted or
	/// removed can be made without changing the old one. The array makes its containers and the
	/// wrappers that hand an item out with its position.
	/// </summary>
	/// <typeparam name="TItem">The type of the items and of the containers holding them.</typeparam>
	/// <typeparam name="TWrapper">The type handing out an item with its position.</typeparam>
	/// <typeparam name="TFlags">The flags the items carry.</typeparam>
	internal interface IHierarchicalArray<TItem, TWrapper, TFlags>
		where TItem : class, IHierarchicalArrayItem<TItem>
		where TFlags : struct
	{
		/// <summary>
		/// The most children a container holds.
		/// </summary>
		int LoadFactor { get; }

		IHierarchicalArrayItemContainer<TItem, TWrapper, TFlags> RootContainer { get; }

		/// <summary>
		/// Groups the items in containers, tier above tier, until one tier fits in a container;
		/// returns that tier.
		/// </summary>
		IList<TItem> CreateItemContainerTiers(IList<TItem> source, ref int depthCreated);

		TItem CreateItemContainer(IList<TItem> children);

		TWrapper CreateItemWrapper(TItem node, int overallOffset, int overallIndex);
	}

	/// <summary>
	/// An item of a hierarchical array, or a container of items.
	/// </summary>
	internal interface IHierarchicalArrayItem<TItem>
	{
		/// <summary>
		/// The number of items: 1 for an item, the items below it for a container.
		/// </summary>
		int ItemCount { get; }

		/// <summary>
		/// The length the item covers, or the sum of the lengths below the container.
		/// </summary>
		int Length { get; }

		/// <summary>
		/// The item that is handed out for this node.
		/// </summary>
		TItem ItemToUse { get; }
	}

	internal interface IHierarchicalArrayItemContainer<TItem, TWrapper, TFlags>
		where TItem : class, IHierarchicalArrayItem<TItem>
		where TFlags : struct
	{
		int ItemCount { get; }

		/// <summary>
		/// Gets the item at the index, or with an index of -1, the item covering the offset.
		/// Past the last item, the default wrapper is returned.
		/// </summary>
		TWrapper GetItemWrapper(IHierarchicalArray<TItem, TWrapper, TFlags> array, int index, int offset = -1);
	}
}
