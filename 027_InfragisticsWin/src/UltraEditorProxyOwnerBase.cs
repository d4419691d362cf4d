namespace Infragistics.Win
{
	/// <summary>
	/// The owner of the editor an <see cref="UltraEditorProxyBase"/> control shows: besides what every owner
	/// answers, whether its editor stays in edit mode when the control loses focus and whether mouse
	/// enter/leave redraws the control's elements.
	/// </summary>
	public abstract class UltraEditorProxyOwnerBase : EmbeddableEditorOwnerBase
	{
		/// <summary>Whether the editor stays in edit mode when the control is left; false by default.</summary>
		public virtual bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return false;
		}

		/// <summary>Whether the mouse entering or leaving the control leaves its elements undirtied; false by default.</summary>
		public virtual bool SuppressEnterLeaveInvalidation( object ownerContext )
		{
			return false;
		}
	}
}
