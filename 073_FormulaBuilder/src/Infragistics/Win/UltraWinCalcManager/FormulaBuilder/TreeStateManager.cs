using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Keeps which nodes of a tree were expanded (by their path of texts), so the next dialog
	/// shows its tree the same way.
	/// </summary>
	internal class TreeStateManager
	{
		private readonly HashSet<string> expandedPaths = new HashSet<string>();

		/// <summary>Notes the expanded nodes of the tree.</summary>
		internal void Store( UltraTree tree )
		{
			this.expandedPaths.Clear();
			this.Store( tree.Nodes, string.Empty );
		}

		private void Store( TreeNodesCollection nodes, string parentPath )
		{
			foreach ( UltraTreeNode node in nodes )
			{
				string path = parentPath + "\n" + node.Text;
				if ( node.Expanded )
					this.expandedPaths.Add( path );

				this.Store( node.Nodes, path );
			}
		}

		/// <summary>Expands the nodes noted, where the tree has them.</summary>
		internal void ReStore( UltraTree tree )
		{
			this.ReStore( tree.Nodes, string.Empty );
		}

		private void ReStore( TreeNodesCollection nodes, string parentPath )
		{
			foreach ( UltraTreeNode node in nodes )
			{
				string path = parentPath + "\n" + node.Text;
				if ( this.expandedPaths.Contains( path ) )
					node.Expanded = true;

				this.ReStore( node.Nodes, path );
			}
		}
	}
}
