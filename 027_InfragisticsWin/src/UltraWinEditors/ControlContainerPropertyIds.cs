namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The properties of the control-container editor that send change notifications.</summary>
	public enum ControlContainerPropertyIds
	{
		/// <summary>ApplyOwnerAppearanceToEditingControl.</summary>
		ApplyOwnerAppearanceToEditingControl,
		/// <summary>ApplyOwnerAppearanceToRenderingControl.</summary>
		ApplyOwnerAppearanceToRenderingControl,
		/// <summary>EditingControl.</summary>
		EditingControl,
		/// <summary>EditingControlPropertyName.</summary>
		EditingControlPropertyName,
		/// <summary>RenderingControl.</summary>
		RenderingControl,
		/// <summary>RenderingControlPropertyName.</summary>
		RenderingControlPropertyName,
		/// <summary>EnterEditModeMouseBehavior.</summary>
		EnterEditModeMouseBehavior
	}
}
