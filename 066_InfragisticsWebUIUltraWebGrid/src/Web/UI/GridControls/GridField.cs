using System.Collections.ObjectModel;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A column of the grid: its key, CSS class and header caption.
	/// </summary>
	public class GridField
	{
		private string cssClass = "";
		private readonly GridFieldCaption header = new GridFieldCaption();

		public string Key { get; set; }

		/// <summary>The CSS class of the column's cells; empty when none is set.</summary>
		public string CssClass
		{
			get { return cssClass; }
			set { cssClass = value ?? ""; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridFieldCaption Header
		{
			get { return header; }
		}

		/// <summary>The header caption, or the key when the header has no text.</summary>
		internal string HeaderText
		{
			get { return string.IsNullOrEmpty(header.Text) ? Key : header.Text; }
		}

		/// <summary>The value of this column in a data item.</summary>
		internal virtual object GetValue(object dataItem)
		{
			return null;
		}
	}

	/// <summary>
	/// A column that shows a field of the data items.
	/// </summary>
	public class BoundDataField : GridField
	{
		public string DataFieldName { get; set; }

		internal override object GetValue(object dataItem)
		{
			return DataBinder.GetPropertyValue(dataItem, string.IsNullOrEmpty(DataFieldName) ? Key : DataFieldName);
		}
	}

	/// <summary>The caption in a column's header.</summary>
	public class GridFieldCaption
	{
		public string Text { get; set; }
	}

	/// <summary>The columns of a grid.</summary>
	public class GridFieldCollection : Collection<GridField>
	{
		/// <summary>The column with the key, or null.</summary>
		public GridField FromKey(string key)
		{
			foreach (GridField field in this)
				if (field.Key == key)
					return field;
			return null;
		}
	}
}
