using Infragistics.Web.Mvc.Grid;
using Infragistics.Web.Mvc.Grid.Updating;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a wrapper around <see cref="GridUpdating"/> constructor to allow
	/// extensibility needs without the need to edit Ignite UI product files.
	/// </summary>
	public class GridUpdatingWrapper :
		BaseGridUpdatingWrapper<GridUpdating, GridUpdatingWrapper>
	{
	}

}
