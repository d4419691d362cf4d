using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;


using System.Collections.Generic;


using System.Security;
using Infragistics;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a node withing the UltraTree.
	/// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, 
		ISerializable, 
		ICloneable,
		IComparable,
		ISelectableItem,
		IDeserializationCallback,
		Infragistics.Win.Notifications.INotificationBadgeProvider

	{					
		/// <summary>
		/// Overrides are merged from most specific to least: the node's own, then the parent
		/// collection's, then the level's, then the control's. MergeData clears each property it
		/// fills, so the first source to set a property wins.
		/// </summary>
		internal void ResolveHotTrackingNodeAppearance (ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			Override o = this.GetNodesOverride();
			if ( this.HasOverride && this.Override.HasHotTrackingNodeAppearance )
				this.Override.HotTrackingNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( o != null && o.HasHotTrackingNodeAppearance )
				o.HotTrackingNodeAppearance.MergeData(ref appData, ref requestedProps);

			if( this.owningControl != null && this.owningControl.HasNodeLevelOverride(this.level) &&
				this.owningControl.NodeLevelOverrides[this.level].HasHotTrackingNodeAppearance )
			{
				this.owningControl.NodeLevelOverrides[this.level].HotTrackingNodeAppearance.MergeData(ref appData, ref requestedProps);
			}
			if( this.owningControl != null && 
				this.owningControl.HasOverride &&
				this.owningControl.Override.HasHotTrackingNodeAppearance )
			{
				this.owningControl.Override.HotTrackingNodeAppearance.MergeData(ref appData, ref requestedProps);
			}

			// Display style defaults are applied only to properties that no override has set.
			// Standard underlines the font and, when the node is not selected, uses the hot track
			// system colour. Vista falls through to the gradient colours below, and any other
			// style adds nothing.
			UltraTreeDisplayStyle tds = this.Control != null ? this.Control.DisplayStyleResolved : UltraTreeDisplayStyle.Standard;
            switch (tds)
            {
				case UltraTreeDisplayStyle.Standard:
					if( ( requestedProps & AppearancePropFlags.FontData ) != 0 && 
						false == appData.HasPropertyBeenSet( AppearancePropFlags.FontData) )
					{
						appData.FontData.Underline = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontData;
					}
					if( false == this.Selected &&
						(requestedProps & AppearancePropFlags.ForeColor) != 0 && 
						false == appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appData.ForeColor = SystemColors.HotTrack;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					return;

				case UltraTreeDisplayStyle.WindowsVista:
					//use windows colors
					break;

				default:
					return;
            }
			bool isSel			= this.Selected;

			// BackColor
			if( ( requestedProps & AppearancePropFlags.BackColor) != 0 && false == appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				if (isSel)
					appData.BackColor		= WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorLight;
				else
					appData.BackColor		= WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorLight;
				requestedProps				&= ~AppearancePropFlags.BackColor;
			}

			// BackColor2
			if( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && false == appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				if (isSel)
					appData.BackColor2	= WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorDark;
				else
					appData.BackColor2	= WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorDark;
				requestedProps			&= ~AppearancePropFlags.BackColor2;
			}

			// The Vista gradient is always vertical, whether or not the node is selected.
			if( ( requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{				
					appData.BackGradientStyle = GradientStyle.Vertical;
				requestedProps			&= ~AppearancePropFlags.BackGradientStyle;
			}

			// BorderColor
			if( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && false == appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				if (isSel)
					appData.BorderColor	= WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorOuter;
				else
					appData.BorderColor	= WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorOuter;
				requestedProps			&= ~AppearancePropFlags.BorderColor;
			}
			// BorderColor2
			if( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 && false == appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
			{
				if (isSel)
					appData.BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorInner;
				else
					appData.BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorInner;
				requestedProps			&= ~AppearancePropFlags.BorderColor2;
			}	
		}

		/// <summary>
		/// Same precedence as hot tracking: node, parent collection, level, then control override.
		/// No display style default is added here.
		/// </summary>
		internal void ResolveExpandedNodeAppearance (ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			Override o = this.GetNodesOverride();
			if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
				this.Override.ExpandedNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != o && o.HasExpandedNodeAppearance )
				o.ExpandedNodeAppearance.MergeData(ref appData, ref requestedProps);

			if( this.owningControl != null && this.owningControl.HasNodeLevelOverride(this.level) &&
				this.owningControl.NodeLevelOverrides[this.level].HasExpandedNodeAppearance )
			{
				this.owningControl.NodeLevelOverrides[this.level].ExpandedNodeAppearance.MergeData(ref appData, ref requestedProps);
			}
			if( this.owningControl != null && this.owningControl.HasOverride &&
			this.owningControl.Override.HasExpandedNodeAppearance )
			{
				this.owningControl.Override.ExpandedNodeAppearance.MergeData(ref appData, ref requestedProps);
			}
		}

		/// <summary>
		/// Clones this instance of the UltraTreeNode object.
		/// </summary>
		/// <returns>A clone of the current UltraTreeNode object.</returns>
		/// <remarks>
		/// <p class="body"><b>Clone</b> enables you to create a copy of the specified UltraTreeNode object. </p>
		/// </remarks>
		/// <seealso cref="UltraTreeNode"/>
		/// <seealso cref="TreeNodesCollection"/>
		public virtual object Clone()
		{
			UltraTreeNode newNode = new UltraTreeNode();
			newNode.InitializeFrom( this );
			return newNode;

		}		

		/// <summary>
		/// Returns the number of nodes contained within this node.
		/// </summary>
		/// <param name="includeSubTrees">To specifically return the count of nodes within this specific node, set includeSubTrees to <b>false</b>. </param>
		/// <returns>The number of nodes contained within this node.</returns>
		/// <remarks>
		/// <p class="body">GetNodeCount returns an <b>integer</b> value representing the number of nodes underneath this node. The overload of GetNodeCount enables you to also return the total number of nodes within each subtree underneath directly in this node. A subtree is a child UltraTreeNode object
		/// from this node. </p>
		/// </remarks>
		public int GetNodeCount( bool includeSubTrees )
		{
			if ( !this.HasNodes )
				return 0; 
			int count = nodes.Count;

			if ( !includeSubTrees )
				return count;

			for ( int i=0; i < Nodes.Count; i++ )
			{
				count += nodes[i].GetNodeCount( true );
			}
			return count;
		}

		/// <summary>
		/// Removes the specified node from the UltraTreeNode object.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Remove method removes a node, including all the nodes within its collection, from a UltraTree control.</p>
		/// <p class="body">To remove all subtree nodes from the UltraTreeNode, call <see cref="TreeNodesCollection.Clear">UltraTreeNode.Clear</see>. To remove a specific node from a UltraTreeNode, there are two methods available: <see cref="TreeNodesCollection.Remove">UltraTreeNode.Remove</see> and <see cref="TreeNodesCollection.Clear">UltraTreeNode.Clear</see>. </p>
		/// </remarks>
		public void Remove()
		{
			// When the last visible node is removed while it is in view, the previous visible node
			// is scrolled into view first, so the view is not left past the end.
			if ( null != this.owningControl && 
				null == this.NextVisibleNode &&
				this.IsInView )
			{
				// does this node have a previous visible node?
				this.owningControl.ScrollNodeIntoView( this.PrevVisibleNode, false );
			}

			// The node is deselected before it leaves its collection, so the control can still
			// update its selection.
			if ( this.selected )
				this.Selected = false;

			this.InternalRemove();
		}

		/// <summary>
		/// The node leaves the visible nodes manager before its collection, which a root node's
		/// collection is the control's Nodes.
		/// </summary>
		internal void InternalRemove()
		{
			if ( null != this.owningControl )
				this.owningControl.VisibleNodesManager.Remove( this );

			if ( null != this.parent )
				this.parent.Nodes.Remove( this );
			else if ( null != this.owningControl )
				this.owningControl.Nodes.Remove( this );
		}

		
		/// <summary>
		/// Returns a UltraTreeNode object representing a sibling of this node.
		/// </summary>
		/// <param name="nodePosition"> The relative position of the sibling node to be retrieved.</param>
		/// <returns>A UltraTreeNode object.</returns>
		/// <remarks>
		/// <p class="body">
		/// The GetSibling method assumes a position parameter, such as NodePosition.First.  If NodePosition.First is assumed, GetSibling will return the UltraTreeNode object representing the first sibling of the given node. You simply use the overloaded method by specifying one of the NodePosition parameters:
		/// </p>
		/// <p class="body">
		/// <ul type="disc">
		/// <li>First @nbsp; returns the UltraTreeNode object representing the first sibling node.</li>
		/// <li>Last @nbsp; returns the UltraTreeNode object representing the last sibling node.</li>
		/// <li>Previous @nbsp; returns the UltraTreeNode object representing the previous sibling node.</li>
		/// <li>Next @nbsp; returns the UltraTreeNode object representing the next sibling node.</li>
		/// </ul>
		/// </p>
		/// </remarks>
		public UltraTreeNode GetSibling( NodePosition nodePosition ) 
		{
			// is a sibling even possible?
			if ( !this.HasSibling(nodePosition) )
				return null;
    
			TreeNodesCollection parentNodes;
   			if( null != this.parent )
				parentNodes = this.parent.Nodes;
			else if( null != this.owningControl )
				parentNodes = this.owningControl.Nodes;
			else
				return null;

			if( nodePosition == NodePosition.Next ) 
				return parentNodes[this.Index + 1];
    	
			if( nodePosition == NodePosition.Previous ) 
				return parentNodes[this.Index - 1];
    
			if( nodePosition == NodePosition.First ) 
				return parentNodes[ 0 ];

			if( nodePosition == NodePosition.Last ) 
				return parentNodes[ parentNodes.Count - 1 ];

			return null;
		}

		/// <summary>
		/// Returns whether a UltraTreeNode object has any sibling nodes.
		/// </summary>
		/// <param name="nodePosition"> The relative position of the sibling node to be retrieved.</param>
		/// <returns>A Boolean value: <b>true</b> or <b>false</b>.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the UltraTreeNode has a sibling node at the specified position, the method returns the Boolean value <b>true</b>.
		/// The HasSibling method enables you to test for a sibling node corresponding to a position you specify, such as the first or last sibling node.
		/// </p>
		/// </remarks>
		public bool HasSibling( NodePosition nodePosition )
		{
			// A negative index means the node is not in any collection, so it has no siblings.
			if ( this.Index < 0 )
				return false;
			TreeNodesCollection parentNodes;
   			if( null != this.parent )
				parentNodes = this.parent.Nodes;
			else if( null != this.owningControl )
				parentNodes = this.owningControl.Nodes;
			else
				return false;

			if( nodePosition == NodePosition.Next ) 
			{
				if ( this.Index + 1 < parentNodes.Count )
					return true;
				return false;
			}
    
			if( nodePosition == NodePosition.Previous ) 
			{
				if ( this.Index - 1 >= 0 )
					return true;
				return false;
			}
    
			// First and Last ask whether this node is at that end. They are true when some other
			// node is there, so a single child has no First or Last sibling.
			if( nodePosition == NodePosition.First ) 
			{
				if ( this != parentNodes[0] )
					return true;
				return false;
			}
    

			if( nodePosition == NodePosition.Last ) 
			{
				if ( this != parentNodes[parentNodes.Count-1] )
					return true;
				return false;
			}
    

			return false;
		}

		[ Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_IsSelectable" ),
		LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public virtual bool IsSelectable
		{
			get
			{
				return true;
			}
		}

		[ Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_IsDraggable" ),
		LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public virtual bool IsDraggable
		{
			get
			{
				return true;
			}
		}

        [System.Text.Json.Serialization.JsonIgnore]
        bool ISelectableItem.IsTabStop
		{
			get{ return true; }
		}

        [ System.Text.Json.Serialization.JsonIgnore ]
		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get{ return this.Selected; }
		}

        /// <summary>
        /// Returns true only when the selection really changed and the node has a selected
        /// appearance, because then its size must be measured again. The caller redraws the node.
        /// </summary>
        internal bool InternalSelect(bool value)
        {
            if (this.selected != value)
            {
                this.selected = value;

                if (this.HasSelectedNodeAppearance)
                {
                    this.RecalcSize = true;
                    return true;
                }
            }

            return false;
        }

		/// <summary>
		/// Returns/Sets a value that indicates the checked state of the specific UltraTreeNode. Only used when the UltraTree's CheckStyle property is set to CheckBox or Triple Check Box.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_CheckedState")]
		[LocalizedCategory("LC_Data")]
		public CheckState CheckedState
		{
			// With option buttons, the state is worked out from the parent collection's checked
			// index and written back to the field. This keeps only one sibling checked, whatever
			// the field held before.
			get
			{
				if (this.NodeStyleResolved == NodeStyle.OptionButton)
				{
					TreeNodesCollection nodes = this.ParentNodesCollection;
					if ( null != nodes )
						this.checkState = ( nodes.CheckedOptionButtonIndex == this.Index ) ? CheckState.Checked : CheckState.Unchecked;
				}

				return this.checkState;
			}

			// A set starts at this node and can check or uncheck synchronized nodes too. The set
			// collects every node that changed, so the after-synchronization event can report them
			// all at once. It is null when synchronization does not apply.
			set
			{			
                HashSet<UltraTreeNode> affectedNodes = ( this.IsSynchronizedCheckBox ) ? new HashSet<UltraTreeNode>() : null;
				this.SetCheckState( value, affectedNodes, true, true );
				this.FireAfterCheckSynchronization( affectedNodes );
			}
		}

        internal void InternalSetCheckedState(CheckState newVal)
        {
            HashSet<UltraTreeNode> affectedNodes = (this.IsSynchronizedCheckBox) ? new HashSet<UltraTreeNode>() : null;
            this.InternalSetCheckedState(newVal, affectedNodes);
            this.FireAfterCheckSynchronization(affectedNodes);
        }

        /// <summary>
        /// Skips BeforeCheck and AfterCheck. Only the field, the accessibility notice and
        /// synchronization are handled here.
        /// </summary>
        internal void InternalSetCheckedState(CheckState newVal, HashSet<UltraTreeNode> affectedNodes)
        {
            if (this.checkState != newVal)
            {
                CheckState oldVal = this.checkState;
                this.checkState = newVal;

                if (null != this.owningControl)
                    this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.StateChange, this.VisibleIndex);

                if (null != affectedNodes)
                    affectedNodes.Add(this);

                this.VerifyCheckBoxSynchronization( oldVal, true, true, affectedNodes );
            }
        }

        /// <summary>
        /// BeforeCheck can cancel the change, or its handler can alter NewValue, and the new value
        /// is taken from there. The previous state is read through the getter so option button
        /// state is worked out first. Synchronization runs after AfterCheck and the UIA toggle
        /// notification, so those see this node's change before any related node changes.
        /// </summary>
        internal void SetCheckState(CheckState value, HashSet<UltraTreeNode> affectedNodes, bool synchChildren = true, bool synchParent = true)
        {
			if ( this.checkState != value )
			{
				// raise before check event
				BeforeCheckEventArgs e = new BeforeCheckEventArgs( this );
				e.NewValue = value;
				
				// grab the previous check state
				CheckState nodePreviousCheckState = this.CheckedState;
				
				if ( this.owningControl != null )
					this.owningControl.FireEvent( TreeEventIds.BeforeCheck, e );
				if ( e.Cancel )
				{
					return;
				}

				// For option buttons, only the parent collection's checked index is updated and
				// the field is not. Unchecking the button that is currently checked sets the index
				// to -1, meaning no button is checked; anything else makes this node the checked
				// one.
				if ( this.NodeStyleResolved == NodeStyle.OptionButton )
				{
					if ( null != this.ParentNodesCollection && this.checkState != e.NewValue )
					{
						if ( this.ParentNodesCollection.CheckedOptionButtonIndex == this.Index &&
							value == CheckState.Unchecked )
							this.ParentNodesCollection.CheckedOptionButtonIndex = -1;
						else
							this.ParentNodesCollection.CheckedOptionButtonIndex = this.Index;

						this.NotifyPropChange( PropertyIds.CheckedState, null );
					}
				}
				else
				{	
					if ( this.checkState != e.NewValue)
					{
						this.checkState = e.NewValue;
						this.NotifyPropChange( PropertyIds.CheckedState, null );
					}
				}

				if ( this.owningControl != null )
				{
					this.owningControl.FireEvent( TreeEventIds.AfterCheck, new NodeEventArgs( this ) );

					// notify UIA clients of AfterCheck event as a Toggle pattern event, once the tree has
					// a provider (the toggle state types load only then; Mono has none of them)
					if ( this.owningControl.HasUIAutomationProvider )
						this.RaiseToggleStateChanged( nodePreviousCheckState );
				}

                if (null != affectedNodes)
				    affectedNodes.Add( this );			

				this.VerifyCheckBoxSynchronization(nodePreviousCheckState, synchChildren, synchParent, affectedNodes);
			}
		}
		private void RaiseToggleStateChanged( CheckState nodePreviousCheckState )
		{
			UltraTree uTree = this.Control;					
			System.Windows.Automation.ToggleState prevToggleState = TreeUtils.GetToggleState( nodePreviousCheckState );						
			System.Windows.Automation.ToggleState currToggleState = TreeUtils.GetToggleState( this.checkState );
			uTree.RaiseUIAutomationPropertyChangedEventInternal(Infragistics.Win.UIAutomation.AutomationPropertyIds.TogglePatternToggleStatePropertyId,
				prevToggleState, currToggleState, this.GetUiaProviderStub().Provider );
		}

		/// <summary>
		/// Returns whether the checked state should be serialized.
		/// </summary>
		/// <returns>A value indicating whether to serialize.</returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public bool ShouldSerializeCheckedState()
		{
			// Unchecked is the default, so only other states are serialized.
			return this.checkState != CheckState.Unchecked;
		}

		/// <summary>
		/// Resets the checked state to default.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public void ResetCheckedState()
		{
			this.checkState = CheckState.Unchecked;
		}
		
		/// <summary>
		/// Returns/Sets whether the node is enabled or not.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled, null );
				}
			}
		}

		/// <summary>
		/// Returns whether to serialize enabled property.
		/// </summary>
		/// <returns>A boolean value indicating whether to serialize the enabled property.</returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public virtual bool ShouldSerializeEnabled()
		{
			// Enabled defaults to true, so only a disabled node is serialized.
			return this.enabled == false;
		}

		/// <summary>
		/// Resets the enabled property to defaults.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}	
	
		/// <summary>
		/// Returns a boolean value indicating whether the node is enabled or not.
		/// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        System.Text.Json.Serialization.JsonIgnore]
		public bool EnabledResolved
		{
			// The node property editor and design mode always report the node as enabled.
			// Otherwise the node is enabled only when it, the control and every ancestor are all
			// enabled.
			get
			{
				if ( this.owningControl != null && true == this.owningControl.IsOnNodePropertyEditor )
					return true;

				if ( null != this.owningControl && this.owningControl.IsDesignMode )
					return true;

				if ( this.Enabled == false )
					return false;

				if ( null != this.owningControl && this.owningControl.Enabled == false )
					return false;

				UltraTreeNode node = this;
				while ( null != node.Parent )
				{
					node = node.Parent;
					if ( null != node && node.Enabled == false )
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Returns/Sets whether the node is selected.
		/// </summary>
		/// <value>A Boolean value</value>
		/// <remarks>
		/// <p class="body">
		/// Setting the Selected property has no effect when the node does not belong to an UltraTree control.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_Selected")]
		[LocalizedCategory("LC_Data")]
		public virtual bool Selected		
		{
			get 
			{
				return this.selected; 
			}

			// Selection goes through the control so it can clear other selections. Without
			// Extended or ExtendedAutoDrag selection, selecting this node deselects the rest. A
			// node without an owning control ignores the set.
			set
			{					
				if ( this.selected != value )
				{
					if ( this.owningControl != null )
					{
						bool selectSingle = ( this.SelectionTypeResolved != SelectType.Extended && 
							this.SelectionTypeResolved != SelectType.ExtendedAutoDrag );
						this.owningControl.InternalSelectItem( this, selectSingle, value );
					}
				}
			}
		}

       
		/// <summary>
		/// Returns whether the selected should be serialized.
		/// </summary>
		/// <returns>A value indicating whether to serialize.</returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public bool ShouldSerializeSelected()
		{
			return this.selected;
		}

		/// <summary>
		/// Resets the Selected property to default.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public void ResetSelected()
		{
			this.selected = false;
		}


		/// <summary>
		/// Returns the ImagesCollection object representing the images on the left side of the UltraTreeNode.
		/// </summary>
		/// <value>An ImagesCollection object.</value>
		/// <remarks>
		/// <p class="body">
		/// Returns the ImagesCollection object representing the images on the left side of the UltraTreeNode.
		/// </p>
		/// </remarks>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("LD_UltraTreeNode_P_LeftImages"),
		LocalizedCategory("LC_Data")
		]
		public virtual ImagesCollection LeftImages
		{
			get
			{
				// The collection is created lazily so nodes without images do not allocate one.
				// Its change events are forwarded through this node's handler.
				if ( null == this.leftImages )
				{					
					this.leftImages = new ImagesCollection( 5 );
					this.leftImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.leftImages;
			}
		}

		/// <summary>
		/// Returns a value indicating whether to serialize the LeftImages.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool ShouldSerializeLeftImages()
		{
			return ( null != this.leftImages ) && ( this.leftImages.Count > 0 );
		}

		/// <summary>
		/// Resets the LeftImages property to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public virtual void ResetLeftImages()
		{
			// Resetting discards the collection without unhooking its handler, and the next read
			// creates a new one.
			this.leftImages = null;
		}	

		
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool HasLeftImages
		{
			get
			{
				// Subclasses always report true, so their images collections are always
				// considered. The base type reports true only when a non-empty collection exists.
				return this.GetType() != typeof( UltraTreeNode ) || this.ShouldSerializeLeftImages();
			}
		}

		
		/// <summary>
		/// Returns/Sets the alignment of the left images on the UltraTreeNode.
		/// </summary>
        /// <value>A Valign value.</value>
		[LocalizedDescription("LD_UltraTreeNode_P_LeftImagesAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public virtual VAlign LeftImagesAlignment
		{
			get
			{
				return leftImagesAlignment;
			}

			set
			{
				if ( this.leftImagesAlignment != value )
				{
					this.leftImagesAlignment = value;
					this.NotifyPropChange( PropertyIds.LeftImagesAlignment, null );
				}				
			}
		}

		/// <summary>
		/// Returns whether to serialize the left images alignment.
		/// </summary>
		/// <returns>A boolean value indicating whether to serialize the left images alignment.</returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public virtual bool ShouldSerializeLeftImagesAlignment()
		{
			return leftImagesAlignment != VAlign.Middle;
		}

		/// <summary>
		/// Resets the left images alignment to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public void ResetLeftImagesAlignment()
		{
			this.LeftImagesAlignment = VAlign.Middle;
		}	


		/// <summary>
		/// Returns the ImagesCollection object representing the images on the right side of the UltraTreeNode.
		/// </summary>
		/// <value>An ImagesCollection object.</value>
		/// <remarks>
		/// <p class="body">
		/// Returns the ImagesCollection object representing the images on the right side of the UltraTreeNode.
		/// </p>
		/// </remarks>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("LD_UltraTreeNode_P_RightImages"),
		LocalizedCategory("LC_Data")
		]
		public virtual ImagesCollection RightImages
		{
			get
			{
				if ( null == this.rightImages )
				{					
					this.rightImages = new ImagesCollection( 5 );
					this.rightImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rightImages;
			}
		}

		/// <summary>
		/// Returns a value indicating whether to serialize the RightImages.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool ShouldSerializeRightImages()
		{
			return ( null != this.rightImages ) && ( this.rightImages.Count > 0 );
		}

		/// <summary>
		/// Resets the RightImages property to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public virtual void ResetRightImages()
		{
			this.rightImages = null;
		}	


		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool HasRightImages
		{
			get
			{
				return this.GetType() != typeof( UltraTreeNode ) || this.ShouldSerializeRightImages();
			}
		}


		/// <summary>
		/// Returns/Sets the alignment of the right images on the UltraTreeNode.
		/// </summary>
		/// <value>A Valign value.</value>
		[LocalizedDescription("LD_UltraTreeNode_P_RightImagesAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public virtual VAlign RightImagesAlignment 
		{
			get
			{
				return rightImagesAlignment;
			}
			set
			{
				if ( this.rightImagesAlignment != value )
				{
					this.rightImagesAlignment = value;
					this.NotifyPropChange( PropertyIds.RightImagesAlignment, null );
				}				
			}

		}

		/// <summary>
		/// Returns whether to serialize the right images alignment.
		/// </summary>
		/// <returns>A boolean value indicating whether to serialize the right images alignment.</returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public virtual bool ShouldSerializeRightImagesAlignment()
		{
			return rightImagesAlignment != VAlign.Middle;
		}

		/// <summary>
		/// Resets the right images alignment to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		]
		public void ResetRightImagesAlignment()
		{
			this.RightImagesAlignment = VAlign.Middle;
		}	
		
		/// <summary>
		/// Toggles the current expanded state of the UltraTreeNode object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Toggle <i>inverts</i> the expanded state of a UltraTreeNode object: an expanded node is collapsed and a collapsed node is expanded.
		/// </p>
		/// </remarks>
		public void Toggle() 
		{
			// Goes through the public Expanded setter, so the usual events and edit-ending checks
			// apply.
			this.Expanded = !this.expanded;
		}

		/// <summary>
		/// Internal method for expanding nodes.
		/// </summary>
		/// <param name="value">Whether the node should expand or not.</param>
		internal void internalExpand( bool value )
		{
			this.internalExpand( value, true, true );
		}

		/// <summary>
		/// Internal method for expanding nodes.
		/// </summary>
		/// <param name="value">Whether the node should expand or not.</param>
		/// <param name="notify">Whether to notify the interface.</param>
		/// <param name="updateVisibleNodes">Whether to update the locations of the visible nodes or not.</param>
		internal void internalExpand( bool value, bool notify, bool updateVisibleNodes )
		{
			if ( this.expanded != value )
			{
				VisibleNodesManager nodeManager = this.owningControl != null ? this.owningControl.VisibleNodesManager : null;

				int childNodeCount = this.HasNodes ? this.nodes.Count : 0;

				if ( null != this.owningControl )
				{
					CancelableNodeEventArgs ce = new CancelableNodeEventArgs( this );

					if ( value )
						this.owningControl.FireEvent( TreeEventIds.BeforeExpand, ce );
					else 
						this.owningControl.FireEvent( TreeEventIds.BeforeCollapse, ce );

					if ( ce.Cancel )
						return;

					// Collapsing has to end any edit first. A cell edit is ended only when the
					// cell belongs to a descendant; otherwise the active node's edit is ended. If
					// either stays in edit mode, the collapse is abandoned after BeforeCollapse
					// has already fired.
					if ( value == false )
					{
						// Despite its name, true here means the collapse may go ahead; it turns
						// false only when ending an edit fails.
						bool cantCollapse = true;
						UltraTreeNodeCell uTNCell = this.owningControl.ActiveCell;

						if ( null != uTNCell && this.owningControl.IsCellInEditMode )
						{
							if ( this.IsAncestorOf( uTNCell.Node ) )
								cantCollapse = uTNCell.EndEdit( false );
						}
						else
						{
							UltraTreeNode uTNNode = this.owningControl.ActiveNode;

							if ( null != uTNNode && uTNNode.IsEditing )
							{
								uTNNode.EndEdit( false );
								cantCollapse = uTNNode.IsEditing == false;
							}
						}

						if ( cantCollapse == false )
							return;
					}
				}

				// The flag is set before the visible nodes manager is touched and before the After
				// events fire, so handlers and the manager both see the new state.
				this.expanded = value;

				bool hadNodesChanged = false;
				// Only an expand verifies bound child nodes; if that changes the list count while
				// the visible nodes manager is already dirty, the manager is rebuilt and the
				// per-node expanded-state update below is skipped.
				if ( this.expanded )
				{
				    var innerNodes = this.Nodes;
				    int count = innerNodes.ListCount;

				    innerNodes.VerifyBoundNodes( );

				    if ( innerNodes.ListCount != count && null != this.owningControl && nodeManager.IsDirty )
				    {
				        nodeManager.Reinitialize( );
				        hadNodesChanged = true;
				    }
				}

				if( this.owningControl != null )
				{
					// While the tree is dragging nodes, it manages its own visible nodes manually. If we
					// do something here that tries to manage the visible nodes, the visible nodes manager
					// and the visible nodes manually managed by the dragging will go out of sync.
					if ( null != this.UIElement &&
					    ( false == this.owningControl.dragInProgress ) &&
					    ( nodeManager.VisibleNodes.Count > 0 ) &&
						( this.ParentNodesCollection != null && false == this.ParentNodesCollection.IsVerifyBoundNodesInProgress ) )
					{
						// A dirty manager is rebuilt later as a whole, so the incremental update
						// and the top node check are only done while it is clean. The top node's
						// visible index is captured first so VerifyTopNode can restore the scroll
						// position.
						if ( false == nodeManager.IsDirty )
						{
							
							int originalTopNodeVisibleIndex = this.owningControl.TopNode.VisibleIndex;

							if ( updateVisibleNodes && false == hadNodesChanged )
								nodeManager.ProcessExpandedStateChanged(this, value );

							nodeManager.VerifyTopNode( originalTopNodeVisibleIndex );

							// The active node's visible index could have changed.
							if ( null != this.owningControl.ActiveNode && this.owningControl.ActiveNode.VisibleIndex == -1 )
								this.owningControl.SetActiveNode( this, false );
						}
					}
					else
					{
						// When the node has no UI element, a drag is running, nothing is visible,
						// or the parent collection is verifying bound nodes, the manager is only
						// marked dirty so it is rebuilt later.
						nodeManager.IsDirty = true;
					}
				}

				// we can exit early since none of the logic that follows is control specific
				if ( null == this.owningControl )
					return;

				if ( this.HasExpandedNodeAppearance )
				{
					this.RecalcSize = true;
					if ( this.owningControl != null )
						((UIElement)this.owningControl.UIElement).DirtyChildElements();
				}

				// With CheckOnExpand, a node that had no children before and still has none after
				// this call is put back to collapsed and its expansion indicator is suppressed.
				// The collapsed flag changes without another notification, but the After events
				// below still fire.
				if ( ShowExpansionIndicator.CheckOnExpand == this.ShowExpansionIndicatorResolved &&
					0 == childNodeCount && 
					false == this.HasNodes )
				{
					expanded = false;
					forceSuppresionOfExpansionIndicator = true;
					((UIElement)this.owningControl.UIElement).DirtyChildElements();
				}
				else
				{
					forceSuppresionOfExpansionIndicator = false;
				}

				if ( this.owningControl.HasOverride && 
					this.owningControl.Override.HasExpandedNodeAppearance )
					this.RecalcSize = true;

				if ( notify )
					this.NotifyPropChange( PropertyIds.IsExpanded, null );

				// Children are sorted only on expand, because collapsed children are not shown.
				if ( value && null != this.nodes )
				{
					this.nodes.ApplySort();
				}

				NodeEventArgs en = new NodeEventArgs( this );

				if ( value )
					this.owningControl.FireEvent( TreeEventIds.AfterExpand, en );
				else 
					this.owningControl.FireEvent( TreeEventIds.AfterCollapse, en );

				if ( notify )
					this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.VisibleIndex );
			}
		}

		
				

		/// <summary>
		/// Returns a boolean value indicating whether this node is the root node.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_IsRootLevelNode"),
		LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public bool IsRootLevelNode 
		{
			get 
			{
				return ( this.parent == null ) ? true : false;
			}
		}

		/// <summary>
		/// Returns whether the node has an expansion indicator.
		/// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_HasExpansionIndicator"),
          LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public bool HasExpansionIndicator
		{
			get
			{
				ShowExpansionIndicator nodeManagerResolved = this.ShowExpansionIndicatorResolved;

				switch ( nodeManagerResolved )
				{
					case ShowExpansionIndicator.Never:
						return false;
					case ShowExpansionIndicator.Always:
						return true;
					// Before the first expand, CheckOnExpand shows the indicator even with no
					// children. After an expand finds no children, it is suppressed until the next
					// expand. While expanded, it depends on whether there are visible children.
					case ShowExpansionIndicator.CheckOnExpand:
						if ( false == this.expanded && 
							false == this.forceSuppresionOfExpansionIndicator )
							return true;
						else
							return this.HasVisibleNodes;
					case ShowExpansionIndicator.CheckOnDemand:
						return this.HasVisibleNodes;
					default:
						return this.HasVisibleNodes;
				}				
			}
		}

		/// <summary>
		/// Resolved image size.
		/// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_ImageSizeResolved"),
          LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public System.Drawing.Size ImageSizeResolved
		{
			get
			{									
				// With no reserved image space and no image, no space is taken at all. Otherwise
				// the image size comes from the node override, the collection override, the level
				// override and then the control override. After that come a reserved 16 by 16
				// square and finally the actual image's size.
				if (this.ReserveImageSpaceResolved == false && false == this.GetImage())
					return System.Drawing.Size.Empty;

				if ( this.HasOverride && this.overrideObj.ShouldSerializeImageSize() )
					return this.overrideObj.ImageSize;
				
				Override nodesOverride = this.GetNodesOverride();
				if ( null != nodesOverride && nodesOverride.ShouldSerializeImageSize() )
					return nodesOverride.ImageSize;

				if ( this.owningControl != null && 
					this.owningControl.HasNodeLevelOverride(this.level) &&
					this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeImageSize() )
					return this.owningControl.NodeLevelOverrides[this.level].ImageSize;

				if( this.owningControl != null && 
					this.owningControl.HasOverride && 
					this.owningControl.Override.ShouldSerializeImageSize() )
					return this.owningControl.Override.ImageSize;
				
				if(this.ReserveImageSpaceResolved)
				{
					return new System.Drawing.Size(16, 16);
				}
				else if( this.GetImage() )
					return new System.Drawing.Size( this.Image.Width, this.Image.Height );

				return System.Drawing.Size.Empty;
			}			
		}



		/// <summary>
		/// Resolves the image through the full appearance chain every time it is called and stores
		/// the result in the image field. HasImage and ImageSizeResolved therefore re-resolve on
		/// each read. A value that is not a System.Drawing.Image is treated as an image list entry
		/// and resolved through the control's ImageList.
		/// </summary>
		private bool GetImage()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image |
				AppearancePropFlags.ImageVAlign;

			this.ResolveAppearance( ref appData, ref requestedProps );

			if ( appData.Image != null && null != this.owningControl )
			{
				if(appData.Image is System.Drawing.Image)
				{
					this.isImageFromImageList = false;
				}
				else
				{
					this.isImageFromImageList = true;
				}
				this.image = appData.GetImage(  this.owningControl.ImageList );

				return (this.image != null);
			}
			this.image = null;
			return false;
		}


		internal bool HasImage
		{
			get
			{
				return this.GetImage( );
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal System.Drawing.Image Image
		{
			get
			{
				if ( null == this.image )
					this.GetImage( );

				return this.image;
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal System.Drawing.Size ImageSize
		{
			get
			{
				return new System.Drawing.Size( this.imageWidth, this.imageHeight );
			}
		}

		/// <summary>
		/// Returns width of the text.
		/// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_TextWidth"),
          LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public int TextWidth
		{
			get
			{
				return this.textWidth;
			}
		}

		internal void SetLevel(int level)
		{
			this.level = level;
		}

		/// <summary>
		/// Identifies the level of a node in the UltraTree.
		/// </summary>
		/// <value>Integer</value>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraTreeNode_P_Level"),
          LocalizedCategory("LC_Data"),
        System.Text.Json.Serialization.JsonIgnore]
		public int Level
		{
			get
			{
				return this.level;
			}
		}
	}	
		
}
