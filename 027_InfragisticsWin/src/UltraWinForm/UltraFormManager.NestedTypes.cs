/*
 * Declares types nested in UltraFormManager: enumerations numbering cached caption-button bitmaps,
 * appearance-resolution phases and mouse actions, two delegate signatures, and small holder types
 * for appearance and system-menu parameters. FormSubClasser gains helpers that read the form's
 * site to detect design mode and designer loading. It also compares the form's base type with the
 * one stored on the manager, and decides, by consuming pending counters, whether to report a size
 * fix. DockAreaAccessibleObject exposes a dock area to accessibility clients, placing the
 * form-style settings object ahead of the base children when the form area is visible.
 * LoadEventWatcher records whether Load fired on the manager's form or, lacking one, its
 * containing UserControl, until it is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.WelviLia;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// An InfragisticsManager component that enables the behavior of Ultra Forms in your application.
	/// </summary>
	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{

		#region CachedBitmapIndex

		/// <summary>
		/// Every member but NextIndex has an explicit value, and together they cover 0 through 44
		/// once each with no gaps. Declaration order does not follow numeric order: ContextHelp is
		/// 38 and ContextHelp2010 is 39, so a new entry must be numbered by checking the existing
		/// values, not its position.
		/// </summary>
		private enum CachedBitmapIndex
		{
			#region XP Elements
			CloseWindow = 0,
			RestoreWindow = 1,
			MinimizeWindow = 2,
			MaximizeWindow = 3,
			#endregion // XP Elements
			#region Aero 
			CloseWindow2007Blue = 4,
			MinimizeWindow2007Blue = 5,
			RestoreWindow2007Blue = 6,
			MinimizeWindowMdi2007Blue = 7,
			MaximizeWindow2007Blue = 8,
			MaximizeWindowMdi2007Blue = 9,
			RestoreWindowMdi2007Blue = 10,
			CloseWindowMdi2007Blue = 11,
			CloseWindow2007Black = 12,
			MinimizeWindow2007Black = 13,
			RestoreWindow2007Black = 14,
			MinimizeWindowMdi2007Black = 15,
			MaximizeWindow2007Black = 16,
			MaximizeWindowMdi2007Black = 17,
			RestoreWindowMdi2007Black = 18,
			CloseWindowMdi2007Black = 19,
			CloseWindow2007Silver = 20,
			MinimizeWindow2007Silver = 21,
			RestoreWindow2007Silver = 22,
			MinimizeWindowMdi2007Silver = 23,
			MaximizeWindow2007Silver = 24,
			MaximizeWindowMdi2007Silver = 25,
			RestoreWindowMdi2007Silver = 26,
			CloseWindowMdi2007Silver = 27,
			ContextHelp2007Blue = 28,
			ContextHelp2007Black = 29,
			ContextHelp2007Silver = 30,
			/// <summary>
			/// Numbered 38, after the first four Office 2010 values, even though it is declared
			/// among the 2007 entries.
			/// </summary>
			ContextHelp = 38,
			#endregion // #region Aero
			#region Aero Other
			MdiCaptionCloseButton = 31,
			MdiCaptionRestoreButton = 32,
			MdiCaptionMinimizeButton = 33,
			#endregion // #region Aero Other

			#region Office 2010
			CloseWindow2010 = 34,
			MinimizeWindow2010 = 35,
			RestoreWindow2010 = 36,
			MaximizeWindow2010 = 37,
			ContextHelp2010 = 39,

			#endregion //Office 2010

			#region Office 2013
			CloseWindow2013 = 40,
			MinimizeWindow2013 = 41,
			RestoreWindow2013 = 42,
			MaximizeWindow2013 = 43,
			ContextHelp2013 = 44,
			#endregion //Office 2013
			/// <summary>
			/// Takes no explicit value, so it becomes 45, one past ContextHelp2013. It stays one
			/// past the highest entry only while new entries are numbered below it or it is kept
			/// after them with the next free number.
			/// </summary>
			NextIndex
		}

		#endregion // CachedBitmapIndex

		#region AppearanceResolutionPhase

		/// <summary>
		/// Values run 0 to 5 in declared order. ResolveAppearancePhaseInfo starts every instance at
		/// Initial and moves it only through SetPhase.
		/// </summary>
		internal enum AppearanceResolutionPhase
		{
			Initial = 0,
			HotTrack = 1,
			Pressed = 2,
			Tool = 3,
			ToolOwner = 4,
			Final = 5,
		}

		#endregion // AppearanceResolutionPhase

		#region MouseAction

		internal enum MouseAction
		{
			MouseDown = 0,
			MouseUp = 1,
			MouseMove = 2,
			MouseDoubleClick = 3,
		}

		#endregion // MouseAction

		#region Delegates

		/// <summary>
		/// Delegate types matching a method that takes a ToolTip and one that takes an initializing
		/// flag, so those methods can be wrapped and passed as delegates.
		/// </summary>
		private delegate void DisposeToolTipDelegate(ToolTip toolTip);

		private delegate void SynchronizeFormDisplayStyleDelegate(bool initializing);

		#endregion // Delegates

        #region NativeWindow
		private partial class FormSubClasser : NativeWindow
		{
			#region Private Methods

            #region BeingDesigned

            /// <summary>
            /// Returns null when the form has no site; otherwise the cast passes a null service
            /// result through unchanged, so callers must still check for null.
            /// </summary>
            private System.ComponentModel.Design.IDesignerHost DesignerHost
            {
                get
                {
                    System.ComponentModel.ISite site = this.form.Site;

                    if (site == null)
                        return null;

                    return (System.ComponentModel.Design.IDesignerHost)site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
                }
            }

            /// <summary>
            /// Indicates whether the form is in design mode.
            /// </summary>
            private bool DesignMode
            {
                get
                {
                    System.ComponentModel.ISite site = this.form.Site;

                    // With no site the form is never treated as in design mode; the site's
                    // DesignMode flag is only read when a site exists.
                    return null != site && site.DesignMode;
                }
            }

            #endregion //BeingDesigned

            /// <summary>
            /// In design mode the form's own runtime type is returned. Otherwise its immediate base
            /// type is returned, so for a running instance of MyForm deriving from BaseForm the
            /// result is BaseForm.
            /// </summary>
            private Type FormBaseType
            {
                get
                {
					System.ComponentModel.ISite site = this.form.Site;
					Type retValue = this.form.GetType();

					if ( site != null && site.DesignMode )
						return retValue;

					return retValue.BaseType;
                }
            }

			private bool FormHasMenu
			{
				get
				{
					// A form that is not top level, such as one hosted inside another control, is
					// reported as having no menu without asking ContextMenuManager.
					if (this.form.TopLevel == false)
						return false;

					// Use the ContextMenuManager class for checking for the main menu for enhanced
					// interoperability.
					// 
					return ContextMenuManager.HasWindowsFormsMainMenu( this.form );
				}
			}

			private bool IsDesignerLoading
			{
				get
				{
                    System.ComponentModel.Design.IDesignerHost designerHost = this.DesignerHost;
                    // False when there is no site or no designer host, so outside a designer this
                    // never reports loading.
                    return null != designerHost && designerHost.Loading;
				}
			}

			private bool IsManagerDefinedOnBaseForm
			{
				get
				{
					// True whenever the type recorded on the manager differs from FormBaseType.
					// For example, if the manager stored BaseForm but the running form's base type
					// is MyForm, this returns true.
					return this.formManager.formBaseType != this.FormBaseType;
				}
			}

			#endregion //Private Methods

			#region Public Properties
			
			/// <summary>
			/// Indicates whether we should fix the form size in the next window pos changing.
			/// </summary>
			public bool ShouldFixSizeOnNextWindowPosChanging
			{
				// Reading this property changes state: each true result consumes one pending
				// count, so it must be read once per position change and not for inspection.
				get
				{
					// The size-correction counter takes priority; while it is positive the
					// auto-scale counter is left untouched. Counts of 1 and 2 give true, then two
					// auto-scale checks, then false.
					if ( this.correctFormSizeInWindowPosChangingCount > 0 )
					{
						this.correctFormSizeInWindowPosChangingCount--;
						return true;
					}

					if ( this.performAutoScaleBaseSizeCheckCount > 0 )
					{
						// The auto-scale counter is consumed even when the check below yields
						// false or throws.
						this.performAutoScaleBaseSizeCheckCount--;

						// Use reflection to get the autoScaleBaseSize private member.
						// 
						FieldInfo fi = typeof( Form ).GetField( "autoScaleBaseSize", BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.NonPublic );

						// Any failure, including a missing field making fi null, is swallowed and
						// falls through to false.
						try
						{
							Size autoScaleBaseSize = (Size)fi.GetValue( this.form );
							if ( ! autoScaleBaseSize.IsEmpty )
								return true;
						}
						catch { }
					}

					return false;
				}
			}

			#endregion //Public Properties

		}

		#endregion //NativeWindow

		#region AccessibleObject

		/// <summary>
		/// Accessibility support for the UltraFormDockArea.
		/// </summary>
		public class DockAreaAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			#region Private Members

			/// <summary>
			/// Set once in the constructor; the visibility, manager and docked-position lookups
			/// below all go through it.
			/// </summary>
			UltraFormDockArea dockArea = null;

			#endregion

			#region Constructor

			/// <summary>
			/// Initializes a new instance of an AccessibleObject for the dock area.
			/// </summary>
			/// <param name="dockArea"></param>
			public DockAreaAccessibleObject( UltraFormDockArea dockArea )
				: base( dockArea )
			{
				this.dockArea = dockArea;
			}

			#endregion
			
			#region Public Accessibility members

			/// <summary>
			/// The bounding rectangle of the dock area.
			/// </summary>
			public override System.Drawing.Rectangle Bounds 
			{ 
				get
				{
					return base.Bounds;
				}
			}

			/// <summary>
			/// The default action for the dock area accessible object.
			/// </summary>
			public override string DefaultAction 
			{ 
				get
				{
					return base.DefaultAction;
				}
			}

			/// <summary>
			/// Performs the default action for this object.
			/// </summary>
			public override void DoDefaultAction()
			{								
			}

			/// <summary>
			/// Retrieves the child Accessibility object by the specified index.
			/// </summary>
			/// <param name="index">The index for the child accessible to retrieve.</param>
			/// <returns>The child accessible object, or null.</returns>
			public override AccessibleObject GetChild(int index) 
			{
				try
				{
					// When the form area is visible, index 0 maps to the form-style settings
					// object and every other index shifts down by one before reaching the base.
					// For example, index 2 returns base.GetChild(1). This keeps it consistent with
					// GetChildCount.
					if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
					{
						if ( 0 == index )
							return this.dockArea.FormManager.FormStyleSettings.AccessibilityObject;
						index--;
					}

					return base.GetChild(index);
				}
				catch( System.Exception e )
				{
					if ( null == e ) //so the compiler doesn't complain about e not being used.
						throw;
				}						
				// Reached only after an exception, because a caught exception is never null and
				// the rethrow above never runs; any failure therefore yields null.
				return null;			
			}

			/// <summary>
			/// Retrieves the number of children on the accessible object.
			/// </summary>
			/// <returns>The number of children on the accessible object.</returns>
			public override int GetChildCount() 
			{
				// Adds one for the form-style settings child when visible. With three base
				// children and a visible form area the count is 4, matching GetChild indices 0
				// through 3.
				int childCount = 0;

				if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
					childCount++;

				childCount += base.GetChildCount();
				return childCount;
			}

			/// <summary>
			/// Retrieves the accessible object that currently has the keyboard focus.
			/// </summary>
			/// <returns>The child accessible object or an accessible object that implements IAccessible and accepts the focus, or null.</returns>
			public override AccessibleObject GetFocused() 
			{
				// No child is ever reported as focused.
				return null;
			}

			/// <summary>
			/// Retrieves the selected child.
			/// </summary>
			/// <returns>Returns the selected child.</returns>
			public override AccessibleObject GetSelected() 
			{
				return null;
			}								

			/// <summary>
			/// Retrieves the child object at the specified location.
			/// </summary>
			/// <param name="x">The x coordinate.</param>
			/// <param name="y">The y coordinate.</param>
			/// <returns>The child object at the specified coordinates.</returns>
			public override AccessibleObject HitTest(int x, int y) 
			{
				return base.HitTest(x,y);
			}

			/// <summary>
			/// Returns the name of the dock area.
			/// </summary>
			public override string Name 
			{ 
				get
				{
					// A non-empty name from the base takes precedence; the position-based names
					// below are only fallbacks.
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					// Turns an empty base name into null, so a docked position not matched below
					// returns null instead of an empty string.
					name = null;

					switch ( this.dockArea.DockedPosition )
					{
						case DockedPosition.Top:
							name = SR.GetString( "AccessibleName_DockTop" );
							break;
						case DockedPosition.Left:
							name = SR.GetString( "AccessibleName_DockLeft" );
							break;
						case DockedPosition.Right:
							name = SR.GetString( "AccessibleName_DockRight" );
							break;
						case DockedPosition.Bottom:
							name = SR.GetString( "AccessibleName_DockBottom" );
							break;
					}

					return name;
				}

				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates from the dock area.
			/// </summary>
			/// <param name="navdir">navigation direction.</param>
			/// <returns>Returns the first/last child if there are children.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir) 
			{
				// Only FirstChild and LastChild are handled; every other direction, including Next
				// and Previous, returns null.
				if ( AccessibleNavigation.FirstChild == navdir ||
					AccessibleNavigation.LastChild == navdir )
				{
					int childCount = this.GetChildCount();
					if ( 0 == childCount )
						return null;					
					if ( AccessibleNavigation.FirstChild == navdir )
						return this.GetChild(0);
											
					// Goes through GetChild, so with a visible form area and three base children
					// the count is 4 and index 3 maps to base child 2.
					int lastChildIndex = childCount - 1;
					AccessibleObject lastChild = this.GetChild( lastChildIndex );

					return lastChild;
				}

				return null;
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags"></param>
			public override void Select(AccessibleSelection flags) 
			{			
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State  
			{ 
				get
				{
					// Always None, whatever the dock area's visibility or focus.
					return System.Windows.Forms.AccessibleStates.None;										
				}
			}

			/// <summary>
			/// Returns the dock area represented by this accessible object.
			/// </summary>
			public UltraFormDockArea DockArea
			{
				get
				{
					return this.dockArea;
				}
			}

			#endregion
		}

		#endregion

		#region LoadEventWatcher

		/// <summary>
		/// Subscribes to exactly one Load event at construction and must be disposed to detach it.
		/// Until then the form or UserControl holds a reference to the watcher through its handler.
		/// </summary>
		private class LoadEventWatcher : IDisposable
		{
			private Form				form;
			private bool				wasloadFired;
			private UserControl			userControl;

			public LoadEventWatcher( UltraFormManager manager )
			{
				this.form = manager.Form;

				if ( null != this.form )
				{
					this.form.Load += new EventHandler( this.OnLoad );
					// Returning here ensures the UserControl path is skipped when a form exists,
					// so at most one of the two fields is set.
					return;
				}

				// If the container is not a UserControl, nothing is subscribed and WasLoadFired
				// stays false.
				this.userControl = manager.FindContainer() as UserControl;

				if ( null != this.userControl )
					this.userControl.Load += new EventHandler( this.OnLoad );
			}

			void IDisposable.Dispose()
			{
				// Removing a newly created delegate works because delegate equality compares the
				// target and method, not the instance.
				if ( null != this.form )
					this.form.Load -= new EventHandler( this.OnLoad );

				if ( null != this.userControl )
					this.userControl.Load -= new EventHandler( this.OnLoad );
			}

			private void OnLoad( object sender, EventArgs e )
			{
				// Only ever set to true, never reset, so one Load is enough for the watcher's
				// lifetime.
				this.wasloadFired = true;
			}

			public bool WasLoadFired
			{
				get { return this.wasloadFired; }
			}
		}

		#endregion // LoadEventWatcher

		#region ResolveAppearancePhaseInfo

		/// <summary>
		/// Every value is fixed by the constructor except the phase. Because this is a struct,
		/// calling SetPhase on a copy, such as one passed by value, leaves the caller's instance
		/// unchanged.
		/// </summary>
		private struct ResolveAppearancePhaseInfo
		{
			private AppearanceResolutionPhase					phase;
			private Infragistics.Win.AppStyling.UIRole			uiRole;
			private Infragistics.Win.AppStyling.UIRole			ownerUIRole;
			private bool										drawAsActive;
			private bool										drawAsPressed;
			private bool										isActiveTool;
			private UIElementButtonStyle						buttonStyle;
			private object										context;
			private bool										isMaximizedMdiChild;
			private SystemButtonId								menuId;

			internal ResolveAppearancePhaseInfo( Infragistics.Win.AppStyling.UIRole uiRole, Infragistics.Win.AppStyling.UIRole ownerUIRole, bool drawAsActive, bool drawAsPressed, bool isActiveTool, bool isMaximizedMdiChild, SystemButtonId menuId, UIElementButtonStyle buttonStyle, object context )
			{
				// The phase is not a constructor argument; every instance begins at Initial.
				this.phase = AppearanceResolutionPhase.Initial;
				this.drawAsActive = drawAsActive;
				this.drawAsPressed = drawAsPressed;
				this.uiRole = uiRole;
				this.ownerUIRole = ownerUIRole;
				this.isActiveTool = isActiveTool;
				this.isMaximizedMdiChild = isMaximizedMdiChild;
				this.menuId = menuId;
				this.buttonStyle = buttonStyle;
				this.context = context;
			}

			internal void SetPhase( AppearanceResolutionPhase phase )
			{
				this.phase = phase;
			}

			public AppearanceResolutionPhase Phase
			{
				get { return this.phase; }
			}

			public Infragistics.Win.AppStyling.UIRole UIRole
			{
				get { return this.uiRole; }
			}

			public Infragistics.Win.AppStyling.UIRole OwnerUIRole
			{
				get { return this.ownerUIRole; }
			}

			public bool DrawAsActive
			{
				get { return this.drawAsActive; }
			}

			public bool DrawAsPressed
			{
				get { return this.drawAsPressed; }
			}

			public bool IsActiveTool
			{
				get { return this.isActiveTool; }
			}

			public bool IsMaximizedMdiChild
			{
				get { return this.isMaximizedMdiChild; }
			}

			public SystemButtonId MenuId
			{
				get { return this.menuId; }
			}

			public UIElementButtonStyle ButtonStyle
			{
				get { return this.buttonStyle; }
			}

			internal object Context
			{
				get { return this.context; }
			}
		}

		#endregion // ResolveAppearancePhaseInfo

		#region ResolveAppearanceRibbonButtonInfo

		/// <summary>
		/// Wraps a button type and a state bit field. The properties test individual bits, so
		/// MouseOver together with MouseDown makes IsMouseOver and IsMouseDown true while
		/// IsStateButtonDown stays false.
		/// </summary>
		internal struct ResolveAppearanceRibbonButtonInfo
		{
			private UIElementButtonType		buttonType;
			private UIElementButtonState	buttonState;

			internal ResolveAppearanceRibbonButtonInfo( UIElementButtonType buttonType, UIElementButtonState buttonState )
			{
				this.buttonType = buttonType;
				this.buttonState = buttonState;
			}

			public UIElementButtonType ButtonType
			{
				get { return this.buttonType; }
			}

			public bool IsMouseDown
			{
				// The mask comparison requires the MouseDown bit itself, whatever other bits are
				// set.
				get { return ( this.buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown; }
			}

			public bool IsStateButton
			{
				// Any button type other than PushButton counts as a state button.
				get { return this.ButtonType != UIElementButtonType.PushButton; }
			}

			public bool IsStateButtonDown
			{
				get { return ( this.buttonState & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown; }
			}

			public bool IsMouseOver
			{
				get { return ( this.buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver; }
			}
		}

		#endregion // ResolveAppearanceRibbonButtonInfo

		#region ShowSystemMenuInfo

		/// <summary>
		/// Holds the arguments for showing a system menu in mutable internal fields. As a class,
		/// one instance passed around is shared, so a field changed by one holder is seen by all.
		/// </summary>
		internal class ShowSystemMenuInfo
		{
			internal Point			screenPoint;
			internal bool			controlBox;
			internal Form			form;
			internal Rectangle		exclusionRect;
			internal bool			showMenuUp;
			internal bool			force;

			internal ShowSystemMenuInfo( Point screenPoint, bool controlBox, Form form, Rectangle exclusionRect, bool showMenuUp, bool force )
			{
				this.screenPoint = screenPoint;
				this.controlBox = controlBox;
				this.form = form;
				this.exclusionRect = exclusionRect;
				this.showMenuUp = showMenuUp;
				this.force = force;
			}
		}

		#endregion // ShowSystemMenuInfo
		
	}
}
