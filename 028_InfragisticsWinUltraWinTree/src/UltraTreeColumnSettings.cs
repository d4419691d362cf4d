using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The tree's column sets, which nodes show their cells in.</summary>
	public class UltraTreeColumnSettings
	{
		private UltraTree tree;
		private ColumnSetsCollection columnSets;

		internal UltraTreeColumnSettings( UltraTree tree )
		{
			this.tree = tree;
			this.columnSets = new ColumnSetsCollection( tree );
		}

		/// <summary>The column sets.</summary>
		public ColumnSetsCollection ColumnSets { get { return this.columnSets; } }

		/// <summary>Removes every column set.</summary>
		public void Reset()
		{
			this.columnSets.Clear();
			this.tree.DirtyMetrics();
		}
	}

	/// <summary>The column sets of a tree.</summary>
	public class ColumnSetsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraTree tree;

		internal ColumnSetsCollection( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>False: column sets can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 2; } }

		/// <summary>The column set at the index.</summary>
		public UltraTreeColumnSet this[ int index ] { get { return (UltraTreeColumnSet)this.GetItem( index ); } }

		/// <summary>The column set with the key; null when there is none.</summary>
		public UltraTreeColumnSet this[ string key ] { get { return this.Exists( key ) ? (UltraTreeColumnSet)this.GetItem( key ) : null; } }

		/// <summary>Adds an empty column set with the key and returns it.</summary>
		public UltraTreeColumnSet Add( string key )
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( key );
			columnSet.Initialize( this.tree );
			this.InternalAdd( columnSet );
			return columnSet;
		}

		/// <summary>Removes every column set.</summary>
		public void Clear()
		{
			this.InternalClear();
		}
	}
}
