/*
 * Closes the generic filtering wrapper over GridFiltering and itself.
 */
using Infragistics.Web.Mvc.Grid.Filtering;

namespace Infragistics.Web.Mvc
{
    public class GridFilteringWrapper: BaseGridFilteringWrapper<GridFiltering, GridFilteringWrapper>
    {
    }
}
