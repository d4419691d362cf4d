namespace Infragistics.Win.AppStyling
{
	public static partial class StyleUtilities
	{
		/// <summary>The role of the given name in the app-style role of the owner's control (null without one), and the control's resolution order.</summary>
		public static UIRole GetRole( EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, out ResolutionOrderInfo orderInfo )
		{
			ISupportAppStyling styled = owner != null ? owner.GetControl( ownerContext ) as ISupportAppStyling : null;
			if ( null == styled )
			{
				orderInfo = new ResolutionOrderInfo( ResolutionOrder.Default );
				return null;
			}
			return GetRole( styled.ComponentRole, roleName, out orderInfo );
		}

		/// <summary>The role of the given name for the owner's control, looked up once and kept in cachedRole; and the control's resolution order.</summary>
		public static UIRole GetCachedRoleHelper( ref UIRole cachedRole, EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, out ResolutionOrderInfo orderInfo )
		{
			UIRole role = GetRole( owner, ownerContext, roleName, out orderInfo );
			if ( null == cachedRole )
				cachedRole = role;
			return null != role ? role : cachedRole;
		}
	}
}
