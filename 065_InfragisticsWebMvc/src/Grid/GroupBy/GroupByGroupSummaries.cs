using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Grid.GroupBy
{
    /// <summary>
    /// The groupSummaries option: either a flag (enable) or the list of summaries to show
    /// (summaries, with enable left null).
    /// </summary>
    public class GroupByGroupSummaries
    {
        public bool? enable;
        public List<GroupByGroupSummary> summaries;
    }

    /// <summary>
    /// A summary shown in the group rows of the group by feature.
    /// </summary>
    public class GroupByGroupSummary : ModelBase
    {
        public string ColumnKey
        {
            get { return GetString("columnKey"); }
            set { SetString("columnKey", value); }
        }

        public SummaryFunction? SummaryFunction
        {
            get { return GetStringEnum<SummaryFunction>("summaryFunction"); }
            set { SetStringEnum<SummaryFunction>("summaryFunction", value); }
        }

        public string Label
        {
            get { return GetString("label"); }
            set { SetString("label", value); }
        }
    }

    /// <summary>
    /// How the summaries of a group are shown (the groupBySummarySettings option).
    /// </summary>
    public class GroupBySummarySettings : ModelBase
    {
        public string SummaryFormat
        {
            get { return GetString("summaryFormat"); }
            set { SetString("summaryFormat", value); }
        }

        public string MultiSummariesDelimiter
        {
            get { return GetString("multiSummariesDelimiter"); }
            set { SetString("multiSummariesDelimiter", value); }
        }
    }
}
