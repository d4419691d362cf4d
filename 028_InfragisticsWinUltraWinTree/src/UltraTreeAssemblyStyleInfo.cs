using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

[assembly: AssemblyStyleInfo( typeof( Infragistics.Win.UltraWinTree.UltraTreeAssemblyStyleInfo ) )]

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The app-styling definitions of the tree: its component role and the node role its nodes
	/// resolve their appearances from.
	/// </summary>
	public class UltraTreeAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>The roles of the tree's elements.</summary>
		public override UIRoleDefinition[] GetRoles()
		{
			UIRoleDefinition node = new UIRoleDefinition( UltraTreeRoleInfo.ToRoleName( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeNode ) ) );
			node.States = RoleState.Normal | RoleState.HotTracked | RoleState.Active | RoleState.Selected;
			return new UIRoleDefinition[] { node };
		}

		/// <summary>The tree.</summary>
		public override ComponentRoleDefinition[] GetComponents()
		{
			ComponentRoleDefinition tree = new ComponentRoleDefinition( "UltraTree", typeof( UltraTree ).FullName );
			tree.RelatedRoles = new string[] { UltraTreeApplicationStylingRole.TreeNode.ToString() };
			tree.UsesScrollbars = true;
			return new ComponentRoleDefinition[] { tree };
		}
	}
}
