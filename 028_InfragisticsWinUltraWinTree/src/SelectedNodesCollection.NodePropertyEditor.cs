using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Copying the selection and ordering it as the nodes stand in the tree.</summary>
	public partial class SelectedNodesCollection : ICloneable
	{
		/// <summary>A new collection of the same nodes.</summary>
		public object Clone()
		{
			SelectedNodesCollection clone = new SelectedNodesCollection();
			clone.nodes.AddRange( this.nodes );
			return clone;
		}

		/// <summary>Orders the nodes as they stand in the tree, from the top down (a parent before its children).</summary>
		public void SortByPosition()
		{
			this.nodes.Sort( ComparePositions );
		}

		private static List<int> GetPosition( UltraTreeNode node )
		{
			List<int> path = new List<int>();
			for ( ; null != node; node = node.Parent )
				path.Insert( 0, node.Index );
			return path;
		}

		private static int ComparePositions( UltraTreeNode x, UltraTreeNode y )
		{
			List<int> a = GetPosition( x ), b = GetPosition( y );
			for ( int i = 0; i < a.Count && i < b.Count; i++ )
			{
				if ( a[ i ] != b[ i ] )
					return a[ i ].CompareTo( b[ i ] );
			}
			return a.Count.CompareTo( b.Count );
		}
	}
}
