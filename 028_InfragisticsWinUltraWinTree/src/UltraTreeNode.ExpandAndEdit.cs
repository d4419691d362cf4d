using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;
using System.Text.Json.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a single node in an UltraTree.
	/// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable 
        , IDeserializationCallback
		, ISelectableItem
		, INotificationBadgeProvider
	{
		#region Expand method

		/// <summary>
		/// Expands all child nodes
		/// </summary>		
		public void ExpandAll()
		{
			this.ExpandAll( ExpandAllType.OnlyNodesWithChildren );
		}

		/// <summary>
		/// Expands all child nodes and optionally expandes those child nodes that don't have any 
		/// child nodes under them as well.
		/// </summary>
		/// <param name="expand">Optional. Indicates whether to expand all child descendents even if those 
		/// children don't have any child nodes. </param>
		public void ExpandAll( ExpandAllType expand )
		{
			// The finally block refreshes the visible node list and notifies even if the recursion
			// throws partway. This keeps the display consistent with whatever nodes were already
			// expanded.
			try
			{
				this.ExpandCollapseAllHelper( true, expand );
			}
			finally
			{
				if ( null != this.owningControl )
				{
					// Invalidate the visible nodes list and notify the relevant property of the node.
					//
					this.owningControl.VisibleNodesManager.ProcessExpandedStateChanged( this, true );
					this.NotifyPropChange( PropertyIds.IsExpanded );

					// We only want to notify the single node we expanded.
					//
					owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.visibleIndex );
				}
			}
		}

		#endregion //Expand method

		#region Collapse method

		/// <summary>
		/// Collapses all child nodes
		/// </summary>
		public void CollapseAll()
		{
			try
			{
				// Always is passed so that every descendant collapses, including nodes whose
				// children are hidden.
				this.ExpandCollapseAllHelper( false, ExpandAllType.Always );
			}
			finally
			{
				if ( null != this.owningControl )
				{
					// Invalidate the visible nodes list and notify the relevant property of the node.
					//
					this.owningControl.VisibleNodesManager.ProcessExpandedStateChanged( this, true );
					this.NotifyPropChange( PropertyIds.IsExpanded );

					// We only want to notify the single node we collapsed.
					//
					owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.visibleIndex );
				}
			}
		}

		internal void ExpandCollapseAllHelper( bool expand, ExpandAllType expandAllType )
		{
			// With OnlyNodesWithChildren, a node without visible children stops the recursion. Its
			// descendants are therefore not visited either.
			if ( expandAllType == ExpandAllType.Always || this.HasVisibleNodes )
			{
				// The false flags presumably suppress per-node notifications. The caller sends one
				// refresh and one accessibility event for the starting node in its finally block.
				this.internalExpand( expand, false, false );
				if ( this.nodes != null )
				{
					foreach ( UltraTreeNode node in this.nodes )
						node.ExpandCollapseAllHelper( expand, expandAllType );
				}
			}
		}


		#endregion //Collapse method

		#region Reposition Methods

		/// <summary>
		/// Repositions the node with respect to a different node. The new position is determined by a
		/// combination of the passed in relativeNode and the relativePosition.
		/// </summary>
		/// <param name="relativeNode">A reference node the destination of the node being moved.</param>
		/// <param name="relativePosition">The reference node's placement (Next, Previous, Last, or First) that determines the placement of the node in repsect to the relativeNode.</param>
		public void Reposition( UltraTreeNode relativeNode, NodePosition relativePosition )
		{
			if ( relativeNode == null )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_14") ); 

			TreeNodesCollection parent = this.ParentNodesCollection;
			TreeNodesCollection newCollection = relativeNode.ParentNodesCollection;

			this.VerifyCanReposition( parent, newCollection );

			if (this.IsAncestorOf( relativeNode ))
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_15") ); 

			// This is used to determine whether we are repositioning within
			// the same parent, or if we are going to a new parent
			//
			bool sameParent = this.parent == relativeNode.Parent;

			TreeNodesCollection nodesCollection = null;

			if ( relativeNode.Parent == null )
				nodesCollection = relativeNode.Control.Nodes;
			else
				nodesCollection = relativeNode.Parent.Nodes;

			// ok, now we're going to look at the relative node and figure out where
			// this node should be re-inserted.
			//
			int nodeIndex = nodesCollection.IndexOf( relativeNode );

			// Make sure the child elements are up to date.
			//
			if ( null != this.Control )
				this.Control.UIElement.VerifyChildElements( );

			// Store the top of the first root node (y location within client area).
			//
			int prevRelNodeTop = relativeNode.Control.Nodes[ 0 ].Bounds.Top;

			// set the index based on the relativePosition
			//
			if ( relativePosition == NodePosition.First )
				nodeIndex = 0;
			else if ( relativePosition == NodePosition.Last )
				nodeIndex = sameParent ? nodesCollection.Count - 1 : nodesCollection.Count;
			else if ( relativePosition == NodePosition.Next )
			{
				// if both nodes are siblings, and we're already right after the relativeNode then do nothing
				//
				if ( sameParent && ( relativeNode.Index == this.Index - 1 ) )
					return;

				// When moving to a different parent, or relative to itself, Next means inserting
				// one slot after the relative node. Within the same parent, the removal of this
				// node shifts later indices down, so the index only needs bumping when the
				// relative node sits before this one.
				if ( !sameParent || this == relativeNode )
					nodeIndex++;
				else	// reposition within the same parent
				{
					if ( relativeNode.Index < this.Index )
						nodeIndex++;
				}
				
			}
			else if ( relativePosition == NodePosition.Previous )
			{
				// if both nodes are siblings, and we're already right before the relativeNode then do nothing
				//
				if ( sameParent &&  ( relativeNode.Index == this.Index + 1 ) )
					return;

				// Within the same parent, a relative node after this one shifts down by one once
				// this node is removed. So the insert slot is one less. For example, with this
				// node at 1 and the relative node at 3, Previous inserts at 2 after removal.
				if ( sameParent )
				{
					if ( relativeNode.Index > this.Index || this == relativeNode )
						nodeIndex--;
				}
			}

			// set the index to something which makes sense
			//
			if ( nodeIndex < 0 )
			{
				if ( relativePosition == NodePosition.Previous || relativePosition == NodePosition.First )
					nodeIndex = 0;
				else
					return;
			}
				
			// An index past the end is turned into an append only for Last or Next. First and
			// Previous leave the node where it is.
			if ( nodeIndex >= nodesCollection.Count )
			{
				// Only append the node if told to go next or last.
				//
				if ( relativePosition == NodePosition.Last || relativePosition == NodePosition.Next )
					nodeIndex = nodesCollection.Count;
				else
					return;
			}

			// now, do the reposition!
			this.Reposition( nodesCollection, nodeIndex );
		}

		/// <summary>
		/// Repositions the node to the last position in the new collection.
		/// </summary>
		/// <param name="newNodesCollection">The new TreeNodesCollection to put node into.</param>
		public void Reposition( TreeNodesCollection newNodesCollection )
		{
			this.Reposition( newNodesCollection, newNodesCollection.Count );
		}

		/// <summary>
		/// Repositions the node based on a new collection and an index.
		/// </summary>
		/// <param name="newNodesCollection">The new TreeNodesCollection to put node into, may not be null.</param>
		/// <param name="index">The index to put the node into in the new collection.</param>
		public void Reposition( TreeNodesCollection newNodesCollection, int index )
		{
			// Moving to the position the node already holds is a no-op. This check runs before
			// VerifyCanReposition, so even that validation is skipped.
			if ( this.ParentNodesCollection == newNodesCollection && this.Index == index )
				return;

			TreeNodesCollection parent = this.ParentNodesCollection;
			TreeNodesCollection newCollection = newNodesCollection;

			this.VerifyCanReposition( parent, newCollection );

			if ( newNodesCollection == null )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_16") ); 

			UltraTreeNode targetNode = newNodesCollection.ParentNode;
			// A node cannot be moved under itself or under one of its own descendants, because
			// that would form a cycle in the tree. A null target (the root collection) passes this
			// check, since IsAncestorOf returns false for null.
			if (this.IsAncestorOf( targetNode ) || targetNode == this )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_15") ); 

			// Determine the first visible node at this node's level following this node
			// if this node is the first visible node.
			//
			UltraTree tree = this.owningControl;
			UltraTreeNode firstVisibleNode = this.owningControl.FirstVisibleNode;
			int vPos = tree.ScrollbarControl.VScrollPosition;
			// If this node is the first visible node, it is about to disappear from its place. The
			// next visible node at the same level is found, skipping descendants of this node,
			// because they move along with it.
			if ( firstVisibleNode == this && null != this.NextVisibleNode )
			{
				firstVisibleNode = this.NextVisibleNode;
				while ( null != firstVisibleNode && firstVisibleNode.Level != this.level )
					firstVisibleNode = firstVisibleNode.NextVisibleNode;
			}

			// The node is deselected before removal, so the selection collection never keeps a
			// node that is being detached.
			if ( this.Selected ) this.Selected = false;

			bool sameParent = this.ParentNodesCollection == newNodesCollection;

			// physically remove this node from the old parent
			this.InternalRemove( );

            // After InternalRemove the same-parent collection holds one fewer item, so an index
            // that pointed past the old last slot is clamped to Count. For example, moving index 2
            // of 4 to index 4 becomes an insert at 3.
            if ( sameParent && index > newNodesCollection.Count - 1 )
				index = newNodesCollection.Count;

			if ( targetNode != null ) 
			{
				// sets to the owning control of the new parent
				//
				this.InternalSetOwningControl( targetNode.Control, targetNode );
				targetNode.Nodes.Insert( index, this );
			}
			else
			{
				// if this node has a parent, add it to the parents node collection
				//
				if ( null != newNodesCollection.Control )
				{
					// With no parent node the target is the root collection, so the owning control
					// comes from the collection itself. targetNode is null in this branch.
					this.InternalSetOwningControl( newNodesCollection.Control, targetNode );

					if ( newNodesCollection.ParentNode == null )
						newNodesCollection.Control.Nodes.Insert( index, this );
					else
						newNodesCollection.ParentNode.Nodes.Insert( index, this );
				}
			}

			// Move the top node to this node if this node was at index 0.
			//
			if ( 0 == index && newNodesCollection == newNodesCollection.Control.Nodes )
				newNodesCollection.Control.TopNode = this;

			if ( null != this.owningControl )
			{
				// Resetting the metrics version forces the node to be measured again in its new
				// position. Dirtying the child elements makes the UI rebuild its node elements.
				this.RecalcSize = true;
				this.owningControl.UIElement.DirtyChildElements( true );
			}
		}

		internal void AdjustRepositionSelection( UltraTree newTreeControl )
		{
			// In a single-select strategy, a moved selected node cannot join a tree that already
			// has a selection, so it quietly drops its selected flag instead.
			if ( this.selected )
			{
				// Determine select single.
				//
				ISelectionStrategy selectionStrategy = 
					newTreeControl.GetSelectionManagerInternal( ).GetSelectionStrategy( this );
				if ( selectionStrategy.IsSingleSelect && newTreeControl.SelectedNodes.Count > 0 )
				{
					this.selected = false;
					return;
				}	

				newTreeControl.SelectedNodes.InternalAdd( this );
			}
		}

		#endregion //Reposition Methods
		
		#region IsAncestorOf
		/// <summary>
		/// Determines whether a node is a descendant of this node
		/// </summary>
		/// <param name="descendantNode">Node being examined</param>
		public bool IsAncestorOf( UltraTreeNode descendantNode )
		{
			if ( descendantNode == null )
				return false;
			
			// walk the tree up from the bottom to the top..
			//
			for ( UltraTreeNode testNode = descendantNode.Parent; testNode != null; testNode = testNode.Parent ) 
			{
				if ( testNode == this )
					return true;
			}
			
			return false;
		}
		#endregion //IsAncestorOf

		#region Editing
		/// <summary>
		/// Initiates the editing of the node's text field.
		/// </summary>
		public void BeginEdit()
		{
			this.BeginEdit( true );
		}

		internal void BeginEdit( bool ignoreLabelEdit )
		{
			if ( !this.editing && this.owningControl != null  )
			{
				// Activating the node can run user code that cancels the activation or removes the
				// node. Editing only starts if this node is still the active node afterwards.
				this.owningControl.ActiveNode = this;

				// Make sure the node is not removed by the SetActiveNode code.
				if ( this.owningControl.ActiveNode != this )
					return;

				// The control repaints before the editor opens, so the editor is placed over
				// up-to-date node bounds.
				this.owningControl.Update();
				this.editing = this.owningControl.BeginEdit( this, ignoreLabelEdit );
			}
		}

		internal void InternalSetEditing( bool editing )
		{
			this.editing = editing;
		}

		/// <summary>
		/// Terminates the editing of the node's text field.
		/// </summary>
		public void EndEdit( bool cancel )
		{
			if ( this.editing && null != this.owningControl  )
			{
				// The flag is cleared before the control ends the edit, so any re-entrant call to
				// EndEdit during that work does nothing.
				this.editing = false;
				this.owningControl.EndEdit( this, cancel );
			}
		}

		#endregion Editing

		#region BorderStyleNode

		internal System.Drawing.Rectangle TextRectangle
		{
			get { return this.textRectangle; }
			set { this.textRectangle = value; }
		}

        /// <summary>
		/// Returns the style of border for node elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns a <see cref="Infragistics.Win.UIElementBorderStyle"/> value indicating the style of border on 
		/// the node element.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_BorderStyleNodeResolved")]
		[LocalizedCategory("LC_Appearance")]
        [ JsonIgnore ]
		public UIElementBorderStyle BorderStyleNodeResolved
		{
			get
			{
				// Check our version to the version on the Control
				// to see if we need to refresh.
				//
				int versionToCheck = this.borderStyleVersion;
				if ( this.owningControl != null )
					versionToCheck = this.owningControl.BorderStyleNodeVersion;
				if ( this.borderStyleVersion != versionToCheck )
				{
				    // Our version is either incorrect or must have 
				    // been reset. Either way, copy the version from the
				    // control and blow out the cached value.
				    this.borderStyleVersion = versionToCheck;
				    this.cachedBorderStyle = UIElementBorderStyle.Default;
				}

				// Check our cached value and use that if it is not
				// the reset value of 0.
				//
				if ( this.cachedBorderStyle != UIElementBorderStyle.Default )
					return this.cachedBorderStyle;

                // Get the UltraTree's ComponentRole.
                UltraTreeRole ctrlRole = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
                ResolutionOrderInfo info = ctrlRole != null ? ctrlRole.GetResolutionOrderInfo() : new ResolutionOrderInfo( ResolutionOrder.ControlThenStyle );
                UIRole uiRole = ctrlRole != null ? ctrlRole.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeNode ) ) : null;

                // Get the original value for the BorderStyle.
                //
                UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
                UIElementBorderStyle origBorderStyle = uiRole != null ? uiRole.BorderStyle : UIElementBorderStyle.Default;

                // Whether the application style is applied before or after the control settings
                // depends on the resolution order. With ControlThenStyle, the node, collection,
                // level and control settings win over the role's style.
                if (info.UseStyleBefore)
                    borderStyle = origBorderStyle;

                // Walk through order to determine
                // the Border Style
                //
                if (info.UseControlInfo)
                {
                    if (UIElementBorderStyle.Default == borderStyle
                       && this.HasOverride
                       && this.overrideObj.ShouldSerializeBorderStyleNode())
                    {
                        borderStyle = this.overrideObj.BorderStyleNode;
                    }

                    if (UIElementBorderStyle.Default == borderStyle)
                    {
                        Override objOverride = this.GetNodesOverride();

                        if (null != objOverride && objOverride.ShouldSerializeBorderStyleNode())
                        {
                            borderStyle = objOverride.BorderStyleNode;
                        }
                    }

                    if (UIElementBorderStyle.Default == borderStyle
                       && this.owningControl != null
                       && this.owningControl.HasNodeLevelOverride(this.level)
                       && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeBorderStyleNode())
                    {
                        borderStyle = this.owningControl.NodeLevelOverrides[this.level].BorderStyleNode;
                    }

                    if (UIElementBorderStyle.Default == borderStyle
                       && this.owningControl != null)
                    {
                        borderStyle = this.owningControl.GetResolvedBorderStyleNode(false, null);
                    }
                }

                // get the node border style
                // 
                if (UIElementBorderStyle.Default == borderStyle && info.UseStyleAfter)
                    borderStyle = origBorderStyle;

                // The final fallback asks the control with the column display taken into account.
                // A detached node uses None.
                if ( UIElementBorderStyle.Default == borderStyle )
				    borderStyle = this.owningControl != null 
					    ? this.owningControl.GetResolvedBorderStyleNode( true, this.ShowColumnsResolved ) 
					    : UIElementBorderStyle.None;

				this.cachedBorderStyle = borderStyle;
				return borderStyle;
			}
		}

		#endregion // BorderStyleNode

		#region LabelEdit

        /// <summary>
        /// Returns a boolean indicating the node's label edit setting after inheriting the most applicable value.
        /// </summary>
        /// <remarks>
        /// <p class="body">The LabelEdit property determines if the user can edit the node's label. The order of setting inheritance is as follows: Node => Nodes Collection => Level => Tree.</p>
        /// <seealso cref="Override.LabelEdit"/> 
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// <seealso cref="NodeLevelOverride.LabelEdit"/>
        /// <seealso cref="UltraTreeOverrideBase.LabelEdit"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_LabelEditResolved")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public bool LabelEditResolved
		{
			get
			{
				// Don't allow editing of the bound nodes.
				//
				if ( this.IsBound( ) && ! this.UseEditorResolved )
					return false;

				// If the node property editor is active then label edit should be enabled.
				//
				if ( null != this.owningControl 
					&& this.owningControl.IsOnNodePropertyEditor
					)
					return true;

				// The resolution order is node, then its collection, then its level, then the
				// control. The first level that explicitly sets a value wins, and a detached node
				// resolves to false.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeLabelEdit( ) )
					return DefaultableBoolean.True == this.overrideObj.LabelEdit;

				// Walk up the tree of parent nodes up. 
				//
				Override objOverride = this.GetNodesOverride( );
				if ( null != objOverride && objOverride.ShouldSerializeLabelEdit( ) )
					return DefaultableBoolean.True == objOverride.LabelEdit;
				
				if ( this.owningControl != null && this.owningControl.HasNodeLevelOverride(this.level) &&
					this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeLabelEdit() )
					return DefaultableBoolean.True == 
						this.owningControl.NodeLevelOverrides[ this.level ].LabelEdit;

				// Return the control's LabelEdit setting.
				//
				return null != this.owningControl && this.owningControl.LabelEditResolved;
			}
		}

		#endregion //LabelEdit

		#region BringIntoView

		/// <summary>
		/// Brings the Node into view by scrolling (if necessary) either vertically or horizontally - or both.
		/// </summary>
		public void BringIntoView( )
		{
			this.BringIntoViewHelper( false );
		}

		/// <summary>
		/// Brings the Node into view by scrolling (if necessary) either vertically or horizontally - or both.
		/// </summary>
		/// <param name="includeChildNodes">Indicates whether child nodes of this node should be brought into view as well. Child nodes are determined based on descenders.</param>
		public void BringIntoView( bool includeChildNodes )
		{
			this.BringIntoViewHelper( includeChildNodes );
		}
		
		#endregion //BringIntoView BringIntoView

		#region MouseAction Timer

		internal void StartMouseTimer()
		{
			// Only start the timer if we are ok with starting the timer.
			//
			if ( this.OKToStartTimer && null != this.owningControl )
				this.owningControl.StartMouseTimer( this );
		}

		internal void StopMouseTimer()
		{
			if ( null != this.owningControl )
				this.owningControl.StopMouseTimer( this );

			this.OKToStartTimer = false;
		}
	
		internal void Mouseup_Timer( object sender, System.EventArgs e)
		{
			// The delayed edit starts only if this node is still the one that armed the timer and
			// label editing is still allowed. Stopping afterwards disarms the timer either way.
			if ( this.OKToStartTimer )
				BeginEdit( false );

			this.StopMouseTimer();
		}

		internal bool OKToStartTimer
		{
			get 
			{ 
				if ( null == this.owningControl )
					return false;
				
				if (!this.LabelEditResolved)
					return false;
				
				// Only one node per control can be armed at a time, through the control's
				// OkToStartTimerNode. Clearing the flag from a different node leaves another
				// node's arming in place.
				return this.owningControl.OkToStartTimerNode == this;
			}
			set
			{
				if ( null == this.owningControl )
					return;

				if (value)
				{
					this.owningControl.OkToStartTimerNode = this;
				}
				else if (this.owningControl.OkToStartTimerNode == this)
				{
					this.owningControl.OkToStartTimerNode = null;
				}
			}
		}
		#endregion // MouseAction Timer

		#region Check Handling

        internal void ToggleCheckState()
        {
            // Indeterminate counts as not checked, so toggling from it yields Checked.
            this.CheckedState = ( this.CheckedState == CheckState.Checked ) ? CheckState.Unchecked : CheckState.Checked;
        }

        #endregion // Check Handling

        #region RecalcSize
        /// <summary>
        /// indicates whether the element is required to recalculate it's size
        /// </summary>
        internal bool RecalcSize
        {
            set
            {
                // A metrics version of 0 means "needs measuring", so repeated sets cost nothing.
                // The scroll size is marked dirty only for a node that is in the visible list.
                if (this.metricsVersion != 0)
                {
                    this.metricsVersion = 0;

                    // this changes the scroll size
                    if (this.owningControl != null && !this.owningControl.VisibleNodesManager.IsScrollSizeDirty && this.VisibleIndex >= 0)
                    {
                        this.owningControl.VisibleNodesManager.IsScrollSizeDirty = true;
                    }
                }
            }
        }
        #endregion //RecalcSize

        #region Useful Properties

        #region RootNode

        /// <summary>
        /// Returns the root node(level 0)
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_RootNode")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public UltraTreeNode RootNode
        {
            get
            {
                UltraTreeNode node = this;
                while (node.parent != null)
                {
                    node = node.parent;
                }

                return node;
            }
        }

        #endregion // RootNode

        #region Expansion Indicator

        /// <summary>
        /// Returns the ShowExpansionIndicator setting value ultimately taking into account the setting at the Node,
        /// ParentNode's collection's, appropriate Level and the UltraTree's Override setting.
        /// </summary>
        /// <remarks>		
        /// <padding pading="0px" BORDER="black 2px inset">
        /// <para class="body">The ShowExpansionIndicator setting value for each node is ultimately based upon the setting of the node itself, 
        /// the ParentNode's Nodes Collection Override setting, the NodeLevelOverride and the UltraTree Override.</para>
        /// </padding>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// <seealso cref="Override.ShowExpansionIndicator"/>
        /// <seealso cref="UltraTreeNode.ForceSuppresionOfExpansionIndicator"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_ShowExpansionIndicatorResolved")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public ShowExpansionIndicator ShowExpansionIndicatorResolved
        {
            get
            {
                // Check the node.
                if (this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator())
                    return this.overrideObj.ShowExpansionIndicator;

                // Check the Nodes Collection
                Override objOverride = this.GetNodesOverride();
                if ( null != objOverride && objOverride.ShouldSerializeShowExpansionIndicator())
                    return objOverride.ShowExpansionIndicator;

                // Check the Level (via NodeLevelOverride).
                if (this.owningControl != null &&
                    this.owningControl.HasNodeLevelOverride(this.level) &&
                    this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeShowExpansionIndicator())
                    return this.owningControl.NodeLevelOverrides[this.level].ShowExpansionIndicator;

                // Check the UltraTree.
                if (this.owningControl != null)
                    return this.owningControl.ShowExpansionIndicatorResolved;

                // A detached node, with no override set, falls back to CheckOnDisplay.
                return ShowExpansionIndicator.CheckOnDisplay;
            }
        }
		#endregion //Expansion Indicator

		#region HotTrackingResolved

        /// <summary>
        /// Returns the HotTracking setting value ultimately taking into account the setting at the Node,
        /// ParentNode's collection's, appropriate Level and the UltraTree's Override setting.
        /// </summary>
        /// <remarks>		
        /// <padding pading="0px" BORDER="black 2px inset">
        /// <para class="body">The HotTracking setting value for each node is ultimately based upon the setting of the node itself, 
        /// the ParentNode's Nodes Collection Override (TreeNodesCollection.Override) setting, the NodeLevelOverrides' setting (NodeLevelOverride.HotTracking) and the UltraTree Override.</para>
        /// </padding>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// <seealso cref="Override.HotTracking"/>
        /// <seealso cref="HotTracking"/>
        /// <seealso cref="HotTrackingResolved"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_HotTrackingResolved")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public bool HotTrackingResolved
        {
            get
            {
                // Check the node.
                if (this.HasOverride && overrideObj.ShouldSerializeHotTracking())
                    return overrideObj.HotTracking == DefaultableBoolean.True;

                // Check the Nodes Collection
                Override objOverride = this.GetNodesOverride();
                if ( null != objOverride && objOverride.ShouldSerializeHotTracking())
                    return objOverride.HotTracking == DefaultableBoolean.True;

                // Check the Level (via NodeLevelOverride).
                if (this.owningControl != null &&
                    this.owningControl.HasNodeLevelOverride(this.level) &&
                    this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeHotTracking())
                    return this.owningControl.NodeLevelOverrides[this.level].HotTracking == DefaultableBoolean.True;

                // Check the UltraTree.
                return this.owningControl != null && this.owningControl.HotTrackingResolved;
            }
        }

        #endregion // HotTrackingResolved

        #region NodeDoubleClickActionResolved

        /// <summary>
        /// Returns the NodeDoubleClickAction value ultimately taking into account the setting at the Node,
        /// ParentNode's collection's, appropriate Level and the UltraTree's Override setting.
        /// </summary>
        /// <remarks>		
        /// <padding pading="0px" BORDER="black 2px inset">
        /// <para class="body">The NodeDoubleClickActionResolved setting value for each node is ultimately based upon the setting of the node itself, 
        /// the ParentNode's Nodes Collection Override (TreeNodesCollection.Override) setting, the NodeLevelOverrides' setting (NodeLevelOverride.NodeDoubleClickAction) and the UltraTree Override.</para>
        /// </padding>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// <seealso cref="Override.NodeDoubleClickAction"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_NodeDoubleClickActionResolved")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public NodeDoubleClickAction NodeDoubleClickActionResolved
        {
            // At design time and in the node property editor, double clicking always toggles
            // expansion, whatever overrides are set.
            get
            {
				// At design time or while the node property editor is active,
				// double clicking toggles the expansion.
				//
				if ( null != this.owningControl 
					&& (this.owningControl.IsDesignMode || this.owningControl.IsOnNodePropertyEditor) 
					)
					return NodeDoubleClickAction.ToggleExpansion;

                // Check the node.
                if (this.HasOverride && overrideObj.ShouldSerializeNodeDoubleClickAction())
                    return overrideObj.NodeDoubleClickAction;

                // Check the Nodes Collection
                Override objOverride = this.GetNodesOverride();
                if ( null != objOverride && objOverride.ShouldSerializeNodeDoubleClickAction() )
                    return objOverride.NodeDoubleClickAction;

                // Check the Level (via NodeLevelOverride).
                if (this.owningControl != null &&
                    this.owningControl.HasNodeLevelOverride(this.level) &&
                    this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeDoubleClickAction())
                    return this.owningControl.NodeLevelOverrides[this.level].NodeDoubleClickAction;

                // Check the UltraTree.
                if (this.owningControl != null)
                    return this.owningControl.NodeDoubleClickActionResolved;

                return NodeDoubleClickAction.ToggleExpansion;
            }
        }

        #endregion // NodeDoubleClickActionResolved

        #region AllowDeleteResolved

        /// <summary>
        /// Returns a boolean indicating the node's AllowDelete setting after inheriting the most applicable	value.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AllowDelete property indicates whether the tree allows the user to delete this node and its children using the DEL key or through the Actions.</p>
        /// <p class="body">The order of setting inheritance is as follows: Node => Nodes Collection => Level => Tree.</p>
        /// <seealso cref="Override.AllowDelete"/> 
        /// <seealso cref="UltraTreeOverrideBase.AllowDelete"/>
        /// <seealso cref="NodeLevelOverride.AllowDelete"/>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_AllowDeleteResolved")]
        [LocalizedCategory("LC_Behavior")]
        [JsonIgnore]
        public bool AllowDeleteResolved
        {
            get
            {
				// Don't allow deleting bound nodes or non-bound nodes that have bound
				// descendant nodes.
				//
				if ( this.IsBoundOrHasBoundDescendant )
					return false;

                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowDelete())
                {
                    if (DefaultableBoolean.True == this.overrideObj.AllowDelete)
                        return true;
                    else
                        return false;
                }

                // Next Check for a nodes collection override setting.
                Override objOverride = this.GetNodesOverride();
                if ( null != objOverride && objOverride.ShouldSerializeAllowDelete() )
                {
                    if (DefaultableBoolean.True == objOverride.AllowDelete)
                        return true;
                    else
                        return false;
                }

                // Check for a node level override setting.
                if (this.owningControl != null && this.owningControl.HasNodeLevelOverride(this.level) &&
                    this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowDelete())
                {
                    if ( DefaultableBoolean.True ==
                        this.owningControl.NodeLevelOverrides[ this.level ].AllowDelete )
                        return true;
                    else
                        return false;
                }

                // Return the control's AllowDelete setting.
                return this.owningControl != null && this.owningControl.AllowDeleteResolved;
            }
        }

        #endregion // AllowDeleteResolved

        #region AllowAutoDragExpandResolved

        /// <summary>
        /// Returns the AllowAutoDragExpand setting value ultimately taking into account the setting at the Node,
        /// ParentNode's collection's, appropriate Level and the UltraTree's Override setting.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AllowAutoDragExpand property determines whether a node will automatically expand if during 
        /// a drag operation the cursor hovers over the node for a while. The AllowAutoDragExpand settings are inherited in the following order: Node setting => Nodes Collection => Level => Tree.</p>
        /// <seealso cref="Override.AllowAutoDragExpand"/> 
        /// <seealso cref="UltraTreeOverrideBase.AllowAutoDragExpand"/>
        /// <seealso cref="NodeLevelOverride.AllowAutoDragExpand"/>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_AllowAutoDragExpandResolved")]
        [LocalizedCategory("LC_Behavior")]
        [JsonIgnore]
        public AllowAutoDragExpand AllowAutoDragExpandResolved
        {
            get
            {
				// While the node property editor is active, nodes expand on drag hover.
				//
				if ( null != this.owningControl 
					&& this.owningControl.IsOnNodePropertyEditor
					)
					return AllowAutoDragExpand.ExpandOnDragHover;

                // Check the node.
                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand())
                    return this.overrideObj.AllowAutoDragExpand;


                // Next Check for the collections override setting.
                Override objOverride = this.GetNodesOverride();
                if ( null != objOverride && objOverride.ShouldSerializeAllowAutoDragExpand())
                    return objOverride.AllowAutoDragExpand;

                // Check the Level (via NodeLevelOverride).
                if (this.owningControl != null &&
                    this.owningControl.HasNodeLevelOverride(this.level) &&
                    this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowAutoDragExpand())
                    return this.owningControl.NodeLevelOverrides[this.level].AllowAutoDragExpand;

                // Check the UltraTree.
                if (this.owningControl != null)
                    return this.owningControl.AllowAutoDragExpandResolved;

                return AllowAutoDragExpand.ExpandOnDragHover;
            }
        }

        #endregion // AllowAutoDragExpandResolved

        #region TipStyleNodeResolved

        /// <summary>
        /// Returns the TipStyleNode setting value ultimately taking into account the setting at the Node,
        /// ParentNode's collection's, appropriate Level and the UltraTree's Override setting.
        /// </summary>
        /// <remarks>		
        /// <padding pading="0px" BORDER="black 2px inset">
        /// <para class="body">The TipStyleNodeResolved setting value is ultimately based upon the setting of the node itself, 
        /// the ParentNode's Nodes Collection Override (TreeNodesCollection.Override) setting, the NodeLevelOverrides' setting (NodeLevelOverride.TipStyleNode) and the UltraTree Override.</para>
        /// </padding>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// <seealso cref="Override.TipStyleNode"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_TipStyleNodeResolved")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public TipStyleNode TipStyleNodeResolved
        {
            get
            {
                // Check the node.
                if (this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode())
                    return this.overrideObj.TipStyleNode;

                // Next Check for the collections override setting.
                Override objOverride = this.GetNodesOverride();
                if ( null != objOverride && objOverride.ShouldSerializeTipStyleNode())
                    return objOverride.TipStyleNode;

                // Check the Level (via NodeLevelOverride).
                if (this.owningControl != null &&
                    this.owningControl.HasNodeLevelOverride(this.level) &&
                    this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeTipStyleNode())
                    return this.owningControl.NodeLevelOverrides[this.level].TipStyleNode;

                // Check the UltraTree.
                if (this.owningControl != null)
                    return this.owningControl.TipStyleNodeResolved;

                return TipStyleNode.Show;
            }
        }

        #endregion // TipStyleNodeResolved

        #region Key

		[ MergableProperty( false ) ]
		[LocalizedDescription("LD_UltraTreeNode_P_Key")]
		[LocalizedCategory("LC_Data")]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// The old key is removed and the new one added only after the new key passes
				// validation. A duplicate key therefore throws before the node's key or the
				// control's key table changes.
				if ( ! this.Key.Equals( value ) )
				{
					// don't allow a duplicate key..
					//
					if ( this.owningControl != null )
					{
						this.owningControl.ValidateKeyDoesNotExist( value );
						this.owningControl.RemoveNodeKey( this, false );
					}

					base.Key = value;

					if ( this.owningControl != null )
						this.owningControl.AddNodeKey( this, false );
				}
			}
		}
		#endregion //Key

		#region DataKey
		/// <summary>
		/// Associated key with the tree node. This key can be a unique id or something else. If you need to associate an object with the node you can use this field to store the associated object. Used only for storing data.
		/// </summary>
		[Editor(typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		[LocalizedDescription("LD_UltraTreeNode_P_DataKey")]
		[LocalizedCategory("LC_Data")]
		public object DataKey
		{
			get { return this.dataKey; }
			set 
			{ 
				this.dataKey = value; 

				this.NotifyPropChange( PropertyIds.DataKey );
			}
		}

        /// <summary>
        /// ShouldSerialize method for the DataKey property.
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDataKey()
		{
			return null != this.dataKey;
		}

		/// <summary>
		/// Resets the DataKey property.
		/// </summary>
		protected void ResetDataKey()
		{
			this.dataKey = null;

			this.NotifyPropChange( PropertyIds.DataKey );
		}

		#endregion // DataKey

		#region ForceSuppresionOfExpansionIndicator

		internal bool ForceSuppresionOfExpansionIndicator 
		{
			get { return this.forceSuppresionOfExpansionIndicator; }
			set { this.forceSuppresionOfExpansionIndicator = value; }
		}

		internal void ResetForceSuppresionOfExpansionIndicator( )
		{
			this.forceSuppresionOfExpansionIndicator = false;
			if ( null != this.nodes && this.nodes.Count > 0 )
				this.nodes.ResetForceSuppresionOfExpansionIndicator( );
		}

		internal void ResetForceSuppresionOfExpansionIndicator( int level )
		{
            // The recursion stops below the requested level. Only nodes at exactly that level are
            // reset, and their descendants are left untouched.
            if (this.level > level)
                return;

			if ( this.level == level )
			{
				this.forceSuppresionOfExpansionIndicator = false;
				return;
			}

			if ( null != this.nodes && this.nodes.Count > 0 )
				this.nodes.ResetForceSuppresionOfExpansionIndicator( level );
		}
		#endregion // ForceSuppresionOfExpansionIndicator

        #endregion //UsefulProperties

        #region ShouldExpandOnHover

        internal bool ShouldExpandOnHover()
        {
            // ExpandOnDragHover expands only collapsed nodes that have children. The
            // indicator-based mode defers to whether an expansion indicator is shown, even if the
            // node is already expanded.
            switch (this.AllowAutoDragExpandResolved)
            {
                case AllowAutoDragExpand.Never:
                    return false;
                case AllowAutoDragExpand.ExpandOnDragHover:
                    if (!this.Expanded && this.HasNodes)
                        return true;

                    return false;
                case AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible:
                    if (this.HasExpansionIndicator)
                        return true;

                    return false;
                default:
                    return false;
            }
        }

        #endregion // ShouldExpandOnHover

        #region GetNodesOverride

        // Walks up the tree of nodes looking for a matching nodes collection override
        // setting.
        // 
        private Override GetNodesOverride()
        {
            if (this.owningControl == null)
                return null;

            TreeNodesCollection nodes = null;

            // Root nodes read the override from the control's root collection, and other nodes
            // from their parent's collection. A non-root node with no parent resolves no
            // collection override.
            if ( this.level == 0 )
            {
                nodes = this.owningControl.Nodes;
            }
            else
            {
                if ( null == this.parent )
                    return null;

                nodes = this.parent.Nodes;
            }

            if (null != nodes && nodes.HasOverride)
            {
                return nodes.Override;
            }

            return null;
        }
		#endregion //GetNodesOverride

		#region HasActiveNodeAppearance

		internal bool HasActiveNodeAppearance
		{
            get
            {
				// Get the ActiveNodeAppearance from the role as well.
				// 
				UltraTreeRole role = null != this.owningControl ? this.owningControl.ComponentRole as UltraTreeRole : null;
				// A role that sets the active appearance counts before any override, but only when
				// the role's style information is in use.
				if ( null != role && role.UseStyleInfo 
					&& role.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, RoleState.Active ) )
				{
					return true;
				}

                if (this.HasOverride &&
                        this.Override.HasActiveNodeAppearance)
                    return true;

                // walk up through the levels..
                Override objOverride = this.GetNodesOverride();

                if ( null != objOverride && objOverride.HasActiveNodeAppearance)
                    return true;
                
                if (this.owningControl == null)
                    return false;

                if (this.owningControl.HasOverride &&
                        this.owningControl.Override.HasActiveNodeAppearance)
                    return true;

                if (this.owningControl.HasNodeLevelOverride(this.level) &&
                        this.owningControl.NodeLevelOverrides[this.level].HasActiveNodeAppearance)
                    return true;

                return false;
            }
		}
		#endregion // HasActiveNodeAppearance

        #region GetNodeStyleResolved
        /// <summary>
        /// Returns the NodeStyle for this node inheriting values as necessary.
        /// </summary>
        /// <remarks>
        /// <para class="body">The actual resolved node style dictates what, if any, indicator element the TreeNodeUIElement contains. For example, if the resolved NodeStyle is CheckBox then UltraTreeCheckBoxNodeStyleUIElement is present. The NodeStyle setting is inherited in the following order: Node => Nodes Collection => Level => Tree.</para>
        /// <seealso cref="NodeStyle"/>
        /// <seealso cref="UltraTreeOverrideBase.NodeStyle"/>
        /// <seealso cref="TreeNodesCollection.Override"/>
        /// <seealso cref="NodeLevelOverride.NodeStyle"/>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraTreeNode_P_NodeStyleResolved")]
        [LocalizedCategory("LC_Data")]
        [JsonIgnore]
        public NodeStyle NodeStyleResolved
        {
            get
            {
                NodeStyle style = this.CalculateNodeStyleResolved();

                if (style != this.lastNodeStyleResolved)
                    if (style == NodeStyle.SynchronizedCheckBox || this.lastNodeStyleResolved == NodeStyle.SynchronizedCheckBox)
                    {
                        this.lastNodeStyleResolved = style;

                        // update parent nodes
                        this.Nodes.ParentNodesStyleResolvedChanged(false);

                        // Update ancestors
                        if (this.Parent != null)
                        {
                            this.ParentNodesCollection.ChildNodesStyleResolvedChanged(this);
                        }
                    }

                return style;
            }
        }

        internal NodeStyle GetNodeStyleResolved(bool verifyAncestors)
        {
            NodeStyle style = this.CalculateNodeStyleResolved();

            // Same change detection as NodeStyleResolved. Passing false for verifyAncestors lets a
            // caller already walking ancestors skip notifying the parent collection.
            if (style != this.lastNodeStyleResolved)
                if (style == NodeStyle.SynchronizedCheckBox || this.lastNodeStyleResolved == NodeStyle.SynchronizedCheckBox)
                {
                    this.lastNodeStyleResolved = style;

                    // update parent nodes
                    this.Nodes.ParentNodesStyleResolvedChanged(false);

                    // Update ancestors
                    if (verifyAncestors && this.Parent != null)
                    {
                        this.ParentNodesCollection.ChildNodesStyleResolvedChanged(this);
                    }
                }

            return style;
        }

        internal bool IsStyleCheckBox
        {
            get
            {
                if (NodeStyleResolved == NodeStyle.CheckBox
                   || NodeStyleResolved == NodeStyle.CheckBoxTriState
                   || NodeStyleResolved == NodeStyle.SynchronizedCheckBox)
                    return true;

                return false;
            }
        }

        internal bool IsTriStateCheckBox
        {
            get
            {
                if (NodeStyleResolved == NodeStyle.CheckBoxTriState)
                    return true;

                return false;
            }
        }

        internal bool IsSynchronizedCheckBox
        {
            get
            {
                if (NodeStyleResolved == NodeStyle.SynchronizedCheckBox)
                    return true;

                return false;
            }
        }

        internal bool IsStyleOptionButton
        {
            get
            {
                if (NodeStyleResolved == NodeStyle.OptionButton)
                    return true;

                return false;
            }
        }
        #endregion // GetNodeStyleResolved

        #region NewCheckValue
        internal CheckState NewCheckValue
        {
            get
            {
                UltraTreeNode node = this;

                // Tri-state cycles Unchecked, Checked, Indeterminate, Unchecked. A two-state box
                // treats Indeterminate like Checked and goes to Unchecked. An option button goes
                // to Unchecked only from Checked.
                if (node.IsTriStateCheckBox)
                {
                    if (node.CheckedState == CheckState.Unchecked)
                        return CheckState.Checked;
                    else if (node.CheckedState == CheckState.Checked)
                        return CheckState.Indeterminate;
                    else if (node.CheckedState == CheckState.Indeterminate)
                        return CheckState.Unchecked;
                }
                else if (node.IsStyleCheckBox)
                {
                    if (node.CheckedState == CheckState.Unchecked)
                        return CheckState.Checked;
                    else
                        return CheckState.Unchecked;
                }
                else if (node.IsStyleOptionButton)
                {
                    if (node.CheckedState == CheckState.Checked)
                        return CheckState.Unchecked;
                    else
                        return CheckState.Checked;
                }

                // Nodes that are neither check boxes nor option buttons always report Unchecked.
                return CheckState.Unchecked;
            }
        }
        #endregion // NewCheckValue
    }
}
