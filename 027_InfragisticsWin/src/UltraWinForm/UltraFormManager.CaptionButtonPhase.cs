/*
 * Builds a caption button's appearance one resolution phase at a time, filling the same
 * AppearanceData and requestedProps across calls. Each phase draws from up to three sources: the
 * component's style role, the FormStyleSettings caption-button appearance collections, and
 * ResolveCaptionButtonAppearancePhaseDefaults. The component's resolution order decides whether
 * the style role is consulted before the control settings, after them, or both. Within a phase the
 * call order is the precedence order, so reordering the calls changes which source's values are
 * used.
 */
#region Using Directives

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;

#endregion Using Directives

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// A component that provides an enhanced form using the ultra painter.
    /// </summary>
    public partial class UltraFormManager : 
          UltraComponentControlManagerBase, 
          IUltraLicensedComponent, 
          System.ComponentModel.ISupportInitialize,
          IToolbarsManager,
          IHandleUserPreferenceChanged
    {
		#region ResolveCaptionButtonAppearancePhase

		/// <summary>
		/// Called once per phase with phaseInfo describing the button (MenuId, UIRole, OwnerUIRole,
		/// maximized MDI child, active). The appearance and requestedProps values are shared by ref
		/// with every source called here.
		/// </summary>
		private void ResolveCaptionButtonAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// Read on every call, so a style change to the resolution order takes effect at the
			// next phase.
			ResolutionOrderInfo resolutionOrder = this.ComponentRole.GetResolutionOrderInfo();
            UIRole uiRoleMain = phaseInfo.UIRole;
			switch( phaseInfo.Phase )
			{
				// The Initial phase consults only the defaults method, with no style role or
				// FormStyleSettings lookups.
				case ( AppearanceResolutionPhase.Initial ):
				{
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;
				}
				case ( AppearanceResolutionPhase.HotTrack ):
				{
					// The style role is resolved with the HotTracked state, both before and after
					// the control settings, depending on the order flags.
					if (resolutionOrder.UseStyleBefore)
						uiRoleMain.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

					if (resolutionOrder.UseControlInfo && this.HasFormStyleSettings)
					{
						// A maximized MDI child uses only its own collection, never the ordinary
						// CaptionButtonsAppearances, even when its own collection is absent.
						// DefaultCaptionButtonsAppearances is applied in both cases.
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if (this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances)
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
						}
						else if (this.FormStyleSettings.HasCaptionButtonsAppearances)
							this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);

						// Applied after the per-form collections, so it sits below them in
						// precedence.
						if (this.FormStyleSettings.HasDefaultCaptionButtonsAppearances)
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
					}

					if (resolutionOrder.UseStyleAfter)
						uiRoleMain.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);


					// In the hot-track and pressed phases the defaults run last, below both style
					// and control settings.
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;
				}
				case ( AppearanceResolutionPhase.Pressed ):
				{
					if (resolutionOrder.UseStyleBefore)
						uiRoleMain.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

					if (resolutionOrder.UseControlInfo && this.HasFormStyleSettings)
					{
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if (this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances)
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
						}
						else if (this.FormStyleSettings.HasCaptionButtonsAppearances)
							this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
					
						if (this.FormStyleSettings.HasDefaultCaptionButtonsAppearances)
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
					}

					if (resolutionOrder.UseStyleAfter)
						uiRoleMain.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);


					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;
				}
					
				case ( AppearanceResolutionPhase.Tool ):
				{
					// The Active role state applies only to buttons drawn as active. It is
					// consulted whenever either style flag is set, ahead of everything else in
					// this phase.
					if (phaseInfo.DrawAsActive)
					{
						if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
							uiRoleMain.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );
					}

					// Unlike the hot-track and pressed phases, the defaults here come before the
					// Normal style state and the control settings.
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

					if ( resolutionOrder.UseStyleBefore )
						uiRoleMain.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					if (resolutionOrder.UseControlInfo && this.HasFormStyleSettings)
					{
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if (this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances)
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
						}
						else if (this.FormStyleSettings.HasCaptionButtonsAppearances)
							this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
						
						if (this.FormStyleSettings.HasDefaultCaptionButtonsAppearances)
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
					}

					if ( resolutionOrder.UseStyleAfter )
						uiRoleMain.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
					break;
				}

				// Inherits non-background properties from the owning element's role, such as the
				// caption area.
				case ( AppearanceResolutionPhase.ToolOwner ):
				{
					if ( resolutionOrder.UseStyleAfter )
						uiRoleMain.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					this.ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					// Collects only the background-related flags that are still requested. For
					// example, with BackColor and ForeColor requested, backColorProps becomes just
					// BackColor.
					AppearancePropFlags backColorProps = requestedProps 
						& ( AppearancePropFlags.BackColor 
                        | AppearancePropFlags.ImageBackgroundOrigin
                        | AppearancePropFlags.ImageBackgroundStyle
						| AppearancePropFlags.ImageBackground
						| AppearancePropFlags.ImageBackgroundAlpha
						| AppearancePropFlags.BackColorAlpha
						| AppearancePropFlags.BackColorDisabled
						| AppearancePropFlags.BackColor2
						| AppearancePropFlags.BackColorDisabled2
						| AppearancePropFlags.BackGradientStyle 
						| AppearancePropFlags.BackHatchStyle
						| AppearancePropFlags.BackGradientAlignment 
                        | AppearancePropFlags.ImageBackgroundStretchMargins
						| AppearancePropFlags.ImageBackgroundDisabled );
					// Hides the background flags so the owner role is asked only for the rest,
					// ForeColor in the example above. A button therefore never takes the owner's
					// background.
					requestedProps &= ~backColorProps;

					// The owner role is optional; a null OwnerUIRole skips this step.
					if ( resolutionOrder.UseStyleBefore && phaseInfo.OwnerUIRole != null )
						phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					if ( resolutionOrder.UseStyleAfter && phaseInfo.OwnerUIRole != null )
						phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					// Restores the hidden background flags so later phases can still resolve them.
					requestedProps |= backColorProps;
					break;
				}

				// The Final phase is a last pass through the defaults for anything still
				// requested.
				case ( AppearanceResolutionPhase.Final ):
				{
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;
				}
			}
		}

		#endregion ResolveCaptionButtonAppearancePhase
	}
}
