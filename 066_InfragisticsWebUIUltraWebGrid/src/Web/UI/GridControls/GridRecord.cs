using System.Collections.Generic;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A row of the bound grid: one item per column.
	/// </summary>
	public class GridRecord
	{
		private readonly List<GridRecordItem> items = new List<GridRecordItem>();

		public GridRecord(object dataItem)
		{
			DataItem = dataItem;
		}

		public object DataItem { get; private set; }

		public List<GridRecordItem> Items
		{
			get { return items; }
		}
	}

	/// <summary>
	/// A cell of a record: its column, value and text, and a CSS class of its own.
	/// </summary>
	public class GridRecordItem
	{
		private string cssClass = "";

		public GridRecordItem(GridField column, object value)
		{
			Column = column;
			Value = value;
		}

		public GridField Column { get; private set; }

		public object Value { get; private set; }

		public string Text
		{
			get { return Value == null ? "" : Value.ToString(); }
		}

		/// <summary>The cell's own CSS class; empty when none is set.</summary>
		public string CssClass
		{
			get { return cssClass; }
			set { cssClass = value ?? ""; }
		}
	}
}
