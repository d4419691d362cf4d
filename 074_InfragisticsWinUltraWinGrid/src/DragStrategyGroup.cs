/*
 * Reorders group headers within a band by dragging. BeginDrag checks the band's group-moving
 * setting, collects the dragged group headers into dragItems and records the column scroll region
 * under the mouse. IsDropValid and Drop both build a trial ordering with
 * CreateNewOrderedGroupHeaders, which removes the dragged headers and reinserts them next to the
 * target header. Drop then builds cloned groups that describe the new positions, fires
 * BeforeGroupPosChanged (which can cancel), applies the ordering to the band and fires
 * AfterGroupPosChanged. The temporary lists and clone sets are released through CleanUp on each
 * path that builds them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{    
	internal class DragStrategyGroup : DragStrategy
	{
		internal DragStrategyGroup ( UltraGridBand band,
			UltraGrid grid,
			Selected selected ) : base( band,
			grid,
			selected )
		{
		}

		/// <summary>
		/// Returns false when the band forbids group moving outside design mode, and dragItems is
		/// then left as it was; the scroll-region bookkeeping below runs either way.
		/// </summary>
		internal override bool BeginDrag ( Infragistics.Win.UltraWinGrid.HeaderBase headerItem )
		{
			bool retVal = true;

			AllowGroupMoving allowMoving = this.band.AllowGroupMovingResolved;

			if ( ( AllowGroupMoving.NotAllowed == allowMoving ) &&
				!this.band.Layout.Grid.DesignMode )
				retVal = false;

			if ( retVal )
				this.CreateDragItemsList ( headerItem );

			// The mouse position is converted to grid client coordinates, and its X picks the
			// column scroll region the drag starts in; Drop does nothing and returns false unless
			// sameCSR is still true.
			Point ptScreen = ((Control)this.grid).PointToClient( Control.MousePosition );
			Infragistics.Win.UltraWinGrid.ColScrollRegionsCollection regions = this.grid.DisplayLayout.GetColScrollRegions(false);
			this.csr = regions.GetRegionFromOrigin ( ptScreen.X ); 
			this.sameCSR = true;

			return retVal;
		} // BeginDrag

		internal override bool IsDropValid ( Point mouseLoc,
			DropLocationInfo dropLocationInfo,
			Rectangle itemBounds )
		{
			// With more than one dragged group any target is accepted without further checks.
			// Otherwise only column or group targets that carry a group header qualify, and a
			// trial reorder decides.
			if ( this.GetItemCount() > 1 )
				return true;

			GroupHeader groupHeader = null;

			if ( dropLocationInfo.IsDropTargetColumn )
			{
				groupHeader = dropLocationInfo.GroupHeader;
			}
			else if ( dropLocationInfo.IsDropTargetGroup )
			{
				groupHeader = dropLocationInfo.GroupHeader;
			}
			else
				return false;

			if ( groupHeader == null )
				return false;

			GetDropLocation ( dropLocationInfo, mouseLoc, itemBounds );

			int newDropPos = -1;
			ArrayList orderedGroupHeadersClone =
				this.CreateNewOrderedGroupHeaders ( dropLocationInfo.GroupHeader,
				dropLocationInfo.DropLocation,
				ref newDropPos );

			if ( orderedGroupHeadersClone == null )
				return false;

			// The drop is reported valid only when CompareVisiblePositions returns false for the
			// trial ordering against the drag items; the trial list is cleared in both cases.
			bool retVal = this.CompareVisiblePositions ( orderedGroupHeadersClone, this.dragItems );

			this.CleanUp ( orderedGroupHeadersClone, null );

			return retVal == false ? true : false;
		} // IsDropValid

		internal override bool Drop ( Point point,
			DropLocationInfo dropLocationInfo,
			Rectangle itemBounds )
		{
			if ( this.sameCSR == false )
				return false;

			// A target that is not a group header skips the whole move and still returns true.
			GridItemBase gridItem = dropLocationInfo.GridItem;
			if ( gridItem != null )
			{
				Infragistics.Win.UltraWinGrid.SelectChange selectChange = gridItem.SelectChangeType;

				if ( Infragistics.Win.UltraWinGrid.SelectChange.Group == selectChange )
				{
					GroupHeader groupHeader = gridItem as GroupHeader;
					if ( groupHeader != null )
					{
						this.GetDropLocation ( dropLocationInfo, point, itemBounds );

						int newDropPos = -1;
						ArrayList orderedGroupHeadersClone =
							this.CreateNewOrderedGroupHeaders ( dropLocationInfo.GroupHeader,
							dropLocationInfo.DropLocation,
							ref newDropPos );

						// CreateMovedGroupsClone sets the in-before-position-changed flag, which
						// is reset right after the Before event fires.
						GroupsCollection movedGroups = this.CreateMovedGroupsClone( orderedGroupHeadersClone,
							groupHeader );

						// newDropPos stays -1 when the target header was not found in the
						// ordering, so nothing is applied.
						if ( orderedGroupHeadersClone == null ||
							movedGroups == null ||
							-1 == newDropPos )
						{
							this.CleanUp ( orderedGroupHeadersClone, movedGroups );
							return false;
						}

                        // Pass the moved groups to the BeforeGroupPosChanged event args.
                        //
                        BeforeGroupPosChangedEventArgs beforeArgs = new BeforeGroupPosChangedEventArgs(
                                PosChanged.Moved,
                                ToGroupHeaderArray(movedGroups.All));

						this.grid.FireBeforeGroupPosChanged ( beforeArgs );
                        this.SetInBeforePosChanged(false);

						if ( beforeArgs.Cancel )
						{
							this.CleanUp ( orderedGroupHeadersClone, movedGroups );
							return false;
						}

						// The band's ordering changes only here, after the Before event was not
						// cancelled.
						this.band.SetOrderedGroups ( orderedGroupHeadersClone, 
							ToHeaderArray ( movedGroups ) );

                        // A second collection is filled from each moved clone's
                        // GetClonedFromGroup; an exception stops the loop and leaves it partly
                        // filled instead of aborting the drop.
                        GroupsCollection movedGroupsClone = new GroupsCollection( this.band );

                        try
                        {
                            int count = movedGroups.Count;
                            for ( int i = 0; i < count; i++ )
                            {
                                movedGroupsClone.Add( movedGroups[i].GetClonedFromGroup() );                                
                            }
                        }
                        catch ( Exception )
                        {
                            // Layout two groups and then swap them during which
                            // an exception is raised
                        }
                        
						// The After event receives headers from that second collection unless
						// ToGroupHeaderArray returns null for it, in which case the moved clones
						// are used.
						AfterGroupPosChangedEventArgs afterArgs = 
							new AfterGroupPosChangedEventArgs ( PosChanged.Moved,
                                                    ToGroupHeaderArray( movedGroupsClone.All ) !=
                                                    null ?
                                                    ToGroupHeaderArray( movedGroupsClone.All ) :
                                                    ToGroupHeaderArray( movedGroups.All ) );

						this.grid.FireAfterGroupPosChanged ( afterArgs );
						this.CleanUp ( orderedGroupHeadersClone, movedGroups );

                        if ( movedGroupsClone != null )
                            movedGroupsClone.ClearClonedGroups();
					}
				}
			}

			return true;
		} // Drop

		internal override bool CreateDragItemsList ( Infragistics.Win.UltraWinGrid.HeaderBase headerItem )
		{
			// Selected group headers are gathered in the band's ordered-header order, so a
			// multi-group drag keeps their relative order. If none is selected, the header under
			// the mouse is the only item; a non-group header then gives false with an empty list.
			this.dragItems.Clear();

			HeadersCollection orderedHeaders = this.band.OrderedHeaders;
			if ( orderedHeaders != null )
			{
				for ( int i = 0; i < orderedHeaders.Count; i++ )
				{
					HeaderBase header = orderedHeaders[i];
					if ( header.IsGroup )
					{
						GroupHeader groupHeader = header as GroupHeader;
						if ( groupHeader != null )
							if ( groupHeader.Selected )
								this.dragItems.Add ( groupHeader );
					}
				}
			}

			if ( this.dragItems.Count == 0 )
			{
				GroupHeader groupHeader = headerItem as GroupHeader;
				if ( groupHeader == null )
					return false;

				this.dragItems.Add ( groupHeader );
			}

			return true;
		} // CreateDragItemsList

		protected override bool IsGridItemValid ( GridItemBase gridItem )
		{
			// Only a non-null item whose selection change type is Group counts as a valid target.
			return gridItem == null || gridItem.SelectChangeType != Infragistics.Win.UltraWinGrid.SelectChange.Group ? false : true;
		} // IsGridItemValid
	
		// used to save off a cloned collection of ordered groups with from and to
		// groups swapped
		// 
		internal ArrayList CreateNewOrderedGroupHeaders ( 
			GroupHeader dropGroupHeader, 
			DropLocation dropLocation, 
			ref int newDropPos )
		{
			// Example: with order A,B,C,D, dragging B onto D with After removes B to give A,C,D,
			// finds D at 2, moves to 3 for After and inserts B there, giving A,C,D,B and
			// newDropPos 3. Dropping onto a header that is itself being dragged finds nothing,
			// because it was removed, so null is returned.
			ArrayList orderedGroupHeaders = this.band.GetOrderedGroupHeadersClone();

			if ( orderedGroupHeaders != null )
			{
				// remove all the drag groups from the ordered group list (including
				// duplicates)
				// 
				for ( int i = 0; i < this.dragItems.Count; i++ )
				{
					try
					{
						orderedGroupHeaders.Remove( this.dragItems[i] );
					}
						// When groups are pinned, it's possible another group can be
						// moved while a group is being dragged. This makes the ordered groups
						// dirty and a subsequent move of the dragging group will cause the 
						// Remove method (of the ArrayList) to raise an exception. So ignore it.
						//
					catch ( Exception )
					{}
				}

				// get the drop position 
				// 
				int dropPos = -1;

				// index always equals i, so dropPos is the target's position in the list after the
				// dragged headers were removed.
				int index = 0;
				for ( int i = 0; i < orderedGroupHeaders.Count; i++ )
				{
					if ( orderedGroupHeaders[i] == dropGroupHeader )
					{
						dropPos = index;
						break;
					}
					index++;
				} // for

				// if the drop target is not valid then just exit 
				// 
				if ( -1 == dropPos )
				{
					// The dragged headers are appended back before the list is cleared and null
					// returned; both callers treat null as an invalid drop.
					for ( int i = 0; i < this.dragItems.Count; i++ )
					{
						orderedGroupHeaders.Add( this.dragItems[i] );
					}

					this.CleanUp( orderedGroupHeaders, null );
					return null;
				}

				// add the drag group back into the ordered group list 
				// 
				if ( DropLocation.After == dropLocation )
				{
					dropPos++;
				}

				int clonedDropPos = dropPos;

				// The dragged headers are inserted one after another from the drop position,
				// keeping their dragItems order.
				for ( int i = 0; i < this.dragItems.Count; i++ )
				{
					orderedGroupHeaders.Insert( clonedDropPos++, this.dragItems[i] );
				}

				// newDropPos keeps whatever the caller passed when the band supplies no ordering
				// clone.
				newDropPos = dropPos;
			} // if

			return orderedGroupHeaders;
		} // CreateNewOrderedGroupHeaders
	
		// used to create a protoype of the "after" state of a column move operation
		// 
		internal GroupsCollection CreateMovedGroupsClone ( 
			ArrayList orderedGroupHeadersClone, 
			GroupHeader dropGroup )
		{
			if ( null == orderedGroupHeadersClone )
				return null;

			GroupsCollection retVal = new GroupsCollection ( this.band );
			
			if ( retVal != null )
			{
				UltraGridGroup clonedGroup = null;

				this.SetInBeforePosChanged(true);

				// Each dragged group is cloned, given the visible position it has in the trial
				// ordering (narrowed to short), and given the drop target's fixed state, so a
				// group dropped among fixed groups becomes fixed and one dropped among unfixed
				// groups becomes unfixed.
				for ( int i = 0; i < this.dragItems.Count; i++ )
				{
					PositionInfo posInfo = new PositionInfo();
					GroupHeader dragGroup = this.dragItems[i] as GroupHeader;
	
					if ( null != dragGroup )
					{
						UltraGridGroup group = dragGroup.Group;
						clonedGroup = group.Clone( PosChanged.Moved, false );
				
						posInfo.VisiblePos = (short)this.GetNewVisiblePos( dragGroup, 
							orderedGroupHeadersClone );

						clonedGroup.SetPositionInfo( posInfo );

						if ( clonedGroup != null )
						{	
	
							retVal.Add ( clonedGroup );

							// set fixed property to match new parent
							//
							if ( ( dropGroup != null ) && ( clonedGroup.Header != null ) )
							{
								if ( dropGroup.FixedResolved )
									clonedGroup.Header.InternalSetFixed( true );
								else
									clonedGroup.Header.InternalSetFixed( false );
							}

						}
						clonedGroup = null;
					}
				}
			}	
			
			return retVal;
		} // CreateMovedGroupsClone
	
		internal void CleanUp ( 
			ArrayList orderedGroupsClone,
			GroupsCollection movedGroups )
		{
			// Clears the trial list and releases the cloned groups; either argument may be null.
			if ( null != orderedGroupsClone )
				orderedGroupsClone.Clear();

            if (null != movedGroups)
                movedGroups.ClearClonedGroups();
		} // CleanUp
	} // DragStrategyGroup
}
