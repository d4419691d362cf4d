using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A location of an <see cref="UltraNavigationBar"/>: a node of the tree the bar navigates,
	/// shown as a button in the bar's path and as an item of its parent's drop-down list. Its
	/// sub-locations are added by the bar's InitializeLocations event the first time they are
	/// needed.
	/// </summary>
	public class UltraNavigationBarLocation : KeyedSubObjectBase
	{
		private UltraNavigationBar navigationBar;
		private UltraNavigationBarLocation parent;
		private NavigationBarLocationsCollection locations;
		private bool locationsInitialized;
		private string text;
		private string toolTipText = string.Empty;
		private bool visible = true;
		private int maximumDropDownItems;

		internal UltraNavigationBarLocation( UltraNavigationBar navigationBar, UltraNavigationBarLocation parent, string key, string text )
			: base( key )
		{
			this.navigationBar = navigationBar;
			this.parent = parent;
			this.text = text;
		}

		/// <summary>The bar the location belongs to.</summary>
		public UltraNavigationBar NavigationBar { get { return this.navigationBar; } }

		/// <summary>The location whose sub-location this is; null for the root.</summary>
		public UltraNavigationBarLocation Parent { get { return this.parent; } }

		/// <summary>Whether this is the bar's root location.</summary>
		public bool IsRootLocation { get { return null == this.parent; } }

		/// <summary>
		/// The sub-locations. The first access raises InitializeLocations, so the handler can add
		/// them.
		/// </summary>
		public NavigationBarLocationsCollection Locations
		{
			get
			{
				if ( null == this.locations )
					this.locations = new NavigationBarLocationsCollection( this );

				if ( !this.locationsInitialized && null != this.navigationBar )
				{
					this.locationsInitialized = true;
					this.navigationBar.OnInitializeLocations( this );
				}

				return this.locations;
			}
		}

		/// <summary>Whether the location has sub-locations.</summary>
		public bool HasLocations
		{
			get { return this.Locations.Count > 0; }
		}

		/// <summary>The text shown; the key when no text is set.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				this.navigationBar.DirtyElements();
			}
		}

		/// <summary>The text the location is shown with.</summary>
		public string DisplayTextResolved
		{
			get { return !string.IsNullOrEmpty( this.text ) ? this.text : ( this.Key ?? string.Empty ); }
		}

		/// <summary>The tool tip shown over the location.</summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value ?? string.Empty; }
		}

		/// <summary>Whether the location is shown.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.navigationBar.DirtyElements();
			}
		}

		/// <summary>Whether the location and all its ancestors are shown.</summary>
		public bool VisibleResolved
		{
			get { return this.visible && ( null == this.parent || this.parent.VisibleResolved ); }
		}

		/// <summary>The most items the drop-down list shows before it scrolls; 0 takes the bar's.</summary>
		public int MaximumDropDownItems
		{
			get { return this.maximumDropDownItems; }
			set { this.maximumDropDownItems = value; }
		}

		internal int MaximumDropDownItemsResolved
		{
			get
			{
				if ( this.maximumDropDownItems > 0 )
					return this.maximumDropDownItems;

				return this.navigationBar.MaximumDropDownItems;
			}
		}

		/// <summary>The element showing the location in the bar; null when it is not in the bar's path.</summary>
		public LocationUIElement UIElement
		{
			get
			{
				UltraNavigationBarUIElement element = this.navigationBar.UIElement;
				return null != element ? element.GetDescendant( typeof( LocationUIElement ), this ) as LocationUIElement : null;
			}
		}

		/// <summary>Whether the location is the bar's selected location.</summary>
		public bool IsSelected { get { return this.navigationBar.SelectedLocation == this; } }

		/// <summary>Whether the location's drop-down list is open.</summary>
		public bool IsExpanded { get { return this.navigationBar.ExpandedLocation == this; } }

		internal bool IsButtonActive
		{
			get { return this.navigationBar.ActiveLocation == this && this.navigationBar.ActiveLocationElementKind != LocationElementKind.ListItem; }
		}

		internal bool IsListItemActive
		{
			get { return this.navigationBar.ActiveLocation == this && this.navigationBar.ActiveLocationElementKind == LocationElementKind.ListItem; }
		}

		/// <summary>Whether the location shows a text button in the bar (only the root's may be left out).</summary>
		internal bool HasTextButton
		{
			get { return true; }
		}

		/// <summary>The state of the location's parts.</summary>
		public LocationUIState State
		{
			get
			{
				LocationUIState state = LocationUIState.Normal;
				if ( this.IsSelected )
					state |= LocationUIState.Selected;
				if ( this.IsExpanded )
					state |= LocationUIState.Expanded;
				if ( this.IsButtonActive )
					state |= LocationUIState.ButtonActive;
				if ( this.IsListItemActive )
					state |= LocationUIState.ListItemActive;
				return state;
			}
		}

		/// <summary>The location's path, its parts joined by the bar's path separator.</summary>
		public string GetFullPath( FullPathFormat format )
		{
			List<string> parts = new List<string>();
			for ( UltraNavigationBarLocation loc = this; null != loc; loc = loc.parent )
			{
				if ( format == FullPathFormat.EditMode && loc.IsRootLocation && loc != this )
					break;

				parts.Insert( 0, loc.DisplayTextResolved );
			}

			return string.Join( this.navigationBar.PathSeparator, parts.ToArray() );
		}

		/// <summary>The size of the location's item in a drop-down list; contentWidth is its text's width.</summary>
		internal Size GetListItemSize( out int contentWidth )
		{
			NavigationBarMetrics metrics = this.navigationBar.Metrics;
			contentWidth = metrics.GetTextWidth( this.DisplayTextResolved );

			int width = NavigationBarMetrics.LocationListItemBorders.Width
				+ this.navigationBar.ImageSizeResolved.Width + NavigationBarMetrics.LocationListItemImagePadding.Width + 2
				+ contentWidth + NavigationBarMetrics.LocationListItemTextPadding.Width;

			return new Size( width, metrics.LocationListItemHeight );
		}

		/// <summary>Shows the location's tool tip (its text when cut off, else its tool tip text) at the point.</summary>
		internal void DisplayToolTip( LocationElementKind elementKind, bool textIsFullyVisible, Point screenLocation )
		{
			string tip = textIsFullyVisible ? this.toolTipText : this.DisplayTextResolved;
			this.navigationBar.ShowToolTip( tip, screenLocation );
		}

		/// <summary>Bumps the bar's layout when a sub-object changes.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.navigationBar.DirtyElements();
		}
	}

	/// <summary>The sub-locations of a location.</summary>
	public class NavigationBarLocationsCollection : IEnumerable
	{
		private UltraNavigationBarLocation parentLocation;
		private List<UltraNavigationBarLocation> list = new List<UltraNavigationBarLocation>();
		private VisibleLocationsCollection visibleMembers;

		internal NavigationBarLocationsCollection( UltraNavigationBarLocation parentLocation )
		{
			this.parentLocation = parentLocation;
		}

		/// <summary>The location the collection's locations are under.</summary>
		public UltraNavigationBarLocation ParentLocation { get { return this.parentLocation; } }

		public int Count { get { return this.list.Count; } }

		public UltraNavigationBarLocation this[int index] { get { return this.list[index]; } }

		/// <summary>The location with the key (case-insensitive); null when none has it.</summary>
		public UltraNavigationBarLocation this[string key]
		{
			get
			{
				foreach ( UltraNavigationBarLocation location in this.list )
				{
					if ( string.Equals( location.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return location;
				}
				return null;
			}
		}

		/// <summary>Adds a location whose key and text are the given text.</summary>
		public UltraNavigationBarLocation Add( string key )
		{
			return this.Add( key, key );
		}

		/// <summary>Adds a location with the key and text.</summary>
		public UltraNavigationBarLocation Add( string key, string text )
		{
			UltraNavigationBarLocation location = new UltraNavigationBarLocation( this.parentLocation.NavigationBar, this.parentLocation, key, text );
			this.list.Add( location );
			this.parentLocation.NavigationBar.DirtyElements();
			return location;
		}

		/// <summary>The locations shown.</summary>
		public VisibleLocationsCollection VisibleMembers
		{
			get
			{
				if ( null == this.visibleMembers )
					this.visibleMembers = new VisibleLocationsCollection( this );
				return this.visibleMembers;
			}
		}

		/// <summary>How many items the parent's drop-down list has.</summary>
		public int VisibleCountForDropDownList
		{
			get { return this.VisibleMembers.VisibleMembersForDropDownList.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		/// <summary>The visible locations of a collection.</summary>
		public class VisibleLocationsCollection
		{
			private NavigationBarLocationsCollection locations;

			internal VisibleLocationsCollection( NavigationBarLocationsCollection locations )
			{
				this.locations = locations;
			}

			/// <summary>
			/// The items of the parent's drop-down list: for the root, the selected locations that do
			/// not fit in the bar first, then the visible locations.
			/// </summary>
			public List<UltraNavigationBarLocation> VisibleMembersForDropDownList
			{
				get
				{
					List<UltraNavigationBarLocation> result = new List<UltraNavigationBarLocation>();
					UltraNavigationBarLocation parent = this.locations.parentLocation;

					if ( parent.IsRootLocation )
						result.AddRange( parent.NavigationBar.Metrics.NonVisibleSelectedLocations );

					foreach ( UltraNavigationBarLocation location in this.locations.list )
					{
						if ( location.Visible )
							result.Add( location );
					}

					return result;
				}
			}
		}
	}
}
