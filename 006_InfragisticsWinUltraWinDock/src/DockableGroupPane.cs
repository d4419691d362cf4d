using System;
using System.Collections;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A pane that holds other panes, shown side by side in its area in the order of
	/// <see cref="Panes"/>.
	/// </summary>
	public class DockableGroupPane : DockablePaneBase
	{
		private DockablePanesCollection panes;
		private GroupPaneTabInfo tabInfo;
		private UnpinnedTabManager temporaryUnpinnedTabInfo;

		/// <summary>Initializes an empty group pane.</summary>
		public DockableGroupPane()
		{
			this.panes = new DockablePanesCollection( this );
		}

		/// <summary>The panes of the group, in order.</summary>
		public DockablePanesCollection Panes
		{
			get { return this.panes; }
		}

		/// <summary>The tabs of the group's panes that are pinned (unpinned panes have theirs in an unpinned tab area).</summary>
		internal GroupPaneTabInfo TabInfo
		{
			get
			{
				if ( null == this.tabInfo )
					this.tabInfo = new GroupPaneTabInfo();

				return this.tabInfo;
			}
		}

		/// <summary>
		/// Set while the group's unpinned tabs are being moved, so that the selection of the tab
		/// manager given here is read as the group's.
		/// </summary>
		internal UnpinnedTabManager TemporaryUnpinnedTabInfo
		{
			get { return this.temporaryUnpinnedTabInfo; }
			set { this.temporaryUnpinnedTabInfo = value; }
		}

		/// <summary>The index of the pane among the group's shown panes (or where it would be if shown).</summary>
		internal int GetVisibleIndexOf( DockablePaneBase pane )
		{
			int index = 0;
			foreach ( DockablePaneBase child in this.panes )
			{
				if ( child == pane )
					return index;

				if ( child.IsVisible )
					index++;
			}

			return index;
		}

		/// <summary>True when one of the group's panes is shown.</summary>
		public override bool IsVisible
		{
			get
			{
				foreach ( DockablePaneBase child in this.panes )
				{
					if ( child.IsVisible )
						return true;
				}

				return false;
			}
		}

		/// <summary>The control panes of the group, those of groups within it included.</summary>
		internal void GetControlPanes( ArrayList list )
		{
			foreach ( DockablePaneBase child in this.panes )
			{
				if ( child is DockableControlPane )
					list.Add( child );
				else if ( child is DockableGroupPane )
					( (DockableGroupPane)child ).GetControlPanes( list );
			}
		}
	}

	/// <summary>
	/// The tabs of the pinned panes of a group.
	/// </summary>
	internal class GroupPaneTabInfo
	{
		private ArrayList tabs = new ArrayList();

		internal ArrayList Tabs
		{
			get { return this.tabs; }
		}
	}
}
