using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The list of nodes the tree shows, top to bottom: the visible root nodes and, under each
	/// expanded node, its visible children. Any change to the nodes marks it dirty; it is built
	/// again (giving each node its visible index) the next time it is read, and the tree lays
	/// out its node elements again.
	/// </summary>
	internal class VisibleNodesManager
	{
		private UltraTree tree;
		private List<UltraTreeNode> visibleNodes = new List<UltraTreeNode>();
		private bool isDirty = true;
		private bool isScrollSizeDirty = true;

		internal VisibleNodesManager( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>True when the list must be built again.</summary>
		internal bool IsDirty
		{
			get { return this.isDirty; }
			set
			{
				this.isDirty = value;
				if ( value )
				{
					this.isScrollSizeDirty = true;
					this.tree.UIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>True when the scroll range must be worked out again.</summary>
		internal bool IsScrollSizeDirty
		{
			get { return this.isScrollSizeDirty; }
			set { this.isScrollSizeDirty = value; }
		}

		/// <summary>The nodes shown, top to bottom.</summary>
		internal List<UltraTreeNode> VisibleNodes
		{
			get
			{
				if ( this.isDirty )
					this.Reinitialize();
				return this.visibleNodes;
			}
		}

		/// <summary>Builds the list again and numbers the nodes.</summary>
		internal void Reinitialize()
		{
			foreach ( UltraTreeNode node in this.visibleNodes )
				node.SetVisibleIndex( -1 );

			this.visibleNodes.Clear();
			this.isDirty = false;
			this.isScrollSizeDirty = true;
			this.AddVisible( this.tree.Nodes );
		}

		private void AddVisible( TreeNodesCollection nodes )
		{
			foreach ( UltraTreeNode node in nodes )
			{
				if ( !node.Visible )
					continue;

				node.SetVisibleIndex( this.visibleNodes.Count );
				this.visibleNodes.Add( node );

				if ( node.Expanded && node.HasNodes )
					this.AddVisible( node.Nodes );
			}
		}

		/// <summary>A node was expanded or collapsed: its children join or leave the list.</summary>
		internal void ProcessExpandedStateChanged( UltraTreeNode node, bool expanded )
		{
			this.IsDirty = true;
		}

		/// <summary>A node was shown or hidden; true as the list follows.</summary>
		internal bool ProcessVisibleStateChanged( UltraTreeNode node, bool visible )
		{
			this.IsDirty = true;
			return true;
		}

		/// <summary>A node left the tree.</summary>
		internal void Remove( UltraTreeNode node )
		{
			this.IsDirty = true;
		}

		/// <summary>
		/// Keeps the tree scrolled to the node that was at the top (by its visible index before
		/// the change) when that node left the list.
		/// </summary>
		internal void VerifyTopNode( int originalTopNodeVisibleIndex )
		{
			UltraTreeNode top = this.tree.TopNode;
			if ( null != top && top.VisibleIndex < 0 && originalTopNodeVisibleIndex >= 0 )
			{
				List<UltraTreeNode> nodes = this.VisibleNodes;
				this.tree.TopNode = nodes.Count == 0 ? null : nodes[ System.Math.Min( originalTopNodeVisibleIndex, nodes.Count - 1 ) ];
			}
		}
	}
}
