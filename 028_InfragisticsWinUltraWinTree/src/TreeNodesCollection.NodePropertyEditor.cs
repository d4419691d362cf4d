namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Adding a blank node and removing by index.</summary>
	public partial class TreeNodesCollection
	{
		/// <summary>Adds a node with no key and no text at the end and returns it.</summary>
		public UltraTreeNode Add()
		{
			return this.Add( null, string.Empty );
		}

		/// <summary>Removes the node at the index.</summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}
	}
}
