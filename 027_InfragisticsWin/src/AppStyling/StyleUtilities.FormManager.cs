namespace Infragistics.Win.AppStyling
{
	public static partial class StyleUtilities
	{
		/// <summary>The role of the given name in the component's role (null without one), and the component's resolution order.</summary>
		public static UIRole GetRole( ComponentRole componentRole, string roleName, out ResolutionOrderInfo orderInfo )
		{
			orderInfo = ComponentRole.GetResolutionOrderInfo( componentRole );
			return null != componentRole ? componentRole.GetRole( roleName ) : null;
		}
	}
}
