using System;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The handler of <see cref="RoleSelectionUI.QueryDisplayRoleUI"/>.
	/// </summary>
	internal delegate void QueryDisplayRoleUIEventHandler( object sender, QueryDisplayRoleUIEventArgs e );

	/// <summary>
	/// The arguments of <see cref="RoleSelectionUI.QueryDisplayRoleUI"/>.
	/// </summary>
	internal class QueryDisplayRoleUIEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Whether the AppStylist shows which role is under the mouse on its canvases (the options'
	/// role tooltips), and the event that asks whether a window may show it.
	/// </summary>
	internal static class RoleSelectionUI
	{
		private static bool enabled = true;

		public static bool Enabled
		{
			get { return RoleSelectionUI.enabled; }
			set { RoleSelectionUI.enabled = value; }
		}

		public static event QueryDisplayRoleUIEventHandler QueryDisplayRoleUI;
	}
}
