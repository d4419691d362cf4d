/*
 * Keeps a serializable snapshot of an unpinned tab area: the side it docks to and, for each group,
 * the group's id, its pane ids in tab order and the selected pane's id. When tabs are rebuilt,
 * UnpinnedTabGroupSortComparer orders UnpinnedTabManagers by where their group appears in the
 * snapshot. Groups and panes are matched by InternalId, and any that are missing map to index 0.
 */
using System;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	#region UnpinnedTabAreaInfo Class

	/// <summary>
	/// A class that stores information about an unpinned tab area.
	/// </summary>
	[Serializable]
	internal class UnpinnedTabAreaInfo 
	{
		#region Private Variables

		private UnpinnedTabGroupInfo[] tabGroups;

		private DockedSide tabAreaSide;

		#endregion // Private Variables

		#region Constructor
		internal UnpinnedTabAreaInfo(UnpinnedTabArea tabArea)
		{
			// The side comes from the tab area's Dock style at the moment the snapshot is taken.
			this.tabAreaSide = UltraDockManager.DockStyleToDockedSide(tabArea.Dock);

            this.tabGroups = new UnpinnedTabGroupInfo[tabArea.TabGroups.Count];

            for (int i = 0; i < this.tabGroups.Length; i++)
                this.tabGroups[i] = new UnpinnedTabGroupInfo( tabArea.TabGroups[i] );
		}
		#endregion // Constructor

		#region Properties

		#region Internal Properties

		internal DockedSide TabAreaSide
		{
			get
			{
				return this.tabAreaSide;
			}
		}
	
		#endregion // Internal Properties

		#endregion // Properties
	
		#region Methods
	
		#region Internal Methods

		#region GetGroupIndex

		/// <summary>
		/// A linear search by InternalId. A group that is not found returns 0, the same as the
		/// first saved group, so it sorts alongside it.
		/// </summary>
		internal int GetGroupIndex(DockableGroupPane group)
		{
			for (int i = 0; i < this.tabGroups.Length; i++)
			{
				if (group.InternalId == this.tabGroups[i].GroupId)
					return i;
			}

			// default return value if the group could not be found.
			return 0;
		} 

		#endregion // GetGroupIndex

		#region GetGroup

		/// <summary>
		/// Returns null for an unknown group, and callers skip the tab sort for that group.
		/// </summary>
		internal UnpinnedTabGroupInfo GetGroup(DockableGroupPane group)
		{
			for (int i = 0; i < this.tabGroups.Length; i++)
			{
				if (group.InternalId == this.tabGroups[i].GroupId)
					return this.tabGroups[i];
			}

			// default return value if the group could not be found.
			return null;
		}

		#endregion // GetGroup

		#endregion // Internal Methods
	
		#endregion // Methods
	
	}

	#endregion // UnpinnedTabAreaInfo Class

	#region UnpinnedTabGroupInfo Class

	/// <summary>
	/// For persisting UnpinnedTabManager objects
	/// </summary>
	[Serializable()]
	internal class UnpinnedTabGroupInfo 
	{
		private Guid groupPaneId;
		private Guid[] controlPaneOrder;
		private Guid selectedPaneId;

		/// <summary>
		/// Pane ids are recorded in current tab order. The selected id is the selected tab's id, or
		/// the first tab's if nothing is selected, and keeps its default value when there are no
		/// tabs.
		/// </summary>
		internal UnpinnedTabGroupInfo( UnpinnedTabManager tabGroup ) 
		{
			//Store the upaid
			this.groupPaneId = tabGroup.Group.InternalId;

			this.controlPaneOrder = new Guid[tabGroup.Tabs.Count];
			for (int iPane = 0; iPane < this.controlPaneOrder.Length; iPane++)
			{
				DockablePaneBase thisPane = (DockablePaneBase)tabGroup.Tabs[iPane];
				this.controlPaneOrder[iPane] = thisPane.InternalId;
			}

			if (null != tabGroup.SelectedTabItem)
			{
				this.selectedPaneId = ((DockablePaneBase)tabGroup.SelectedTabItem).InternalId;
			}
			else if (tabGroup.Tabs.Count > 0)
			{
				this.selectedPaneId = ((DockablePaneBase)tabGroup.Tabs[0]).InternalId;
			}
		}

		private UnpinnedTabGroupInfo() 
		{
			//private	constructor to avoid deserialization default constructor errors.
			//Un-used.
		}

		internal Guid GroupId
		{
			get { return this.groupPaneId; }
		}

		internal Guid SelectedPaneId 
		{
			get { return this.selectedPaneId; }
		}

		/// <summary>
		/// Position of the pane in the saved order; an unknown pane yields 0.
		/// </summary>
		internal int GetPaneIndex(DockablePaneBase pane) 
		{
			for (int i = 0; i < this.controlPaneOrder.Length; i++)
			{
				if (pane.InternalId == this.controlPaneOrder[i])
					return i;
			}
			return 0;
		}

	}

	#endregion // UnpinnedTabGroupInfo Class

    #region UnpinnedTabGroupSortComparer Class

    /// <summary>
    /// Orders tab managers by their group's saved index. For example, with saved groups A then B,
    /// comparing managers for B and A gives indexes 1 and 0 and returns 1, so A's manager sorts
    /// first.
    /// </summary>
    class UnpinnedTabGroupSortComparer : System.Collections.IComparer
    {
		private UnpinnedTabAreaInfo tabAreaInfo;

		internal UnpinnedTabGroupSortComparer( UnpinnedTabAreaInfo tabAreaInfo ) 
		{
			this.tabAreaInfo = tabAreaInfo; 
		}

		#region IComparer Members

		int System.Collections.IComparer.Compare(object x, object y)
		{
			UnpinnedTabManager paneX = x as UnpinnedTabManager;
			UnpinnedTabManager paneY = y as UnpinnedTabManager;

			int indexX = this.tabAreaInfo.GetGroupIndex( paneX.Group );
			int indexY = this.tabAreaInfo.GetGroupIndex( paneY.Group );

			if (indexX < indexY)
				return -1;

			if (indexX > indexY)
				return 1;

			return 0;
		}

		#endregion
	}

	#endregion // UnpinnedTabGroupSortComparer Class
}
