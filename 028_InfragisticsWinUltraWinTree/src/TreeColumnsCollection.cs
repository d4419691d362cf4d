using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The columns of a column set.</summary>
	public class TreeColumnsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraTreeColumnSet columnSet;

		/// <summary>Creates the columns of a column set.</summary>
		public TreeColumnsCollection()
		{
		}

		internal TreeColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		/// <summary>False: columns can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The column at the index.</summary>
		public UltraTreeNodeColumn this[ int index ] { get { return (UltraTreeNodeColumn)this.GetItem( index ); } }

		/// <summary>The column with the key; null when there is none.</summary>
		public UltraTreeNodeColumn this[ string key ] { get { return this.Exists( key ) ? (UltraTreeNodeColumn)this.GetItem( key ) : null; } }

		/// <summary>Adds a column with the key and returns it.</summary>
		public UltraTreeNodeColumn Add( string key )
		{
			UltraTreeNodeColumn column = new UltraTreeNodeColumn( key );
			column.Initialize( this.columnSet );
			this.InternalAdd( column );
			return column;
		}
	}
}
