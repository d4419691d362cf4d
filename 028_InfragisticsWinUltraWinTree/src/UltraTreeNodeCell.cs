namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The cell of a node in a column.</summary>
	public class UltraTreeNodeCell
	{
		private UltraTreeNode node;
		private UltraTreeNodeColumn column;

		/// <summary>Creates the cell of the node in the column.</summary>
		public UltraTreeNodeCell( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			this.node = node;
			this.column = column;
		}

		/// <summary>The node.</summary>
		public UltraTreeNode Node { get { return this.node; } }

		/// <summary>The column.</summary>
		public UltraTreeNodeColumn Column { get { return this.column; } }

		/// <summary>Ends editing the cell; true when the cell is no longer in edit mode (no cell editor is shown here, so always).</summary>
		public bool EndEdit( bool cancel )
		{
			return true;
		}
	}
}
