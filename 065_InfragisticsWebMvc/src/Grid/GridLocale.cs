using System.Text;
using System.Web.Mvc;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid
{
    /// <summary>
    /// Represents the object that holds various strings that may be localized for the grid.
    /// </summary>
    public class GridLocale : ModelBase
    {
        /// <summary>
        /// Stored under "expandTooltip" for the browser-side grid.
        /// </summary>
        public string ExpandTooltip
        {
            get { return this.GetString("expandTooltip"); }
            set { this.SetString("expandTooltip", value); }
        }
        /// <summary>
        /// Stored under "collapseTooltip"; null means the value is unset.
        /// </summary>
        public string CollapseTooltip
        {
            get { return this.GetString("collapseTooltip"); }
            set { this.SetString("collapseTooltip", value); }
        }
    }
}
