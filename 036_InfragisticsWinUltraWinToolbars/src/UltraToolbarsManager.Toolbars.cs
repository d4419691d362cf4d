using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The manager's toolbars and the container they dock in: the dock areas it finds or makes
	/// on its <see cref="DockWithinContainer"/>, the layout of its toolbars in them, dragging a
	/// toolbar off to float and back to an edge, the keys it takes through the message filter,
	/// and the interfaces the other pieces declare.
	/// </summary>
	public partial class UltraToolbarsManager
	{
		#region Fields

		private static readonly Size DefaultImageSizeSmall = new Size( 16, 16 );
		private static readonly Size DefaultImageSizeLarge = new Size( 32, 32 );
		private static readonly Size DefaultImageSizeTouchLarge = new Size( 48, 48 );

		private static bool ignoreDuplicateKeydownMessages;

		private AppearanceHolder dockAreaAppearanceHolder;
		private AppearanceHolder dockAreaVerticalAppearanceHolder;
		private AppearanceHolder horizontalToolbarGrabHandleAppearanceHolder;
		private AppearancesCollection appearances;
		private int horizontalToolbarGrabHandleWidth;
		private int floatingToolbarFadeDelay;
		private FormDisplayStyle formDisplayStyle = FormDisplayStyle.Standard;
		private bool forceStandardDisplayStyle;
		private bool hideToolbars;
		private ImageList imageListSmall;
		private ImageList imageListLarge;
		private ImageList imageListTouchSmall;
		private ImageList imageListTouchLarge;
		private Size imageSizeSmall = DefaultImageSizeSmall;
		private Size imageSizeLarge = DefaultImageSizeLarge;
		private Size imageSizeTouchLarge = DefaultImageSizeTouchLarge;
		private Size resolvedImageTouchSizeLarge;
		private bool useLargeImagesOnMenu;
		private bool useLargeImagesOnToolbar;
		private Stream restorePointStream;
		private Ribbon ribbon;
		private ToolbarsEventManager eventManager;
		private bool containerSetOnAncestorForm;
		private bool initializing;
		private UltraToolbarsDockArea[] dockAreas;
		private bool isEnabled = true;
		private KeyDownInfo currentKeyDownInfo;
		private Control dockWithinContainer;
		private Type dockWithinContainerBaseType;
		private UltraToolbarsCollection toolbars;
		private readonly OptionSetCollection optionSets = new OptionSetCollection();
		private FormSubClasser formSubClasser;
		private UltraLicense license;
		private bool saveSettings;
		private string settingsKey = string.Empty;
		private UltraToolbar draggedToolbar;
		private bool isDisposed;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		#endregion //Fields

		#region Properties

		/// <summary>The toolbars, by key.</summary>
		public UltraToolbarsCollection Toolbars
		{
			get { return this.toolbars; }
		}

		/// <summary>The option sets of the state button tools.</summary>
		public OptionSetCollection OptionSets
		{
			get { return this.optionSets; }
		}

		/// <summary>The ribbon shown at the top of the container (see <see cref="UltraWinToolbars.Ribbon.Visible"/>).</summary>
		public Ribbon Ribbon
		{
			get
			{
				if ( null == this.ribbon )
					this.ribbon = new Ribbon( this );
				return this.ribbon;
			}
		}

		/// <summary>The ribbon, or null while nothing asked for it.</summary>
		internal Ribbon RibbonIfCreated
		{
			get { return this.ribbon; }
		}

		/// <summary>The appearances the manager's appearance properties may name.</summary>
		[Browsable( false )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( this );
				return this.appearances;
			}
		}

		/// <summary>Whether touch metrics are in force; the manager keeps the standard metrics.</summary>
		internal bool TouchMetricsEnabledResolved
		{
			get { return false; }
		}

		internal bool UseLargeImagesOnMenuResolved
		{
			get { return this.useLargeImagesOnMenu; }
		}

		internal bool UseLargeImagesOnToolbarResolved
		{
			get { return this.useLargeImagesOnToolbar; }
		}

		/// <summary>Office 2007 resolution is not enforced, so any control can be the container.</summary>
		internal bool EnforceOffice2007Resolution
		{
			get { return false; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool Initialized
		{
			get { return !this.initializing; }
		}

		/// <summary>Rounded forms are drawn by the form manager, which is not in use here: the form keeps its standard frame.</summary>
		internal bool IsFormRounded
		{
			get { return false; }
		}

		/// <summary>There is no glass frame (DWM) here.</summary>
		internal bool HasGlassArea
		{
			get { return false; }
		}

		/// <summary>The dock areas are made on the container.</summary>
		internal bool ShouldCreateDockingAreas
		{
			get { return !this.hideToolbars; }
		}

		/// <summary>The control with the focus in the active form (the form itself when none has). With no active
		/// form (Mono with no window manager), the manager's own form counts as active while it contains the focus.</summary>
		internal Control ActiveControlOfActiveForm
		{
			get
			{
				Form form = this.FindForm();
				return UltraToolbarsManager.GetActiveControl( Form.ActiveForm ?? ( null != form && form.ContainsFocus ? form : null ) );
			}
		}

		/// <summary>The navigation toolbar; the manager shows none.</summary>
		internal UltraToolbar NavigationToolbar
		{
			get { return null; }
		}

		/// <summary>True once the manager is disposed.</summary>
		internal bool IsDisposed
		{
			get { return this.isDisposed; }
		}

		/// <summary>Hears changes to the manager's appearances: the toolbars are drawn again.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.InvalidateControls();
		}

		#endregion //Properties

		#region Tool types

		internal static readonly Guid BUTTON_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000001" );
		internal static readonly Guid COMBOBOX_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000002" );
		internal static readonly Guid CONTROLCONTAINER_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000003" );
		internal static readonly Guid FONTLIST_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000004" );
		internal static readonly Guid LABEL_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000005" );
		internal static readonly Guid LIST_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000006" );
		internal static readonly Guid MDIWINDOWLIST_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000007" );
		internal static readonly Guid POPUPCOLORLIST_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000008" );
		internal static readonly Guid POPUPCONTROLCONTAINER_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000009" );
		internal static readonly Guid POPUPMENU_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-00000000000a" );
		internal static readonly Guid STATEBUTTON_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-00000000000b" );
		internal static readonly Guid TEXTBOX_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-00000000000c" );
		internal static readonly Guid TASKPANE_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-00000000000d" );
		internal static readonly Guid PROGRESSBAR_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-00000000000e" );
		internal static readonly Guid MASKEDEDIT_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-00000000000f" );
		internal static readonly Guid POPUPGALLERY_TOOLID = new Guid( "1a0c0b7e-3e55-4b1c-9a5e-000000000010" );

		private static readonly List<ToolDefinition> toolDefinitions = new List<ToolDefinition>();
		private static IToolProvider builtInToolProvider;

		/// <summary>A registered tool type: who makes it and its names in the customizer.</summary>
		internal class ToolDefinition : IToolDefinition
		{
			internal readonly IToolProvider Provider;
			internal readonly Guid ToolID;
			internal readonly string Name;
			internal readonly string InstanceName;

			internal ToolDefinition( IToolProvider provider, Guid toolID, string name, string instanceName )
			{
				this.Provider = provider;
				this.ToolID = toolID;
				this.Name = name;
				this.InstanceName = instanceName;
			}

			internal ToolBase CreateTool( string key )
			{
				return this.Provider.CreateToolInstance( this.ToolID, key );
			}

			public override string ToString()
			{
				return this.Name;
			}
		}

		/// <summary>Registers a tool type (once per id).</summary>
		internal static void RegisterToolType( IToolProvider provider, Guid toolID, string name, string instanceName, bool designTimeOnly )
		{
			lock ( toolDefinitions )
			{
				foreach ( ToolDefinition definition in toolDefinitions )
				{
					if ( definition.ToolID == toolID )
						return;
				}

				toolDefinitions.Add( new ToolDefinition( provider, toolID, name, instanceName ) );
			}
		}

		/// <summary>The registered tool types, the built-in ones first.</summary>
		internal static List<ToolDefinition> ToolDefinitions
		{
			get
			{
				if ( null == builtInToolProvider )
					builtInToolProvider = new ToolProvider();

				lock ( toolDefinitions )
					return new List<ToolDefinition>( toolDefinitions );
			}
		}

		/// <summary>The tool type a tool is of, or null.</summary>
		internal static ToolDefinition GetToolDefinitionOf( ToolBase tool )
		{
			foreach ( ToolDefinition definition in ToolDefinitions )
			{
				ToolBase sample = definition.CreateTool( "sample" );
				if ( null != sample && sample.GetType() == tool.GetType() )
					return definition;
			}

			return null;
		}

		#endregion //Tool types

		#region Container and dock areas

		/// <summary>Throws when another manager's dock areas are on the container.</summary>
		private void VerifyNotAlreadyManaged( Control container )
		{
			foreach ( Control control in container.Controls )
			{
				UltraToolbarsDockArea dockArea = control as UltraToolbarsDockArea;
				if ( null != dockArea && null != dockArea.ToolbarsManager && dockArea.ToolbarsManager != this )
					throw new InvalidOperationException( "The container's toolbars are managed by another UltraToolbarsManager." );
			}
		}

		internal Control FindContainer()
		{
			return this.dockWithinContainer;
		}

		/// <summary>The controls the manager hides stay on the container itself.</summary>
		internal Control GetParentForHiddenContainedControls()
		{
			return this.dockWithinContainer;
		}

		internal Form FindForm()
		{
			if ( null == this.dockWithinContainer )
				return null;

			return this.dockWithinContainer as Form ?? this.dockWithinContainer.FindForm();
		}

		/// <summary>No tool is edited in place here, so there is no edit mode to leave.</summary>
		internal void ForceExitEditMode()
		{
		}

		private void InitializeDockWithinContainer( Control container )
		{
			this.dockWithinContainer = container;

			Form form = container as Form;
			if ( null != form )
			{
				form.Activated += this.OnFormActivationChanged;
				form.Deactivate += this.OnFormActivationChanged;
			}
		}

		private void UnhookFormEvents()
		{
			Form form = this.dockWithinContainer as Form;
			if ( null != form )
			{
				form.Activated -= this.OnFormActivationChanged;
				form.Deactivate -= this.OnFormActivationChanged;
				form.HandleCreated -= this.OnFormHandleCreated;
			}
		}

		private void UnregisterDockWithinContainer()
		{
			this.RemoveHook();
		}

		private void OnFormActivationChanged( object sender, EventArgs e )
		{
			if ( null != this.formActivationChanged )
				this.formActivationChanged( this, EventArgs.Empty );
		}

		/// <summary>A fill control takes the room the dock areas leave; WinForms docking lays it out.</summary>
		private void CheckForFillControl( Control container )
		{
		}

		/// <summary>The MDI child toolbars are not merged here, so no MDI client is hooked.</summary>
		private void CheckIfMdiClientSubclasserNeeded( Form form )
		{
		}

		/// <summary>The form keeps its own frame (no rounded or glass frame is drawn here).</summary>
		private void SynchronizeFormBorderStyle( bool force )
		{
		}

		/// <summary>There are no glow windows around a standard frame.</summary>
		private void HookGlowManager()
		{
		}

		private static void RemoveGlass( IntPtr handle )
		{
			// No glass frame (DWM) is extended here, so there is none to take back.
		}

		private static void ForceRecreateHandle( Form form )
		{
			MethodInfo recreate = typeof( Control ).GetMethod( "RecreateHandle", BindingFlags.Instance | BindingFlags.NonPublic );
			if ( null != recreate )
				recreate.Invoke( form, null );
		}

		internal void ResetLastGlassExtensionHeight()
		{
		}


		private void ResetCachedResolvedStyle()
		{
			this.DirtyToolbars();
		}

		private void EvaluateToolbarVisibility()
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( null != this.dockAreas[ i ] )
					this.dockAreas[ i ].Visible = !this.hideToolbars && this.Visible;
			}

			this.DirtyToolbars();
		}

		internal int GetResolvedHorizontalToolbarGrabHandleWidth( UltraToolbar toolbar )
		{
			return this.horizontalToolbarGrabHandleWidth > 0 ? this.horizontalToolbarGrabHandleWidth : UltraToolbarsDockArea.GrabHandleWidth;
		}

		internal ImageList GetImageList( bool large )
		{
			return large ? this.ImageListLargeResolved : this.ImageListSmallResolved;
		}

		private void SyncAssociatedObjectsEnabledState()
		{
			this.isEnabled = this.Enabled;
			for ( int i = 0; i < 4; i++ )
			{
				if ( null != this.dockAreas[ i ] )
					this.dockAreas[ i ].Enabled = this.Enabled;
			}
		}

		internal void SyncAssociatedObjectsVisibleState()
		{
			this.EvaluateToolbarVisibility();
		}

		private static int DockAreaIndex( DockedPosition position )
		{
			switch ( position )
			{
				case DockedPosition.Left: return 0;
				case DockedPosition.Right: return 1;
				case DockedPosition.Top: return 2;
				case DockedPosition.Bottom: return 3;
				default: return -1;
			}
		}

		/// <summary>The dock area at the edge, or null.</summary>
		internal UltraToolbarsDockArea GetDockArea( DockedPosition position )
		{
			int index = DockAreaIndex( position );
			return index < 0 ? null : this.dockAreas[ index ];
		}

		/// <summary>A dock area naming this manager (the designer's code makes them) takes its edge.</summary>
		internal void RegisterDockArea( UltraToolbarsDockArea dockArea )
		{
			int index = DockAreaIndex( dockArea.DockedPosition );
			if ( index >= 0 )
				this.dockAreas[ index ] = dockArea;

			if ( !this.initializing )
				dockArea.PerformToolbarLayout();
		}

		internal void UnregisterDockArea( UltraToolbarsDockArea dockArea )
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( this.dockAreas[ i ] == dockArea )
					this.dockAreas[ i ] = null;
			}
		}

		/// <summary>
		/// Makes the dock area of each edge that has none on the container yet, docked outside the
		/// container's other controls.
		/// </summary>
		private void CreateDockingAreas( Control container )
		{
			DockedPosition[] positions = { DockedPosition.Left, DockedPosition.Right, DockedPosition.Top, DockedPosition.Bottom };
			container.SuspendLayout();
			try
			{
				foreach ( DockedPosition position in positions )
				{
					UltraToolbarsDockArea dockArea = this.GetDockArea( position );
					if ( null != dockArea && dockArea.Parent == container )
						continue;

					dockArea = new UltraToolbarsDockArea();
					dockArea.DockedPosition = position;
					dockArea.Name = "_" + container.Name + "_Toolbars_Dock_Area_" + position;
					dockArea.AccessibleRole = AccessibleRole.Grouping;
					dockArea.ToolbarsManager = this;
					container.Controls.Add( dockArea );
				}
			}
			finally
			{
				container.ResumeLayout( true );
			}
		}

		private void DestroyDockingAreas()
		{
			for ( int i = 0; i < 4; i++ )
			{
				UltraToolbarsDockArea dockArea = this.dockAreas[ i ];
				if ( null == dockArea )
					continue;

				this.dockAreas[ i ] = null;
				if ( null != dockArea.Parent )
					dockArea.Parent.Controls.Remove( dockArea );
				dockArea.Dispose();
			}
		}

		/// <summary>Lays the toolbars out in their dock areas and shows the floating ones.</summary>
		private void InitializeDockAreaToolbars()
		{
			this.DirtyToolbars();
		}

		private void HookEndInitForm( Form form )
		{
			form.HandleCreated += this.OnFormHandleCreated;
		}

		private void OnFormHandleCreated( object sender, EventArgs e )
		{
			( (Form)sender ).HandleCreated -= this.OnFormHandleCreated;
			this.DirtyToolbars();
		}

		/// <summary>Lays the toolbars out again (after a change to the toolbars or tools).</summary>
		internal void DirtyToolbars()
		{
			if ( this.initializing || null == this.dockAreas )
				return;

			for ( int i = 0; i < 4; i++ )
			{
				if ( null != this.dockAreas[ i ] )
					this.dockAreas[ i ].PerformToolbarLayout();
			}

			foreach ( UltraToolbar toolbar in this.toolbars )
				this.SyncFloatingWindow( toolbar );
		}

		/// <summary>A toolbar added, moved to another edge or shown/hidden.</summary>
		internal void OnToolbarDockedPositionChanged( UltraToolbar toolbar )
		{
			this.DirtyToolbars();
		}

		/// <summary>Takes the instances of the removed root tool off the toolbars and menus.</summary>
		internal void RemoveToolInstances( string key )
		{
			foreach ( UltraToolbar toolbar in this.toolbars )
			{
				ToolBase instance = toolbar.Tools[ key ];
				if ( null != instance )
					toolbar.Tools.Remove( instance );
			}

			foreach ( ToolBase tool in this.tools )
			{
				PopupMenuTool menu = tool as PopupMenuTool;
				ToolBase instance = null != menu ? menu.Tools[ key ] : null;
				if ( null != instance )
					menu.Tools.Remove( instance );
			}
		}

		#endregion //Container and dock areas

		#region Floating and docking toolbars

		/// <summary>
		/// Follows the mouse from the grab handle of a docked toolbar (or the caption of a floating
		/// one) until the left button is let go, then docks the toolbar at the edge of the container
		/// under the mouse, or floats it there.
		/// </summary>
		internal void BeginToolbarDrag( UltraToolbar toolbar, Point screenPoint )
		{
			this.draggedToolbar = toolbar;
		}

		/// <summary>Ends a toolbar drag with the mouse let go at the screen point.</summary>
		internal void EndToolbarDrag( Point screenPoint )
		{
			UltraToolbar toolbar = this.draggedToolbar;
			this.draggedToolbar = null;
			if ( null != toolbar )
				this.MoveToolbar( toolbar, screenPoint );
		}

		/// <summary>The toolbar being dragged, or null.</summary>
		internal UltraToolbar ToolbarBeingDragged
		{
			get { return this.draggedToolbar; }
		}

		/// <summary>
		/// Docks the toolbar at the edge of the container within a toolbar's thickness of the
		/// screen point (at the end of that edge's toolbars), or floats it with its window there.
		/// </summary>
		public void MoveToolbar( UltraToolbar toolbar, Point screenPoint )
		{
			DockedPosition position = this.GetDockedPositionAt( screenPoint );
			if ( position == toolbar.DockedPosition && position != DockedPosition.Floating )
				return;

			if ( position == DockedPosition.Floating )
			{
				toolbar.FloatingLocation = screenPoint;
				toolbar.DockedPosition = DockedPosition.Floating;
			}
			else
			{
				toolbar.DockedRow = -1;
				toolbar.DockedColumn = -1;
				toolbar.DockedPosition = position;
			}
		}

		/// <summary>The edge a toolbar let go at the screen point docks at, or Floating.</summary>
		internal DockedPosition GetDockedPositionAt( Point screenPoint )
		{
			Control container = this.dockWithinContainer;
			if ( null == container || !container.IsHandleCreated )
				return DockedPosition.Floating;

			Rectangle client = container.RectangleToScreen( container.ClientRectangle );
			if ( !client.Contains( screenPoint ) )
				return DockedPosition.Floating;

			int margin = 24;
			UltraToolbarsDockArea top = this.GetDockArea( DockedPosition.Top );
			UltraToolbarsDockArea bottom = this.GetDockArea( DockedPosition.Bottom );
			UltraToolbarsDockArea left = this.GetDockArea( DockedPosition.Left );
			UltraToolbarsDockArea right = this.GetDockArea( DockedPosition.Right );
			if ( screenPoint.Y < client.Top + ( null != top ? top.Height : 0 ) + margin )
				return DockedPosition.Top;
			if ( screenPoint.Y >= client.Bottom - ( null != bottom ? bottom.Height : 0 ) - margin )
				return DockedPosition.Bottom;
			if ( screenPoint.X < client.Left + ( null != left ? left.Width : 0 ) + margin )
				return DockedPosition.Left;
			if ( screenPoint.X >= client.Right - ( null != right ? right.Width : 0 ) - margin )
				return DockedPosition.Right;

			return DockedPosition.Floating;
		}

		private static Font floatingCaptionFont;
		private FloatingToolbarWindowBase floatingWindowBeingDragged;
		private Timer floatingToolbarFadeTimer;
		private object toolOwnerWithCapture;
		private ToolBase activeTool;

		/// <summary>The font of the floating toolbars' captions.</summary>
		internal static Font FloatingCaptionFont
		{
			get
			{
				if ( null == floatingCaptionFont )
					floatingCaptionFont = new Font( Control.DefaultFont, FontStyle.Bold );
				return floatingCaptionFont;
			}
		}

		/// <summary>The height of a floating toolbar's caption.</summary>
		internal int FloatingToolbarCaptionHeight
		{
			get { return FloatingCaptionFont.Height + 4; }
		}

		/// <summary>Where the toolbar's floating window shows.</summary>
		internal Point GetFloatingWindowLocation( UltraToolbar toolbar )
		{
			return toolbar.FloatingLocation;
		}

		/// <summary>The floating window whose caption is being dragged, or null.</summary>
		internal FloatingToolbarWindowBase FloatingWindowBeingDragged
		{
			get { return this.floatingWindowBeingDragged; }
			set { this.floatingWindowBeingDragged = value; }
		}

		/// <summary>Ticks the floating windows' fading while a fade delay is set and a toolbar floats.</summary>
		internal Timer FloatingToolbarFadeTimer
		{
			get
			{
				if ( null == this.floatingToolbarFadeTimer )
				{
					this.floatingToolbarFadeTimer = new Timer();
					this.floatingToolbarFadeTimer.Tick += this.OnFloatingToolbarFadeTimerTick;
				}

				return this.floatingToolbarFadeTimer;
			}
		}

		private void OnFloatingToolbarFadeTimerTick( object sender, EventArgs e )
		{
			this.FloatingToolbarFadeTimer.Enabled = false;
			foreach ( UltraToolbar toolbar in this.toolbars )
			{
				if ( null != toolbar.floatingWindow )
					toolbar.floatingWindow.OnFloatingToolbarFadeTimer();
			}
		}

		/// <summary>Starts the fade timer when a fade delay is set and a toolbar floats; stops it otherwise.</summary>
		internal void CheckFloatingToolbarFadeTimerState()
		{
			bool anyFloating = false;
			foreach ( UltraToolbar toolbar in this.toolbars )
				anyFloating |= null != toolbar.floatingWindow;

			bool run = this.floatingToolbarFadeDelay > 0 && anyFloating;
			if ( run )
				this.FloatingToolbarFadeTimer.Interval = this.floatingToolbarFadeDelay;
			if ( null != this.floatingToolbarFadeTimer || run )
				this.FloatingToolbarFadeTimer.Enabled = run;
		}

		internal void OnFloatingToolbarWindowShown( FloatingToolbarWindowBase window )
		{
			this.CheckFloatingToolbarFadeTimerState();
		}

		/// <summary>True while a customizer (dialog or in-place) is open.</summary>
		internal bool Customizing
		{
			get { return null != this.customizer || null != this.inPlaceCustomizer; }
		}

		/// <summary>A mouse down on a toolbar while customizing: the customizer here takes none.</summary>
		internal bool ProcessToolbarMouseDownWhileCustomizing( UIElement element, MouseEventArgs e )
		{
			return false;
		}

		/// <summary>A task pane's content control took focus; task panes host no content control here.</summary>
		internal void OnTaskPaneContentControlEnter( UltraTaskPaneToolbar toolbar )
		{
		}

		/// <summary>Draws the toolbar again.</summary>
		internal void InvalidateToolbar( UltraToolbar toolbar )
		{
			UltraToolbarsDockArea dockArea = null != toolbar.floatingWindow ? toolbar.floatingWindow.DockArea : toolbar.DockArea;
			if ( null != dockArea )
				dockArea.Invalidate();
		}

		/// <summary>The toolbar that has the mouse (the one being dragged), or null.</summary>
		internal UltraToolbar ToolbarWithCapture
		{
			get { return this.draggedToolbar; }
		}

		/// <summary>The owner of the tool that has the mouse, or null.</summary>
		internal object ToolOwnerWithCapture
		{
			get { return this.toolOwnerWithCapture; }
			set { this.toolOwnerWithCapture = value; }
		}

		/// <summary>No tool is edited in place here.</summary>
		internal ToolBase ToolBeingEdited
		{
			get { return null; }
		}

		internal void PerformExitEditModeTasks()
		{
			this.ForceExitEditMode();
		}

		internal void InternalSetActiveTool( ToolBase tool, bool activate, bool force )
		{
			this.activeTool = tool;
		}

		/// <summary>The toolbars are drawn again when the active form changes.</summary>
		internal void CheckActiveForm()
		{
			this.InvalidateControls();
		}

		/// <summary>MDI children's toolbars are not merged here.</summary>
		internal bool IsMergingMdiChild
		{
			get { return false; }
		}

		/// <summary>Shows the toolbar's floating window while it floats; closes it when it docks.</summary>
		private void SyncFloatingWindow( UltraToolbar toolbar )
		{
			bool floating = toolbar.Visible && toolbar.DockedPosition == DockedPosition.Floating && !this.hideToolbars && null != this.dockWithinContainer;
			if ( floating )
			{
				if ( null == toolbar.floatingWindow || toolbar.floatingWindow.IsDisposed )
				{
					toolbar.floatingWindow = new FloatingToolbarWindow( toolbar );
					toolbar.floatingWindow.Text = toolbar.Text;
				}

				toolbar.floatingWindow.DockArea.PerformToolbarLayout();
				toolbar.floatingWindow.DirtyChildElements();
				if ( !toolbar.floatingWindow.Visible )
					toolbar.floatingWindow.ShowNoActivate();
			}
			else if ( null != toolbar.floatingWindow )
			{
				FloatingToolbarWindow window = toolbar.floatingWindow;
				toolbar.floatingWindow = null;
				window.Close();
				window.Dispose();
				this.CheckFloatingToolbarFadeTimerState();
			}
		}

		#endregion //Floating and docking toolbars

		#region Hook and message filter

		/// <summary>Subclasses the container's form.</summary>
		internal void InstallHook()
		{
			Form form = this.dockWithinContainer as Form;
			if ( null != form && null == this.formSubClasser )
				this.formSubClasser = new FormSubClasser( this, form );
		}

		internal void RemoveHook()
		{
			if ( null != this.formSubClasser )
			{
				this.formSubClasser.Release();
				this.formSubClasser = null;
			}
		}

		private void AddMessageFilter()
		{
			MessageFilterManager.AddManager( this );
		}

		private void RemoveMessageFilter()
		{
			MessageFilterManager.RemoveManager( this );
		}

		internal static Control GetActiveControl( Form form )
		{
			if ( null == form )
				return null;

			return form.ActiveControl ?? form;
		}

		internal bool HasFocusedAccessibleObject()
		{
			return false;
		}

		internal AccessibleObject GetFocusedAccessibleObject()
		{
			return null;
		}

		/// <summary>
		/// A key pressed while focus is in the container: an enabled tool's shortcut clicks the
		/// tool; the Alt key shows the ribbon's key tips, and a key tip's letter clicks its tool.
		/// </summary>
		bool IMessageFilter.PreFilterMessage( ref Message msg )
		{
			if ( !this.isEnabled || this.DesignMode )
				return false;

			switch ( msg.Msg )
			{
				case WM.KEYDOWN:
				case WM.SYSKEYDOWN:
					{
						Keys keyCode = (Keys)( msg.WParam.ToInt64() & 0xFFFF );
						Keys keyData = keyCode | Control.ModifierKeys;
						if ( null != this.ribbon && this.ribbon.ProcessKeyTipKey( keyCode, keyData ) )
							return true;

						return this.ProcessShortcut( keyData );
					}

				case WM.KEYUP:
				case WM.SYSKEYUP:
					{
						Keys keyCode = (Keys)( msg.WParam.ToInt64() & 0xFFFF );
						return null != this.ribbon && this.ribbon.ProcessKeyTipKeyUp( keyCode );
					}
			}

			return false;
		}

		/// <summary>What the key down the message filter is processing reads as.</summary>
		internal class KeyDownInfo
		{
			private readonly char[] chars;
			private readonly IntPtr keyCode;
			private readonly DeadKeyInfo deadKeyInfo;

			internal KeyDownInfo( char[] chars, IntPtr keyCode, DeadKeyInfo deadKeyInfo )
			{
				this.chars = chars;
				this.keyCode = keyCode;
				this.deadKeyInfo = deadKeyInfo;
			}

			/// <summary>The characters the key types.</summary>
			internal char[] Chars
			{
				get { return this.chars; }
			}

			/// <summary>Puts back the dead keys read while translating the key.</summary>
			internal void RestoreDeadKeys()
			{
				if ( null != this.deadKeyInfo )
					this.deadKeyInfo.Restore();
			}
		}

		private partial class FormSubClasser
		{
			private readonly Form form;
			private readonly UltraToolbarsManager toolbarsManager;
			private bool assignHandleNeeded;
			private int correctFormSizeInWindowPosChangingCount;
			private int performAutoScaleBaseSizeCheckCount;

			internal FormSubClasser( UltraToolbarsManager toolbarsManager, Form form )
			{
				this.toolbarsManager = toolbarsManager;
				this.form = form;
				this.assignHandleNeeded = true;
			}

			/// <summary>Asks for the form's size to be set right at its next position change.</summary>
			private void FixSizeOnNextWindowPosChanging()
			{
				this.correctFormSizeInWindowPosChangingCount++;
			}

			/// <summary>The designer's DesignSurface Loaded event, when the form is on a design surface.</summary>
			private bool GetDesignSurfaceLoadedEventInfo( out object obj, out EventInfo eventInfo, out Delegate handler )
			{
				obj = null;
				eventInfo = null;
				handler = null;

				IDesignerHost host = this.DesignerHost;
				if ( null == host )
					return false;

				object surface = host.GetService( typeof( System.ComponentModel.Design.DesignSurface ) );
				if ( null == surface )
					return false;

				eventInfo = surface.GetType().GetEvent( "Loaded" );
				if ( null == eventInfo )
					return false;

				obj = surface;
				handler = Delegate.CreateDelegate( eventInfo.EventHandlerType, this, "OnDesignSurfaceLoaded" );
				return true;
			}

			internal void Release()
			{
				this.UnhookDesignSurfaceLoaded();
				if ( this.Handle != IntPtr.Zero )
					this.ReleaseHandle();
			}
		}

		public partial class DockAreaAccessibleObject
		{
			/// <summary>The dock area the object is for.</summary>
			public UltraToolbarsDockArea DockArea
			{
				get { return this.dockArea; }
			}
		}

		#endregion //Hook and message filter

		#region Init

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>The designer's code is done: the container gets its dock areas and the toolbars are laid out.</summary>
		void ISupportInitialize.EndInit()
		{
			this.initializing = false;

			Control container = this.dockWithinContainer;
			if ( null == container )
				return;

			if ( this.ShouldCreateDockingAreas )
				this.CreateDockingAreas( container );

			this.InitializeDockAreaToolbars();

			Form form = container as Form;
			if ( null != form && !form.IsHandleCreated )
				this.HookEndInitForm( form );
		}

		protected override void ChangeControlsEnabledState()
		{
			this.SyncAssociatedObjectsEnabledState();
		}

		protected override void ChangeControlsVisibleState()
		{
			this.SyncAssociatedObjectsVisibleState();
		}

		protected override void DirtyChildElements()
		{
			this.DirtyToolbars();
		}

		protected override void InvalidateControls()
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( null != this.dockAreas[ i ] )
					this.dockAreas[ i ].Invalidate();
			}
		}

		#endregion //Init

		#region Interfaces

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		/// <summary>The ContextMenuUltra property extends controls.</summary>
		bool IExtenderProvider.CanExtend( object extendee )
		{
			return extendee is Control && !( extendee is UltraToolbarsDockArea );
		}

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageListSmall; }
		}

		private EventHandler formActivationChanged;

		event EventHandler IToolbarsManager.FormActivationChanged
		{
			add { this.formActivationChanged += value; }
			remove { this.formActivationChanged -= value; }
		}

		event EventHandler IToolbarsManager.FormDisplayStyleChanged
		{
			add { }
			remove { }
		}

		event EventHandler IToolbarsManager.ToolbarFormBorderStyleChanged
		{
			add { }
			remove { }
		}

		FormDisplayStyle IToolbarsManager.GetFormDisplayStyle( Form mdiChildForm )
		{
			return this.formDisplayStyle;
		}

		bool IToolbarsManager.IsFormActive
		{
			get
			{
				Form form = this.FindForm();
				return null != form && form == Form.ActiveForm;
			}
		}

		bool IToolbarsManager.IsGlassSupported
		{
			get { return false; }
		}

		bool IToolbarsManager.ProcessPreFilterMessage( ref Message msg )
		{
			return MessageFilterManager.ProcessPreFilterMessage( ref msg, this );
		}

		/// <summary>The form's border takes the dock area's appearance.</summary>
		void IToolbarsManager.ResolveFormBorderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasDockAreaAppearance )
				this.DockAreaAppearance.MergeData( ref appearance, ref requestedProps );
		}

		int IToolbarsManager.RoundedFormBorderWidth
		{
			get { return 0; }
		}

		ToolbarFormBorderStyle IToolbarsManager.ToolbarFormBorderStyle
		{
			get { return ToolbarFormBorderStyle.None; }
		}

		bool IPersistComponentSettings.SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		string IPersistComponentSettings.SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = value ?? string.Empty; }
		}

		/// <summary>The file the settings of the manager's key are kept in.</summary>
		private string SettingsFile
		{
			get
			{
				string folder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), "UltraToolbarsManager" );
				string name = string.IsNullOrEmpty( this.settingsKey ) ? ( null != this.Site ? this.Site.Name : "default" ) : this.settingsKey;
				foreach ( char c in Path.GetInvalidFileNameChars() )
					name = name.Replace( c, '_' );
				return Path.Combine( folder, name + ".bin" );
			}
		}

		void IPersistComponentSettings.LoadComponentSettings()
		{
			string file = this.SettingsFile;
			if ( !File.Exists( file ) )
				return;

			using ( FileStream stream = File.OpenRead( file ) )
				this.LoadFromBinary( stream );
		}

		void IPersistComponentSettings.SaveComponentSettings()
		{
			string file = this.SettingsFile;
			Directory.CreateDirectory( Path.GetDirectoryName( file ) );
			using ( FileStream stream = File.Create( file ) )
				this.SaveAsBinary( stream, true );
		}

		void IPersistComponentSettings.ResetComponentSettings()
		{
			string file = this.SettingsFile;
			if ( File.Exists( file ) )
				File.Delete( file );
		}

		void IHandleUserPreferenceChanged.OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e )
		{
			this.DirtyToolbars();
		}

		#endregion //Interfaces
	}
}
