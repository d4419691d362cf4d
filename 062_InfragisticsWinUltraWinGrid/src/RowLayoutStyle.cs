namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a band's cells are laid out.</summary>
	public enum RowLayoutStyle
	{
		/// <summary>One line of columns.</summary>
		None,

		/// <summary>The columns placed in a layout of their own.</summary>
		ColumnLayout,

		/// <summary>The columns placed in groups.</summary>
		GroupLayout
	}
}
