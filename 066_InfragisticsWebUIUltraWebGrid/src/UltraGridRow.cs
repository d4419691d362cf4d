using System.Collections.ObjectModel;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A row of the grid: its cells, one per column, in column order.
	/// </summary>
	public class UltraGridRow
	{
		public UltraGridRow(object[] cellValues)
		{
			Cells = new CellsCollection();
			foreach (object value in cellValues)
				Cells.Add(new UltraGridCell(value));
		}

		public CellsCollection Cells { get; private set; }
	}

	/// <summary>The rows of a grid or band.</summary>
	public class RowsCollection : Collection<UltraGridRow>
	{
	}

	/// <summary>The cells of a row.</summary>
	public class CellsCollection : Collection<UltraGridCell>
	{
	}

	/// <summary>
	/// A cell of a row: its value and the text shown for it.
	/// </summary>
	public class UltraGridCell
	{
		public UltraGridCell(object value)
		{
			Value = value;
		}

		public object Value { get; set; }

		public string Text
		{
			get { return Value == null ? "" : Value.ToString(); }
		}
	}
}
