using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The application styling role of the tree, with the roles of its parts.</summary>
	public class UltraTreeRole : UltraControlRole
	{
		/// <summary>Creates the role of the tree.</summary>
		public UltraTreeRole( UltraTree tree )
			: base( tree, "UltraTree" )
		{
		}

		/// <summary>True when a style set's values take part in resolving.</summary>
		public bool UseStyleInfo
		{
			get
			{
				ResolutionOrderInfo info = this.GetResolutionOrderInfo();
				return this.Enabled && ( info.UseStyleBefore || info.UseStyleAfter );
			}
		}

		/// <summary>The role of a part of the tree, by its number.</summary>
		public UIRole GetRole( int role )
		{
			return this.GetRole( UltraTreeRoleInfo.ToRoleName( role ) );
		}

		/// <summary>True when the style set gives the part an appearance in the state.</summary>
		public bool IsAppearanceSet( UltraTreeApplicationStylingRole role, RoleState state )
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags all = AppearancePropFlags.AllRender;
			AppearancePropFlags requested = all;
			this.GetRole( UltraTreeRoleInfo.ToInteger( role ) ).ResolveAppearance( ref data, ref requested, state );
			return requested != all;
		}
	}

	/// <summary>The numbers and names of the tree's styling roles.</summary>
	public static class UltraTreeRoleInfo
	{
		/// <summary>The number of a role.</summary>
		public static int ToInteger( UltraTreeApplicationStylingRole role )
		{
			return (int)role;
		}

		/// <summary>The name of a role by its number.</summary>
		public static string ToRoleName( int role )
		{
			return Enum.GetName( typeof( UltraTreeApplicationStylingRole ), role );
		}
	}
}
