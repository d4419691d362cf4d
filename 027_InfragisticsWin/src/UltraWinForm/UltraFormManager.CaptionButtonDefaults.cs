/*
 * Supplies default caption-button appearance values during phased appearance resolution, and
 * tracks the Layout and Closed events of an MDI child form held in nonManagedActiveMdiChildForm.
 * The resolver picks values by button style and resolution phase, writing a property only when its
 * bit is set in requestedProps and, in most branches, only when the incoming appearance has not
 * already set it. After writing, it clears that bit through the ref parameter, so the caller's
 * flags no longer ask for it. The Office2013, ribbon and Vista style blocks return early, while
 * the Office2010 block falls through to the general switch, which then fills only what is still
 * requested. It also records per button id, in SuppressGlowDictionary, whether the pressed or
 * hot-tracked appearance carries its own background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;



using Win=Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager Class
    
    /// <summary>
    /// <p class="body">An ultraFormManager must be added to form that support UltraWinToolbars or UIElements</p>
    /// </summary>
	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager,
		IHandleUserPreferenceChanged
	{
		#region ResolveFormLayout Methods

		/// <summary>
		/// Resolves the AppearanceData based on phase.
		/// </summary>
		/// <param name="phaseInfo">The ResolveAppearancePhaseInfo object that contains information about the current resolution step.</param>
		/// <param name="appearance">The AppearanceData that is to be resolved.</param>
		/// <param name="requestedProps">The AppearancePropFlags indicating what properties are to be retrieved.</param>
		private void ResolveCaptionButtonAppearancePhaseDefaults(ref ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// The first switch runs for every button style before any style-specific defaults are
			// applied. Its Initial case resets the suppress-glow flag for this button id to false.
			// The Pressed and HotTrack cases then set that flag to true only if the incoming
			// appearance already has BackColor, BackColor2 or ImageBackground set.
			switch (phaseInfo.Phase)
			{
				case AppearanceResolutionPhase.Initial:
					this.SuppressGlowDictionary[phaseInfo.MenuId] = false;
					break;
				// The flag is written only when DrawAsPressed is true. Otherwise the value left by
				// the Initial phase or by an earlier call stays in place.
				case AppearanceResolutionPhase.Pressed:
					// If the button is pressed, and the user sets the BackColor or BackAppearance, set a flag to not draw the PressedInActive gradient etc.
					if (phaseInfo.DrawAsPressed)
						this.SuppressGlowDictionary[phaseInfo.MenuId] = appearance.HavePropertiesBeenSet(AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.BackColor2);
					break;
				// A pressed button is excluded here so that a hot-track pass cannot overwrite the
				// flag recorded for the pressed state.
				case AppearanceResolutionPhase.HotTrack:
					// If the button is hottracked, and the user sets the BackColor or BackAppearance, set a flag to not draw the HotTrack/HotTrackInActive gradient etc.
					if (!phaseInfo.DrawAsPressed && phaseInfo.DrawAsActive)
						this.SuppressGlowDictionary[phaseInfo.MenuId] = appearance.HavePropertiesBeenSet(AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.BackColor2);
					break;
			}

			// The Office2010 block does not return at its end. Properties it leaves requested are
			// still filled by the general switch further down. For example, in the Final phase it
			// sets BackColor to Transparent and clears that bit, so the general Final branch skips
			// BackColor but still supplies ImageHAlign, TextHAlign and the other alignments.
			if (phaseInfo.ButtonStyle == UIElementButtonStyle.Office2010Button &&
				phaseInfo.Context is ResolveAppearanceRibbonButtonInfo)
			{
				ResolveAppearanceRibbonButtonInfo info = (ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

				// The Close button gets fixed RGB values in each state, while every other button
				// id takes its colors from the Office2010ColorTable entries.
				switch (phaseInfo.Phase)
				{
					case AppearanceResolutionPhase.Initial:
						break;

					case AppearanceResolutionPhase.HotTrack:
						// This test pattern repeats throughout the method. The property must be
						// requested and not yet set, so an explicitly assigned value always wins
						// over these defaults.
						if ((requestedProps & AppearancePropFlags.BackColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = phaseInfo.MenuId == SystemButtonId.Close ?
									Color.FromArgb(255, 132, 130) : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							// Clearing the bit marks BackColor as resolved, so a later branch in
							// this method will not write BackColor again for this call.
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2 = phaseInfo.MenuId == SystemButtonId.Close ?
									Color.FromArgb(227, 97, 98) : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						// The hot-tracked state draws a vertical gradient from BackColor to
						// BackColor2.
						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = phaseInfo.MenuId == SystemButtonId.Close ?
									Color.FromArgb(155, 61, 61) : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
						break;

					// The pressed state uses the same per-property pattern as hot-track, but with
					// the pressed color table entries and a circular gradient.
					case AppearanceResolutionPhase.Pressed:
						if ((requestedProps & AppearancePropFlags.BackColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = phaseInfo.MenuId == SystemButtonId.Close ?
									Color.FromArgb(242, 119, 118) : Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2 = appearance.BackColor2 = phaseInfo.MenuId == SystemButtonId.Close ?
									Color.FromArgb(218, 97, 99) : Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.Circular;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = phaseInfo.MenuId == SystemButtonId.Close ?
									Color.FromArgb(155, 61, 61) : Office2010ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
						break;

					// The Final phase makes any background and border colors that are still
					// unresolved transparent and removes the gradient. As a result, an idle
					// Office2010 caption button shows no chrome of its own.
					case AppearanceResolutionPhase.Final:
						if ((requestedProps & AppearancePropFlags.BackColor) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2 = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor2) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
						{
							appearance.BorderColor2 = Color.Transparent;

							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
						}

						// ThemedElementAlpha is forced to Transparent without checking
						// HasPropertyBeenSet. The XOR clears the bit here because the test just
						// above guarantees the bit is set.
						if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
						}
						break;
				}
			}

			// Office2013 buttons are resolved entirely in this block, and it returns after any
			// phase. Properties it does not handle are left requested for the caller and never
			// reach the general defaults.
			if (phaseInfo.ButtonStyle == UIElementButtonStyle.Office2013Button &&
				phaseInfo.Context is ResolveAppearanceRibbonButtonInfo)
			{
				ResolveAppearanceRibbonButtonInfo info = (ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

				switch (phaseInfo.Phase)
				{
					// Only an inactive caption, where DrawCaptionAsActive is false, gets the
					// inactive foreground color at this point. An active caption keeps ForeColor
					// requested, so the Final case below can fill it.
					case AppearanceResolutionPhase.Initial:

						if ((requestedProps & AppearancePropFlags.ForeColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
							!this.DrawCaptionAsActive)
						{
							appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;
							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
						}

						break;

					// The hot-tracked and pressed states each set a single background color, with
					// no BackColor2 or gradient. Both use SelectedTabForeColor for the text.
					case AppearanceResolutionPhase.HotTrack:
						if ((requestedProps & AppearancePropFlags.BackColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.ForeColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
						}
						break;

					case AppearanceResolutionPhase.Pressed:
						if ((requestedProps & AppearancePropFlags.BackColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.ForeColor) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
						}
						break;

					// Unresolved background and border colors become transparent here. A ForeColor
					// that is still requested takes the active caption-area color.
					case AppearanceResolutionPhase.Final:
						if ((requestedProps & AppearancePropFlags.BackColor) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						if ((requestedProps & AppearancePropFlags.BorderColor) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}

						if ((requestedProps & AppearancePropFlags.ForeColor) > 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;

						}

						if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
						}
						break;

					case AppearanceResolutionPhase.Tool:
						break;

					case AppearanceResolutionPhase.ToolOwner:
						break;
				}

				// The return also applies to the Tool, ToolOwner and Initial phases, even where
				// this block set nothing in them.
				return;
			}

			// For the Vista style, only the ToolOwner phase is delegated to the shared button
			// helper, which receives the pressed and active state. Every other phase falls through
			// to the ribbon check and then the general switch.
			if (phaseInfo.ButtonStyle == UIElementButtonStyle.WindowsVistaButton)
			{
				switch (phaseInfo.Phase)
				{
					case AppearanceResolutionPhase.ToolOwner:
						ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance, 
							ref requestedProps, true, 
							phaseInfo.DrawAsPressed, 
							false, 
							false, 
							phaseInfo.DrawAsActive);
						return;
				}
			}

			#region NAS 9.1 - Ribbon and QAT
			
			// Use the glob when resolving on the force tool owner appearances
			//
			bool isOfficeRibbonButton = phaseInfo.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton
				|| phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;

			// For ribbon styles, this flag decides whether the phase is handled by the ribbon
			// helpers, which return early, or falls through to the general defaults below.
			bool isApplicableToolStyle = false;

			if (isOfficeRibbonButton)
			{
				// ToolOwner and Pressed always qualify. HotTrack qualifies only when
				// phaseInfo.IsActiveTool is true. Initial, Tool and Final never qualify, so they
				// take the general path.
				switch (phaseInfo.Phase)
				{
					case AppearanceResolutionPhase.ToolOwner:
						isApplicableToolStyle = true;
						break;

					case AppearanceResolutionPhase.Pressed:
						isApplicableToolStyle = true;
						break;

					case AppearanceResolutionPhase.HotTrack:
						isApplicableToolStyle = phaseInfo.IsActiveTool;
						break;
				}

				// The ribbon helpers need the mouse and state-button details that only
				// ResolveAppearanceRibbonButtonInfo carries. Without that context, even an
				// applicable phase falls through.
				if (isApplicableToolStyle
					&& phaseInfo.Context is ResolveAppearanceRibbonButtonInfo)
				{
					ResolveAppearanceRibbonButtonInfo info = (ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

					// Office2007RibbonButton always uses the bright glass gradient.
					// ScenicRibbonButton switches to the plain one while the mouse is held down
					// over it, or while a state button is down. For example, a Scenic state button
					// that is down with the mouse elsewhere gets GlassTop50.
					bool drawBright = true;

					if (phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
					{
						if (info.IsMouseDown && info.IsMouseOver)
							drawBright = false;
						else if (info.IsStateButton && info.IsStateButtonDown)
							drawBright = false;
					}

					GradientStyle gradientStyle = drawBright ? GradientStyle.GlassTop50Bright : GradientStyle.GlassTop50;

					// Since were using a graidient that the designer can't resolve against 
					// (because its not in the enum) it won't automatically handle the 
					// contrast for us, so we need to do this manually.
					if (false == info.IsMouseDown && 
						false == info.IsStateButton && 
						false == info.IsStateButtonDown && 
						false == info.IsMouseOver &&
						Utilities.IsHighContrast &&
						(requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						// This override applies only to an idle button, meaning not pressed, not
						// hovered and not a state button, when the system is in high contrast and
						// ForeColor is requested. It does not check HasPropertyBeenSet. The XOR
						// clears ForeColor because the condition guarantees the bit is set.
						appearance.ForeColor = SystemColors.ControlText;
						requestedProps ^= AppearancePropFlags.ForeColor;
					}

					// Both helpers receive the same state arguments and the chosen gradient. They
					// differ only in which style's colors they apply.
					if (phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
					{
						ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(ref appearance,
							ref requestedProps,
							true,
							info.IsMouseDown,
							info.IsStateButton,
							info.IsStateButtonDown,
							info.IsMouseOver,
							gradientStyle);
					}
					else
					{
						ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appearance,
							ref requestedProps,
							true,
							info.IsMouseDown,
							info.IsStateButton,
							info.IsStateButtonDown,
							info.IsMouseOver,
							gradientStyle);
					}

					// Returning here keeps the general defaults below from overriding what the
					// ribbon helper resolved.
					return;
				}
			}

			#endregion //NAS 9.1 - Ribbon and QAT

			// The color table is read once, and it may be null. Each branch below that uses it
			// checks it first, and without a table it either falls back to other values or sets
			// nothing.
			MicrosoftColorTable msColors = this.MSColors;

			switch (phaseInfo.Phase)
			{
				case AppearanceResolutionPhase.Initial:
					break;
				case AppearanceResolutionPhase.HotTrack:
					// Without a color table, the hot-track state gets no background defaults from
					// this method.
					if (msColors != null)
					{
						if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = msColors.HighlightNotPressedGradientLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2 = msColors.HighlightNotPressedGradientDark;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}
					break;
				case AppearanceResolutionPhase.Pressed:
					if (msColors != null)
					{
						if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							// An active pressed button uses the highlight pressed gradient, and an
							// inactive one uses the plain pressed gradient.
							if ( phaseInfo.DrawAsActive )
								appearance.BackColor = msColors.HighlightPressedGradientLight;
							else
								appearance.BackColor = msColors.PressedGradientLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							if (phaseInfo.DrawAsActive)
								appearance.BackColor2 = msColors.HighlightPressedGradientDark;
							else
								appearance.BackColor2 = msColors.PressedGradientDark;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						// Only the WindowsVistaToolbarButton style gets the two mouse-down border
						// colors. They are taken from the static Vista table, not from msColors.
						if (phaseInfo.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
						{
							if ((requestedProps & AppearancePropFlags.BorderColor) != 0 
								&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
							{
								appearance.BorderColor = Infragistics.Win.WindowsVistaColorTable.Colors.ToolBorderMouseDown;
								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;								
							}

							if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 
								&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
							{
								appearance.BorderColor2 = Infragistics.Win.WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;								
							}
						}
					}

					// This OfficeXP fallback runs only while BackColor is still requested, for
					// example when msColors is null. If a color table already set BackColor, its
					// bit is cleared and this block is skipped.
					if ((this.StyleResolved == UltraFormStyle.OfficeXP)
						&& (requestedProps & AppearancePropFlags.BackColor) != 0
						&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						if (phaseInfo.DrawAsActive)
							appearance.BackColor = XPItemColor.HighlightMouseOver;
						else
							appearance.BackColor = XPItemColor.HighlightStateToolPressed;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
					break;
				// The Tool phase acts only for an active button when IsNonOffice2000Style is true.
				case AppearanceResolutionPhase.Tool:
					if (phaseInfo.DrawAsActive && this.IsNonOffice2000Style)
					{
						// Unlike the other phases, these assignments do not test
						// HasPropertyBeenSet, so a value already present in appearance is
						// replaced.
						if ((requestedProps & AppearancePropFlags.BackColor) != 0)
						{
							appearance.BackColor = XPItemColor.HighlightMouseOver;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						// The border color depends on the pressed state when a color table exists.
						// Without a table, XPItemColor.HighlightBorder is used.
						if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
						{
							if (msColors != null)
							{
								if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed)
									appearance.BorderColor = msColors.ToolBorderMouseDown;
								else if (phaseInfo.DrawAsActive)
									appearance.BorderColor = msColors.ToolBorderHighlight;
								else
									appearance.BorderColor = msColors.ToolBorder;
							}
							else
								appearance.BorderColor = XPItemColor.HighlightBorder;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}

						// A second border color is assigned only when msColors is a
						// WindowsVistaColorTable. The BorderColor2 bit is cleared whether or not a
						// color was assigned.
						if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
						{
							if (msColors is WindowsVistaColorTable)
							{
								if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed)
									appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
								else if (phaseInfo.DrawAsActive)
									appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;
							}

							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
						}
					}
					break;
				// ToolOwner picks the text color from the pressed and active state. Under the
				// WindowsVista form style it always uses ToolForecolor. For example, an active,
				// pressed button under OfficeXP gets ToolHighlightPressedForecolor.
				case AppearanceResolutionPhase.ToolOwner:
					if (msColors != null
						&& (requestedProps & AppearancePropFlags.ForeColor) != 0
						&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed && StyleResolved != UltraFormStyle.WindowsVista)
							appearance.ForeColor = msColors.ToolHighlightPressedForecolor;
						else if (phaseInfo.DrawAsActive && StyleResolved != UltraFormStyle.WindowsVista)
							appearance.ForeColor = msColors.ToolHighlightForecolor;
						else
							appearance.ForeColor = msColors.ToolForecolor;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					// The background properties below are reset without checking
					// HasPropertyBeenSet. Whenever they are requested, the tool-owner layer
					// resolves to a transparent background with no gradient, hatch or images.
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
							appearance.BackColor = Color.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BackHatchStyle) != 0)
					{
						appearance.BackHatchStyle = BackHatchStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
					}

					if ((requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = null;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
					}
					if ((requestedProps & AppearancePropFlags.ImageBackgroundDisabled) != 0)
					{
						appearance.ImageBackgroundDisabled = null;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageBackgroundDisabled;
					}
					break;
				// Final supplies the last fallbacks. Maximized MDI child buttons use form-level
				// colors. All other buttons use the Office2007ColorTable caption-button colors
				// when pressed or active, and Transparent otherwise.
				case AppearanceResolutionPhase.Final:
					if (phaseInfo.IsMaximizedMdiChild)
					{
						if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							// OfficeXP lightens the default back color. When a color table exists
							// the background is transparent. Otherwise the default back color is
							// used unchanged.
							if (this.StyleResolved == UltraFormStyle.OfficeXP)
								appearance.BackColor = LightenColor(this.DefaultBackColor);
							else if (this.MSColors != null)
								appearance.BackColor = Color.Transparent;
							else
								appearance.BackColor = this.DefaultBackColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}
					else if (((long)requestedProps & (long)AppearancePropFlags.BackColor) > 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						// Pressed is checked before active, so a button that is both pressed and
						// hot gets the pressed colors. BackColor takes the dark end of the pair,
						// and BackColor2 below takes the light end.
						if (phaseInfo.DrawAsPressed)
							appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
						else if (phaseInfo.DrawAsActive)
							appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
						else
							appearance.BackColor = Color.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if (((long)requestedProps & (long)AppearancePropFlags.BackColor2) > 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						if (phaseInfo.DrawAsPressed)
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
						else if (phaseInfo.DrawAsActive)
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
						else
							appearance.BackColor2 = Color.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					// The text color defaults to the manager's DefaultForeColor for every button
					// that reaches this point.
					if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = this.DefaultForeColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					// The border for a maximized MDI child comes from the color table when one
					// exists, and otherwise from DefaultForeColor.
					if (phaseInfo.IsMaximizedMdiChild)
					{
						if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							if (msColors != null)
								appearance.BorderColor = msColors.ToolBorder;
							else
								appearance.BorderColor = DefaultForeColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else if (((long)requestedProps & (long)AppearancePropFlags.BorderColor) > 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						if (phaseInfo.DrawAsPressed)
							appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
						else if (phaseInfo.DrawAsActive)
							appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
						else
							appearance.BorderColor = Color.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}
					if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
					}
					if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
					}
					if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
					{
						appearance.TextHAlign = HAlign.Center;
						requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
					}
					if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
					{
						appearance.TextVAlign = VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
					}

					// The glass gradient is used only while the button is pressed or active, which
					// pairs it with the state colors chosen above. An idle button gets no
					// gradient.
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						if (phaseInfo.DrawAsPressed || phaseInfo.DrawAsActive)
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
						else
							appearance.BackGradientStyle = GradientStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					if (((long)requestedProps & (long)AppearancePropFlags.BorderColor2) > 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						if (phaseInfo.DrawAsPressed)
							appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
						else if (phaseInfo.DrawAsActive)
							appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
						else
							appearance.BorderColor2 = Color.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
					}
					if (((long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase) > 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
					{
						if (phaseInfo.DrawAsPressed)
							appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
						else if (phaseInfo.DrawAsActive)
							appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
						else
							appearance.BorderColor3DBase = Color.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
					}
					// As in the earlier Final branches, ThemedElementAlpha is forced to
					// Transparent whenever it is requested. The XOR clears the bit because the
					// test guarantees it is set.
					if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
					}

                    // These bits are cleared without assigning any values, so the caller's flags
                    // stop requesting the right-to-left setting and the Use…Appearance options for
                    // caption buttons.
                    requestedProps &= ~(AppearancePropFlags.RightToLeft | 
                        AppearancePropFlags.UseTabAppearance | 
                        AppearancePropFlags.UseGroupAppearance |
                        AppearancePropFlags.UseHeaderAppearance | 
                        AppearancePropFlags.UseRowCellAppearance | 
                        AppearancePropFlags.UseCaptionAppearance |
                        AppearancePropFlags.UseGroupByBoxAppearance | 
                        AppearancePropFlags.UseFilterOperatorAppearance | 
                        AppearancePropFlags.UseFileAppearance);
					break;
			}
		}
		#endregion //ResolveFormLayout Methods

		#region SetNonManagedActiveMdiChildForm

		/// <summary>
		/// Stores the given form as the tracked MDI child and keeps exactly one Layout and one
		/// Closed subscription on it. Passing null unsubscribes from the previous form and clears
		/// the field.
		/// </summary>
		private void SetNonManagedActiveMdiChildForm(Form childForm)
		{
			// HookActiveMdiChildEvents runs before the equality check, so it is called even when
			// the same form is passed again.
			this.HookActiveMdiChildEvents(childForm);
			// Returning early for the same form prevents a second subscription, which would make
			// OnFormLayout and OnMdiChildFormClosed run twice per event.
			if (childForm == this.nonManagedActiveMdiChildForm)
				return;

			// The handlers are removed from the old form before the field changes. Otherwise that
			// form would keep calling into this manager after it is no longer tracked. Removing a
			// newly created delegate works because delegates compare equal when their target and
			// method match.
			if (this.nonManagedActiveMdiChildForm != null)
			{
				this.nonManagedActiveMdiChildForm.Layout -= new LayoutEventHandler(OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed -= new EventHandler(OnMdiChildFormClosed);
			}

			this.nonManagedActiveMdiChildForm = childForm;

			// Subscriptions are added only for a non-null form, and they refer to the value just
			// stored in the field.
			if (this.nonManagedActiveMdiChildForm != null)
			{
				this.nonManagedActiveMdiChildForm.Layout += new LayoutEventHandler(OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed += new EventHandler(OnMdiChildFormClosed);
			}
		}
		#endregion // SetNonManagedActiveMdiChildForm
	}

	#endregion // UltraFormManager Class

} // namespace Infragistics.Win.UltraWinForm
