using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The columns a node shows its cells in, with their layout.</summary>
	public class UltraTreeColumnSet : KeyedSubObjectBase
	{
		private TreeColumnsCollection columns;
		private ColumnSetLayoutManager layoutManager;
		private UltraTree tree;

		/// <summary>Creates an empty column set.</summary>
		public UltraTreeColumnSet()
			: this( null )
		{
		}

		/// <summary>Creates an empty column set with the key.</summary>
		public UltraTreeColumnSet( string key )
			: base( key )
		{
			this.columns = new TreeColumnsCollection( this );
			this.layoutManager = new ColumnSetLayoutManager( this );
		}

		internal void Initialize( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>The tree whose column settings hold the column set; null when none does.</summary>
		internal UltraTree Tree { get { return this.tree; } }

		/// <summary>The columns.</summary>
		public TreeColumnsCollection Columns { get { return this.columns; } }

		/// <summary>Lays the columns out in a node.</summary>
		internal ColumnSetLayoutManager LayoutManager { get { return this.layoutManager; } }

		/// <summary>Lays the columns of a column set out side by side.</summary>
		internal class ColumnSetLayoutManager
		{
			private UltraTreeColumnSet columnSet;

			internal ColumnSetLayoutManager( UltraTreeColumnSet columnSet )
			{
				this.columnSet = columnSet;
			}

			/// <summary>The size of a node showing the columns: their widths side by side, the tallest height.</summary>
			internal Size PreferredNodeSize
			{
				get
				{
					Size size = Size.Empty;
					foreach ( UltraTreeNodeColumn column in this.columnSet.Columns )
					{
						size.Width += column.Width;
						size.Height = System.Math.Max( size.Height, column.Height );
					}
					return size;
				}
			}
		}
	}
}
