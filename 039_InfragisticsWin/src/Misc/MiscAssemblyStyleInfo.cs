using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

[assembly: AssemblyStyleInfo( typeof( Infragistics.Win.Misc.MiscAssemblyStyleInfo ) )]

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The app-styling definitions of the misc controls: the button's component role and the
	/// role of its button element.
	/// </summary>
	public class MiscAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>The roles of the misc controls' elements.</summary>
		public override UIRoleDefinition[] GetRoles()
		{
			UIRoleDefinition button = new UIRoleDefinition( "Button" );
			button.States = RoleState.Normal | RoleState.HotTracked | RoleState.Pressed;
			return new UIRoleDefinition[] { button };
		}

		/// <summary>The misc controls that can be styled.</summary>
		public override ComponentRoleDefinition[] GetComponents()
		{
			ComponentRoleDefinition button = new ComponentRoleDefinition( "UltraButton", typeof( UltraButton ).FullName );
			button.RelatedRoles = new string[] { "Button" };
			return new ComponentRoleDefinition[] { button };
		}
	}
}
