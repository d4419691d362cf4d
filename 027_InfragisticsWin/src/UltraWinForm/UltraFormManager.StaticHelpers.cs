/*
 * Supplies the form manager's helper properties, static lookups and style-dependent values. Most
 * appearance values (border width, color table, caption button bitmaps, gradient blend, tooltip
 * look, glow borders) branch on StyleResolved, which is read from FormStyleSettings. A form's
 * manager is found by scanning the form's direct child controls for an UltraFormDockArea whose
 * FormManager points back to that form, and CanControlBeForm uses that lookup to refuse a form
 * that already has a manager. Tooltips follow a fixed cycle: the ToolTip getter creates the
 * instance on demand, InitializeToolTip styles it, DisplayToolTipHelper shows it, and HideToolTip
 * detaches and disposes it so the next access builds a new one. The refresh paths reset the cached
 * resolved style before they redraw elements or raise events, so later reads see the current
 * style.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// A component that displays custom MDI and non-MDI forms.
    /// </summary>
	public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Properties

		#region Private/Internal Properties

		/// <summary>
		/// Returns the extra border thickness, in pixels, that a rounded form draws for the given
		/// window state.
		/// </summary>
		private int GetRoundedFormBorderWidth(System.Windows.Forms.FormWindowState windowState)
		{
			// The checks run in order and the first match wins, so a form with a glass area gets 0
			// even under Office2013. Office2013 gets 1 unless maximized, and other rounded forms
			// take the themed frame border width.
			if (this.formStyleSettings.HasGlassArea)
				return 0;
			if (this.StyleResolved == UltraFormStyle.Office2013 && windowState != FormWindowState.Maximized)
				return 1;
			if (this.IsFormRounded)
				return XPThemes.FrameBorderSize.Width;
			return 0;
		}

		/// <summary>
		/// Returns true in the toolbar images should include space for the drop shadow.
		/// </summary>
		internal bool ShouldToolImagesReserveShadowSpace
		{
			get
			{
				return this.StyleResolved == UltraFormStyle.OfficeXP;
			}
		}



		internal bool ShowToolTipsResolved
		{
			get
			{
				// Always false in design mode, whatever ShowToolTips holds, so
				// DisplayToolTipHelper shows nothing on the design surface.
				return this.ShowToolTips && !IsDesignMode;
			}
		}



		/// <summary>
		/// Returns the resolved FormStyle (Internal)
		/// </summary>
		internal UltraFormStyle StyleResolved
		{
			get
			{
				// Reads FormStyleSettings, not the field, so the settings object exists before its
				// resolved style is asked for.
				return this.FormStyleSettings.StyleResolved;
			}
		}


		/// <summary>
		/// Returns the object that is responsible for displaying pop-up Tool Tips. (Internal)
		/// </summary>
		internal ToolTip ToolTip
		{
			get
			{
				// Created on first access. HideToolTip sets the field back to null, so the next
				// read after a hide creates a new instance bound to the current Form and
				// ComponentRole.
				if (null == this.toolTip)
					this.toolTip = new ToolTip(this.Form, this.ComponentRole);

				return this.toolTip;
			}
		}


		/// <summary>
		/// Returns a Blend object the specifies how a linear gradient fills in the different curve ranges between the 
		/// end color points.
		/// </summary>
		internal System.Drawing.Drawing2D.Blend GradientBlend
		{
			get
			{
				// only used with this UI style.
				//
				if (UltraFormStyle.VisualStudio2005 == this.StyleResolved && ThemesActive)
				{
					// The blend is built once and cached. It is still returned only while the
					// style is VisualStudio2005 and themes are active; in every other case callers
					// get null, even when a cached blend exists.
					if (null == this.gradientBlend)
					{
						this.gradientBlend = new System.Drawing.Drawing2D.Blend();
						// Positions and factors pair up by index: at half the gradient length the
						// color has moved 10% of the way to the end color, 35% at 0.6, and 100%
						// from 0.95 onward, so most of the change happens late in the fill.
						float[] factors = { 0f, 0.1f, 0.35f, 1f, 1f };
						float[] positions = { 0f, 0.5f, 0.6f, 0.95f, 1f };
						this.gradientBlend.Factors = factors;
						this.gradientBlend.Positions = positions;
					}

					return this.gradientBlend;
				}
				else
					return null;

			}

		}


		/// <summary>
		/// Returns MicrosoftColorTable for the current UI style in use. (Internal)
		/// </summary>
		internal MicrosoftColorTable MSColors
		{
			get
			{
				UltraFormStyle style = this.StyleResolved;
				
				// An MDI child whose parent manager is set takes its color table from that parent,
				// whatever its own style resolves to, so children paint with the parent's colors.
				// Styles not listed below, such as Office2000, get null.
				if ( this.MdiParentManagerInternal != null )
					return this.MdiParentManagerInternal.MSColors;
				else if (style == UltraFormStyle.Office2003)
				    return Office2003ColorTable.Colors;
                else if (style == UltraFormStyle.VisualStudio2005)
					return VisualStudio2005ColorTable.Colors;
                else if (style == UltraFormStyle.Office2007)
                    return Office2007ColorTable.Colors;
                else if (style == UltraFormStyle.WindowsVista)
                    return WindowsVistaColorTable.Colors;
                else if ( style == UltraFormStyle.ScenicRibbon )
                    return ScenicRibbonColorTable.Colors;
                else if ( style == UltraFormStyle.Office2010 )
                    return Office2010ColorTable.Colors;
                else if ( style == UltraFormStyle.Office2013 )
                    return Office2013ColorTable.Colors;
				else
					return null;
			}
		}



		/// <summary>
		/// Returns true if Windows desktop visual styles are enabled and the Form has its UseOsThemes property set to true.
		/// </summary>
		internal bool ThemesActive
		{
			get
			{
				// All four conditions must hold: the manager's own UseOsThemes setting, OS support
				// for themes, an active theme, and themed application controls. Any one of them
				// being false turns theming off.
				return this.UseOsThemesResolved &&
					XPThemes.ThemesSupported &&
					XPThemes.IsThemeActive &&
					XPThemes.AppControlsThemeThemed;
			}
		}

		internal Image ControlBoxImage
		{
			get
			{
				// VerifyControlBoxImage runs before the field is read, so the getter returns
				// whatever image that method leaves in controlBoxImage.
				this.VerifyControlBoxImage();
				return this.controlBoxImage;
			}
		}

		internal Image MdiChildControlBoxImage
		{
			get
			{
                return this.mdiChildControlBoxImage;
            }
		}


				/// <summary>
		/// Returns the height of the MDI Child's menu bar (caption area).
		/// </summary>
		internal int MdiChildMenuBarHeight
		{
			get
			{
				// Office2000 gives a 14-pixel caption area for MDI children; every other style
				// gives 16.
				bool classicResolved = StyleResolved == UltraFormStyle.Office2000;

				// classic look is 14 pixels tall, other looks are 16.
				int result = classicResolved ? 14 : 16;

				return result;
			}
		}

		internal System.Collections.Generic.Dictionary<SystemButtonId, bool> SuppressGlowDictionary
		{
			get
			{
				// Created on first access, so callers can write entries without a null check.
				if (this.suppressGlowDictionary == null)
					this.suppressGlowDictionary = new System.Collections.Generic.Dictionary<SystemButtonId, bool>();

				return this.suppressGlowDictionary;
			}
		}

		/// <summary>
		/// True when it is okay to query Form properties that could invoke code.
		/// </summary>
		internal bool CanInitializeRoundedForm
		{
			get
			{
				// Outside initialization the answer is always true. During initialization it is
				// true only when no designer is loading and the Form exists with its handle
				// already created.
				if ( false == Initializing )
					return true;

				if ( DesignerHost != null && true == DesignerHost.Loading )
					return false;

				if ( this.Form == null || false == Form.IsHandleCreated )
					return false;

				return true;
			}
		}

		/// <summary>
		/// True when the Form is being edited in the designer.
		/// Returns False if the Form is not hosted.
		/// </summary>
		internal bool IsFormBeingDesigned
		{
			get
			{
				// A form without a site is treated as not being designed, even when the manager
				// itself is in design mode.
				if ( this.Form == null )
					return false;

				ISite siteForm = this.Form.Site;
				if ( siteForm == null )
					return false;

				return siteForm.DesignMode;
			}
		}

        #endregion //Private/Internal Properties

		#region MdiParentHandle

		private nint MdiParentHandle
		{
			get
			{
				// Gives the handle of the MDI parent subclasser when that object is a
				// NativeWindow, and IntPtr.Zero when it is null or of any other type.
				NativeWindow win = this.mdiParentSubClasser as NativeWindow;

				if ( win != null )
					return win.Handle;

				return IntPtr.Zero;
			}
		}
                
		#endregion // MdiParentHandle

		#region On tabbed mdi manager enabled/disabled

		private void OnTabbedMdiManagerEnabledChanging(object sender, EventArgs e)
		{
		}

		private void OnTabbedMdiManagerEnabledChanged(object sender, EventArgs e)
		{
			// Only events raised by an ITabbedMdiManager are handled. The caption area height
			// depends on whether tabbed MDI is on, so the cached metric is dirtied, then the
			// region is rebuilt and the elements are invalidated.
			Infragistics.Win.UltraWinTabs.ITabbedMdiManager manager = sender as Infragistics.Win.UltraWinTabs.ITabbedMdiManager;

			if ( null == manager )
				return;
			
            Form form;

			if ( ( form = Form) == null )
				return;
			else
			{
				// An MDI child without a parent manager refreshes itself. Children whose parent
				// manager is set are left to the container branch, which runs for the parent's
				// form.
				if ( form.IsMdiChild && this.mdiParentManager == null )
				{
					if ( null != this.formStyleSettings )
					{
						this.formStyleSettings.Metrics.Dirty( FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight );
					}
					this.UpdateFormRegion();
					this.DirtyAllElements();
				}
				else if( form.IsMdiContainer )
				{
					// For an MDI container, each child form that has its own manager gets the same
					// refresh: caption height metric dirtied, region updated, elements dirtied.
					// Children without a manager are skipped.
					Form[] mdiChildren = form.MdiChildren;
					for ( int i = 0; i < mdiChildren.Length; i++ )
					{
						if ( FromForm( mdiChildren[i] ) is UltraFormManager ufm )
						{
							if ( null != ufm.formStyleSettings )
							{
								ufm.formStyleSettings.Metrics.Dirty( FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight );
							}
							ufm.UpdateFormRegion();
							ufm.DirtyAllElements();
						}
                    }
                }
            }
        }

        #endregion // On tabbed mdi manager enabled/disabled

        #region PreventMdiParentPaintProcessing

        private bool PreventMdiParentPaintProcessing
		{
			get
			{
				// True while a redraw is pending, an MDI child is being activated, or a system
				// command is being processed. Parent paint handling is suppressed until all three
				// flags are clear.
				if ( this.setRedrawPending ||
					 this.isInMdiChildActivate ||
					 this.processingSysCommand )
				{
					return true;
				}

				return false;
			}
		}
                
#endregion // PreventMdiParentPaintProcessing

		#endregion // Properties

		#region Static Methods

		#region GetIToolbarsManagerFromForm

		/// <summary>
		/// Returns a reference to the UltraToolbarsManager that is docked in the specified Form
		/// </summary>
		/// <param name="form"></param>
		/// <returns></returns>
		public static Infragistics.Win.UltraWinToolbars.IToolbarsManager GetIToolbarsManagerFromForm(Form form)
		{
			if (null == form)
				return null;

			// Form.Container is null when the form is not sited in a container, for example when
			// it is built in code without one. In that case no manager can be found and null is
			// returned.
			IContainer container = form.Container;
			if (null == form.Container)
				return null;

			foreach (IComponent component in container.Components)
			{
                // Returns the first toolbars manager in the container whose DockWithinContainer is
                // this exact form. A manager docked in another form of the same container is
                // skipped.
                if (component is Infragistics.Win.UltraWinToolbars.IToolbarsManager manager && manager.DockWithinContainer == form)
                {
                    return manager;
                }
            }

			return null;
		}

		#endregion // GetIToolbarsManagerFromForm

		#region FromContainer
		public static UltraFormManager FromContainer(System.Windows.Forms.Control container)
		{
			// Let's check if any controls are there, so we don't try to iterate over a null collection.
			if (container != null && container.Controls.Count > 0)
			{
				UltraFormDockArea dockArea = null;
				// Only direct child controls are checked. The dock area must be bound to a manager
				// whose Form is this container, so a dock area moved from another form does not
				// match.
				foreach (Control control in container.Controls)
				{
					dockArea = control as UltraFormDockArea;

					if (dockArea != null && dockArea.FormManager != null && dockArea.FormManager.Form == container)
						return dockArea.FormManager;
				}
			}

			return null;
		}
		#endregion // FromContainer

		#region FromForm
		public static UltraFormManager FromForm(System.Windows.Forms.Form form)
		{
			// A thin alias of FromContainer; a null form returns null.
			return FromContainer( form );
		}
		#endregion // FromForm

		#region CanControlBeForm
		internal static bool CanControlBeForm( object controlCandidate, bool allowNullControl )
		{
			// Null is accepted or rejected as the caller chooses through allowNullControl.
			if ( controlCandidate == null )
				return allowNullControl;

			if ( false == ( controlCandidate is System.Windows.Forms.Form ) )
				return false;

			if ( ! ( controlCandidate is System.Windows.Forms.IContainerControl )
				&& ! ( controlCandidate is System.Windows.Forms.ScrollableControl ) )
				return false;
			
			// A form that already has a manager attached through a dock area is rejected, so two
			// managers cannot share one form.
			if ( FromContainer( controlCandidate as Control ) != null )
				return false;

			return true;
		}
		#endregion // CanControlBeForm

		#region CreateRoundedRegion

		internal static Region CreateRoundedRegion(Rectangle rect, Corners corners, bool fileMenuButtonVisible)
		{
			Region region;
			// When the file menu button is visible and only the top-left corner is rounded, the
			// plain rectangle is used as the base. The ellipse cut below then does the top-left
			// rounding alone, instead of a four-pixel rounded corner plus the cut.
			if (fileMenuButtonVisible && corners == Corners.TopLeft)
			{
				region = new Region(rect);
			}
			else
			{
				region = DrawUtility.CreateBorderRegion(rect, 
				UIElementBorderStyle.Rounded4Thick, 
				corners);
			}

			// This runs whenever TopLeft is among the corners, including combined corner flags.
			// The corner is reshaped to follow the round file menu button instead of the standard
			// rounding.
			if (fileMenuButtonVisible && (corners & Corners.TopLeft) == Corners.TopLeft)
			{
				// Adjusted the rounded display for the file menu.
				// Calculation based on width of icon
				int buttonSize = Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetrics.ApplicationMenuButtonSize.Width;
				// Adjusted the height of the filemenu button so it doesn't overlap with the 
				// title bar.
				// 
                int adjustment = buttonSize / 2 - 4;
				// We are only rounding off the top left corner. Needs to be adjusted to prevent the file
				// menu button from getting cut off.
				using (GraphicsPath pathFileMenu = new GraphicsPath())
				{
					// Example: a button width of 40 gives an adjustment of 16. The mask is then a
					// 40x40 circle at the top-left, plus the rectangle moved 16 pixels right, plus
					// the rectangle moved 16 pixels down. Only the 16x16 corner square outside the
					// circle is cut away.
					pathFileMenu.AddEllipse(rect.Left, rect.Top, buttonSize, buttonSize);
	
					using (Region regionFileMenu = new Region(pathFileMenu))
					{
						regionFileMenu.Union(new Rectangle(
							rect.Left + adjustment, 
							rect.Top,
							rect.Width,
							rect.Height));

						regionFileMenu.Union(new Rectangle(
							rect.Left,
							rect.Top + adjustment,
							rect.Width,
							rect.Height));

						// The shifted rectangles reach past rect on the right and bottom, but
						// intersecting with region clips them back to the original bounds. The
						// temporary path and region are disposed here, while the returned region
						// belongs to the caller.
						region.Intersect(regionFileMenu);
					}
				}
			}

			return region;
		}

		#endregion // CreateRoundedRegion

		#region DarkenColor

		internal static Color DarkenColor(Color color)
		{
			return DarkenColor(color, 5);
		}

		internal static Color DarkenColor(Color color, int amount)
		{
			// Each RGB channel drops by amount and stops at 0, and alpha is kept. For example,
			// (10, 200, 3) darkened by 5 gives (5, 195, 0).
			return Color.FromArgb(color.A, Math.Max(color.R - amount, 0), Math.Max(color.G - amount, 0), Math.Max(color.B - amount, 0));
		}

		#endregion // DarkenColor

		#region LightenColor

		internal static Color LightenColor(Color color)
		{
			return LightenColor(color, 5);
		}

		internal static Color LightenColor(Color color, int amount)
		{
			// Each RGB channel rises by amount and stops at 255, and alpha is kept. For example,
			// (253, 100, 0) lightened by 5 gives (255, 105, 5).
			return Color.FromArgb(color.A, Math.Min(color.R + amount, 255), Math.Min(color.G + amount, 255), Math.Min(color.B + amount, 255));
		}

		#endregion // LightenColor

		#region DirtyAllElements
		internal void DirtyAllElements()
		{
			// The cached resolved style is cleared first, so the child elements dirtied next
			// resolve their appearance against the current style.
			this.FormStyleSettings.ResetCachedResolvedStyle();

			this.DirtyChildElements();
		}
		#endregion // DirtyAllElements

		#region DisplayToolTip
		internal void DisplayToolTip(string toolTipText)
		{
			this.DisplayToolTipHelper(toolTipText, null, null, null, false);
		}


		internal void DisplayToolTipHelper(string toolTipText, string toolTipTitle,
			string toolTipTextFormatted, string shortCutString, bool suppressShortcuts)
		{
			Rectangle exclusionRect = Rectangle.Empty;
			// The tip is placed 20 pixels below the current cursor position, with no exclusion
			// rectangle.
			Point p = Cursor.Position;
			p.Offset(0, 20);
			this.DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, 
				shortCutString, suppressShortcuts, exclusionRect, p);
		}


		/// <summary>
		/// Displays toolTipText and toolTipTitle at point.
		/// </summary>
		internal void DisplayToolTipHelper(
			string toolTipText, 
			string toolTipTitle,
			string toolTipTextFormatted, 
			string shortCutString, 
			bool suppressShortcuts,
			Rectangle exclusionRect, 
			Point point)
		{
			if ( IsDesignMode )
				return;

			if (IsDisposed)
				return;

			// disable this api unless the flag is set in UltraFormManager
			//
			if ( !ShowToolTipsResolved )
				return;

			string strippedText = toolTipText;


			// Nothing is shown when both the text and the title are null or empty. A title alone
			// is enough to show a tip.
			if ((null == strippedText || strippedText.Length == 0) && (null == toolTipTitle || toolTipTitle.Length == 0))
				return;

			this.InitializeToolTip( strippedText, toolTipTitle );
			
			// An empty exclusion rectangle selects the overload that passes Rectangle.Empty.
			// Otherwise the caller's rectangle goes to the overload that takes it.
			if ( exclusionRect.IsEmpty )
				ToolTip.Show( point, 0, true, true, true, Rectangle.Empty, false, false, false );
			else
				ToolTip.Show( point, 0, true, true, true, exclusionRect, true, true );
		}

		#endregion // DisplayToolTip

		#region HideToolTip
		internal void HideToolTip()
		{
			if (null != this.toolTip)
			{
				// The field is cleared before Hide runs, so any ToolTip access during or after
				// hiding creates a new instance instead of reusing the one being torn down.
				ToolTip tempToolTip = this.toolTip;
				
				this.toolTip = null;

                tempToolTip.Hide();

                // Disposal is queued with BeginInvoke when the form is alive with a handle, so it
                // runs after the current message finishes. BeginInvoke needs a handle, so without
                // one, or while the form is disposing, the tip is disposed at once.
                if (this.Form == null || this.Form.Disposing || !this.Form.IsHandleCreated)
                    UltraFormManager.DisposeToolTipHelper(tempToolTip);
                else
                    this.Form.BeginInvoke(
                        new UltraFormManager.DisposeToolTipDelegate(UltraFormManager.DisposeToolTipHelper), 
                        tempToolTip);
			}
		}
		#endregion // HideToolTip

		#region InitializeToolTip
		internal void InitializeToolTip(string toolTipText, string toolTipTitle)
		{
			// Single-word text gets a right margin of 1, as does null or empty text. For example,
			// "Save" gets 1, while "Save file" or "Save " gets 5 when ClearType is on and 0
			// otherwise.
			string trimmedString = toolTipText == null ? string.Empty : toolTipText.Trim();

			// there are BIG problems using 'right margin'. use it only when the tip is a single string
			//
			if ( trimmedString.IndexOf(" ") < 0 && ( toolTipText == null || false == toolTipText.EndsWith(" ") ) )
                this.ToolTip.RightMargin = 1;
			else if ( UltraFormManager.IsClearTypeEnabled() )
                this.ToolTip.RightMargin = 5;
			else
				this.ToolTip.RightMargin = 0;



			switch( this.StyleResolved )
			{
                // Office2013 sets only the display style, so BorderStyle keeps whatever value the
                // tooltip had before.
                case UltraFormStyle.Office2013:
                    this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2013;
                    break;
				case UltraFormStyle.Office2007:
                case UltraFormStyle.WindowsVista:
                case UltraFormStyle.ScenicRibbon:
                case UltraFormStyle.Office2010:
					this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2007;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.Default;
					break;
				default:
					this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
					this.ToolTip.BorderStyle = ToolTipBorderStyle.Raised;
					break;
			}

			this.ToolTip.ToolTipTitle = toolTipTitle;
			this.ToolTip.ToolTipText = toolTipText;
			this.ToolTip.ToolTipTextStyle = ToolTipTextStyle.Raw;

			// Both delays are set to zero on every call, along with Raw text style and the system
			// menu font.
			this.ToolTip.InitialDelay = 0;
			this.ToolTip.AutoPopDelay = 0;
			// Support the system menu font.
			// 
			this.ToolTip.Font = SystemFonts.MenuFont;

			// Any exception from assigning the owner is ignored, so the tip can still be shown
			// without an owner.
			try
			{
				this.ToolTip.Owner = this.Form;
			}
			catch
			{
			}
		}

		#endregion // InitializeToolTip

		#region IsClearTypeEnabled

		internal static bool IsClearTypeEnabled()
		{
			// SystemInformation.FontSmoothingType could throw an exception if 
			// you are not running on XP. Attach a try-catch around the call
			// for this property and if PlatformNotSupported is thrown then
			// return false.
			//
			try
			{
				// A smoothing type of exactly 2 counts as enabled. NotSupportedException gives
				// false; any other exception still reaches the caller.
				return SystemInformation.FontSmoothingType == 2;
			}
			catch (NotSupportedException)
			{
				return false;
			}
		}

		#endregion // IsClearTypeEnabled

		#region RefreshEnteredElementsOnDockAreas
		/// <summary>
		/// Go through the UltraFormDockAreas and make sure the the LastElementEntered is still valid.
        /// </summary>
		internal void RefreshEnteredElementsOnDockAreas()
		{
			// Each dock area's last entered element is checked again. A null array is skipped;
			// each entry is passed on without a null check.
			UltraFormDockArea[] areas = this.GetDockAreas();
			if (null != areas)
				for (int i = 0; i < areas.Length; i++)
					FormManagerUtilities.RefreshLastElementEntered(areas[i]);
		}
		#endregion // RefreshEnteredElementsOnDockAreas

		#region Helper methods

		internal static Form FindFormHelper( Control controlOnForm )
		{
			if ( null == controlOnForm )
				return null;

			// A Form is returned as it is, without walking the parent chain.
			if ( controlOnForm is Form )
				return controlOnForm as Form;

			// Put in an assert which will allow us to call Control.FindForm.
			//
			try
			{
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				// The UI permission is asserted only when asserting is allowed, before calling
				// FindForm. Any exception from either step gives null instead of being thrown.
				if ( Infragistics.Win.Utilities.CanAssert )
					perm.Assert( );
				return controlOnForm.FindForm();
			}
			catch ( Exception )
			{ return null; }
		}
		#endregion //Helper methods
		#endregion // Static Methods

		#region Methods

#region Private/Internal Methods

		#region DockAreaInitialized
		internal void DockAreaInitialized(UltraFormDockArea dockArea)
		{
			// The dockAreas array is indexed by the DockedPosition value cast to int. A later dock
			// area at the same position replaces the earlier one, and a None position is never
			// stored.
			if ( dockArea.DockedPosition != DockedPosition.None )
				this.dockAreas[(int)dockArea.DockedPosition] = dockArea;
		}
		#endregion // DockAreaInitialized

		#region FindContainer

		internal ContainerControl FindContainer()
		{
			// A Form derives from ContainerControl, so whenever Form is set it is returned here
			// directly.
			if ( this.Form is ContainerControl )
                return this.Form as ContainerControl;

			if ( null == form ) return null;

			if ( this.form != null ) return form;

			if ( this.IsDesignMode )
			{
				ContainerControl parentControl = null;
				System.ComponentModel.Design.IDesignerHost host = this.DesignerHost;
				for ( int i = 0; i < host.Container.Components.Count; i++ )
				{
					parentControl = host.Container.Components[i] as ContainerControl;
					if ( null != parentControl )
						break;
				}

				if ( null == parentControl )
					return parentControl;
			}

			try
			{
				// Attach assert. This will prevent the windows operations that are requested to be denied
				// by the AppDomain evidence but not by the local machine security policy.
				//
				System.Security.Permissions.UIPermission perm = null;
				perm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				if ( Infragistics.Win.Utilities.CanAssert )
					perm.Assert( );

				// Walks up the parent chain and returns the nearest ContainerControl that is not a
				// SplitContainer or ToolStripContainer. Exceptions from the assert or the walk are
				// swallowed and give null.
				for ( Control ctl = this.Form.Parent; ctl != null; ctl = ctl.Parent )
				{
					// Skip split containers and tool strip containers. Their panels and contents
					// don't expect to be focused.
					// 
					if ( ( ctl is ContainerControl ) 
						&& ! ( ctl is System.Windows.Forms.SplitContainer )
						&& ! ( ctl is System.Windows.Forms.ToolStripContainer ) )
						return ctl as ContainerControl;
				}
			}
			catch ( Exception )
			{
			}

			return null;
		}

		#endregion //FindContainer

        #region GetCaptionButtonImage

        internal Image GetCaptionButtonImage(SystemButtonId button, bool isMdiChild)
		{
			// Each button follows the same order: high contrast always uses the default bitmap;
			// Office2007 picks by color scheme and, for the first four buttons, by MDI child;
			// Office2010 and Office2013 have their own bitmaps; every other style uses the
			// default.
			switch (button)
			{
				case SystemButtonId.Close:
					if (Utilities.IsHighContrast == false)
					{
						switch(StyleResolved)
						{
                            case UltraFormStyle.Office2007:
                                // Only the Blue, Black and Silver schemes have Office2007 bitmaps.
                                // Any other resolved scheme breaks out of the switch and falls
                                // through to the default bitmap.
                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.CloseWindowMdi2007Blue : CachedBitmapIndex.CloseWindow2007Blue);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.CloseWindowMdi2007Black : CachedBitmapIndex.CloseWindow2007Black);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.CloseWindowMdi2007Silver : CachedBitmapIndex.CloseWindow2007Silver);
                                break;
                            case UltraFormStyle.Office2010:
                                return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow2010);
                            case UltraFormStyle.Office2013:
                                return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow2013);
                        }
					}

					return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow);

				case SystemButtonId.Restore:
					if (Utilities.IsHighContrast == false)
					{
						switch(StyleResolved)
						{
                            case UltraFormStyle.Office2007:
                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.RestoreWindowMdi2007Blue : CachedBitmapIndex.RestoreWindow2007Blue);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.RestoreWindowMdi2007Black : CachedBitmapIndex.RestoreWindow2007Black);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.RestoreWindowMdi2007Silver : CachedBitmapIndex.RestoreWindow2007Silver);
                                break;
                            case UltraFormStyle.Office2010:
                                return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow2010);
                            case UltraFormStyle.Office2013:
                                return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow2013);
                        }
					}

					return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow);

				case SystemButtonId.Minimize:
					if (Utilities.IsHighContrast == false)
					{
						switch(StyleResolved)
						{
                            case UltraFormStyle.Office2007:
                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.MinimizeWindowMdi2007Blue : CachedBitmapIndex.MinimizeWindow2007Blue);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.MinimizeWindowMdi2007Black : CachedBitmapIndex.MinimizeWindow2007Black);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.MinimizeWindowMdi2007Silver : CachedBitmapIndex.MinimizeWindow2007Silver);
                                break;
                            case UltraFormStyle.Office2010:
                                return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow2010);
                            case UltraFormStyle.Office2013:
                                return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow2013);
                        }
					}

					return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow);

				case SystemButtonId.Maximize:
					if (Utilities.IsHighContrast == false)
					{
						switch(StyleResolved)
						{
                            case UltraFormStyle.Office2007:
                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.MaximizeWindowMdi2007Blue : CachedBitmapIndex.MaximizeWindow2007Blue);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.MaximizeWindowMdi2007Black : CachedBitmapIndex.MaximizeWindow2007Black);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                                    return this.GetCachedBitmap(isMdiChild ?
                                        CachedBitmapIndex.MaximizeWindowMdi2007Silver : CachedBitmapIndex.MaximizeWindow2007Silver);
                                break;
                            case UltraFormStyle.Office2010:
                                return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow2010);
                            case UltraFormStyle.Office2013:
                                return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow2013);
                        }
					}

					return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow);

				// Context help has no MDI child variant, so isMdiChild has no effect for this
				// button.
				case SystemButtonId.ContextHelp:
					if (Utilities.IsHighContrast == false)
					{
						switch(StyleResolved)
						{
                            case UltraFormStyle.Office2007:
                                if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue )
                                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2007Blue);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2007Black);
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2007Silver);
                                break;
                            case UltraFormStyle.Office2010:
                                return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2010);
                            case UltraFormStyle.Office2013:
                                return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2013);
						}
					}

					return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp);
			}

			// Button ids not handled above return null, so callers must allow for no image.
			return null;
		}

        #endregion //GetCaptionButtonImage

        #region GetDockAreas
        internal UltraFormDockArea[] GetDockAreas()
		{
			// Returns the field itself rather than a copy, so callers see and share the same array
			// that DockAreaInitialized fills.
			return this.dockAreas;
		}
		#endregion // GetDockAreas

		#region GetValidDockArea
		internal UltraFormDockArea GetValidDockArea(DockedPosition dockedPosition)
		{
			UltraFormDockArea[] dockAreas = this.GetDockAreas();
			// The first non-null dock area whose DockedPosition matches is returned; empty slots
			// are skipped.
			foreach (UltraFormDockArea dockArea in dockAreas)
				if (null != dockArea && dockArea.DockedPosition == dockedPosition)
					return dockArea;

			return null;
		}
		#endregion // GetValidDockArea

        #region HasGlowBorders
        internal bool HasGlowBorders
        {
            get
            {
                // Glow borders are used only for Office2013 at run time; any other style, or
                // design mode, gives false.
                if (this.IsDesignMode)
                    return false;

                UltraFormStyle formStyle = this.StyleResolved;
                if (formStyle != UltraFormStyle.Office2013 )
                    return false;

                return true;
            }
        }
        #endregion HasGlowBorders

        #region HookGlowManager
        private void HookGlowManager()
        {
            // A glow manager bound to a different form is disposed first, so it never shadows a
            // form this manager no longer owns.
            if (this.glowManager != null && this.glowManager.FormToShadow != this.form)
            {
                this.glowManager.Dispose();
                this.glowManager = null;
            }

            // A new glow manager is created only when none remains after that check. It hides its
            // glow while the form is inactive.
            if (this.HasGlowBorders && this.form != null)
            {
                if (this.glowManager == null)
                {
                    this.glowManager = new FormGlowManager(this.form);
                    this.glowManager.HideOnNonActiveForm = true;
                }

                // Fixed and standard display styles are non-sizable, RoundedSizable is sizable,
                // and StandardWithRibbon leaves the choice at Default. Any other value keeps the
                // previous setting.
                switch (this.FormStyleSettings.FormDisplayStyleResolved)
                {
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixed:
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard:
                        this.glowManager.IsFormSizable = DefaultableBoolean.False;
                        break;
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable:
                        this.glowManager.IsFormSizable = DefaultableBoolean.True;
                        break;
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardWithRibbon:
                        this.glowManager.IsFormSizable = DefaultableBoolean.Default;
                        break;
                }
            }
            else
            {
                // When glow borders no longer apply or there is no form, the glow manager is
                // disposed and cleared, so the next call with glow enabled creates a new one.
                if (this.glowManager != null)
                {
                    this.glowManager.Dispose();
                    this.glowManager = null;
                }
            }
            
        }
        #endregion HookGlowManager

		#region InternalGetService
		internal object InternalGetService(Type service)
		{
			return this.GetService(service);
		}
		#endregion // InternalGetService

		#region InternalSetMdiParentManager
		internal void InternalSetMdiParentManager(UltraFormManager mdiParentManager)
		{
			// MSColors and OnTabbedMdiManagerEnabledChanged read this field, so setting it makes
			// this form use the parent's color table and be refreshed from the parent's side.
			this.mdiParentManager = mdiParentManager;
		}
		#endregion // InternalSetMdiParentManager

		#region IsDesignMode
		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}
		#endregion // IsDesignMode

		#region IsFormActiveInternal
		/// <summary>
		/// Returns whether the Form is active and raises the activation changed event when that state changed.
		/// </summary>
		internal bool IsFormActiveInternal
		{
			get
			{
				// Reading this property can raise the activation changed event. The event fires
				// only when the value differs from the one seen on the previous read, and the
				// stored value is updated before handlers run.
				bool isActive = this.IsFormActive;

				if ( isActive != this.lastIsFormActive )
				{
					this.lastIsFormActive = isActive;

					EventHandler eventHandler = (EventHandler)this.Events[EVENT_FORMACTIVATIONCHANGED];

					if ( eventHandler != null )
						eventHandler(this, EventArgs.Empty);
				}

				return isActive;
			}
		}
		#endregion // IsFormActiveInternal

        #region IsFormActive
        /// <summary>
		/// Returns true if the Form is visible, not minimized, and either IsActive or owns the focused window.
		/// </summary>
        protected virtual bool IsFormActive
        {
			get { return Utilities.IsFormOrOwnedFormActive(this.Form, null); }
		}
		#endregion // IsFormActive

		#region NotifyAccessibilityClients
		internal void NotifyAccessibilityFocusChange()
		{
			this.NotifyAccessibilityClients(AccessibleEvents.Focus);
		}

		internal void NotifyAccessibilityClients(AccessibleEvents eventID)
		{
			if ( this.dockAreas != null )
			{
				foreach(UltraFormDockArea area in this.dockAreas)
				{
					if ( null != area && area.DockedPosition != DockedPosition.None )
					{
					}
				}
			}
		}
		#endregion // NotifyAccessibilityClients

		#region RefreshStatusBar
		private void RefreshStatusBar()
		{
			if (this.IsDesignMode)
				return;

			if ( null == this.Form )
				return;

			bool sense = true;


			string caption = null;


			// Only direct children of the form are scanned. Each IStatusBar gets AutoSense from
			// sense and this manager as its ToolbarsManager; StatusText is written only when sense
			// is false.
			Control.ControlCollection list = this.Form.Controls;
			for (int i = 0; i < list.Count; ++i)
			{
				IStatusBar statusBar = list[i] as IStatusBar;

				if (statusBar != null)
				{
					statusBar.AutoSense = sense;

					if (sense == false)
					{
						statusBar.StatusText = caption;
					}

					statusBar.ToolbarsManager = this;
				}
			}
		}
		#endregion // RefreshStatusBar

		#region RefreshPreferredViewStyleOnSiblingComponents

		// Inform the components that are docked within our associated form
		// that they need to update themselves to the new value.
        //
		private void RefreshPreferredViewStyleOnSiblingComponents()
		{
			// Don't broadcast anything if we're not in the Initialized state.
            //
			if (!this.Initialized || this.Form == null || !this.Form.IsHandleCreated)
				return;


			// Set the style onto any StatusBars docked in our Form
			Control.ControlCollection components = this.Form.Controls;
			// Runs only after initialization and once the form's handle exists. Only status bars
			// that are direct children of the form are updated.
			for (int i = 0; i < components.Count; ++i)
			{
				IStatusBar statusBar = components[i] as IStatusBar;

				if (statusBar != null)
				{
					statusBar.ToolbarsManager = this;
				}
			}


			// The tabbed MDI manager is linked to this manager only for a form that is not itself
			// an MDI child.
			if ( this.Form != null && false == this.Form.IsMdiChild && ( this.IsTabbedMdi || this.tabbedMdiManager != null ) )
			{
				if ( this.tabbedMdiManager != null )
				{
					this.tabbedMdiManager.ToolbarsManager = this;
				}
			}
		}
		#endregion

		#region SetCurrentFormDisplayStyle
		private void SetCurrentFormDisplayStyle(Infragistics.Win.UltraWinToolbars.FormDisplayStyle newValue)
		{
			// Setting the same value does nothing, so no notifications or events are raised.
			if (newValue != this.currentFormDisplayStyle)
			{
				this.currentFormDisplayStyle = newValue;

				if (this.formStyleSettings != null)
				{
					this.formStyleSettings.OnCaptionContainerResized();
					this.formStyleSettings.OnFormCaptionChanged();
				}

				// The cached style is reset after the caption notifications and before the event,
				// so handlers of the display style change read the newly resolved style.
				this.FormStyleSettings.ResetCachedResolvedStyle();

				if (this.Events is EventHandlerList list)
				{
					EventHandler eventHandler = (EventHandler)list[EVENT_FORMDISPLAYSTYLECHANGED];
					
					if (eventHandler != null)
						eventHandler(this, EventArgs.Empty);
				}
			}
		}
		#endregion // SetCurrentFormDisplayStyle


		#region ShowSystemMenu

		internal void ShowSystemMenu( Form form, Rectangle exclusionRect )
		{
			// The menu opens at the bottom-left corner of the exclusion rectangle, in screen
			// coordinates.
			Point pt = new Point( exclusionRect.X, exclusionRect.Bottom);
			
			// When maximized, a point outside the working area is moved to the working area's left
			// edge, keeping the same bottom. For example, an X of -8 with the area starting at 0
			// becomes 0.
			if ( this.cachedFormWindowState == FormWindowState.Maximized )
			{
				Rectangle screenRect = Screen.GetWorkingArea( form );

				if ( false == screenRect.Contains( pt ) )
					pt = new Point( screenRect.X, exclusionRect.Bottom );
			}

			// on every style but Office 2000, align above with the system menu icon
            //
            if (this.StyleResolved != UltraFormStyle.Office2000)
			{
				// Every style except Office2000 lifts the point by one pixel and shrinks the
				// exclusion rectangle's height by one, which moves its bottom edge up one pixel.
				pt.Offset(0, -1);
				exclusionRect.Height -= 1;
			}

			this.ShowSystemMenu( pt, true, form, exclusionRect );
		} 
        #endregion // ShowSystemMenu

		#endregion //Private/Internal Methods

		#region Public Methods

		#region ShowSystemMenu

		
		internal void ShowSystemMenu( Point screenPoint, bool controlBox, Form form )
		{
			// Both overloads forward to the full overload, adding an empty exclusion rectangle and
			// then false for the last argument.
			this.ShowSystemMenu( screenPoint, controlBox, form, Rectangle.Empty );
		}

		internal void ShowSystemMenu( Point screenPoint, bool controlBox, Form form, Rectangle exclusionRect )
		{
			this.ShowSystemMenu( screenPoint, controlBox, form, exclusionRect, false );
		}
		#endregion // ShowSystemMenu

		#endregion // Public Methods

		#endregion // Methods
	}
}
