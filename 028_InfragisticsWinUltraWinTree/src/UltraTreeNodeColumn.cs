using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A column of a column set: a cell of each node shows the node's value for it.</summary>
	public class UltraTreeNodeColumn : KeyedSubObjectBase
	{
		private const int DefaultWidth = 100;

		private UltraTreeColumnSet columnSet;
		private string text;
		private int width;
		private int height;

		/// <summary>Creates a column with the key.</summary>
		public UltraTreeNodeColumn( string key )
			: base( key )
		{
		}

		internal void Initialize( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		/// <summary>The column set the column is in.</summary>
		public UltraTreeColumnSet ColumnSet { get { return this.columnSet; } }

		/// <summary>The caption of the column's header; the key when none is set.</summary>
		public string Text
		{
			get { return this.text ?? this.Key; }
			set { this.text = value; }
		}

		/// <summary>The width of the column's cells; 100 when not set.</summary>
		public int Width
		{
			get { return this.width > 0 ? this.width : DefaultWidth; }
			set { this.width = value; }
		}

		/// <summary>The height of the column's cells; when not set, the tree's font height with room.</summary>
		public int Height
		{
			get
			{
				if ( this.height > 0 )
					return this.height;
				UltraTree tree = null != this.columnSet ? this.columnSet.Tree : null;
				return ( null != tree ? tree.Font.Height : System.Windows.Forms.Control.DefaultFont.Height ) + 4;
			}
			set { this.height = value; }
		}
	}
}
