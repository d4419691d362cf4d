using Infragistics.Olap.Core;
using Infragistics.Olap.Data;

namespace Infragistics.Controls.Grids.Grouping
{
    /// <summary>
    /// Class that provides information about a request of a user permission.
    /// </summary>
    public class UserPermissionRequest
    {
        /// <summary>
        /// Creates a new instance of <see cref="UserPermissionRequest"/> class.
        /// </summary>
        /// <param name="actionId">unique identifier of the action that needs user permissions.</param>
        /// <param name="requestDetails">info regarding the action.</param>
        public UserPermissionRequest(string actionId, object requestDetails)
        {
            this.ActionId = actionId;
            this.ActionDetails = requestDetails;
        }

        /// <summary>
        /// Info regarding the action.
        /// </summary>
        public object ActionDetails
        {
            get;
            private set;
        }

        /// <summary>
        /// Unique identifier of the action that needs user permissions.
        /// </summary>
        public string ActionId
        {
            get;
            private set;
        }
    }
}
