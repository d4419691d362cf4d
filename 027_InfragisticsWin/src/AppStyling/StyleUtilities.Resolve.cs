using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	public static partial class StyleUtilities
	{
		/// <summary>
		/// Merges the role's appearance for the state when the resolution order takes the style's
		/// values at this step: before the control's (<paramref name="beforeControl"/>) or after them.
		/// </summary>
		public static void ResolveAppearance( bool beforeControl, ResolutionOrderInfo orderInfo, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			if ( null == role )
				return;

			if ( beforeControl ? orderInfo.UseStyleBefore : orderInfo.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );
		}

		/// <summary>
		/// Gives every control inside <paramref name="parent"/> that takes app styling the given
		/// settings; unless <paramref name="forceSynchronize"/>, controls that already name a
		/// style set or library keep theirs.
		/// </summary>
		public static void SynchronizeComponentRoleSettingsOnChildren( Control parent, bool useAppStyling, string styleSetName, bool forceSynchronize, string styleLibraryName )
		{
			foreach ( Control child in parent.Controls )
			{
				ISupportAppStyling styled = child as ISupportAppStyling;
				ComponentRole role = null != styled ? styled.ComponentRole : null;
				if ( null != role && ( forceSynchronize || ( role.StyleSetName.Length == 0 && role.StyleLibraryName.Length == 0 ) ) )
				{
					role.Enabled = useAppStyling;
					role.StyleSetName = styleSetName;
					role.StyleLibraryName = styleLibraryName;
					child.Invalidate( true );
				}

				SynchronizeComponentRoleSettingsOnChildren( child, useAppStyling, styleSetName, forceSynchronize, styleLibraryName );
			}
		}
	}
}
