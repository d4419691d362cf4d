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

		/// <summary>
		/// Merges the role's appearance for the state into appearance: in the pass before the control's values
		/// (beforeControl) when the order takes the style first, in the pass after them when it takes it last.
		/// </summary>
		public static void ResolveAppearance( bool beforeControl, ResolutionOrderInfo orderInfo, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			if ( null == role )
				return;
			if ( beforeControl ? orderInfo.UseStyleBefore : orderInfo.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );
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
