namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Describes to a style designer what an assembly offers for application styling: the roles of
	/// its elements and the components that use them.
	/// </summary>
	public abstract class AssemblyStyleInfo
	{
		/// <summary>The roles the assembly's elements take their look from.</summary>
		public abstract UIRoleDefinition[] GetRoles();

		/// <summary>The components of the assembly that can be styled.</summary>
		public abstract ComponentRoleDefinition[] GetComponents();
	}
}
