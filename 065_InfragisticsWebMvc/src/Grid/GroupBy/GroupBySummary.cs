namespace Infragistics.Web.Mvc.Grid.GroupBy
{
    /// <summary>
    /// One summary of a grouped column: its function and the label shown before its value.
    /// </summary>
    public class GroupBySummary : ModelBase
    {
        public SummaryFunction SummaryFunction
        {
            get { return GetStringEnum<SummaryFunction>("summaryFunction").GetValueOrDefault(); }
            set { SetStringEnum<SummaryFunction>("summaryFunction", value); }
        }

        public string Text
        {
            get { return GetString("text"); }
            set { SetString("text", value); }
        }
    }
}
