using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;

namespace Infragistics.Documents
{
	internal static partial class Utilities
	{
		private static ResourceManager _resources;

		/// <summary>
		/// Reports a state the code does not expect, in debug builds.
		/// </summary>
		[Conditional("DEBUG")]
		public static void DebugFail(string message)
		{
			Debug.Fail(message);
		}

		/// <summary>
		/// Gets the text of a resource string.
		/// </summary>
		public static string GetString(string name)
		{
			if (_resources == null)
				_resources = new ResourceManager("Infragistics.Documents.strings", typeof(Utilities).Assembly);

			return _resources.GetString(name) ?? name;
		}

		/// <summary>
		/// Groups the items in containers of at most the load factor children, tier above tier,
		/// until one tier fits in a single container, and returns that tier. depthCreated is
		/// increased by the number of tiers of containers made.
		/// </summary>
		public static IList<TItem> CreateItemContainerTiers<TItem, TWrapper, TFlags>(IHierarchicalArray<TItem, TWrapper, TFlags> array, IList<TItem> source, ref int depthCreated)
			where TItem : class, IHierarchicalArrayItem<TItem>
			where TFlags : struct
		{
			int loadFactor = array.LoadFactor;
			IList<TItem> tier = source;
			while (tier.Count > loadFactor)
			{
				List<TItem> nextTier = new List<TItem>((tier.Count + loadFactor - 1) / loadFactor);
				for (int i = 0; i < tier.Count; i += loadFactor)
				{
					int count = Math.Min(loadFactor, tier.Count - i);
					List<TItem> children = new List<TItem>(count);
					for (int j = 0; j < count; j++)
						children.Add(tier[i + j]);

					nextTier.Add(array.CreateItemContainer(children));
				}

				tier = nextTier;
				depthCreated++;
			}

			return tier;
		}

		/// <summary>
		/// Whether a tree of the depth holds its items in more tiers than the load factor needs.
		/// </summary>
		public static bool RequiresRebalancing(int depth, int itemCount, int loadFactor)
		{
			int neededDepth = 0;
			for (int capacity = loadFactor; capacity < itemCount; capacity *= loadFactor)
				neededDepth++;

			return depth > neededDepth;
		}
	}
}
