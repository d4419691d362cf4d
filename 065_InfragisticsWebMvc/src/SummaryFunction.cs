namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The summary functions a grid column can compute (their names are sent in requests such as "gs(Price)=Sum").
    /// </summary>
    public enum SummaryFunction
    {
        Avg = 0,
        Min = 1,
        Max = 2,
        Sum = 3,
        Count = 4,
        Custom = 5
    }
}
