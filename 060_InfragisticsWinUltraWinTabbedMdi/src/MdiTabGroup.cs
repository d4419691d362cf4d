using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// A row of MDI child tabs of an <see cref="UltraTabbedMdiManager"/>, one of them selected
	/// (the tab of the active child).
	/// </summary>
	public class MdiTabGroup
	{
		private readonly UltraTabbedMdiManager manager;
		private readonly MdiTabsCollection tabs;
		private MdiTab selectedTab;

		internal MdiTabGroup( UltraTabbedMdiManager manager )
		{
			this.manager = manager;
			this.tabs = new MdiTabsCollection( this );
		}

		/// <summary>The manager of the group.</summary>
		public UltraTabbedMdiManager Manager
		{
			get { return this.manager; }
		}

		/// <summary>The tabs of the group in the order they are shown.</summary>
		public MdiTabsCollection Tabs
		{
			get { return this.tabs; }
		}

		/// <summary>The selected tab (the tab of the active MDI child when it is in the group).</summary>
		public MdiTab SelectedTab
		{
			get { return this.selectedTab; }
		}

		internal void SetSelectedTab( MdiTab tab )
		{
			this.selectedTab = tab;
		}
	}

	/// <summary>The tabs of a <see cref="MdiTabGroup"/>.</summary>
	public class MdiTabsCollection : IEnumerable
	{
		private readonly MdiTabGroup group;
		private readonly List<MdiTab> tabs = new List<MdiTab>();

		internal MdiTabsCollection( MdiTabGroup group )
		{
			this.group = group;
		}

		/// <summary>The number of tabs.</summary>
		public int Count
		{
			get { return this.tabs.Count; }
		}

		/// <summary>The tab at the index.</summary>
		public MdiTab this[int index]
		{
			get { return this.tabs[index]; }
		}

		/// <summary>The tab of the form, or null.</summary>
		public MdiTab this[Form form]
		{
			get
			{
				foreach ( MdiTab tab in this.tabs )
				{
					if ( tab.Form == form )
						return tab;
				}
				return null;
			}
		}

		/// <summary>The index of the tab; -1 when it is not in the group.</summary>
		public int IndexOf( MdiTab tab )
		{
			return this.tabs.IndexOf( tab );
		}

		internal void Insert( int index, MdiTab tab )
		{
			this.tabs.Insert( index, tab );
			tab.SetTabGroup( this.group );
		}

		internal void Remove( MdiTab tab )
		{
			this.tabs.Remove( tab );
			tab.SetTabGroup( null );
		}

		internal IList List
		{
			get { return this.tabs; }
		}

		/// <summary>Enumerates the tabs in order.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.tabs.GetEnumerator();
		}
	}

	/// <summary>The tab groups of an <see cref="UltraTabbedMdiManager"/>.</summary>
	public class MdiTabGroupsCollection : IEnumerable
	{
		private readonly List<MdiTabGroup> groups = new List<MdiTabGroup>();

		internal MdiTabGroupsCollection()
		{
		}

		/// <summary>The number of groups.</summary>
		public int Count
		{
			get { return this.groups.Count; }
		}

		/// <summary>The group at the index.</summary>
		public MdiTabGroup this[int index]
		{
			get { return this.groups[index]; }
		}

		internal void Add( MdiTabGroup group )
		{
			this.groups.Add( group );
		}

		internal void Clear()
		{
			this.groups.Clear();
		}

		/// <summary>Enumerates the groups.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.groups.GetEnumerator();
		}
	}
}
