namespace Infragistics.Win.AppStyling
{
	public static partial class StyleUtilities
	{
		/// <summary>The role of the given name in the app-style role of the owner's control (null without one).</summary>
		public static UIRole GetRole( EmbeddableEditorOwnerBase owner, object ownerContext, string roleName )
		{
			ISupportAppStyling styled = owner != null ? owner.GetControl( ownerContext ) as ISupportAppStyling : null;
			ResolutionOrderInfo orderInfo;
			return null != styled ? GetRole( styled.ComponentRole, roleName, out orderInfo ) : null;
		}
	}
}
