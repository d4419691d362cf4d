using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The app-styling roles of the dock manager's navigator dialog.
	/// </summary>
	internal static class StyleUtils
	{
		internal enum Role
		{
			NavigatorDialog,
			NavigatorDialogHeader,
			NavigatorDialogFooter,
		}

		internal static UIRole GetRole( UltraDockManager manager, Role role )
		{
			ResolutionOrderInfo order;
			return GetRole( manager, role, out order );
		}

		/// <summary>The role of the manager's style for the piece given, and the order the style and the manager's settings apply in.</summary>
		internal static UIRole GetRole( UltraDockManager manager, Role role, out ResolutionOrderInfo order )
		{
			ComponentRole componentRole = null != manager ? manager.ComponentRole : null;
			order = ComponentRole.GetResolutionOrderInfo( componentRole );
			return null != componentRole ? componentRole.GetRole( role.ToString() ) : null;
		}
	}
}
