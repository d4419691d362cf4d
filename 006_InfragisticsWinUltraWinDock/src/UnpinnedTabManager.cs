using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Class holding information about an unpinned tab area and the groups within it.
	/// </summary>
	/// <remarks>
	/// <p class="body">Instantiate this class and assign it to the TabInfo property of a DockableGroupPane in order to allow its ControlPanes members to be displayed in this area.</p>
	/// </remarks>
	[Designer("Infragistics.Win.UltraWinDock.Design.UnpinnedTabAreaControlDesigner, " + AssemblyRef.InfragisticsWinDesign_ControlsAssembly, typeof(IDesigner))]
	[ToolboxItem(false)]
	public class UnpinnedTabArea : DockControlBase, IDockingArea, IUltraControlElement
	{
		/// <summary>
		/// The extra space above and below the tab of the tab area
		/// </summary>
		internal const int ExtraSpace = 2;

		/// <summary>
		/// Space between UnpinnedTabManagers
		/// </summary>
		internal const int InterGroupSpace = 11;

		private UnpinnedTabAreaUIElement controlElement;

		private TabGroupsCollection tabGroups;

		
		/// <summary>
		/// Initializes a new instance of the <see cref="UnpinnedTabArea"/> class
		/// </summary>
		public UnpinnedTabArea()
		{
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, false);

			this.UpdateStyles();
		}

		/// <summary>
		/// Returns the control's UIElement.
		/// </summary>
		/// <remarks><para class="body">The <b>ControlUIElement</b> returns the control's main UIElement which can be used for hit testing etc.</para>
		/// </remarks>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get 
			{
				// Created lazily and only when an owner exists, so this can be null before the
				// area is attached to a manager.
				if ( this.controlElement == null && this.Owner != null )				
					this.controlElement = new Infragistics.Win.UltraWinDock.UnpinnedTabAreaUIElement( this, this.Owner as UltraDockManager );                    
				
				return this.controlElement;
			}
		}

		internal TabGroupsCollection TabGroups
		{
			get 
			{
				if ( this.tabGroups == null )
					this.tabGroups = new TabGroupsCollection();

				return this.tabGroups;
			}
		}

		internal bool IsVertical
		{
			get { return this.Dock == DockStyle.Left  || this.Dock == DockStyle.Right; }
		}

		/// <summary>
		/// Returns a reference to the UltraDockManager
		/// </summary>
		[Browsable(false)]
		public UltraDockManager Manager 
		{
			get { return this.Owner as UltraDockManager; }
		}

		internal protected override bool HasControlUIElement
		{
			// The field check comes first so this test does not create the element itself.
			get { return (null != this.controlElement) && (null != this.ControlUIElement); }
		}

		/// <summary>
		/// Called when the sub object's properties change
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object containing information regarding what triggered the notification</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.ControlUIElement.DirtyChildElements(true);
		}


		internal void AddUnpinnedPane(DockableControlPane pane)
		{
			// Pane moves during group promotion are skipped here.
			if (pane.IsPromotingToParentGroup)
				return;

			DockableGroupPane group = pane.Parent;

			// sometimes (usually when the navigator is open) the UnpinnedTabManager for the pane may not be cleared 
			// so check first if there is a cached UnpinnedTabManager for the pane
			//
			UnpinnedTabManager prevGroupTabInfo = this.TabGroups.TabInfoFromPane(group);

			if (null == prevGroupTabInfo)
			{
				prevGroupTabInfo = new UnpinnedTabManager(group);
				// Each manager created here is subscribed once; the subscription is removed when
				// it is disposed in RemoveUnpinnedPane or ProcessRemovedGroupPane.
				prevGroupTabInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.TabGroups.Add(prevGroupTabInfo);
			}

			// remove the pane from the group's TabInfo segment
			//
			group.TabInfo.Tabs.Remove(pane.Tab);

			// Clear the ItemTag to remove pane linkage to pinned TabManager
			//
			pane.ResetTabItemTag();

			// add the pane to the previous group's TabInfo segment if it isn't already there
			//
			if (!prevGroupTabInfo.Tabs.Contains(pane.Tab))
			{
				prevGroupTabInfo.Tabs.Add(pane.Tab);
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			prevGroupTabInfo.SelectedTabItem = pane;

			if (null != prevGroupTabInfo.FirstVisibleTabItem)
			{
				prevGroupTabInfo.FirstDisplayedTabItem = prevGroupTabInfo.FirstVisibleTabItem;
			}

			//ensure the UnpinnedTabAreaInfo is updated
			prevGroupTabInfo.Dirty(true, false, true);
			
			this.UpdateSize();
		}

		internal void RemoveUnpinnedPane(DockableControlPane pane)
		{
			if (pane.IsPromotingToParentGroup)
				return;

			DockableGroupPane group = pane.Parent;

			UnpinnedTabManager prevGroupTabInfo = this.TabGroups.TabInfoFromPane(group);

			// This assumes the pane's group is in this area; if no manager is found this throws a
			// NullReferenceException.
			prevGroupTabInfo.Tabs.Remove(pane.Tab);

			// Clear the ItemTag to remove pane linkage to pinned TabManager
			//
			pane.ResetTabItemTag();

			// A group left with no tabs is removed and disposed, so empty groups never stay in the
			// area.
			if (0 == prevGroupTabInfo.Tabs.Count )
			{
				this.TabGroups.Remove(prevGroupTabInfo);
				prevGroupTabInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				prevGroupTabInfo.Dispose();
			}
			else
				//ensure the UnpinnedTabAreaInfo is updated
				prevGroupTabInfo.Dirty(true, true, false);

			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			
			int origIndex = group.GetVisibleIndexOf(pane);

			if (!group.TabInfo.Tabs.Contains(pane.Tab))
			{
				// The index is clamped so reinsertion stays in range when the pinned tab list is
				// shorter than the pane's original index.
				group.TabInfo.Tabs.Insert(Math.Min(origIndex, group.TabInfo.Tabs.Count), pane.Tab);
			}

			this.UpdateSize();
		}

		internal void UpdateSize()
		{
			// With no groups the area collapses to zero thickness and is hidden.
			if (this.TabGroups.Count == 0)
			{
				if (this.IsVertical)
					this.Width = 0;
				else
					this.Height = 0;

				this.Visible = false;
				return;
			}

			// Measure the largest height item first to determine the tab height. Then measure
			// all the items again using the final tab height to determine their width.
			// 
			#region Refactored

			int tabHeight = 0;

			foreach ( UnpinnedTabManager groupInfo in this.TabGroups )
			{
				// In the first pass each group is measured with the whole virtual screen available
				// and an automatic tab height, so the tallest tab sets the common height.
				groupInfo.AvailableSize = SystemInformation.VirtualScreen.Size;
				groupInfo.TabHeight = -1;

				tabHeight = Math.Max( groupInfo.GetRequiredExtent( ), tabHeight );
			}


			foreach ( UnpinnedTabManager groupInfo in this.TabGroups )
			{
				// In the second pass every group is measured with that shared tab height so all
				// groups line up.
				groupInfo.AvailableSize = groupInfo.GetRequiredSize( );
				groupInfo.TabHeight = tabHeight;
			}

			tabHeight += UnpinnedTabArea.ExtraSpace;

			#endregion // Refactored
			
			

			UIElementBorderWidths borders = 
				DrawUtility.CalculateBorderWidths( this.Manager.BorderStyleUnpinnedTabAreaResolved,
                                                      Border3DSide.All, this.ControlUIElement );

			if (this.IsVertical)
			{
				// The tab height becomes the area's thickness across the docked edge, e.g. 20 +
				// ExtraSpace 2 + borders 1 + 1 = 24.
				tabHeight += borders.Left + borders.Right;
				this.Width = tabHeight;
			}
			else
			{
				tabHeight += borders.Top + borders.Bottom;
				this.Height = tabHeight;
			}
			
			this.Visible = this.Manager.IsUnpinnedTabAreaVisible(this);

			// indicate that Element Tree needs to be rebuilt
			//
			this.ControlUIElement.DirtyChildElements();
		}
		
		internal bool ContainsPane(DockableControlPane pane)
		{
			DockableGroupPane group = pane.Parent;

			return (null != this.TabGroups.TabInfoFromPane(group));
		}

		internal bool ProcessRemovedGroupPane(DockableGroupPane group)
		{
			UnpinnedTabManager groupTabInfo = this.TabGroups.TabInfoFromPane(group);

			if (null == groupTabInfo)
				return false;

			DockableControlPane selectedPane = null;

			//Preserve the current selected pane, if necessary.  Normally, the selected tab is preserved, but during navigator promotion,
			//the appropriate tab is selected.  However, this selection gets lost while removing the new pane, because the pane is no longer unpinned.
			//Thus, employ a temporary usage of 'IsUnpinned', so the preservation is triggered, save the selected pane, and then remove the pane.
			if (0 < groupTabInfo.Tabs.Count)
			{
				// The temporary TabInfo makes SelectedTabItem return the preserved selection while
				// the group is being moved; it is cleared right after.
				DockablePaneBase firstPane = groupTabInfo.Tabs[0] as DockablePaneBase;
				firstPane.Parent.TemporaryUnpinnedTabInfo = groupTabInfo;
				selectedPane = groupTabInfo.SelectedTabItem as DockableControlPane;
				firstPane.Parent.TemporaryUnpinnedTabInfo = null;
			}
			            

			// The group is removed before its panes are re-added, so AddUnpinnedPane builds a
			// fresh manager for it.
			this.TabGroups.Remove(groupTabInfo);

			foreach (ITabItem pane in groupTabInfo.Tabs)
			{
				DockableControlPane cpPane = pane as DockableControlPane;
				
				cpPane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
									
				// add the pane back to the unpinned panes
				this.AddUnpinnedPane(cpPane);
			}

			// reselect the previously selected pane
			if (null != selectedPane) 
			{
				// Re-adding each pane marks it selected in turn, so the saved selection is applied
				// last.
				this.VerifyPaneIsSelected(selectedPane);			
			}

			groupTabInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// Dispose the UnpinnedTabManager object so that its TabManager
			// and TabSettings objects are removed from the tree
			//
			groupTabInfo.Dispose();
			
			return true;
		}

        internal void VerifyPaneIsSelected(DockableControlPane pane)
        {
            // Only panes that are unpinned or being unpinned have a tab in this area.
            if (null == pane || (false == pane.IsUnpinned && false == pane.IsUnpinning))
                return;

            UnpinnedTabManager tabInfo = this.TabGroups.TabInfoFromPane(pane.Parent);

            if (null == tabInfo)
                return;

            tabInfo.SelectedTabItem = pane;
        }

		
		#region IDockingArea Members

		int IDockingArea.PriorityLevel
		{
			get
			{
				// Left and right areas get a higher priority than top and bottom; other dock
				// styles get 0.
				switch (this.Dock)
				{
					case DockStyle.Top:		return 200;
					case DockStyle.Bottom:	return 200;
					case DockStyle.Left:	return 300;
					case DockStyle.Right:   return 300;
					default:				return 0;
				}
			}
		}

		#endregion


		Infragistics.Win.ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

	}

	/// <summary>
	/// Collection object containing UnpinnedTabManager objects
	/// </summary>
	internal class TabGroupsCollection : SubObjectsCollectionBase
	{
		private int initialCapacity = 3;

		internal TabGroupsCollection() : base()
		{
		}

		internal TabGroupsCollection(int initialCapacity) : this()
		{
			this.initialCapacity = initialCapacity;
		}

		/// <summary>
		/// Returns true of the object is readonly.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Called when the initial number of items the collection can hold is needed.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Indexer property. Returns the object at the specified index.
		/// </summary>
		/// 
		internal UnpinnedTabManager this[int index]
		{
			get { return this.GetItem(index) as UnpinnedTabManager; }
		}

		internal void Add(UnpinnedTabManager info)
		{
			this.Insert(this.Count, info);
		}

		/// <summary>
		/// Removing an item that is not in the collection does nothing.
		/// </summary>
		internal void Remove(UnpinnedTabManager info)
		{
			// no-op if it doesn't exist
			//
			if (!this.Contains(info))
				return;

			this.InternalRemove(info);
		}

		internal void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}

		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		internal void Clear()
		{
			this.InternalClear();
		}

		internal void Insert(int index, UnpinnedTabManager info)
		{
			// Don't add a duplicate 
			//
			if (this.Contains(info))
				return;

			this.InternalInsert(index, info);
		}


		internal UnpinnedTabManager TabInfoFromPane(DockableGroupPane group)
		{
			// A null group throws, unlike a group that is not found, which returns null.
			if (null == group)
				throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_55"));

			foreach (UnpinnedTabManager tabInfo in this)
			{
				if (tabInfo.Group == group)
					return tabInfo;
			}

			return null;
		}



		internal void SortGroupsAndItems(UnpinnedTabAreaInfo tabAreaInfo) 
		{
			if (null == tabAreaInfo)
				return;

			int count = this.Count;

			if ( count == 0 )
				return;

			//For each UnpinnedTabManager in the TabInfoCollection...
			this.List.Sort(new UnpinnedTabGroupSortComparer(tabAreaInfo));


			foreach (UnpinnedTabManager tabManager in this)
			{
				//Sort the tabs, and also create a SelectedTabItem setting
				UnpinnedTabGroupInfo groupInfo = tabAreaInfo.GetGroup(tabManager.Group);
				if (null != groupInfo)
				{

					tabManager.Tabs.Sort(new UnpinnedTabItemSortComparer(groupInfo));
					foreach (DockablePaneBase pane in tabManager.Tabs)
					{
						// The saved selected pane is restored; if no id matches, the current
						// selection is kept.
						if (pane.InternalId == groupInfo.SelectedPaneId)
						{
							tabManager.SelectedTabItem = pane;
							break;
						}
					}
				}
			}
		}

	}
}
