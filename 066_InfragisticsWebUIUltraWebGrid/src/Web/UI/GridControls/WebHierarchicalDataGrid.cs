using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// The data grid: bound to a list of data items, it shows a row per item under its column
	/// headers, grouped by a grouped column with a group row on top of each group, and the
	/// summary rows of its summary row behavior.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class WebHierarchicalDataGrid : WebControl
	{
		private readonly GridFieldCollection columns = new GridFieldCollection();
		private readonly Behaviors behaviors = new Behaviors();
		private readonly GroupingSettings groupingSettings = new GroupingSettings();
		private readonly List<GridRecord> records = new List<GridRecord>();
		private ContainerGrid gridView;

		public WebHierarchicalDataGrid()
			: base(HtmlTextWriterTag.Table)
		{
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridFieldCollection Columns
		{
			get { return columns; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Behaviors Behaviors
		{
			get { return behaviors; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GroupingSettings GroupingSettings
		{
			get { return groupingSettings; }
		}

		/// <summary>The top level view of the grid, with the grid's behaviors.</summary>
		public ContainerGrid GridView
		{
			get
			{
				if (gridView == null)
					gridView = new ContainerGrid(this);
				return gridView;
			}
		}

		public object DataSource { get; set; }

		/// <summary>The records made by the last DataBind.</summary>
		public IList<GridRecord> Records
		{
			get { return records; }
		}

		/// <summary>
		/// Makes a record per data item of the data source, with the value of each column.
		/// </summary>
		public override void DataBind()
		{
			OnDataBinding(System.EventArgs.Empty);
			records.Clear();
			IEnumerable data = DataSource as IEnumerable;
			if (data == null)
				return;
			foreach (object dataItem in data)
			{
				GridRecord record = new GridRecord(dataItem);
				foreach (GridField column in columns)
					record.Items.Add(new GridRecordItem(column, column.GetValue(dataItem)));
				records.Add(record);
			}
		}

		/// <summary>The column the records are grouped by, or null when they aren't grouped.</summary>
		internal GridField GroupedColumn
		{
			get { return groupingSettings.GroupedColumns.Count == 0 ? null : columns.FromKey(groupingSettings.GroupedColumns[0]); }
		}

		/// <summary>
		/// The records in groups of the same value of the grouped column, in ascending order of
		/// that value; all records in one group when the grid isn't grouped.
		/// </summary>
		internal List<KeyValuePair<object, List<GridRecord>>> Groups()
		{
			List<KeyValuePair<object, List<GridRecord>>> groups = new List<KeyValuePair<object, List<GridRecord>>>();
			GridField grouped = GroupedColumn;
			if (grouped == null)
			{
				groups.Add(new KeyValuePair<object, List<GridRecord>>(null, records));
				return groups;
			}
			int index = columns.IndexOf(grouped);
			foreach (GridRecord record in records)
			{
				object value = record.Items[index].Value;
				int g = groups.FindIndex(p => Equals(p.Key, value));
				if (g < 0)
					groups.Add(new KeyValuePair<object, List<GridRecord>>(value, new List<GridRecord>()));
				groups[g < 0 ? groups.Count - 1 : g].Value.Add(record);
			}
			groups.Sort((a, b) => Comparer<object>.Default.Compare(a.Key, b.Key));
			return groups;
		}

		/// <summary>The text of a group's row, e.g. "Project: 061597-1010 (5)".</summary>
		internal string GroupText(KeyValuePair<object, List<GridRecord>> group)
		{
			return GroupedColumn.HeaderText + ": " + group.Key + " (" + group.Value.Count + ")";
		}

		/// <summary>Whether summary rows are shown: the behavior is on and has column summaries.</summary>
		internal bool ShowsSummaries
		{
			get { return behaviors.SummaryRow.Enabled && behaviors.SummaryRow.ColumnSummaries.Count > 0; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "igg_HeaderRow");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			foreach (GridField column in columns)
				RenderCell(writer, HtmlTextWriterTag.Th, column.CssClass, column.HeaderText);
			writer.RenderEndTag();

			foreach (KeyValuePair<object, List<GridRecord>> group in Groups())
			{
				if (GroupedColumn != null)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Class, "igg_GroupRow");
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					writer.AddAttribute(HtmlTextWriterAttribute.Colspan, columns.Count.ToString());
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.WriteEncodedText(GroupText(group));
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				foreach (GridRecord record in group.Value)
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					foreach (GridRecordItem item in record.Items)
						RenderCell(writer, HtmlTextWriterTag.Td, (item.Column.CssClass + " " + item.CssClass).Trim(), item.Text);
					writer.RenderEndTag();
				}
				if (GroupedColumn != null)
					RenderSummaryRow(writer, group.Value);
			}
			RenderSummaryRow(writer, records);
		}

		private void RenderSummaryRow(HtmlTextWriter writer, IList<GridRecord> rows)
		{
			if (!ShowsSummaries)
				return;
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "igg_SummaryRow");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			for (int i = 0; i < columns.Count; i++)
				RenderCell(writer, HtmlTextWriterTag.Td, columns[i].CssClass, behaviors.SummaryRow.SummaryText(columns[i], rows, i));
			writer.RenderEndTag();
		}

		private static void RenderCell(HtmlTextWriter writer, HtmlTextWriterTag tag, string cssClass, string text)
		{
			if (!string.IsNullOrEmpty(cssClass))
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
			writer.RenderBeginTag(tag);
			writer.WriteEncodedText(text);
			writer.RenderEndTag();
		}
	}

	/// <summary>
	/// A grid view of the hierarchical grid; the top level view carries the grid's behaviors.
	/// </summary>
	public class ContainerGrid
	{
		private readonly WebHierarchicalDataGrid owner;

		internal ContainerGrid(WebHierarchicalDataGrid owner)
		{
			this.owner = owner;
		}

		public Behaviors Behaviors
		{
			get { return owner.Behaviors; }
		}
	}
}
