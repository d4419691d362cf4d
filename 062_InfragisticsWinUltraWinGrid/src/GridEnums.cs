namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a click on a cell does.</summary>
	public enum CellClickAction
	{
		/// <summary>The default: the cell goes into edit mode (as <see cref="Edit"/>).</summary>
		Default = 0,
		/// <summary>The cell goes into edit mode.</summary>
		Edit = 1,
		/// <summary>The row is selected; the cell is not edited.</summary>
		RowSelect = 2,
		/// <summary>The cell is activated; it is not edited.</summary>
		CellSelect = 3,
	}

	/// <summary>How a column's cells show and edit their values.</summary>
	public enum ColumnStyle
	{
		/// <summary>The default: a check box for a Boolean column, else the text.</summary>
		Default = 0,
		/// <summary>The text, edited in a text box.</summary>
		Edit = 1,
		/// <summary>A check box, checked or unchecked.</summary>
		CheckBox = 2,
		/// <summary>A check box that also shows the indeterminate state for a null value.</summary>
		TriStateCheckBox = 3,
		/// <summary>A drop-down list: the cell takes only its value list's items.</summary>
		DropDownList = 4,
		/// <summary>A drop-down whose text must be an item of its value list; other text is refused.</summary>
		DropDownValidate = 5,
	}

	/// <summary>The sort direction a column header shows.</summary>
	public enum SortIndicator
	{
		/// <summary>The column is not sorted.</summary>
		None = 0,
		/// <summary>Sorted ascending.</summary>
		Ascending = 1,
		/// <summary>Sorted descending.</summary>
		Descending = 2,
	}

	/// <summary>The kind of error an <see cref="ErrorEventArgs"/> reports.</summary>
	public enum ErrorType
	{
		/// <summary>A value the data source refused.</summary>
		Data = 0,
	}
}
