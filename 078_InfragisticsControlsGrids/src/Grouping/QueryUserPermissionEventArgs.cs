using System;
using Infragistics.Olap.Core;

namespace Infragistics.Controls.Grids.Grouping
{
    /// <summary>
    /// Contains arguments for requesting user permissions.
    /// </summary>
    public class QueryUserPermissionEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an instance of <see cref="QueryUserPermissionEventArgs"/> class.
        /// </summary>
        /// <param name="permissionRequestDetails">Detailed information about the action that requires user permissions.</param>
        /// <param name="acceptAction">Action invoked by user.</param>
        /// <param name="message">Error message.</param>
        public QueryUserPermissionEventArgs(UserPermissionRequest[] permissionRequestDetails, Action<bool, UserPermissionRequest[]> acceptAction, string message)
        {
            this.PermissionRequestDetails = permissionRequestDetails;
            this.AcceptAction = acceptAction;
            this.Message = message;
        }

        /// <summary>
        /// Indicates whether the event is Handled.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Detailed information about the action that requires user permissions.
        /// </summary>
        public UserPermissionRequest[] PermissionRequestDetails
        {
            get;
            private set;
        }

        /// <summary>
        /// Action invoked by user.
        /// </summary>
        public Action<bool, UserPermissionRequest[]> AcceptAction
        {
            get;
            private set;
        }

        /// <summary>
        /// Error message.
        /// </summary>
        public string Message
        {
            get;
            private set;
        }
    }
}
