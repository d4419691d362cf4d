using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>The behaviors of a grid view.</summary>
	public class Behaviors
	{
		private readonly SummaryRow summaryRow = new SummaryRow();

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public SummaryRow SummaryRow
		{
			get { return summaryRow; }
		}
	}

	/// <summary>
	/// The summary row behavior: when enabled, the summaries of its column settings are shown
	/// under each group of rows and under the whole grid.
	/// </summary>
	public class SummaryRow
	{
		private readonly ColumnSummaryInfoCollection columnSummaries = new ColumnSummaryInfoCollection();

		public bool Enabled { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ColumnSummaryInfoCollection ColumnSummaries
		{
			get { return columnSummaries; }
		}

		/// <summary>
		/// The text of the summary cell of a column over the records, e.g. "Sum = 32.9"; empty
		/// for a column without summaries.
		/// </summary>
		internal string SummaryText(GridField column, IList<GridRecord> records, int columnIndex)
		{
			List<string> parts = new List<string>();
			foreach (ColumnSummaryInfo info in columnSummaries)
			{
				if (info.ColumnKey != column.Key)
					continue;
				foreach (Summary summary in info.Summaries)
					parts.Add(summary.SummaryType + " = " + summary.Calculate(records, columnIndex));
			}
			return string.Join(", ", parts.ToArray());
		}
	}

	/// <summary>The summaries of one column.</summary>
	public class ColumnSummaryInfo
	{
		private readonly SummaryCollection summaries = new SummaryCollection();

		public string ColumnKey { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public SummaryCollection Summaries
		{
			get { return summaries; }
		}
	}

	public class ColumnSummaryInfoCollection : Collection<ColumnSummaryInfo>
	{
	}

	public class SummaryCollection : Collection<Summary>
	{
	}

	public enum SummaryType
	{
		Sum,
		Count,
		Average,
		Min,
		Max
	}

	/// <summary>
	/// One summary of a column's values.
	/// </summary>
	public class Summary
	{
		public SummaryType SummaryType { get; set; }

		/// <summary>
		/// Calculates the summary over the column's values in the records: the count of all
		/// records, the others over the values that aren't empty, as decimals.
		/// </summary>
		internal object Calculate(IList<GridRecord> records, int columnIndex)
		{
			if (SummaryType == SummaryType.Count)
				return records.Count;

			List<decimal> values = new List<decimal>();
			foreach (GridRecord record in records)
			{
				object value = record.Items[columnIndex].Value;
				if (value != null && value != DBNull.Value)
					values.Add(Convert.ToDecimal(value));
			}
			if (values.Count == 0)
				return "";

			decimal result = values[0];
			switch (SummaryType)
			{
				case SummaryType.Sum:
				case SummaryType.Average:
					result = 0;
					foreach (decimal v in values)
						result += v;
					if (SummaryType == SummaryType.Average)
						result /= values.Count;
					break;
				case SummaryType.Min:
					foreach (decimal v in values)
						result = Math.Min(result, v);
					break;
				case SummaryType.Max:
					foreach (decimal v in values)
						result = Math.Max(result, v);
					break;
			}
			return result;
		}
	}
}
