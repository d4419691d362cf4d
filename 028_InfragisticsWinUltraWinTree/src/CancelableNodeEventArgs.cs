using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The data of an event about a node that a handler can cancel.</summary>
	public class CancelableNodeEventArgs : CancelEventArgs
	{
		private UltraTreeNode node;

		/// <summary>Creates the data of an event about the node.</summary>
		public CancelableNodeEventArgs( UltraTreeNode node )
		{
			this.node = node;
		}

		/// <summary>The node.</summary>
		public UltraTreeNode TreeNode
		{
			get { return this.node; }
		}
	}

	/// <summary>Handles a cancelable event about a node.</summary>
	public delegate void BeforeNodeChangedEventHandler( object sender, CancelableNodeEventArgs e );
}
