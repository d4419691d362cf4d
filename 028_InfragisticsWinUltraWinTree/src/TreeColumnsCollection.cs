using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The columns of a column set.</summary>
	public class TreeColumnsCollection : KeyedSubObjectsCollectionBase
	{
		/// <summary>False: columns can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The column at the index.</summary>
		public UltraTreeNodeColumn this[ int index ] { get { return (UltraTreeNodeColumn)this.GetItem( index ); } }

		/// <summary>Adds a column with the key and returns it.</summary>
		public UltraTreeNodeColumn Add( string key )
		{
			UltraTreeNodeColumn column = new UltraTreeNodeColumn( key );
			this.InternalAdd( column );
			return column;
		}
	}
}
