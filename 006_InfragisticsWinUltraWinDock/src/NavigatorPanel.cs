/*
 * Draws one header or footer strip of a navigator form, chosen by the role passed to the
 * constructor. Its UI element is created on first use and asks the panel to resolve appearance.
 * Resolution layers the style role, the NavigatorSettings appearances, the style role again, and
 * then hard-coded defaults that depend on the navigator style. Creating the handle and resizing
 * reshape the window region so a header gets rounded top corners and a footer gets rounded bottom
 * corners, but only for VS2008-style dialogs. Selection changes on the form mark the child
 * elements dirty so the strip is rebuilt for the newly selected item.
 */
namespace Infragistics.Win.UltraWinDock {
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using System;

    /// <summary>
    /// Panel object parented to a NavigatorForm.
    /// Used for drawing the VS2008 style header and footer.
    /// </summary>
	internal class NavigatorPanel : UltraControlBase {

        /// <summary>
        /// Created on the first read of ControlUIElement, bound to this panel and the form's dock
        /// manager.
        /// </summary>
        private NavigatorPanelUIElement controlUIElement;
        private NavigatorForm navigatorForm;
        /// <summary>
        /// Client rectangle the current region was built for. It starts Empty, so a panel whose
        /// client rectangle is still empty never gets a region built.
        /// </summary>
        private Rectangle currentRegionRect = Rectangle.Empty;
        /// <summary>
        /// Role picks the settings merged, the defaults applied, the corners rounded and the
        /// children laid out.
        /// </summary>
        private StyleUtils.Role role;

		public NavigatorPanel(NavigatorForm navigatorForm, StyleUtils.Role role) {
            this.navigatorForm = navigatorForm;
            this.role = role;
            // Each selection change on the form reaches navigatorForm_SelectedIndexChanged, which
            // makes the header and footer text follow the selected item.
            this.navigatorForm.SelectedIndexChanged += new EventHandler(this.navigatorForm_SelectedIndexChanged);
        }

        protected override ControlUIElementBase ControlUIElement {
            get {
                // Built on first use, so the element and its dock manager binding exist only once
                // something asks for them.
                if (this.controlUIElement == null) {
                    this.controlUIElement = new NavigatorPanelUIElement(this, this.navigatorForm.DockManager);
                }
                return this.controlUIElement;
            }
        }

        /// <summary>
        /// The region can only be applied once a handle exists, and SetRoundedBorderRegion returns
        /// early without one. Calling it right after base.CreateHandle applies any region that was
        /// skipped earlier.
        /// </summary>
        protected override void CreateHandle() {
            base.CreateHandle();
            this.SetRoundedBorderRegion();
        }

