namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A grid feature that knows the record count of the whole data source before it cut it
    /// down (paging); group by reads it when the response carries no count.
    /// </summary>
    public interface IRecordCountProvider
    {
        int? TotalRecordsCount { get; }
    }
}
