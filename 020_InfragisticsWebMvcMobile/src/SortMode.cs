/*
 * Lists sort directions; None is zero and therefore the default value.
 */
namespace Infragistics.Web.Mvc
{
    public enum SortMode
    {
        None = 0,
        Ascending = 1,
        Descending = 2
    }
}
