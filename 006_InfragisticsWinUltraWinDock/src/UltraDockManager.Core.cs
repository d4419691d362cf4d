using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinDock.Behaviors;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Docks controls to the sides of a host form (or container) in panes with captions. A pane
	/// can be closed and shown again, unpinned to a tab at the side of the host (it slides out when
	/// its tab is clicked) and pinned back, dragged by its caption to float in a window of its own
	/// or to dock at another side; the layout can be saved to a stream and loaded again.
	/// </summary>
	[ToolboxItem( true )]
	[Serializable]
	public partial class UltraDockManager : IUltraControl
	{
		#region Member Variables

		private UltraLicense license;
		private ContainerControl hostControl;
		private ArrayList controlPanes = new ArrayList();
		private ArrayList dockAreas = new ArrayList();
		private UnpinnedTabArea[] unpinnedTabAreas;
		private AutoHideControl autoHideControl;
		private int splitterBarWidth = 4;
		private DockableControlPane activePane;
		private DragManager dragManager;
		private bool preventPaneSelectionOnFocus;
		private int layoutSuspendCount;
		private NavigatorForm navigatorForm;
		private bool isShowingNavigator;
		private ImageList imageList;
		private UIElementBorderStyle borderStyleUnpinnedTabArea = UIElementBorderStyle.Default;
		private bool saveSettings;
		private string settingsKey = string.Empty;
		private LayoutInfo loadedLayout;
		private DragIndicatorStyle dragIndicatorStyle = DragIndicatorStyle.Default;
		private DockingIndicatorManager dockingIndicatorManager;
		private NavigatorSettings navigatorSettings;
		private bool isHookPending;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraDockManager"/>.
		/// </summary>
		public UltraDockManager()
		{
			try
			{
				// This may be null when a FileNotFoundException is raised, which happens while
				// serializing; code that reads the license has to allow for null.
				this.license = LicenseManager.Validate( typeof( UltraDockManager ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
			}
		}

		/// <summary>
		/// Initializes a new <see cref="UltraDockManager"/> in the container.
		/// </summary>
		public UltraDockManager( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>
		/// Initializes a manager from a saved layout (see <see cref="SaveAsBinary"/>); its layout is
		/// applied by <see cref="LoadFromBinary"/> to the manager that loads it.
		/// </summary>
		protected UltraDockManager( SerializationInfo info, StreamingContext context )
		{
			this.loadedLayout = (LayoutInfo)info.GetValue( "Layout", typeof( LayoutInfo ) );
		}

		#endregion // Constructors

		#region Events

		private static readonly object EventBeforeNavigatorDisplayed = new object();
		private static readonly object EventPaneHidden = new object();
		private static readonly object EventPaneDisplayed = new object();
		private static readonly object EventAfterPaneActivate = new object();
		private static readonly object EventAfterPaneButtonClick = new object();
		private static readonly object EventInitializeNavigatorItemDescription = new object();

		/// <summary>Raised after a button of a pane's caption did its work.</summary>
		public event PaneButtonEventHandler AfterPaneButtonClick
		{
			add { this.Events.AddHandler( EventAfterPaneButtonClick, value ); }
			remove { this.Events.RemoveHandler( EventAfterPaneButtonClick, value ); }
		}

		/// <summary>Raised when the navigator describes a pane; a handler may change the texts.</summary>
		public event InitializeNavigatorItemDescriptionHandler InitializeNavigatorItemDescription
		{
			add { this.Events.AddHandler( EventInitializeNavigatorItemDescription, value ); }
			remove { this.Events.RemoveHandler( EventInitializeNavigatorItemDescription, value ); }
		}

		/// <summary>Raised before the navigator is shown; a handler can cancel it.</summary>
		public event BeforeNavigatorDisplayedEventHandler BeforeNavigatorDisplayed
		{
			add { this.Events.AddHandler( EventBeforeNavigatorDisplayed, value ); }
			remove { this.Events.RemoveHandler( EventBeforeNavigatorDisplayed, value ); }
		}

		/// <summary>Raised after a pane was closed.</summary>
		public event PaneEventHandler PaneHidden
		{
			add { this.Events.AddHandler( EventPaneHidden, value ); }
			remove { this.Events.RemoveHandler( EventPaneHidden, value ); }
		}

		/// <summary>Raised after a closed pane was shown again.</summary>
		public event PaneEventHandler PaneDisplayed
		{
			add { this.Events.AddHandler( EventPaneDisplayed, value ); }
			remove { this.Events.RemoveHandler( EventPaneDisplayed, value ); }
		}

		/// <summary>Raised after a pane was activated.</summary>
		public event PaneEventHandler AfterPaneActivate
		{
			add { this.Events.AddHandler( EventAfterPaneActivate, value ); }
			remove { this.Events.RemoveHandler( EventAfterPaneActivate, value ); }
		}

		/// <summary>Raises the event given.</summary>
		internal void FireEvent( DockManagerEventIds id, EventArgs e )
		{
			switch ( id )
			{
				case DockManagerEventIds.BeforeNavigatorDisplayed:
				{
					BeforeNavigatorDisplayedEventHandler handler = (BeforeNavigatorDisplayedEventHandler)this.Events[EventBeforeNavigatorDisplayed];
					if ( null != handler )
						handler( this, (BeforeNavigatorDisplayedEventArgs)e );
					break;
				}
				case DockManagerEventIds.AfterPaneButtonClick:
				{
					PaneButtonEventHandler handler = (PaneButtonEventHandler)this.Events[EventAfterPaneButtonClick];
					if ( null != handler )
						handler( this, (PaneButtonEventArgs)e );
					break;
				}
				case DockManagerEventIds.InitializeNavigatorItemDescription:
				{
					InitializeNavigatorItemDescriptionHandler handler = (InitializeNavigatorItemDescriptionHandler)this.Events[EventInitializeNavigatorItemDescription];
					if ( null != handler )
						handler( this, (InitializeNavigatorItemDescriptionEventArgs)e );
					break;
				}
				case DockManagerEventIds.PaneHidden:
				case DockManagerEventIds.PaneDisplayed:
				case DockManagerEventIds.AfterPaneActivate:
				{
					object key = id == DockManagerEventIds.PaneHidden ? EventPaneHidden : id == DockManagerEventIds.PaneDisplayed ? EventPaneDisplayed : EventAfterPaneActivate;
					PaneEventHandler handler = (PaneEventHandler)this.Events[key];
					if ( null != handler )
						handler( this, (PaneEventArgs)e );
					break;
				}
			}
		}

		#endregion // Events

		#region Properties

		/// <summary>The licence the manager got when it was made, or null.</summary>
		[Browsable( false )]
		public UltraLicense License
		{
			get { return this.license; }
		}

		/// <summary>The form or container the panes are docked in.</summary>
		[DefaultValue( null )]
		public ContainerControl HostControl
		{
			get { return this.hostControl; }
			set
			{
				if ( value == this.hostControl )
					return;

				if ( null != this.hostControl )
					this.UnhookHostControl();

				this.hostControl = value;

				// While a form's designer code initializes the manager, its own area controls and
				// pane windows are not on the host yet: the host is taken when EndInit ends it.
				if ( null != this.hostControl && this.IsLayoutSuspended )
					this.isHookPending = true;
				else if ( null != this.hostControl )
					this.HookHostControl();

				this.NotifyPropChange( PropertyIds.HostControl );
			}
		}

		/// <summary>The control panes of the manager.</summary>
		[Browsable( false )]
		public ControlPanesCollection ControlPanes
		{
			get { return new ControlPanesCollection( this.controlPanes ); }
		}

		/// <summary>The dock areas (docked and floating) of the manager.</summary>
		[Browsable( false )]
		public DockAreasCollection DockAreas
		{
			get { return new DockAreasCollection( this, this.dockAreas ); }
		}

		/// <summary>The pane that was activated last, or null.</summary>
		[Browsable( false )]
		public DockableControlPane ActivePane
		{
			get { return this.activePane; }
		}

		/// <summary>The width of the splitter bars of the docked areas.</summary>
		[DefaultValue( 4 )]
		public int SplitterBarWidth
		{
			get { return this.splitterBarWidth; }
			set
			{
				if ( value == this.splitterBarWidth )
					return;

				this.splitterBarWidth = Math.Max( 0, value );
				this.InvalidatePaneControls( true, false, true );
				this.NotifyPropChange( PropertyIds.SplitterBarWidth );
			}
		}

		/// <summary>The border of the unpinned tab areas.</summary>
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyleUnpinnedTabArea
		{
			get { return this.borderStyleUnpinnedTabArea; }
			set
			{
				this.borderStyleUnpinnedTabArea = value;
				this.InvalidateUnpinnedTabAreas( true, true );
			}
		}

		internal UIElementBorderStyle BorderStyleUnpinnedTabAreaResolved
		{
			get { return this.borderStyleUnpinnedTabArea == UIElementBorderStyle.Default ? UIElementBorderStyle.None : this.borderStyleUnpinnedTabArea; }
		}

		/// <summary>How the docking indicators shown while a pane is dragged look.</summary>
		[DefaultValue( DragIndicatorStyle.Default )]
		public DragIndicatorStyle DragIndicatorStyle
		{
			get { return this.dragIndicatorStyle; }
			set { this.dragIndicatorStyle = value; }
		}

		internal DragIndicatorStyle DragIndicatorStyleResolved
		{
			get { return this.dragIndicatorStyle == DragIndicatorStyle.Default ? DragIndicatorStyle.VisualStudio2005 : this.dragIndicatorStyle; }
		}

		/// <summary>The docking indicators shown by the drag of a pane, or null.</summary>
		internal DockingIndicatorManager DockingIndicatorManager
		{
			get { return this.dockingIndicatorManager; }
		}

		/// <summary>The settings of the navigator dialog.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NavigatorSettings NavigatorSettings
		{
			get
			{
				if ( null == this.navigatorSettings )
					this.navigatorSettings = new NavigatorSettings();

				return this.navigatorSettings;
			}
		}

		/// <summary>The images of the manager.</summary>
		[DefaultValue( null )]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; }
		}

		/// <summary>The unpinned tab areas, one for each side (top, bottom, left, right); empty before there is a host.</summary>
		internal UnpinnedTabArea[] UnpinnedTabAreas
		{
			get { return null == this.unpinnedTabAreas ? new UnpinnedTabArea[0] : this.unpinnedTabAreas; }
		}

		/// <summary>The controls of the dock areas.</summary>
		internal WindowDockingArea[] WindowDockingAreas
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach ( DockAreaPane area in this.dockAreas )
				{
					if ( null != area.DockingArea )
						list.Add( area.DockingArea );
				}

				return (WindowDockingArea[])list.ToArray( typeof( WindowDockingArea ) );
			}
		}

		/// <summary>The control unpinned panes slide out in, or null before there is a host.</summary>
		internal AutoHideControl AutoHideControl
		{
			get { return this.autoHideControl; }
		}

		/// <summary>The pane slid out, or null.</summary>
		[Browsable( false )]
		public DockableControlPane FlyoutPane
		{
			get { return null != this.autoHideControl && this.autoHideControl.Visible ? this.autoHideControl.Pane : null; }
		}

		internal bool PreventPaneSelectionOnFocus
		{
			get { return this.preventPaneSelectionOnFocus; }
			set { this.preventPaneSelectionOnFocus = value; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal DragManager DragManager
		{
			get { return this.dragManager; }
		}

		internal bool IsLayoutSuspended
		{
			get { return this.layoutSuspendCount > 0; }
		}

		/// <summary>The navigator can be shown when the host is on screen and a pane is shown.</summary>
		internal bool CanShowNavigator
		{
			get
			{
				if ( null == this.hostControl || !this.hostControl.Visible || this.IsDesignMode )
					return false;

				Form form = this.hostControl.FindForm();
				if ( null == form || !form.ContainsFocus )
					return false;

				foreach ( DockableControlPane pane in this.controlPanes )
				{
					if ( pane.IsVisible )
						return true;
				}

				return false;
			}
		}

		#endregion // Properties

		#region Host control

		private void HookHostControl()
		{
			this.hostControl.RightToLeftChanged += new EventHandler( this.OnHostControlRightToLeftChanged );

			this.unpinnedTabAreas = new UnpinnedTabArea[4];
			DockStyle[] sides = new DockStyle[] { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
			for ( int i = 0; i < sides.Length; i++ )
			{
				// An unpinned tab area the form's designer code put at this side serves as it.
				UnpinnedTabArea area = (UnpinnedTabArea)this.FindHostControl( typeof( UnpinnedTabArea ), sides[i] );
				if ( null == area )
				{
					area = new UnpinnedTabArea();
					area.Owner = this;
					area.Dock = sides[i];
					this.hostControl.Controls.Add( area );
				}

				area.Visible = false;
				area.MouseHover += new EventHandler( this.OnUnpinnedTabAreaMouseHover );
				this.unpinnedTabAreas[i] = area;
			}

			this.autoHideControl = (AutoHideControl)this.FindHostControl( typeof( AutoHideControl ), DockStyle.None );
			if ( null == this.autoHideControl )
			{
				this.autoHideControl = new AutoHideControl( this );
				this.hostControl.Controls.Add( this.autoHideControl );
			}

			this.autoHideControl.Visible = false;

			this.AdoptDesignerAreas();

			foreach ( DockAreaPane area in this.dockAreas )
				this.CreateAreaControl( area );

			// Panes the designer code made unpinned go to the unpinned tab area of their side.
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				UnpinnedTabArea tabArea = pane.IsUnpinned && null != pane.DockAreaPane ? this.UnpinnedTabAreaFor( pane.DockedLocation ) : null;
				if ( null == tabArea || tabArea.ContainsPane( pane ) )
					continue;

				pane.SetUnpinning( true );
				try
				{
					tabArea.AddUnpinnedPane( pane );
				}
				finally
				{
					pane.SetUnpinning( false );
				}
			}

			this.InitializeControlRightToLeft();
			this.ArrangeDockOrder();

			MessageFilterManager.AddManager( this );
		}

		private void UnhookHostControl()
		{
			if ( this.isHookPending )
			{
				this.isHookPending = false;
				return;
			}

			MessageFilterManager.RemoveManager( this );

			this.hostControl.RightToLeftChanged -= new EventHandler( this.OnHostControlRightToLeftChanged );

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
				area.Dispose();

			this.unpinnedTabAreas = null;

			if ( null != this.autoHideControl )
				this.autoHideControl.Dispose();

			this.autoHideControl = null;

			foreach ( DockAreaPane area in this.dockAreas )
				this.DestroyAreaControl( area );
		}

		/// <summary>
		/// Puts the manager's docked controls at the back of the host's controls, so that they dock
		/// first (at the edges) and the host's own docked controls fill what is left: the unpinned tab
		/// areas outermost, then the docked areas; the slid out pane lies over everything.
		/// </summary>
		private void ArrangeDockOrder()
		{
			if ( null == this.hostControl )
				return;

			Control.ControlCollection controls = this.hostControl.Controls;

			foreach ( DockAreaPane area in this.dockAreas )
			{
				if ( null != area.DockingArea && area.DockingArea.Parent == this.hostControl )
					controls.SetChildIndex( area.DockingArea, controls.Count - 1 );
			}

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
				controls.SetChildIndex( area, controls.Count - 1 );

			if ( null != this.autoHideControl )
				controls.SetChildIndex( this.autoHideControl, 0 );

			// An area docked before another takes the host's edge first: it comes after the
			// other in the host's controls. A chain of them is settled in as many passes.
			for ( int pass = 0; pass < this.dockAreas.Count; pass++ )
			{
				bool moved = false;
				foreach ( DockAreaPane area in this.dockAreas )
				{
					DockAreaPane inner = area.DockedBefore == Guid.Empty ? null : this.DockAreaFromId( area.DockedBefore );
					if ( null == inner || null == area.DockingArea || null == inner.DockingArea || area.DockingArea.Parent != this.hostControl || inner.DockingArea.Parent != this.hostControl )
						continue;

					int index = controls.GetChildIndex( area.DockingArea );
					int innerIndex = controls.GetChildIndex( inner.DockingArea );
					if ( index < innerIndex )
					{
						controls.SetChildIndex( area.DockingArea, innerIndex );
						moved = true;
					}
				}

				if ( !moved )
					break;
			}
		}

		internal void OnDockedBeforeChanged()
		{
			if ( !this.isHookPending )
				this.ArrangeDockOrder();
		}

		private DockableControlPane PaneFromId( Guid id )
		{
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( pane.InternalId == id )
					return pane;
			}

			return null;
		}

		private DockAreaPane DockAreaFromId( Guid id )
		{
			foreach ( DockAreaPane area in this.dockAreas )
			{
				if ( area.InternalId == id )
					return area;
			}

			return null;
		}

		/// <summary>A control of the type given that a form's designer code put on the host for this manager (at the side given), or null.</summary>
		private Control FindHostControl( Type type, DockStyle dock )
		{
			foreach ( Control control in this.hostControl.Controls )
			{
				DockControlBase dockControl = control as DockControlBase;
				if ( null == dockControl || dockControl.GetType() != type || dockControl.Owner != this )
					continue;

				if ( dock == DockStyle.None || dockControl.Dock == dock )
				{
					if ( control is UnpinnedTabArea && Array.IndexOf( this.unpinnedTabAreas, control ) >= 0 )
						continue;

					return control;
				}
			}

			return null;
		}

		/// <summary>
		/// Takes the area controls and pane windows that a form's designer code put on the host:
		/// each window for the pane of the control in it, each area control for the area of the
		/// panes in its windows (else for an area docked at its side that has no control yet),
		/// the area then docked where the control is. Area controls left over are removed.
		/// </summary>
		private void AdoptDesignerAreas()
		{
			ArrayList windows = new ArrayList();
			ArrayList areaControls = new ArrayList();
			foreach ( Control control in this.hostControl.Controls )
			{
				WindowDockingArea areaControl = control as WindowDockingArea;
				if ( null != areaControl && areaControl.Owner == this && null == areaControl.DockAreaPane )
					areaControls.Add( areaControl );

				if ( null != areaControl || control == this.autoHideControl )
				{
					foreach ( Control child in control.Controls )
					{
						DockableWindow window = child as DockableWindow;
						if ( null != window && window.Owner == this && null == window.Pane )
							windows.Add( window );
					}
				}
			}

			foreach ( DockableWindow window in windows )
			{
				foreach ( Control child in window.Controls )
				{
					DockableControlPane pane = this.PaneFromControl( child );
					if ( null != pane && null == pane.DockableWindow )
					{
						window.SetPane( pane );
						pane.DockableWindow = window;
						pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnPanePropChanged );
						break;
					}
				}

				if ( null == window.Pane )
				{
					window.Parent.Controls.Remove( window );
					window.Dispose();
				}
			}

			foreach ( WindowDockingArea areaControl in areaControls )
			{
				DockAreaPane area = null;
				foreach ( Control child in areaControl.Controls )
				{
					DockableWindow window = child as DockableWindow;
					if ( null != window && null != window.Pane && null != window.Pane.DockAreaPane && null == window.Pane.DockAreaPane.DockingArea )
					{
						area = window.Pane.DockAreaPane;
						break;
					}
				}

				if ( null == area )
				{
					foreach ( DockAreaPane candidate in this.dockAreas )
					{
						if ( null == candidate.DockingArea && candidate.DockedLocation != DockedLocation.Floating && DockedLocationToDockStyle( candidate.DockedLocation ) == areaControl.Dock )
						{
							area = candidate;
							break;
						}
					}
				}

				if ( null == area || areaControl.Dock == DockStyle.None || areaControl.Dock == DockStyle.Fill )
				{
					this.hostControl.Controls.Remove( areaControl );
					areaControl.Dispose();
					continue;
				}

				areaControl.SetDockAreaPane( area );
				area.DockingArea = areaControl;
				area.SetDockedLocation( DockStyleToDockedLocation( areaControl.Dock ) );
			}
		}

		internal static DockedLocation DockStyleToDockedLocation( DockStyle dock )
		{
			switch ( dock )
			{
				case DockStyle.Left: return DockedLocation.DockedLeft;
				case DockStyle.Right: return DockedLocation.DockedRight;
				case DockStyle.Top: return DockedLocation.DockedTop;
				default: return DockedLocation.DockedBottom;
			}
		}

		private void CreateAreaControl( DockAreaPane area )
		{
			if ( null == this.hostControl )
				return;

			// An area control the designer code made is on the host already.
			if ( null != area.DockingArea )
			{
				this.VerifyDockArea( area );
				return;
			}

			WindowDockingArea control = new WindowDockingArea( area, this );
			area.DockingArea = control;

			if ( area.DockedLocation == DockedLocation.Floating )
			{
				DockableFloatingForm form = new DockableFloatingForm( area );
				control.Dock = DockStyle.Fill;
				form.Controls.Add( control );
				form.Location = area.FloatingLocation;
				form.Size = area.FloatingSize;
				area.FloatingForm = form;

				Form hostForm = this.hostControl.FindForm();
				if ( null != hostForm )
					form.Owner = hostForm;
			}
			else
			{
				control.Dock = DockedLocationToDockStyle( this.AdjustLocationForRightToLeftLayout( area.DockedLocation ) );
				this.hostControl.Controls.Add( control );
			}

			this.VerifyDockArea( area );
		}

		private void DestroyAreaControl( DockAreaPane area )
		{
			ArrayList panes = new ArrayList();
			area.GetControlPanes( panes );
			foreach ( DockableControlPane pane in panes )
			{
				if ( null != pane.DockableWindow )
				{
					if ( null != pane.Control && pane.Control.Parent == pane.DockableWindow )
						pane.DockableWindow.Controls.Remove( pane.Control );

					pane.DockableWindow.Dispose();
					pane.DockableWindow = null;
				}
			}

			if ( null != area.DockingArea )
				area.DockingArea.Dispose();

			area.DockingArea = null;

			if ( null != area.FloatingForm )
			{
				area.FloatingLocation = area.FloatingForm.Location;
				area.FloatingSize = area.FloatingForm.Size;
				area.FloatingForm.Dispose();
			}

			area.FloatingForm = null;
		}

		#endregion // Host control

		#region Docking controls

		/// <summary>
		/// Docks the controls, each in a pane of its own, in a new area at the side of the host given
		/// (or floating); returns the area.
		/// </summary>
		public DockAreaPane DockControls( Control[] controls, DockedLocation location )
		{
			DockAreaPane area = new DockAreaPane( location );

			foreach ( Control control in controls )
				area.Panes.Add( new DockableControlPane( control ) );

			this.AddDockArea( area );

			return area;
		}

		/// <summary>
		/// Adds the area with its control panes to the manager and, once the manager has its host,
		/// shows it there.
		/// </summary>
		internal void AddDockArea( DockAreaPane area )
		{
			if ( this.dockAreas.Contains( area ) )
				return;

			area.SetManager( this );

			ArrayList panes = new ArrayList();
			area.GetControlPanes( panes );
			foreach ( DockableControlPane pane in panes )
			{
				pane.SetManager( this );
				if ( !this.controlPanes.Contains( pane ) )
					this.controlPanes.Add( pane );
			}

			this.dockAreas.Add( area );

			if ( null != this.hostControl && !this.isHookPending )
			{
				this.CreateAreaControl( area );
				this.ArrangeDockOrder();
			}
		}

		/// <summary>The pane of the control, or null.</summary>
		public DockableControlPane PaneFromControl( Control control )
		{
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( pane.Control == control )
					return pane;
			}

			return null;
		}

		/// <summary>The pane with the key, or null.</summary>
		public DockableControlPane PaneFromKey( string key )
		{
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( pane.Key == key )
					return pane;
			}

			return null;
		}

		/// <summary>Shows every closed pane again.</summary>
		public void ShowAll()
		{
			foreach ( DockableControlPane pane in this.ControlPanes )
			{
				if ( pane.Closed )
					pane.Show();
			}
		}

		internal static DockStyle DockedLocationToDockStyle( DockedLocation location )
		{
			switch ( location )
			{
				case DockedLocation.DockedLeft: return DockStyle.Left;
				case DockedLocation.DockedRight: return DockStyle.Right;
				case DockedLocation.DockedTop: return DockStyle.Top;
				case DockedLocation.DockedBottom: return DockStyle.Bottom;
				default: return DockStyle.Fill;
			}
		}

		internal static DockedSide DockStyleToDockedSide( DockStyle dock )
		{
			switch ( dock )
			{
				case DockStyle.Bottom: return DockedSide.Bottom;
				case DockStyle.Left: return DockedSide.Left;
				case DockStyle.Right: return DockedSide.Right;
				default: return DockedSide.Top;
			}
		}

		/// <summary>The unpinned tab area at the side of the area's location, or null.</summary>
		private UnpinnedTabArea UnpinnedTabAreaFor( DockedLocation location )
		{
			DockStyle dock = DockedLocationToDockStyle( this.AdjustLocationForRightToLeftLayout( location ) );
			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				if ( area.Dock == dock )
					return area;
			}

			return null;
		}

		internal bool IsUnpinnedTabAreaVisible( UnpinnedTabArea area )
		{
			return this.Visible && area.TabGroups.Count > 0;
		}

		#endregion // Docking controls

		#region Layout of the pane windows

		/// <summary>
		/// Makes the area's control show the windows of its pinned, shown panes (making the windows
		/// that are missing), and shows the control (or its floating form) only while it has some.
		/// </summary>
		internal void VerifyDockArea( DockAreaPane area )
		{
			WindowDockingArea control = area.DockingArea;
			if ( null == control )
				return;

			DockableControlPane[] shown = area.PinnedVisiblePanes;

			ArrayList all = new ArrayList();
			area.GetControlPanes( all );

			control.SuspendLayout();
			try
			{
				foreach ( DockableControlPane pane in all )
				{
					bool show = Array.IndexOf( shown, pane ) >= 0;
					DockableWindow window = this.GetDockableWindow( pane );

					if ( show )
					{
						if ( window.Parent != control )
							control.Controls.Add( window );

						window.Visible = true;
					}
					else if ( window.Parent == control )
						control.Controls.Remove( window );
				}
			}
			finally
			{
				control.ResumeLayout( true );
			}

			bool visible = shown.Length > 0 && this.Visible;

			if ( area.DockedLocation == DockedLocation.Floating )
			{
				DockableFloatingForm form = area.FloatingForm;
				if ( null != form )
				{
					if ( shown.Length > 0 )
						form.Text = shown[0].Text;

					if ( visible && !form.Visible )
						form.Show();
					else if ( !visible && form.Visible )
						form.Hide();
				}
			}
			else
			{
				control.Visible = visible;

				int extent = area.Extent + control.SplitterWidth;
				if ( control.IsVertical )
					control.Width = extent;
				else
					control.Height = extent;
			}

			control.PerformLayout();
		}

		/// <summary>The window of the pane, made (with the pane's control in it) when it is missing.</summary>
		private DockableWindow GetDockableWindow( DockableControlPane pane )
		{
			DockableWindow window = pane.DockableWindow;
			if ( null == window || window.IsDisposed )
			{
				window = new DockableWindow( pane, this );
				pane.DockableWindow = window;
				pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnPanePropChanged );
			}

			if ( null != pane.Control && pane.Control.Parent != window )
				window.Controls.Add( pane.Control );

			return window;
		}

		private void OnPanePropChanged( PropChangeInfo propChange )
		{
			DockableControlPane pane = propChange.Source as DockableControlPane;
			if ( null != pane && null != pane.DockableWindow && pane.DockableWindow.HasControlUIElement )
			{
				DirtyElements( pane.DockableWindow.ControlElement );
				pane.DockableWindow.ControlElement.DirtyChildElements( true );
			}
		}

		internal void OnDockAreaExtentChanged( DockAreaPane area )
		{
			this.VerifyDockArea( area );
		}

		private void VerifyAllDockAreas()
		{
			foreach ( DockAreaPane area in this.dockAreas )
				this.VerifyDockArea( area );
		}

		/// <summary>Nothing to do: the host's own docked controls fill what the manager's areas leave.</summary>
		internal void VerifyFillPane( bool force )
		{
		}

		#endregion // Layout of the pane windows

		#region Close and show

		internal void ClosePane( DockableControlPane pane )
		{
			if ( pane.Closed )
				return;

			if ( this.FlyoutPane == pane )
				this.SlideIn();

			pane.SetClosed( true );

			UnpinnedTabArea tabArea = this.UnpinnedTabAreaFor( pane.DockedLocation );
			if ( pane.IsUnpinned && null != tabArea )
				tabArea.UpdateSize();

			if ( null != pane.DockAreaPane )
				this.VerifyDockArea( pane.DockAreaPane );

			if ( this.activePane == pane )
				this.activePane = null;

			this.FireEvent( DockManagerEventIds.PaneHidden, new PaneEventArgs( pane ) );
		}

		internal void ShowPane( DockableControlPane pane )
		{
			if ( !pane.Closed )
				return;

			pane.SetClosed( false );

			UnpinnedTabArea tabArea = this.UnpinnedTabAreaFor( pane.DockedLocation );
			if ( pane.IsUnpinned && null != tabArea )
				tabArea.UpdateSize();

			if ( null != pane.DockAreaPane )
				this.VerifyDockArea( pane.DockAreaPane );

			this.FireEvent( DockManagerEventIds.PaneDisplayed, new PaneEventArgs( pane ) );
		}

		internal void OnPaneButtonClick( DockableControlPane pane, PaneButton button )
		{
			if ( button == PaneButton.Close )
				pane.Close();
			else if ( pane.IsUnpinned )
				pane.Pin();
			else
				pane.Unpin();

			this.FireEvent( DockManagerEventIds.AfterPaneButtonClick, new PaneButtonEventArgs( pane, button ) );
		}

		#endregion // Close and show

		#region Unpin, pin and slide out

		internal void UnpinPane( DockableControlPane pane )
		{
			if ( pane.IsUnpinned || pane.IsFloating || null == pane.DockAreaPane )
				return;

			UnpinnedTabArea tabArea = this.UnpinnedTabAreaFor( pane.DockedLocation );
			if ( null == tabArea )
				return;

			pane.SetUnpinning( true );
			try
			{
				tabArea.AddUnpinnedPane( pane );
				pane.SetUnpinned( true );
			}
			finally
			{
				pane.SetUnpinning( false );
			}

			this.VerifyDockArea( pane.DockAreaPane );
			this.DirtyChildElements();
		}

		internal void PinPane( DockableControlPane pane )
		{
			if ( !pane.IsUnpinned )
				return;

			if ( this.FlyoutPane == pane )
				this.SlideIn();

			UnpinnedTabArea tabArea = this.UnpinnedTabAreaFor( pane.DockedLocation );
			if ( null != tabArea && tabArea.ContainsPane( pane ) )
				tabArea.RemoveUnpinnedPane( pane );

			pane.SetUnpinned( false );

			this.VerifyDockArea( pane.DockAreaPane );
			this.DirtyChildElements();
		}

		/// <summary>Resting the mouse on an unpinned pane's tab slides the pane out.</summary>
		private void OnUnpinnedTabAreaMouseHover( object sender, EventArgs e )
		{
			UnpinnedTabArea area = (UnpinnedTabArea)sender;
			Point point = area.PointToClient( Control.MousePosition );

			foreach ( UnpinnedTabManager tabManager in area.TabGroups )
			{
				DockableControlPane pane = tabManager.TabItemFromPoint( point ) as DockableControlPane;
				if ( null != pane && pane != this.FlyoutPane )
				{
					this.SlideOut( pane );
					return;
				}
			}
		}

		internal void OnUnpinnedTabClick( DockableControlPane pane )
		{
			if ( this.FlyoutPane == pane )
				this.SlideIn();
			else
				this.SlideOut( pane );
		}

		/// <summary>
		/// Slides the unpinned pane out: its window is shown in the auto-hide control, laid over the
		/// host beside the pane's unpinned tab area, as wide (or high) as the pane's area.
		/// </summary>
		internal void SlideOut( DockableControlPane pane )
		{
			if ( !pane.IsUnpinned || pane.Closed || null == this.autoHideControl )
				return;

			this.SlideIn();

			UnpinnedTabArea tabArea = this.UnpinnedTabAreaFor( pane.DockedLocation );
			if ( null == tabArea )
				return;

			tabArea.VerifyPaneIsSelected( pane );

			DockableWindow window = this.GetDockableWindow( pane );
			this.autoHideControl.SetPane( pane );
			this.autoHideControl.Controls.Add( window );
			window.Visible = true;

			Rectangle tab = tabArea.Bounds;
			Rectangle client = this.hostControl.DisplayRectangle;
			int extent = pane.DockAreaPane.Extent;

			// A flyout size set for the pane gives the width (left, right) or height (top, bottom) it slides out with.
			bool vertical = tabArea.Dock == DockStyle.Left || tabArea.Dock == DockStyle.Right;
			int flyout = vertical ? pane.FlyoutSize.Width : pane.FlyoutSize.Height;
			if ( flyout > 0 )
				extent = flyout;

			Rectangle bounds;

			switch ( tabArea.Dock )
			{
				case DockStyle.Left: bounds = new Rectangle( tab.Right, tab.Top, extent, tab.Height ); break;
				case DockStyle.Right: bounds = new Rectangle( tab.Left - extent, tab.Top, extent, tab.Height ); break;
				case DockStyle.Top: bounds = new Rectangle( tab.Left, tab.Bottom, tab.Width, extent ); break;
				default: bounds = new Rectangle( tab.Left, tab.Top - extent, tab.Width, extent ); break;
			}

			// Animated, the pane grows out of its tab area in steps, each one drawn.
			if ( this.AnimationEnabled && this.hostControl.Visible )
			{
				for ( int step = 1; step < 4; step++ )
				{
					Rectangle part = bounds;
					int along = ( tabArea.Dock == DockStyle.Left || tabArea.Dock == DockStyle.Right ? bounds.Width : bounds.Height ) * step / 4;
					switch ( tabArea.Dock )
					{
						case DockStyle.Left: part.Width = along; break;
						case DockStyle.Right: part.X = bounds.Right - along; part.Width = along; break;
						case DockStyle.Top: part.Height = along; break;
						default: part.Y = bounds.Bottom - along; part.Height = along; break;
					}

					this.autoHideControl.Bounds = part;
					this.autoHideControl.Visible = true;
					this.autoHideControl.BringToFront();
					this.autoHideControl.Update();
				}
			}

			this.autoHideControl.Bounds = bounds;
			this.autoHideControl.Visible = true;
			this.autoHideControl.BringToFront();
			this.autoHideControl.PerformLayout();

			tabArea.Invalidate();
		}

		/// <summary>Slides the pane that is out back in.</summary>
		internal void SlideIn()
		{
			if ( null == this.autoHideControl || null == this.autoHideControl.Pane )
				return;

			DockableControlPane pane = this.autoHideControl.Pane;
			this.autoHideControl.Visible = false;
			this.autoHideControl.SetPane( null );

			if ( null != pane.DockableWindow && pane.DockableWindow.Parent == this.autoHideControl )
				this.autoHideControl.Controls.Remove( pane.DockableWindow );

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
				area.Invalidate();
		}

		#endregion // Unpin, pin and slide out

		#region Activate

		internal void ActivatePane( DockableControlPane pane )
		{
			if ( pane.Closed )
				pane.Show();

			if ( pane.IsUnpinned )
				this.SlideOut( pane );
			else if ( this.FlyoutPane != null )
				this.SlideIn();

			if ( pane.IsFloating && null != pane.DockAreaPane.FloatingForm )
				pane.DockAreaPane.FloatingForm.Activate();

			DockableControlPane oldActive = this.activePane;
			this.activePane = pane;

			if ( null != pane.Control && pane.Control.CanFocus )
				pane.Control.Focus();

			if ( null != oldActive && null != oldActive.DockableWindow )
				oldActive.DockableWindow.Invalidate( true );

			if ( null != pane.DockableWindow && pane.DockableWindow.HasControlUIElement )
				pane.DockableWindow.ControlElement.DirtyChildElements( true );

			this.FireEvent( DockManagerEventIds.AfterPaneActivate, new PaneEventArgs( pane ) );
		}

		#endregion // Activate

		#region Float and dock

		/// <summary>Starts a pending drag of the pane from its caption; the pane is activated.</summary>
		internal void StartPaneDrag( DockableControlPane pane, DockControlBase source, Point screenPoint )
		{
			if ( this.activePane != pane )
			{
				DockableControlPane oldActive = this.activePane;
				this.activePane = pane;
				if ( null != oldActive && null != oldActive.DockableWindow && oldActive.DockableWindow.HasControlUIElement )
					oldActive.DockableWindow.ControlElement.DirtyChildElements( true );
				if ( null != pane.DockableWindow && pane.DockableWindow.HasControlUIElement )
					pane.DockableWindow.ControlElement.DirtyChildElements( true );
			}

			if ( pane.IsUnpinned )
				return;

			DragManager manager = new DragManager( this, pane, source, screenPoint );
			if ( manager.Start() )
				this.dragManager = manager;
		}

		/// <summary>The drag of a pane moved: the docking indicators are shown and hit-tested.</summary>
		internal void OnPaneDragMove( DockableControlPane pane, Point screenPoint )
		{
			if ( null == this.dockingIndicatorManager )
			{
				this.dockingIndicatorManager = new DockingIndicatorManager( this );
				this.dockingIndicatorManager.Show();
			}

			this.dockingIndicatorManager.MouseMove( screenPoint );
		}

		internal void OnPaneDragEnded( DragManager manager )
		{
			if ( this.dragManager == manager )
				this.dragManager = null;

			if ( null != this.dockingIndicatorManager )
			{
				this.dockingIndicatorManager.Dispose();
				this.dockingIndicatorManager = null;
			}
		}

		/// <summary>Where a drop at the screen point docks the pane: the side of the indicator under it, else Floating.</summary>
		internal DockedLocation GetDropLocation( Point screenPoint )
		{
			if ( null == this.dockingIndicatorManager )
				return DockedLocation.Floating;

			this.dockingIndicatorManager.MouseMove( screenPoint );

			switch ( this.dockingIndicatorManager.DockTarget )
			{
				case DockTarget.Left: return this.AdjustLocationForRightToLeftLayout( DockedLocation.DockedLeft );
				case DockTarget.Right: return this.AdjustLocationForRightToLeftLayout( DockedLocation.DockedRight );
				case DockTarget.Top: return DockedLocation.DockedTop;
				case DockTarget.Bottom: return DockedLocation.DockedBottom;
				default: return DockedLocation.Floating;
			}
		}

		/// <summary>
		/// Drops a dragged pane: docked at the side of the indicator it was dropped on, else
		/// floating with its window where the drag put it.
		/// </summary>
		internal void DropPane( DockableControlPane pane, DockedLocation location, Point screenPoint, Point startPoint )
		{
			if ( location != DockedLocation.Floating )
			{
				this.DockPane( pane, location );
				return;
			}

			Point windowLocation = screenPoint;
			if ( null != pane.DockableWindow )
			{
				Point windowOrigin = pane.DockableWindow.PointToScreen( Point.Empty );
				windowLocation = new Point( screenPoint.X - ( startPoint.X - windowOrigin.X ), screenPoint.Y - ( startPoint.Y - windowOrigin.Y ) );
			}

			this.FloatPane( pane, windowLocation );
		}

		/// <summary>Moves the pane to a floating area of its own, its window at the screen point.</summary>
		internal void FloatPane( DockableControlPane pane, Point screenLocation )
		{
			Size size = null != pane.DockableWindow && pane.DockableWindow.Width > 0 ? pane.DockableWindow.Size : new Size( 200, 200 );

			if ( pane.IsUnpinned )
				this.PinPane( pane );

			DockAreaPane area = new DockAreaPane( DockedLocation.Floating );
			area.SetManager( this );
			area.FloatingLocation = screenLocation;
			area.FloatingSize = new Size( size.Width + 8, size.Height + 24 );

			this.MovePaneToArea( pane, area );
		}

		/// <summary>Moves the pane to the first area docked at the side given (a new one when there is none).</summary>
		internal void DockPane( DockableControlPane pane, DockedLocation location )
		{
			if ( location == DockedLocation.Floating )
			{
				this.FloatPane( pane, Control.MousePosition );
				return;
			}

			// A side the pane's settings do not allow is refused.
			if ( !pane.CanDockAt( location ) )
				return;

			if ( pane.IsUnpinned )
				this.PinPane( pane );

			DockAreaPane target = null;
			foreach ( DockAreaPane area in this.dockAreas )
			{
				if ( area.DockedLocation == location && area != pane.DockAreaPane )
				{
					target = area;
					break;
				}
			}

			if ( null == target )
			{
				if ( null != pane.DockAreaPane && pane.DockAreaPane.DockedLocation == location )
					return;

				target = new DockAreaPane( location );
				target.SetManager( this );
			}

			this.MovePaneToArea( pane, target );
		}

		/// <summary>
		/// Moves the pane into the area (made known to the manager and given its control when new);
		/// the area it leaves goes away when it has no panes left.
		/// </summary>
		private void MovePaneToArea( DockableControlPane pane, DockAreaPane target )
		{
			DockAreaPane oldArea = pane.DockAreaPane;

			if ( null != pane.DockableWindow && null != pane.DockableWindow.Parent )
				pane.DockableWindow.Parent.Controls.Remove( pane.DockableWindow );

			target.Panes.Add( pane );

			if ( !this.dockAreas.Contains( target ) )
			{
				this.dockAreas.Add( target );
				this.CreateAreaControl( target );
			}
			else
				this.VerifyDockArea( target );

			if ( null != oldArea )
			{
				if ( oldArea.Panes.Count == 0 )
				{
					this.dockAreas.Remove( oldArea );
					this.DestroyAreaControl( oldArea );
				}
				else
					this.VerifyDockArea( oldArea );
			}

			this.ArrangeDockOrder();
			this.NotifyPropChange( PropertyIds.DockedLocation );
		}

		/// <summary>OLE drags over the manager's controls show no drop targets of the manager.</summary>
		internal void ProcessDragDropAction( DockControlBase control, DragEventArgs e, DragDropAction action )
		{
		}

		/// <summary>A mnemonic of a pane's text activates that pane.</summary>
		internal bool ProcessMnemonic( char charCode, DockControlBase control )
		{
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( pane.IsVisible && Control.IsMnemonic( charCode, pane.Text ) )
				{
					pane.Activate();
					return true;
				}
			}

			return false;
		}

		#endregion // Float and dock

		#region Invalidation

		internal void InvalidateAutoHideControl( bool dirtyElements, bool invalidate )
		{
			if ( null == this.autoHideControl )
				return;

			if ( dirtyElements && this.autoHideControl.HasControlUIElement )
				this.autoHideControl.ControlElement.DirtyChildElements( invalidate );
			else if ( invalidate )
				this.autoHideControl.Invalidate( true );
		}

		internal void InvalidatePaneControls( bool dirtyElements, bool recalcLayout, bool invalidate )
		{
			foreach ( DockAreaPane area in this.dockAreas )
			{
				if ( recalcLayout || dirtyElements )
					this.VerifyDockArea( area );

				if ( null != area.DockingArea && invalidate )
					area.DockingArea.Invalidate( true );
			}

			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( dirtyElements && null != pane.DockableWindow && pane.DockableWindow.HasControlUIElement )
					pane.DockableWindow.ControlElement.DirtyChildElements( invalidate );
			}
		}

		internal void InvalidateUnpinnedTabAreas( bool updateSize, bool invalidate )
		{
			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				if ( updateSize && area.TabGroups.Count > 0 )
					area.UpdateSize();

				if ( invalidate )
					area.Invalidate( true );
			}
		}

		internal void DirtyTabManagers( Utilities.TabManagerChangeType changeType )
		{
			if ( changeType == Utilities.TabManagerChangeType.None )
				return;

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				foreach ( UnpinnedTabManager tabManager in area.TabGroups )
					tabManager.Dirty( changeType == Utilities.TabManagerChangeType.AllMetrics, false, false );
			}
		}

		/// <summary>Makes every control of the manager lay its elements out again.</summary>
		protected override void DirtyChildElements()
		{
			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				if ( area.HasControlUIElement )
					area.ControlElement.DirtyChildElements( true );
			}

			this.InvalidatePaneControls( true, false, true );
			this.InvalidateAutoHideControl( true, true );
		}

		/// <summary>Draws every control of the manager again.</summary>
		protected override void InvalidateControls()
		{
			this.InvalidatePaneControls( false, false, true );
			this.InvalidateUnpinnedTabAreas( false, true );
			this.InvalidateAutoHideControl( false, true );
		}

		/// <summary>Enables or disables the manager's controls.</summary>
		protected override void ChangeControlsEnabledState()
		{
			foreach ( WindowDockingArea area in this.WindowDockingAreas )
				area.Enabled = this.Enabled;

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
				area.Enabled = this.Enabled;
		}

		/// <summary>Shows or hides the manager's controls.</summary>
		protected override void ChangeControlsVisibleState()
		{
			if ( !this.Visible )
				this.SlideIn();

			this.VerifyAllDockAreas();
			this.InvalidateUnpinnedTabAreas( true, true );
		}

		/// <summary>The app-styling role of the manager.</summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new ComponentRole( this, "UltraDockManager" );
		}

		#endregion // Invalidation

		#region Navigator

		/// <summary>Shows the navigator: the list of the panes, the one picked is activated.</summary>
		public void ShowNavigator()
		{
			this.ShowNavigatorInternal( false, false );
		}

		internal bool IsShowingNavigator
		{
			get { return this.isShowingNavigator; }
		}

		internal NavigatorForm NavigatorFormInternal
		{
			get { return this.navigatorForm; }
		}

		private NavigatorForm CreateNavigatorForm( bool userRequested, bool isShiftKeyDown )
		{
			ArrayList panes = new ArrayList();
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( pane.IsVisible )
					panes.Add( pane );
			}

			if ( panes.Count == 0 )
				return null;

			NavigatorForm form = new NavigatorForm( this, (DockableControlPane[])panes.ToArray( typeof( DockableControlPane ) ), this.activePane, isShiftKeyDown );

			if ( null != this.hostControl )
			{
				Form hostForm = this.hostControl.FindForm();
				if ( null != hostForm )
				{
					form.Owner = hostForm;
					form.Location = new Point( hostForm.Left + ( hostForm.Width - form.Width ) / 2, hostForm.Top + ( hostForm.Height - form.Height ) / 2 );
				}
			}

			return form;
		}

		/// <summary>The texts the navigator shows for the pane: its text, where it is, its key; InitializeNavigatorItemDescription may change them.</summary>
		internal NavigatorItemDescriptionInfo GetNavigatorItemDescription( DockableControlPane pane )
		{
			NavigatorItemDescriptionInfo info = new NavigatorItemDescriptionInfo();
			info.HeaderText = pane.Text;

			string place;
			switch ( pane.DockedLocation )
			{
				case DockedLocation.DockedLeft: place = "left"; break;
				case DockedLocation.DockedRight: place = "right"; break;
				case DockedLocation.DockedTop: place = "top"; break;
				case DockedLocation.DockedBottom: place = "bottom"; break;
				default: place = null; break;
			}

			info.BodyText = null == place ? "Floating" : ( pane.IsUnpinned ? "Unpinned, " : "Docked, " ) + place;
			info.BodyText2 = pane.Key;

			this.FireEvent( DockManagerEventIds.InitializeNavigatorItemDescription, new InitializeNavigatorItemDescriptionEventArgs( pane, null, info ) );
			return info;
		}

		private void DestroyNavigatorForm()
		{
			NavigatorForm form = this.navigatorForm;
			this.navigatorForm = null;
			this.isShowingNavigator = false;

			if ( null != form && !form.IsDisposed )
				form.Dispose();
		}

		/// <summary>The navigator closed: the pane picked (if any) is activated.</summary>
		internal void OnNavigatorClosed( DockableControlPane picked )
		{
			this.isShowingNavigator = false;

			if ( null != picked )
				picked.Activate();
		}

		#endregion // Navigator

		#region ISupportInitialize

		/// <summary>Suspends the layout of the panes until <see cref="EndInit"/>.</summary>
		public void BeginInit()
		{
			this.layoutSuspendCount++;
		}

		/// <summary>Lays the panes out.</summary>
		public void EndInit()
		{
			if ( this.layoutSuspendCount > 0 )
				this.layoutSuspendCount--;

			if ( this.layoutSuspendCount == 0 && this.isHookPending )
			{
				this.isHookPending = false;
				this.HookHostControl();
			}

			if ( this.layoutSuspendCount == 0 )
				this.VerifyAllDockAreas();
		}

		#endregion // ISupportInitialize

		#region Save and load

		/// <summary>Writes the layout of the panes (where each is, closed, pinned) to the stream.</summary>
		public void SaveAsBinary( Stream stream )
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize( stream, this );
		}

		/// <summary>
		/// Reads a layout written by <see cref="SaveAsBinary"/> and puts this manager's panes (found
		/// by their keys) where it had them. A stream that holds no such layout is refused with an
		/// exception, and the layout is left as it was.
		/// </summary>
		public void LoadFromBinary( Stream stream )
		{
			BinaryFormatter formatter = new BinaryFormatter();
			UltraDockManager loaded = formatter.Deserialize( stream ) as UltraDockManager;

			if ( null == loaded || null == loaded.loadedLayout )
				throw new ArgumentException( SR.GetString( "LE_Exception_InvalidLayoutStream" ), "stream" );

			this.ApplyLayout( loaded.loadedLayout );
		}

		/// <summary>Writes the layout of the panes.</summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "Layout", new LayoutInfo( this ) );
		}

		/// <summary>Nothing more to do once the layout was read.</summary>
		public void OnDeserialization( object sender )
		{
		}

		private void ApplyLayout( LayoutInfo layout )
		{
			this.SlideIn();

			// every pane leaves its unpinned tab area first, so that the tab areas are built again
			foreach ( DockableControlPane pane in this.ControlPanes )
			{
				if ( pane.IsUnpinned )
					this.PinPane( pane );
			}

			ArrayList newAreas = new ArrayList();
			ArrayList unpinned = new ArrayList();

			foreach ( AreaInfo areaInfo in layout.Areas )
			{
				DockAreaPane area = new DockAreaPane( areaInfo.Location );
				area.SetManager( this );
				area.InternalId = areaInfo.Id;
				area.DockedBefore = areaInfo.DockedBefore;
				area.Extent = areaInfo.Extent;
				area.FloatingLocation = areaInfo.FloatingLocation;
				area.FloatingSize = areaInfo.FloatingSize;

				foreach ( PaneInfo paneInfo in areaInfo.Panes )
				{
					// a pane is found by the id the layout knows it by, else by its key (a layout of another run)
					DockableControlPane pane = this.PaneFromId( paneInfo.Id ) ?? this.PaneFromKey( paneInfo.Key );
					if ( null == pane || null != pane.DockAreaPane && newAreas.Contains( pane.DockAreaPane ) )
						continue;

					if ( null != pane.DockableWindow && null != pane.DockableWindow.Parent )
						pane.DockableWindow.Parent.Controls.Remove( pane.DockableWindow );

					pane.InternalId = paneInfo.Id;
					pane.Text = paneInfo.Text;
					pane.SetClosed( paneInfo.Closed );
					area.Panes.Add( pane );

					if ( paneInfo.Unpinned )
						unpinned.Add( pane );
				}

				newAreas.Add( area );
			}

			// areas whose panes all moved go away; panes the layout does not know stay where they are
			foreach ( DockAreaPane area in this.DockAreas )
			{
				if ( area.Panes.Count == 0 )
				{
					this.dockAreas.Remove( area );
					this.DestroyAreaControl( area );
				}
			}

			foreach ( DockAreaPane area in newAreas )
			{
				if ( area.Panes.Count == 0 )
					continue;

				this.dockAreas.Add( area );
				this.CreateAreaControl( area );
			}

			foreach ( DockableControlPane pane in unpinned )
				this.UnpinPane( pane );

			foreach ( UnpinnedTabAreaInfo tabAreaInfo in layout.UnpinnedTabAreas )
			{
				foreach ( UnpinnedTabArea tabArea in this.UnpinnedTabAreas )
				{
					if ( DockStyleToDockedSide( tabArea.Dock ) == tabAreaInfo.TabAreaSide )
					{
						tabArea.TabGroups.SortGroupsAndItems( tabAreaInfo );
						tabArea.UpdateSize();
					}
				}
			}

			this.ArrangeDockOrder();
			this.VerifyAllDockAreas();
			this.NotifyPropChange( PropertyIds.DockedLocation );
		}

		/// <summary>The saved layout: the areas with their panes, and the order of the unpinned tabs.</summary>
		[Serializable]
		private class LayoutInfo
		{
			internal AreaInfo[] Areas;
			internal UnpinnedTabAreaInfo[] UnpinnedTabAreas;

			internal LayoutInfo( UltraDockManager manager )
			{
				ArrayList areas = new ArrayList();
				foreach ( DockAreaPane area in manager.dockAreas )
					areas.Add( new AreaInfo( area ) );

				this.Areas = (AreaInfo[])areas.ToArray( typeof( AreaInfo ) );

				ArrayList tabAreas = new ArrayList();
				foreach ( UnpinnedTabArea tabArea in manager.UnpinnedTabAreas )
				{
					if ( tabArea.TabGroups.Count > 0 )
						tabAreas.Add( new UnpinnedTabAreaInfo( tabArea ) );
				}

				this.UnpinnedTabAreas = (UnpinnedTabAreaInfo[])tabAreas.ToArray( typeof( UnpinnedTabAreaInfo ) );
			}
		}

		[Serializable]
		private class AreaInfo
		{
			internal Guid Id;
			internal DockedLocation Location;
			internal int Extent;
			internal Point FloatingLocation;
			internal Size FloatingSize;
			internal PaneInfo[] Panes;
			[OptionalField]
			internal Guid DockedBefore;

			internal AreaInfo( DockAreaPane area )
			{
				this.Id = area.InternalId;
				this.DockedBefore = area.DockedBefore;
				this.Location = area.DockedLocation;
				this.Extent = area.Extent;
				this.FloatingLocation = area.FloatingLocation;
				this.FloatingSize = area.FloatingSize;

				ArrayList panes = new ArrayList();
				area.GetControlPanes( panes );

				this.Panes = new PaneInfo[panes.Count];
				for ( int i = 0; i < panes.Count; i++ )
					this.Panes[i] = new PaneInfo( (DockableControlPane)panes[i] );
			}
		}

		[Serializable]
		private class PaneInfo
		{
			internal Guid Id;
			internal string Key;
			internal string Text;
			internal bool Closed;
			internal bool Unpinned;

			internal PaneInfo( DockableControlPane pane )
			{
				this.Id = pane.InternalId;
				this.Key = pane.Key;
				this.Text = pane.Text;
				this.Closed = pane.Closed;
				this.Unpinned = pane.IsUnpinned;
			}
		}

		#endregion // Save and load

		#region IPersistComponentSettings

		/// <summary>True when the layout is saved with the application's settings.</summary>
		[DefaultValue( false )]
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		/// <summary>The key the layout is kept under in the application's settings.</summary>
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = null == value ? string.Empty : value; }
		}

		/// <summary>Loads the layout kept in the application's settings, if any.</summary>
		public void LoadComponentSettings()
		{
			UltraDockManagerApplicationSettings settings = new UltraDockManagerApplicationSettings( this, this.settingsKey );
			byte[] data = settings.BinaryData;

			if ( null != data && data.Length > 0 )
			{
				using ( MemoryStream stream = new MemoryStream( data ) )
					this.LoadFromBinary( stream );
			}
		}

		/// <summary>Removes the layout from the application's settings.</summary>
		public void ResetComponentSettings()
		{
			UltraDockManagerApplicationSettings settings = new UltraDockManagerApplicationSettings( this, this.settingsKey );
			settings.Reset();
		}

		/// <summary>Keeps the layout in the application's settings.</summary>
		public void SaveComponentSettings()
		{
			UltraDockManagerApplicationSettings settings = new UltraDockManagerApplicationSettings( this, this.settingsKey );
			using ( MemoryStream stream = new MemoryStream() )
			{
				this.SaveAsBinary( stream );
				settings.BinaryData = stream.ToArray();
			}

			settings.Save();
		}

		#endregion // IPersistComponentSettings

		#region IUltraControl

		/// <summary>The manager's controls draw flat when UseFlatMode says so.</summary>
		bool IUltraControl.IsFlatMode
		{
			get { return this.UseFlatMode == DefaultableBoolean.True; }
		}

		bool IUltraControl.SupportThemes
		{
			get { return this.UseOsThemesResolved; }
		}

		Cursor IUltraControl.DefaultCursor
		{
			get { return Cursors.Default; }
		}

		void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
		{
		}

		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
		{
		}

		IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return null; }
		}

		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return null; }
		}

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return null; }
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get { return null; }
		}

		#endregion // IUltraControl

		/// <summary>Removes the manager's controls from the host.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DestroyNavigatorForm();

				if ( null != this.hostControl )
				{
					this.UnhookHostControl();
					this.hostControl = null;
				}
			}

			base.Dispose( disposing );
		}
	}
}
