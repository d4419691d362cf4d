namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Describes a role (a named part of the user interface) that a style set can give appearances.
	/// </summary>
	public class UIRoleDefinition
	{
		private readonly string name;
		private RoleState states = RoleState.Normal;

		/// <summary>Creates the definition of the role of the given name.</summary>
		public UIRoleDefinition( string name )
		{
			this.name = name;
		}

		/// <summary>The role name.</summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>The states a style set can give the role appearances for (Normal is always one).</summary>
		public RoleState States
		{
			get { return this.states; }
			set { this.states = value; }
		}
	}
}
