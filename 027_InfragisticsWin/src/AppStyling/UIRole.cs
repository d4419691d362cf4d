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
	/// that a loaded style set gives appearances per state, looked up in the style set of its
	/// component's role each time it is resolved.
	/// </summary>
	public partial class UIRole
	{
		// The states merged before the normal appearance, the strongest first.
		private static readonly RoleState[] StatePriority = {
			RoleState.Pressed, RoleState.Editing, RoleState.Checked, RoleState.Indeterminate, RoleState.Selected,
			RoleState.Active, RoleState.HotTracked, RoleState.MouseOver, RoleState.VisitedLink };

		private readonly ComponentRole componentRole;
		private string name;

		internal UIRole( ComponentRole componentRole, string name )
		{
			this.componentRole = componentRole;
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		/// <summary>The settings the component role's style set has for this role; null when there are none.</summary>
		public UIRoleSettings Settings
		{
			get
			{
				StyleSet styleSet = null != this.componentRole ? this.componentRole.StyleSet : null;
				return null != styleSet ? styleSet.GetRole( this.name, false ) : null;
			}
		}

		/// <summary>
		/// Merges the role's appearances for each state in <paramref name="state"/> (the strongest
		/// first) and then its normal one into the appearance; an appearance naming a resource of
		/// the library takes the resource's settings after its own.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			UIRoleSettings settings = this.Settings;
			if ( null == settings )
				return;

			foreach ( RoleState single in StatePriority )
			{
				if ( 0 != ( state & single ) && settings.HasAppearance( single ) )
					this.MergeAppearance( settings.GetAppearance( single ), ref appearance, ref requestedProps );
			}

			if ( settings.HasAppearance( RoleState.Normal ) )
				this.MergeAppearance( settings.GetAppearance( RoleState.Normal ), ref appearance, ref requestedProps );
		}

		private void MergeAppearance( Appearance source, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			source.MergeData( ref appearance, ref requestedProps );

			ApplicationStyleLibrary library = this.componentRole.StyleLibrary;
			Appearance resource;
			if ( !string.IsNullOrEmpty( source.StyleResourceName ) && null != library && library.Resources.TryGetValue( source.StyleResourceName, out resource ) )
				resource.MergeData( ref appearance, ref requestedProps );
		}
	}

	/// <summary>
	/// The role of an element, looked up once in its control's component role. With no style set
	/// loaded the role gives nothing and the element keeps its control's own appearances.
	/// </summary>
	public struct UIRoleCache
	{
		private UIRole role;
		private bool resolved;

		public UIRoleCache( UIElement element, string roleName )
		{
			ISupportAppStyling styled = null != element ? element.Control as ISupportAppStyling : null;
			this.role = null != styled && null != styled.ComponentRole ? styled.ComponentRole.GetRole( roleName ) : null;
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
