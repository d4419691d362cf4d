using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// The application styling roles of the radial menu's elements.
	/// </summary>
	internal static class StyleUtils
	{
		internal enum Role
		{
			RadialMenu,
			RadialMenuTool,
			RadialMenuCenter,
			RadialMenuNumericToolArc,
			RadialMenuNumericToolValue,
		}

		/// <summary>The role of one of the menu's elements, or null without a menu.</summary>
		internal static UIRole GetRole( UltraRadialMenu radialMenu, Role role )
		{
			ComponentRole componentRole = null != radialMenu ? radialMenu.ComponentRole : null;
			return null != componentRole ? componentRole.GetRole( role.ToString() ) : null;
		}
	}
}
