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

		/// <summary>How the columns are sized to fill the tree's width.</summary>
		public AutoFitColumns AutoFitColumns
		{
			get { return this.autoFitColumns; }
			set { this.autoFitColumns = value; this.tree.DirtyMetrics(); }
		}

		/// <summary>Which nodes' cells a column is sized to when it is auto-sized.</summary>
		public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get { return this.columnAutoSizeMode; }
			set { this.columnAutoSizeMode = value; this.tree.DirtyMetrics(); }
		}

		/// <summary>
		/// The widths the columns are shown at in the width available: their own widths, all of them
		/// scaled to fill it (ResizeAllColumns), or the last one widened to fill it (ExtendLastColumn).
		/// </summary>
		internal int[] GetDisplayWidths( TreeColumnsCollection columns, int availableWidth )
		{
			System.Collections.Generic.List<int> widths = new System.Collections.Generic.List<int>();
			int total = 0;
			foreach ( UltraTreeNodeColumn column in columns )
			{
				widths.Add( column.Width );
				total += column.Width;
			}

			if ( widths.Count == 0 || total <= 0 || availableWidth <= 0 )
				return widths.ToArray();

			if ( this.autoFitColumns == AutoFitColumns.ResizeAllColumns )
			{
				int used = 0;
				for ( int i = 0; i < widths.Count - 1; i++ )
				{
					widths[ i ] = (int)( (long)widths[ i ] * availableWidth / total );
					used += widths[ i ];
				}
				widths[ widths.Count - 1 ] = Math.Max( 0, availableWidth - used );
			}
			else if ( this.autoFitColumns == AutoFitColumns.ExtendLastColumn && total < availableWidth )
				widths[ widths.Count - 1 ] += availableWidth - total;

			return widths.ToArray();
		}

		private AutoFitColumns autoFitColumns = AutoFitColumns.Default;
		private ColumnAutoSizeMode columnAutoSizeMode = ColumnAutoSizeMode.Default;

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

	/// <summary>How the columns are sized to fill the tree's width.</summary>
	public enum AutoFitColumns
	{
		/// <summary>Resolved as None.</summary>
		Default = 0,
		/// <summary>The columns keep their widths.</summary>
		None = 1,
		/// <summary>Every column is resized so that together they fill the width.</summary>
		ResizeAllColumns = 2,
		/// <summary>The last column is extended to fill the width.</summary>
		ExtendLastColumn = 3,
	}

	/// <summary>Which nodes' cells a column is sized to when it is auto-sized.</summary>
	public enum ColumnAutoSizeMode
	{
		/// <summary>Resolved as VisibleNodes.</summary>
		Default = 0,
		/// <summary>The column is not auto-sized.</summary>
		None = 1,
		/// <summary>The nodes in view.</summary>
		VisibleNodes = 2,
		/// <summary>The expanded nodes.</summary>
		AllExpandedNodes = 3,
		/// <summary>Every node.</summary>
		AllNodes = 4,
	}
}
