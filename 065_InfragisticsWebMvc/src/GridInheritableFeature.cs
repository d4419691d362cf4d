using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base wrapped feature class for features whose settings can be inherited from the column.
    /// </summary>
    public abstract class GridInheritableFeature : GridFeature
    {
        /// <summary>
        /// Determines whether this feature is inheritable from the column configuration.
        /// </summary>
        public virtual bool? Inherit
        {
            get
            {
                // Null means not set, which is different from false.
                return GetBool("inherit");
            }
            set
            {
                SetBool("inherit", value);
            }
        }
    }
}
