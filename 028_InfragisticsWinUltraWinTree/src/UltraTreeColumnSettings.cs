using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The column sets a tree's nodes can show their cells with.</summary>
	public class UltraTreeColumnSettings
	{
		private UltraTree tree;
		private UltraTreeColumnSetsCollection columnSets = new UltraTreeColumnSetsCollection();

		internal UltraTreeColumnSettings( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>The tree the settings belong to.</summary>
		public UltraTree Control { get { return this.tree; } }

		/// <summary>The column sets.</summary>
		public UltraTreeColumnSetsCollection ColumnSets { get { return this.columnSets; } }
	}

	/// <summary>The column sets of a tree.</summary>
	public class UltraTreeColumnSetsCollection : SubObjectsCollectionBase
	{
		protected override int InitialCapacity { get { return 2; } }

		public override bool IsReadOnly { get { return false; } }

		/// <summary>The column set at the index.</summary>
		public UltraTreeColumnSet this[ int index ] { get { return (UltraTreeColumnSet)this.GetItem( index ); } }

		/// <summary>Adds a column set at the end and returns it.</summary>
		public UltraTreeColumnSet Add()
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet();
			this.InternalAdd( columnSet );
			return columnSet;
		}
	}
}
