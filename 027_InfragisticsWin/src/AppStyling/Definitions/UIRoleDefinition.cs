namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Describes a role (a named part of the user interface) that a style set can give appearances.
	/// </summary>
	public class UIRoleDefinition
	{
		private readonly string name;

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
	}
}
