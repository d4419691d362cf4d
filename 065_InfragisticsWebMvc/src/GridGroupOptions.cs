using Infragistics.Web.Mvc.Grid;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The builder is itself the model, so GroupOptions returns this same instance rather than a
    /// copy.
    /// </summary>
    public class GroupOptionsBuilder<T> : GroupOptionsModel where T : class
    {
        /// <summary>
        /// Gets the group options component.
        /// </summary>
        /// <value>
        /// The group options.
        /// </value>
        public GroupOptionsModel GroupOptions
        {
            get { return this; }
        }

        /// <summary>
        /// Sets a value indicating whether [expanded].
        /// </summary>
        /// <param name="expanded">if set to <c>true</c> [expanded].</param>
        /// <returns></returns>
        public GroupOptionsBuilder<T> Expanded(bool expanded)
        {
            // This overrides the true default that GroupOptionsModel sets in its constructor.
            base.Expanded = expanded;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether [allow group collapsing].
        /// </summary>
        /// <param name="allowGroupCollapsing">if set to <c>true</c> [allow group collapsing].</param>
        /// <returns></returns>
        public GroupOptionsBuilder<T> AllowGroupCollapsing(bool allowGroupCollapsing)
        {
            base.AllowGroupCollapsing = allowGroupCollapsing;
            return this;
        }

        /// <summary>
        /// Set the collapsible group hidden column.
        /// </summary>
        /// <param name="hidden">The hidden.</param>
        /// <returns></returns>
        public GroupOptionsBuilder<T> Hidden(CollapsibleGroupHidden hidden)
        {
            base.Hidden = hidden;
            return this;
        }
    }


    /// <summary>
    /// Defines the members of grid group options exposed to user
    /// </summary>
    public class GroupOptionsWrapper
    {
        /// <summary>
        /// Each wrapper owns its own model instance, which starts with Expanded set to true.
        /// </summary>
        GroupOptionsModel groupOptionsModel = new GroupOptionsModel();

        /// <summary>
        /// Gets the group options component.
        /// </summary>
        /// <value>
        /// The group options.
        /// </value>
        public GroupOptionsModel GroupOptions
        {
            get { return groupOptionsModel; }
        }
    }
}
