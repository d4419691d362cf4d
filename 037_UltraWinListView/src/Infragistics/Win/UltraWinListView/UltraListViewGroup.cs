using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A group of items: while the list view shows groups, the group's header shows its text
	/// and its items follow it.
	/// </summary>
	public class UltraListViewGroup : KeyedSubObjectBase
	{
		private UltraListView listView;
		private string text;
		private AppearanceHolder appearanceHolder;

		/// <summary>Creates a group.</summary>
		public UltraListViewGroup()
		{
		}

		/// <summary>Creates a group with the key and the text of its header.</summary>
		public UltraListViewGroup( string key, string text )
			: base( key )
		{
			this.text = text;
		}

		internal void Initialize( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The list view the group is in.</summary>
		public UltraListView Control { get { return this.listView; } }

		/// <summary>The text of the group's header; the key when none is set.</summary>
		public string Text
		{
			get { return this.text ?? this.Key; }
			set { this.text = value; this.Dirty(); }
		}

		/// <summary>The appearance of the group's header.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.Dirty(); };
				}
				return this.appearanceHolder.Appearance;
			}
			set { AppearanceBase unused = this.Appearance; this.appearanceHolder.Appearance = value; this.Dirty(); }
		}

		internal bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }

		/// <summary>The items of the list view in this group, in the list view's order.</summary>
		public UltraListViewItem[] Items
		{
			get
			{
				List<UltraListViewItem> items = new List<UltraListViewItem>();
				if ( null != this.listView )
				{
					foreach ( UltraListViewItem item in this.listView.Items )
						if ( item.Group == this )
							items.Add( item );
				}
				return items.ToArray();
			}
		}

		/// <summary>The text of the notification badge shown beside the group's header; empty for none.</summary>
		public string NotificationBadgeText
		{
			get { return this.notificationBadgeText ?? string.Empty; }
			set { this.notificationBadgeText = value; this.Dirty(); }
		}

		private string notificationBadgeText;

		private void Dirty()
		{
			if ( null != this.listView )
				this.listView.DirtyChildElements();
		}
	}

	/// <summary>The groups of a list view, in the order they are shown.</summary>
	public class UltraListViewGroupsCollection : IEnumerable<UltraListViewGroup>
	{
		private UltraListView listView;
		private List<UltraListViewGroup> groups = new List<UltraListViewGroup>();

		internal UltraListViewGroupsCollection( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The number of groups.</summary>
		public int Count { get { return this.groups.Count; } }

		/// <summary>The group at the index.</summary>
		public UltraListViewGroup this[ int index ] { get { return this.groups[ index ]; } }

		/// <summary>The group with the key; null when there is none.</summary>
		public UltraListViewGroup this[ string key ]
		{
			get { return this.groups.Find( delegate( UltraListViewGroup group ) { return string.Equals( group.Key, key, StringComparison.OrdinalIgnoreCase ); } ); }
		}

		/// <summary>Adds a group with the key and header text.</summary>
		public UltraListViewGroup Add( string key, string text )
		{
			return this.Add( new UltraListViewGroup( key, text ) );
		}

		/// <summary>Adds the group at the end.</summary>
		public UltraListViewGroup Add( UltraListViewGroup group )
		{
			if ( null == group )
				throw new ArgumentNullException( "group" );
			if ( !string.IsNullOrEmpty( group.Key ) && null != this[ group.Key ] )
				throw new ArgumentException( "A group with the key '" + group.Key + "' is already in the list.", "group" );

			group.Initialize( this.listView );
			this.groups.Add( group );
			this.listView.DirtyChildElements();
			return group;
		}

		/// <summary>Adds the groups at the end.</summary>
		public void AddRange( UltraListViewGroup[] groups )
		{
			foreach ( UltraListViewGroup group in groups )
				this.Add( group );
		}

		/// <summary>Enumerates the groups.</summary>
		public IEnumerator<UltraListViewGroup> GetEnumerator()
		{
			return this.groups.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.groups.GetEnumerator();
		}
	}
}
