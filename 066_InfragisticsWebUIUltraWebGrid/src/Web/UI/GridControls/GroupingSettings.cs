using System.Collections.ObjectModel;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// The grouping of the grid: the keys of the columns its records are grouped by.
	/// </summary>
	public class GroupingSettings
	{
		private readonly GroupedColumns groupedColumns = new GroupedColumns();

		public GroupedColumns GroupedColumns
		{
			get { return groupedColumns; }
		}
	}

	/// <summary>The columns the records are grouped by, outermost first.</summary>
	public class GroupedColumns : Collection<string>
	{
	}
}
