using System;
using System.Collections;
using System.Collections.Generic;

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

		/// <summary>The node's value in the column.</summary>
		public object Value
		{
			get { return this.node.GetCellValue( this.column ); }
			set { this.node.SetCellValue( this.column, value ); }
		}

		/// <summary>The value as the cell shows it.</summary>
		public string Text
		{
			get
			{
				object value = this.Value;
				return null == value || value is DBNull ? string.Empty : value.ToString();
			}
		}

		/// <summary>Ends editing the cell; true when the cell is no longer in edit mode (no cell editor is shown here, so always).</summary>
		public bool EndEdit( bool cancel )
		{
			return true;
		}
	}

	/// <summary>The cells of a node: one for each column of the column set it shows.</summary>
	public class UltraTreeNodeCellsCollection : IEnumerable<UltraTreeNodeCell>
	{
		private UltraTreeNode node;
		private Dictionary<UltraTreeNodeColumn, UltraTreeNodeCell> cells = new Dictionary<UltraTreeNodeColumn, UltraTreeNodeCell>();

		internal UltraTreeNodeCellsCollection( UltraTreeNode node )
		{
			this.node = node;
		}

		private TreeColumnsCollection Columns
		{
			get
			{
				TreeColumnsCollection columns = this.node.DataColumns;
				if ( null == columns )
					throw new InvalidOperationException( "The node shows no column set." );
				return columns;
			}
		}

		/// <summary>The number of cells: the columns of the node's column set.</summary>
		public int Count { get { return null != this.node.DataColumns ? this.node.DataColumns.Count : 0; } }

		/// <summary>The cell in the column at the index of the node's column set.</summary>
		public UltraTreeNodeCell this[ int index ] { get { return this[ this.Columns[ index ] ]; } }

		/// <summary>The cell in the column with the key.</summary>
		public UltraTreeNodeCell this[ string key ]
		{
			get
			{
				UltraTreeNodeColumn column = this.Columns[ key ];
				if ( null == column )
					throw new ArgumentException( "The node's column set has no column '" + key + "'.", "key" );
				return this[ column ];
			}
		}

		/// <summary>The cell in the column.</summary>
		public UltraTreeNodeCell this[ UltraTreeNodeColumn column ]
		{
			get
			{
				UltraTreeNodeCell cell;
				if ( !this.cells.TryGetValue( column, out cell ) )
				{
					cell = new UltraTreeNodeCell( this.node, column );
					this.cells[ column ] = cell;
				}
				return cell;
			}
		}

		/// <summary>Enumerates the cells in the order of the columns.</summary>
		public IEnumerator<UltraTreeNodeCell> GetEnumerator()
		{
			TreeColumnsCollection columns = this.node.DataColumns;
			if ( null == columns )
				yield break;
			foreach ( UltraTreeNodeColumn column in columns )
				yield return this[ column ];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