        /// <summary>
        /// A new size needs a new region. SetRoundedBorderRegion compares against
        /// currentRegionRect, so repeated calls with an unchanged size do no work.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            this.SetRoundedBorderRegion();
        }

        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            // Forwards to the static overload with this panel's dock manager and role, so the
            // panel and its UI element resolve the same appearance.
            ResolveAppearance(ref appearance, ref requestedProps, this.navigatorForm.DockManager, this.role);
        }

        internal static void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role) {
            ResolutionOrderInfo orderInfo;
            // GetRole returns the style role and also orderInfo, which decides whether the style
            // appearance is applied before or after the control-level NavigatorSettings.
            UIRole uiRole = StyleUtils.GetRole(dockManager, role, out orderInfo);

            // resolve the style appearance first
            if (orderInfo.UseStyleBefore) {
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            // control-level override props
            if (orderInfo.UseControlInfo) {
                NavigatorSettings navSettings = dockManager.NavigatorSettings;
                // NavigatorDialog merges only Appearance. The header merges HeaderAreaAppearance
                // and then ItemDescriptionAreaAppearance. The footer merges FooterAreaAppearance
                // and then ItemDescriptionAreaAppearance. Any other role merges nothing here.
                switch (role) {
                    // apply Appearance to all pieces
                    case StyleUtils.Role.NavigatorDialog:
                        if (navSettings.HasAppearance) {
                            navSettings.Appearance.MergeData(ref appearance, ref requestedProps);
                        }
                        break;
                    // apply ItemDescriptionAreaAppearance piece
                    case StyleUtils.Role.NavigatorDialogHeader:
                        if (navSettings.HasHeaderAreaAppearance) {
                            navSettings.HeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                        if (navSettings.HasItemDescriptionAreaAppearance) {
                            navSettings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                        break;
                    // apply ItemDescriptionAreaAppearance piece
                    case StyleUtils.Role.NavigatorDialogFooter:
                        if (navSettings.HasFooterAreaAppearance) {
                            navSettings.FooterAreaAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                        if (navSettings.HasItemDescriptionAreaAppearance) {
                            navSettings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                        break;
                }
            }
            // resolve the style appearance second
            if (orderInfo.UseStyleAfter) {
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            // resolve any settings with defaults if not already resolved
            ResolveAppearanceDefaults(ref appearance, ref requestedProps, dockManager, role);
        }

        private static void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role) {
            // determine the default values that should be used, based on the current navstyle
            NavigatorStyle style = dockManager.NavigatorSettings.NavigatorStyleResolved;
            // This condition sends every style except XPVista and AeroGlass to the VS2005
            // defaults. For example, VisualStudio2005 takes this branch, while XPVista and
            // AeroGlass fall to the else branch and get the VS2008 defaults.
            if (style == NavigatorStyle.VisualStudio2005 ||
                (style != NavigatorStyle.XPVista && style != NavigatorStyle.AeroGlass)
                ) {
                switch (role) {
                    case StyleUtils.Role.NavigatorDialogFooter:
                        ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref appearance, ref requestedProps);
                        break;
                    case StyleUtils.Role.NavigatorDialogHeader:
                        ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref appearance, ref requestedProps);
                        break;
                    // The default label shares the NavigatorDialog case, so any role that is
                    // neither header nor footer gets the dialog defaults.
                    default:
                    case StyleUtils.Role.NavigatorDialog:
                        ResolveAppearanceDefaultsNavigatorDialogVS2005(ref appearance, ref requestedProps);
                        break;
                }
            }
            else {
                switch (role) {
                    case StyleUtils.Role.NavigatorDialogFooter:
                        ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref appearance, ref requestedProps);
                        break;
                    case StyleUtils.Role.NavigatorDialogHeader:
                        ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref appearance, ref requestedProps);
                        break;
                    default:
                    case StyleUtils.Role.NavigatorDialog:
                        ResolveAppearanceDefaultsNavigatorDialogVS2008(ref appearance, ref requestedProps);
                        break;
                }
            } 
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            // Applies the default only if BackColor was requested and no earlier layer set it. It
            // then clears the flag, so the property counts as resolved and is not requested again.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                appearance.BackColor = SystemColors.ControlLightLight;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                // The footer's VS2008 default is a fixed RGB color rather than a system color, so
                // it does not follow the Windows theme.
                appearance.BackColor = Color.FromArgb(238, 245, 250);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                // The VS2005 header uses a dark system color, which changes with the Windows color
                // scheme.
                appearance.BackColor = SystemColors.ControlDarkDark;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                appearance.BackColor = Color.FromArgb(13, 82, 143);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            // The VS2008 header also supplies an embedded resource image. The header UI element
            // requests Image when laying out and scales this image to the strip's height at the
            // right edge.
            if ((requestedProps & AppearancePropFlags.Image) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image)) {
                appearance.Image = Utilities.CreateImageFromResource("Graphics.NavigatorDialog_VS2008_HeaderImage.png");
                requestedProps &= ~AppearancePropFlags.Image;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// When nothing earlier set them, BackColor, BackColor2 and BackGradientStyle together give
        /// the VS2008 dialog a vertical two-color gradient.
        /// </summary>
        private static void ResolveAppearanceDefaultsNavigatorDialogVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                appearance.BackColor = Color.FromArgb(255, 255, 255);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                appearance.BackColor2 = Color.FromArgb(202, 224, 241);
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)) {
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }

        /// <summary>
        /// Rebuilds the window region so only the outer corners of the strip are rounded. This lets
        /// the header and footer match the rounded shape of the VS2008-style dialog.
        /// </summary>
        private void SetRoundedBorderRegion() {
            // if the handle isn't created yet, do nothing, region will be set in HandleCreate
            if (!this.IsHandleCreated)
                return;
            // if the dimensions haven't changed, then don't need to do anything
            if (this.ClientRectangle.Equals(this.currentRegionRect))
                return;
            // calculate the new region
            this.currentRegionRect = this.ClientRectangle;
            // Other dialog styles keep their current region. currentRegionRect is still updated
            // above, so an unchanged size will not be re-examined.
            if (this.navigatorForm.NavigatorSettings.IsVisualStudio2008StyleDialog) {
                try {
                    // The old region is captured before assignment so it can be disposed once the
                    // replacement is in place.
                    Region oldRegion = this.Region;
                    switch (this.role) {
                        case StyleUtils.Role.NavigatorDialogFooter:
                            // make the bottom corners rounded
                            this.Region = DrawUtility.CreateBorderRegion(this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.BottomLeft | Corners.BottomRight);
                            break;
                        case StyleUtils.Role.NavigatorDialogHeader:
                            // make the top corners rounded
                            this.Region = DrawUtility.CreateBorderRegion(this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.TopLeft | Corners.TopRight);
                            break;
                        // The NavigatorDialog role and any other role leave the region untouched.
                        // Returning here also skips the disposal below, since nothing was
                        // replaced.
                        default:
                            return;
                    }
                    // Disposes the old region only when it is a different object from the new one.
                    if (oldRegion != null && oldRegion != this.Region)
                        oldRegion.Dispose();
                }
                catch (System.Security.SecurityException) {
                    // ignore if we lack permissions to create a region
                    // we'll just use the rectangular region instead since we're not throwing this exception
                }
            }
        }

        public NavigatorForm NavigatorForm {
            get { return this.navigatorForm; }
        }

        internal StyleUtils.Role Role { 
            get { return this.role; }
        }

        internal UIRole UIRole {
            // Looked up on each read instead of cached, so it reflects the dock manager's current
            // style.
            get { return StyleUtils.GetRole(this.navigatorForm.DockManager, this.role); }
        }

        private void navigatorForm_SelectedIndexChanged(object sender, System.EventArgs e) {
            // DirtyChildElements makes the element run PositionChildElements again on its next
            // layout. That rebuilds the header or footer children from the new selection's
            // description info, or leaves them empty if there is none.
            this.ControlUIElement.DirtyChildElements();
        }
    }
}
