using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The data of an event about a node.</summary>
	public class NodeEventArgs : EventArgs
	{
		private UltraTreeNode node;

		/// <summary>Creates the data of an event about the node.</summary>
		public NodeEventArgs( UltraTreeNode node )
		{
			this.node = node;
		}

		/// <summary>The node.</summary>
		public UltraTreeNode TreeNode
		{
			get { return this.node; }
		}
	}

	/// <summary>Handles an event about a node.</summary>
	public delegate void AfterNodeChangedEventHandler( object sender, NodeEventArgs e );
}
