using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	using ToolTip = System.Windows.Forms.ToolTip;

	/// <summary>
	/// A bar showing the path from its root location to its selected location as buttons. A
	/// location's drop-down button opens a list of its sub-locations; picking one navigates to it.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraNavigationBar : UltraControlBase, ISupportInitialize
	{
		private UltraNavigationBarUIElement mainElement;
		private UltraNavigationBarLocation rootLocation;
		private UltraNavigationBarLocation selectedLocation;
		private UltraNavigationBarLocation activeLocation;
		private LocationElementKind activeLocationElementKind;
		private UltraNavigationBarActionButtonsCollection actionButtons;
		private NavigationBarPreviousLocationsCollection previousLocations;
		private AppearancesCollection appearances;
		private NavigationBarAppearanceManager appearanceManager;
		private NavigationBarMetrics metrics;
		private UltraNavigationBarEventManager eventManager;
		private LocationExpansionManager expansionManager;
		private UltraLocationsDropDownListControl locationsDropDownListControl;
		private NavigationBarKeyActionManager keyActionManager;
		private NavigationBarAccessibleObject accessibleObject;
		private ToolTip toolTip;
		private string pathSeparator = "\\";
		private int maximumDropDownItems = NavigationBarMetrics.MaximumDropDownItemsDefault;
		private int nonAutoSizeHeight = 24;
		private int initializing;

		public UltraNavigationBar()
		{
			// The root has an empty key and is the first selection. Because
			// SetSelectedLocationHelper ignores null, SelectedLocation is never null.
			this.rootLocation = new UltraNavigationBarLocation( this, null, string.Empty, null );
			this.selectedLocation = this.rootLocation;
			this.SetStyle( ControlStyles.Selectable, true );
			// The starting height comes from nonAutoSizeHeight. Keep 300×24 in step with
			// DefaultSize.
			this.Size = new Size( 300, this.nonAutoSizeHeight );
		}

		#region Events

		/// <summary>Raised the first time a location's sub-locations are needed.</summary>
		public event InitializeLocationsHandler InitializeLocations;

		/// <summary>Raised before a location's drop-down list opens.</summary>
		public event LocationExpandingHandler LocationExpanding;

		/// <summary>Raised after a location's drop-down list opened.</summary>
		public event LocationExpandedHandler LocationExpanded;

		/// <summary>Raised after a location's drop-down list closed.</summary>
		public event LocationCollapsedHandler LocationCollapsed;

		/// <summary>Raised after the selected location changed.</summary>
		public event SelectedLocationChangedHandler SelectedLocationChanged;

		/// <summary>Raised when an action button is clicked.</summary>
		public event EventHandler ActionButtonClicked;

		/// <summary>
		/// e is cast to the event's own argument type, so passing another type throws
		/// InvalidCastException. Ids not listed here are ignored.
		/// </summary>
		internal void FireEvent( UltraNavigationBarEventIds eventId, EventArgs e )
		{
			switch ( eventId )
			{
				case UltraNavigationBarEventIds.InitializeLocations:
					if ( null != this.InitializeLocations )
						this.InitializeLocations( this, (InitializeLocationsEventArgs)e );
					break;
				case UltraNavigationBarEventIds.LocationExpanding:
					if ( null != this.LocationExpanding )
						this.LocationExpanding( this, (LocationExpandingEventArgs)e );
					break;
				case UltraNavigationBarEventIds.LocationExpanded:
					if ( null != this.LocationExpanded )
						this.LocationExpanded( this, (LocationExpandedEventArgs)e );
					break;
				case UltraNavigationBarEventIds.LocationCollapsed:
					if ( null != this.LocationCollapsed )
						this.LocationCollapsed( this, (LocationCollapsedEventArgs)e );
					break;
				case UltraNavigationBarEventIds.SelectedLocationChanged:
					if ( null != this.SelectedLocationChanged )
						this.SelectedLocationChanged( this, (SelectedLocationChangedEventArgs)e );
					break;
				case UltraNavigationBarEventIds.ActionButtonClicked:
					if ( null != this.ActionButtonClicked )
						this.ActionButtonClicked( this, e );
					break;
			}
		}

		internal void OnInitializeLocations( UltraNavigationBarLocation parentLocation )
		{
			// This goes through EventManager, not FireEvent directly, so the manager decides
			// whether the event is raised.
			this.EventManager.FireEvent( UltraNavigationBarEventIds.InitializeLocations, new InitializeLocationsEventArgs( parentLocation ) );
		}

		#endregion //Events

		#region Public properties

		/// <summary>The location the bar's paths start from.</summary>
		public UltraNavigationBarLocation RootLocation { get { return this.rootLocation; } }

		/// <summary>The location the bar shows the path to.</summary>
		public UltraNavigationBarLocation SelectedLocation
		{
			get { return this.selectedLocation; }
			// Setting the property from code always raises SelectedLocationChanged and adds to
			// PreviousLocations when the location changes.
			set { this.SetSelectedLocationHelper( value, SelectedLocationChangeKind.Code, true, true ); }
		}

		/// <summary>The location whose drop-down list is open; null when none is.</summary>
		public UltraNavigationBarLocation ExpandedLocation
		{
			get { return null != this.expansionManager ? this.expansionManager.ExpandedLocation : null; }
		}

		/// <summary>The buttons at the bar's right end.</summary>
		public UltraNavigationBarActionButtonsCollection ActionButtons
		{
			get
			{
				if ( null == this.actionButtons )
					this.actionButtons = new UltraNavigationBarActionButtonsCollection( this );
				return this.actionButtons;
			}
		}

		/// <summary>The paths navigated to before.</summary>
		public NavigationBarPreviousLocationsCollection PreviousLocations
		{
			get
			{
				if ( null == this.previousLocations )
					this.previousLocations = new NavigationBarPreviousLocationsCollection();
				return this.previousLocations;
			}
		}

		/// <summary>The appearances the bar's parts may refer to.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( this );
				return this.appearances;
			}
		}

		/// <summary>The text between the locations of a path.</summary>
		public string PathSeparator
		{
			get { return this.pathSeparator; }
			set { this.pathSeparator = value; }
		}

		/// <summary>The most items a drop-down list shows before it scrolls.</summary>
		public int MaximumDropDownItems
		{
			get { return this.maximumDropDownItems; }
			// Values below 1 are stored as 1.
			set { this.maximumDropDownItems = Math.Max( 1, value ); }
		}

		/// <summary>The bar's height.</summary>
		public int NonAutoSizeHeight
		{
			get { return this.nonAutoSizeHeight; }
			set
			{
				this.nonAutoSizeHeight = value;
				// The height is applied at once, not only kept.
				this.Height = value;
			}
		}

		/// <summary>The bar's main element.</summary>
		public UltraNavigationBarUIElement UIElement
		{
			get { return (UltraNavigationBarUIElement)this.ControlUIElement; }
		}

		#endregion //Public properties

		#region Navigation

		/// <summary>
		/// Selects the location the path names: its first part is the root's key, the others the
		/// keys (or texts) of the sub-locations, separated by the path separator. Returns the
		/// location, or null when a part names no location.
		/// </summary>
		public UltraNavigationBarLocation NavigateTo( string path, bool raiseEvents )
		{
			if ( null == path )
				throw new ArgumentNullException( "path" );

			// Empty entries are removed, so leading, trailing or doubled separators are ignored.
			// With "\" as the separator, "Root\A\\B" gives Root, A, B. An empty path selects the
			// root.
			string[] parts = path.Split( new string[] { this.pathSeparator }, StringSplitOptions.RemoveEmptyEntries );
			UltraNavigationBarLocation location = this.rootLocation;

			for ( int i = 0; i < parts.Length; i++ )
			{
				// The root's key is optional and is matched case-insensitively, only as the first
				// part. A first part that is not the root's key is looked up among the root's
				// sub-locations.
				if ( i == 0 && string.Equals( parts[i], this.rootLocation.Key, StringComparison.OrdinalIgnoreCase ) )
					continue;

				// Keys are tried first, then display texts case-insensitively. The first child
				// whose text matches is taken.
				UltraNavigationBarLocation next = location.Locations[parts[i]];
				if ( null == next )
				{
					foreach ( UltraNavigationBarLocation child in location.Locations )
					{
						if ( string.Equals( child.DisplayTextResolved, parts[i], StringComparison.OrdinalIgnoreCase ) )
						{
							next = child;
							break;
						}
					}
				}

				// A part that matches nothing returns null and leaves the selection unchanged. No
				// partial path is applied.
				if ( null == next )
					return null;

				location = next;
			}

			// The location is returned even when it was already selected, in which case no event
			// is raised.
			this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.NavigateTo, raiseEvents, true );
			return location;
		}

		internal void SetSelectedLocationHelper( UltraNavigationBarLocation location, SelectedLocationChangeKind changeKind, bool raiseEvents, bool dirty )
		{
			// A null or unchanged location does nothing: no history entry, no redraw, no event.
			if ( null == location || location == this.selectedLocation )
				return;

			UltraNavigationBarLocation previous = this.selectedLocation;
			this.selectedLocation = location;
			// Every change is added to the history, even when events are suppressed.
			this.PreviousLocations.Add( location.GetFullPath( FullPathFormat.AllAncestors ) );

			// The elements are dirtied before the event is raised, so handlers see a bar already
			// marked for re-layout.
			if ( dirty )
				this.DirtyElements();

			if ( raiseEvents )
				this.EventManager.FireEvent( UltraNavigationBarEventIds.SelectedLocationChanged, new SelectedLocationChangedEventArgs( previous, changeKind ) );
		}

		/// <summary>The location that has the keyboard focus among the bar's parts.</summary>
		internal UltraNavigationBarLocation ActiveLocation { get { return this.activeLocation; } }

		internal LocationElementKind ActiveLocationElementKind { get { return this.activeLocationElementKind; } }

		internal void SetActiveLocationHelper( UltraNavigationBarLocation location, bool raiseEvents, bool dirty )
		{
			this.SetActiveLocationHelper( location, raiseEvents, dirty, LocationElementKind.TextButton, false );
		}

		internal void SetActiveLocationHelper( UltraNavigationBarLocation location, bool raiseEvents, bool dirty, LocationElementKind elementKind, bool bringIntoView )
		{
			this.activeLocation = location;
			this.activeLocationElementKind = elementKind;

			// The item is only brought into view when the drop-down list has been created.
			if ( bringIntoView && null != location && null != this.locationsDropDownListControl )
				this.locationsDropDownListControl.BringIntoView( location );

			if ( dirty )
			{
				this.DirtyElements();
				if ( null != this.locationsDropDownListControl )
					this.locationsDropDownListControl.Invalidate();
			}
		}

		/// <summary>
		/// A click on a location's part: the text button or a list item selects the location (and
		/// closes the list), the drop-down button opens or closes its list.
		/// </summary>
		internal void OnLocationElementClick( UltraNavigationBarLocation location, LocationElementKind elementKind, UIElement element )
		{
			if ( null == location )
				return;

			switch ( elementKind )
			{
				case LocationElementKind.DropDownButton:
					// The drop-down button toggles the list: a second click closes it.
					if ( location.IsExpanded )
						this.ExpansionManager.Collapse();
					else
						this.ExpansionManager.ExpandLocation( location );
					break;
				case LocationElementKind.ListItem:
					// The list is collapsed before selecting, so it is already closed when
					// SelectedLocationChanged is raised.
					this.ExpansionManager.Collapse();
					this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.ListItemClick, true, true );
					break;
				default:
					this.ExpansionManager.Collapse();
					this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.TextButtonClick, true, true );
					break;
			}
		}

		internal void OnActionButtonClick( UltraNavigationBarActionButton actionButton )
		{
			this.EventManager.FireEvent( UltraNavigationBarEventIds.ActionButtonClicked, EventArgs.Empty );
		}

		internal void NotifyExpandedLocationChanged()
		{
			this.DirtyElements();
		}

		#endregion //Navigation

		#region Internal helpers

		internal NavigationBarAppearanceManager AppearanceManager
		{
			get
			{
				if ( null == this.appearanceManager )
					this.appearanceManager = new NavigationBarAppearanceManager( this );
				return this.appearanceManager;
			}
		}

		internal NavigationBarMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new NavigationBarMetrics( this );
				return this.metrics;
			}
		}

		/// <summary>Enables, disables and fires the bar's events.</summary>
		public UltraNavigationBarEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new UltraNavigationBarEventManager( this );
				return this.eventManager;
			}
		}

		internal LocationExpansionManager ExpansionManager
		{
			get
			{
				if ( null == this.expansionManager )
					this.expansionManager = new LocationExpansionManager( this );
				return this.expansionManager;
			}
		}

		internal UltraLocationsDropDownListControl LocationsDropDownListControl
		{
			get { return this.locationsDropDownListControl; }
		}

		/// <summary>The drop-down list control, created once, showing the location's sub-locations.</summary>
		internal UltraLocationsDropDownListControl GetLocationsDropDownListControl( UltraNavigationBarLocation parentLocation )
		{
			// The control is created once and reused. Its font and parent location are reset on
			// every call.
			if ( null == this.locationsDropDownListControl )
				this.locationsDropDownListControl = new UltraLocationsDropDownListControl( this );

			this.locationsDropDownListControl.Font = this.Font;
			this.locationsDropDownListControl.SetParentLocation( parentLocation );
			return this.locationsDropDownListControl;
		}

		internal NavigationBarKeyActionManager KeyActionManager
		{
			get
			{
				if ( null == this.keyActionManager )
					this.keyActionManager = new NavigationBarKeyActionManager( this );
				return this.keyActionManager;
			}
		}

		internal Size ImageSizeResolved
		{
			get { return new Size( 16, 16 ); }
		}

		internal bool DrawsFocusRectResolved
		{
			get { return this.Focused; }
		}

		internal NavigationBarAccessibleObject NavigationBarAccessibilityObject
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = new NavigationBarAccessibleObject( this );
				return this.accessibleObject;
			}
		}

		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return this.NavigationBarAccessibilityObject;
		}

		internal void DirtyElements()
		{
			// This does nothing before the main element exists, for example before the first
			// layout.
			if ( null != this.mainElement )
				this.mainElement.DirtyChildElements( true );
		}

		internal void ShowToolTip( string text, Point screenLocation )
		{
			// No tooltip is shown for null or empty text. Without a handle, PointToClient cannot
			// be used.
			if ( string.IsNullOrEmpty( text ) || !this.IsHandleCreated )
				return;

			if ( null == this.toolTip )
				this.toolTip = new ToolTip();

			this.toolTip.Show( text, this, this.PointToClient( screenLocation ) );
		}

		internal void HideToolTip()
		{
			if ( null != this.toolTip )
				this.toolTip.Hide( this );
		}

		internal void InternalOnKeyDown( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		internal void InternalOnKeyPress( KeyPressEventArgs e )
		{
			this.OnKeyPress( e );
		}

		internal void InternalOnKeyUp( KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		/// <summary>Escape closes an open drop-down list.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			// Escape only closes the list when the base handler left the key unhandled and a list
			// is open. It is then marked handled.
			if ( !e.Handled && e.KeyCode == Keys.Escape && null != this.ExpandedLocation )
			{
				this.ExpansionManager.Collapse();
				e.Handled = true;
			}
		}

		#endregion //Internal helpers

		#region Base class overrides

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new UltraNavigationBarUIElement( this );
				return this.mainElement;
			}
		}

		protected override AppStyling.ComponentRole CreateComponentRole()
		{
			return new UltraNavigationBarRole( this );
		}

		protected override Size DefaultSize
		{
			get { return new Size( 300, 24 ); }
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.DirtyElements();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Only members created lazily and actually created are disposed.
				if ( null != this.expansionManager )
					this.expansionManager.Dispose();
				if ( null != this.locationsDropDownListControl )
					this.locationsDropDownListControl.Dispose();
				if ( null != this.toolTip )
					this.toolTip.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion //Base class overrides

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing++;
		}

		void ISupportInitialize.EndInit()
		{
			// The counter never goes below 0. Only the EndInit that brings it to 0 re-lays out the
			// bar, so nested pairs dirty once.
			if ( this.initializing > 0 )
				this.initializing--;

			if ( 0 == this.initializing )
				this.DirtyElements();
		}

		#endregion //ISupportInitialize

		#region NavigationBarKeyActionManager

		/// <summary>The keys the bar (and its drop-down list) handles itself.</summary>
		internal class NavigationBarKeyActionManager
		{
			private UltraNavigationBar navigationBar;
			private UltraNavigationBarKeyActionMappings mappings;

			internal NavigationBarKeyActionManager( UltraNavigationBar navigationBar )
			{
				this.navigationBar = navigationBar;
			}

			internal UltraNavigationBarKeyActionMappings Mappings
			{
				get
				{
					// The default mappings are loaded on first use only.
					if ( null == this.mappings )
					{
						this.mappings = new UltraNavigationBarKeyActionMappings();
						this.mappings.LoadDefaultMappings();
					}
					return this.mappings;
				}
			}

			internal long CurrentState
			{
				get
				{
					// The state bits come from the active and expanded locations. Mappings only
					// match keys in the states they list.
					UltraNavigationBarStates state = UltraNavigationBarStates.None;
					if ( null != this.navigationBar.ActiveLocation )
						state |= UltraNavigationBarStates.LocationActive;
					if ( null != this.navigationBar.ExpandedLocation )
						state |= UltraNavigationBarStates.LocationExpanded;
					return (long)state;
				}
			}

			/// <summary>Whether the key is one of the bar's mapped keys (so it reaches OnKeyDown).</summary>
			internal bool IsInputKey( Keys keyData )
			{
				// This is true only for keys mapped in the current state. Other keys get the
				// control's usual handling.
				return this.Mappings.IsKeyMapped( keyData, this.CurrentState );
			}
		}

		#endregion //NavigationBarKeyActionManager

		#region NavigationBarAccessibleObject

		/// <summary>The bar's accessible object; it keeps which of the bar's parts has the focus.</summary>
		internal class NavigationBarAccessibleObject : ControlAccessibleObject
		{
			private AccessibleObject focused;

			internal NavigationBarAccessibleObject( UltraNavigationBar navigationBar )
				: base( navigationBar )
			{
			}

			public override AccessibleObject GetFocused()
			{
				// This is null until SetFocused stores a part. It returns whatever was stored
				// last.
				return this.focused;
			}

			internal void SetFocused( AccessibleObject accessibleObject )
			{
				this.focused = accessibleObject;
			}
		}

		#endregion //NavigationBarAccessibleObject
	}
}
