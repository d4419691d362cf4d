using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model class for GroupOptions wrapper.
    /// </summary>
    public class GroupOptionsModel  : ModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupOptionsModel"/> class.
        /// </summary>
        public GroupOptionsModel()
        {
            // Groups default to expanded, so a model nobody configures still sends expanded as
            // true.
            this.Expanded = true;
        }

        /// <summary>
        /// Used for collapsibility of grouped rows. This should the be first level the group. If set to false, parent will collapse.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [expanded]; otherwise, <c>false</c>.
        /// </value>
        public bool? Expanded
        {
            get { return GetBool("expanded"); } 
            set { SetBool("expanded", value); }
        }


        /// <summary>
        /// Used for collapsibility of grouped rows. This should the be first level the group. If set to false, parent will collapse.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow group collapsing]; otherwise, <c>false</c>.
        /// </value>
        public bool? AllowGroupCollapsing
        {
            get { return GetBool("allowGroupCollapsing"); }
            set { SetBool("allowGroupCollapsing", value); }
        }

        /// <summary>
        /// Set the collapsible group hidden column.
        /// </summary>
        public CollapsibleGroupHidden? Hidden
        {
            // Stored as the enum's string form through GetStringEnum and SetStringEnum. Null means
            // unset.
            get { return this.GetStringEnum<CollapsibleGroupHidden>("hidden"); }
            set { this.SetStringEnum<CollapsibleGroupHidden>("hidden", value); }
        }


    }
}
