using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Grid.GroupBy
{
    /// <summary>
    /// Group-by settings of one column: whether it is grouped at first, whether it may be
    /// grouped, its sort direction and the summaries shown for its groups.
    /// </summary>
    public class GroupByColumnSetting : ColumnSetting
    {
        public GroupByColumnSetting()
        {
            this.Summaries = new List<GroupBySummary>();
        }

        public bool? IsGroupBy
        {
            get { return GetBool("isGroupBy"); }
            set { SetBool("isGroupBy", value); }
        }

        public bool? AllowGrouping
        {
            get { return GetBool("allowGrouping"); }
            set { SetBool("allowGrouping", value); }
        }

        public string Dir
        {
            get { return GetString("dir"); }
            set { SetString("dir", value); }
        }

        public List<GroupBySummary> Summaries
        {
            get { return GetIEnumerable<List<GroupBySummary>>("summaries"); }
            set { SetIEnumerable<List<GroupBySummary>>("summaries", value); }
        }
    }
}
