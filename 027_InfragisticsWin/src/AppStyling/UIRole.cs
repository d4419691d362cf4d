using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>The states a role has appearances for.</summary>
	[Flags]
	public enum RoleState
	{
		Normal = 0,
		MouseOver = 1 << 0,
		HotTracked = 1 << 1,
		Pressed = 1 << 2,
		Active = 1 << 3,
		Selected = 1 << 4,
		Checked = 1 << 5,
		Indeterminate = 1 << 6,
		Editing = 1 << 7,
		VisitedLink = 1 << 8,
	}

	/// <summary>
	/// A named part of the user interface (a message box button, a drop down's resize handle ...)
	/// that a loaded style set gives appearances per state.
	/// </summary>
	public partial class UIRole
	{
		private string name;
		private Dictionary<RoleState, AppearanceData> appearances = new Dictionary<RoleState, AppearanceData>();

		internal UIRole( string name )
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		/// <summary>Merges the role's appearance for the state (and then its normal one) into the appearance.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			AppearanceData data;
			if ( state != RoleState.Normal && this.appearances.TryGetValue( state, out data ) )
				AppearanceData.Merge( ref appearance, ref data, ref requestedProps );

			if ( this.appearances.TryGetValue( RoleState.Normal, out data ) )
				AppearanceData.Merge( ref appearance, ref data, ref requestedProps );
		}
	}

	/// <summary>
	/// The role of an element, looked up once. The roles come from a loaded style set; with none
	/// loaded an element has no role and keeps its control's own appearances.
	/// </summary>
	public struct UIRoleCache
	{
		private UIRole role;
		private bool resolved;

		public UIRoleCache( UIElement element, string roleName )
		{
			// No style set is loaded by anything in this program, so there is no role to find.
			this.role = null;
			this.resolved = true;
		}

		public bool IsEmpty
		{
			get { return !this.resolved; }
		}

		public UIRole Role
		{
			get { return this.role; }
		}
	}
}
