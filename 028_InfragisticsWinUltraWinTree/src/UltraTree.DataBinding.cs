using System;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		private UltraTreeColumnSettings columnSettings;
		private object dataSource;
		private string dataMember = string.Empty;

		/// <summary>The column sets nodes show their cells in.</summary>
		public UltraTreeColumnSettings ColumnSettings
		{
			get
			{
				if ( null == this.columnSettings )
					this.columnSettings = new UltraTreeColumnSettings( this );
				return this.columnSettings;
			}
		}

		/// <summary>The data source the root nodes come from; null when the tree is not bound.</summary>
		[Browsable( false )]
		public object DataSource { get { return this.dataSource; } }

		/// <summary>The table of the data source the root nodes come from.</summary>
		[Browsable( false )]
		public string DataMember { get { return this.dataMember; } }

		/// <summary>
		/// Binds the tree to a data source (a DataSet with the table's name as the data member, a
		/// DataTable or a DataView): a root node for each row of the table, with the rows related
		/// to it through the table's child relations as its child nodes, down every level. The rows
		/// of each table show their values in a column set named after the table, with a column
		/// for each of its columns (made in ColumnSettings.ColumnSets unless one with that name is
		/// there). A null data source unbinds the tree: its nodes are removed.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.nodes.Clear();
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? string.Empty;

			DataTable table = GetTable( dataSource, this.dataMember );
			if ( null != table )
			{
				foreach ( DataRow row in table.Rows )
					this.nodes.Add( this.CreateBoundNode( row ) );
			}
			this.DirtyMetrics();
		}

		private static DataTable GetTable( object dataSource, string dataMember )
		{
			DataSet dataSet = dataSource as DataSet;
			if ( null != dataSet )
			{
				if ( dataMember.Length == 0 )
					return dataSet.Tables.Count > 0 ? dataSet.Tables[ 0 ] : null;
				if ( !dataSet.Tables.Contains( dataMember ) )
					throw new ArgumentException( "The data set has no table '" + dataMember + "'.", "dataMember" );
				return dataSet.Tables[ dataMember ];
			}
			if ( dataSource is DataView )
				return ( (DataView)dataSource ).Table;
			if ( null != dataSource && !( dataSource is DataTable ) )
				throw new NotSupportedException( "The tree binds to a DataSet, a DataTable or a DataView." );
			return (DataTable)dataSource;
		}

		private UltraTreeNode CreateBoundNode( DataRow row )
		{
			UltraTreeNode node = new UltraTreeNode();
			node.InitializeBound( row, this.GetBoundColumnSet( row.Table ) );
			foreach ( DataRelation relation in row.Table.ChildRelations )
			{
				foreach ( DataRow child in row.GetChildRows( relation ) )
					node.Nodes.Add( this.CreateBoundNode( child ) );
			}
			return node;
		}

		private UltraTreeColumnSet GetBoundColumnSet( DataTable table )
		{
			UltraTreeColumnSet columnSet = this.ColumnSettings.ColumnSets[ table.TableName ];
			if ( null == columnSet )
			{
				columnSet = this.ColumnSettings.ColumnSets.Add( table.TableName );
				foreach ( DataColumn column in table.Columns )
					columnSet.Columns.Add( column.ColumnName ).Text = column.Caption;
			}
			return columnSet;
		}
	}
}
