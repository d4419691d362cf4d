using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A column of a column set: a cell of each node shows the node's value for it.</summary>
	public class UltraTreeNodeColumn : KeyedSubObjectBase
	{
		/// <summary>Creates a column with the key.</summary>
		public UltraTreeNodeColumn( string key )
			: base( key )
		{
		}

		/// <summary>The width of the column's cells.</summary>
		public int Width { get; set; }

		/// <summary>The height of the column's cells.</summary>
		public int Height { get; set; }
	}
}
