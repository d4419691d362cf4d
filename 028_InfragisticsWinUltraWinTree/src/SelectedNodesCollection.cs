using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The selected nodes of a tree.</summary>
	public partial class SelectedNodesCollection : IEnumerable<UltraTreeNode>
	{
		private List<UltraTreeNode> nodes = new List<UltraTreeNode>();

		/// <summary>The number of selected nodes.</summary>
		public int Count { get { return this.nodes.Count; } }

		/// <summary>The selected node at the index.</summary>
		public UltraTreeNode this[ int index ] { get { return this.nodes[ index ]; } }

		internal void InternalAdd( UltraTreeNode node )
		{
			if ( !this.nodes.Contains( node ) )
				this.nodes.Add( node );
		}

		internal void InternalRemove( UltraTreeNode node )
		{
			this.nodes.Remove( node );
		}

		internal UltraTreeNode[] ToArray()
		{
			return this.nodes.ToArray();
		}

		// Nodes that left the tree are no longer selected in it.
		internal void RemoveNodesNotIn( UltraTree tree )
		{
			this.nodes.RemoveAll( delegate( UltraTreeNode node ) { return node.Control != tree; } );
		}

		/// <summary>Enumerates the selected nodes.</summary>
		public IEnumerator<UltraTreeNode> GetEnumerator() { return this.nodes.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return this.nodes.GetEnumerator(); }
	}
}
