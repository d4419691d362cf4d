/*
 * A grid model with a Key under "key". GridFiltering treats any grid implementing
 * IGridColumnLayoutModel as a child layout and filters it only when the "layout" parameter equals
 * Key.
 */
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Routing;
using Infragistics.Web.Mvc;


namespace Infragistics.Web.Mvc
{
    public interface IGridColumnLayoutModel
    {
        string Key { get; set; }
    }

	public class GridColumnLayoutModel : GridModel, IGridColumnLayoutModel
    {

        public string Key
        {
            get
            {
                return GetString("key");
            }
            set
            {
                SetString("key", value);
            }
        }

    }
}
