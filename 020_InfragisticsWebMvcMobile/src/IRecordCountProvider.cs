/*
 * Declares an internal, settable total record count that may be null.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    interface IRecordCountProvider
    {
        int? TotalRecordsCount { get; set; }
    }
}
