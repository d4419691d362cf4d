using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A header of the grid: a column's, a group's or a band's.</summary>
	public abstract partial class HeaderBase : GridItemBase
	{
		/// <summary>The column of a column header; null for other headers.</summary>
		public virtual UltraGridColumn Column { get { return null; } }

		/// <summary>The group of a group header; null for other headers.</summary>
		public virtual UltraGridGroup Group { get { return null; } }

		/// <summary>The band the header belongs to.</summary>
		public abstract UltraGridBand Band { get; }

		/// <summary>The height of a header line: the grid's line height.</summary>
		public int Height
		{
			get { return this.Band.Layout.Grid.Font.Height + 6; }
		}
	}
}
