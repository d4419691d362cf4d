/*
 * Edits a copy of a tree in a modal form and writes the result back only when OK is clicked. The
 * constructor serializes the source data through an INodePropertyEditorDialogInfo (the form itself
 * when none is given) into a binary stream and loads it into treeView1. It then pairs every copied
 * node with its original by position in tempNodeMappings. The user reshapes the copy with the
 * toolbar helpers and drag-and-drop, while a property grid shows the active node. OK_Click puts
 * back the display settings captured at construction, serializes the copy back through the dialog
 * info, and swaps the reloaded nodes for the original node objects wherever a mapping exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// This is the editor that is used on the treeview after the collection editor is opened.
	/// </summary>
	public class NodePropertyEditor : System.Windows.Forms.Form, INodePropertyEditorDialogInfo
	{
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Tree whose nodes are copied into treeView1 on construction and which receives the edited
		/// result in OK_Click when the form is its own dialog info.
		/// </summary>
		UltraTree treeViewBeingEdited;
		/// <summary>
		/// Set only once the first activation finds at least one node, so with an empty tree the
		/// activation setup runs again on every later activation.
		/// </summary>
		private bool firstActivated = false;
        /// <summary>
        /// A null dialog info makes the form serve as its own, so loading, saving and node wrapping
        /// go through the explicit interface members at the end of the class, which act on
        /// treeViewBeingEdited.
        /// </summary>
        internal NodePropertyEditor(UltraTree treeView, INodePropertyEditorDialogInfo nodePropertyEditorDialogInfo)
		{
			// Must run before the text assignments below, which set properties on controls this
			// call creates.
			InitializeComponent();
            this.nodePropertyEditorDialogInfo = nodePropertyEditorDialogInfo == null ? this : nodePropertyEditorDialogInfo;

			this.label1.Text = SR.GetString("SelNodeEdit");
			Cancel.Text = SR.GetString("NodePropertyCancel");
			OK.Text = SR.GetString("NodePropertyOK");
            this.btnEdit.Text = SR.GetString("NodePropEdit");
            this.btnAddRoot.Text = SR.GetString("NodePropAddRoot");
            this.btnAddChild.Text = SR.GetString("NodePropAddChild");
            this.btnRemove.Text = SR.GetString("NodeEditDelete");
            this.btnClear.Text = SR.GetString("NodeEditClear");
            this.btnAddSibling.Text = SR.GetString("NodePropAddSibling");
            this.btnMoveUp.Text = SR.GetString("NodePropMoveUp");
            this.btnMoveDown.Text = SR.GetString("NodePropMoveDown");
            this.btnOutdent.Text = SR.GetString("NodePropOutdent");
            this.btnIndent.Text = SR.GetString("NodePropIndent");
            this.lblProperties.Text = SR.GetString("LD_PropertiesLabel");
            this.Text = SR.GetString("NodeEditorTitle");

			treeViewBeingEdited = treeView;
			// Round-tripping through a stream gives treeView1 its own node objects, so edits stay
			// off the source until OK; the position is reset because the stream is returned after
			// writing.
			MemoryStream ms = this.nodePropertyEditorDialogInfo.SaveAsBinaryStream();
			ms.Position = 0;
			treeView1.LoadFromBinary(ms);
			ms.Close();

            // Must follow the load, since nodes are paired by index and both trees have the same
            // shape only before any editing.
            tempNodeMappings = new Dictionary<UltraTreeNode, UltraTreeNode>();
            PopulateTempNodeMappings(treeViewBeingEdited.Nodes, treeView1.Nodes);

			treeView1.Tag = "NodePropertyEditor";

			// Images and theming are taken from the source so the copy looks like the tree being
			// edited.
			this.treeView1.ImageList = treeView.ImageList;
			this.treeView1.ImageTransparentColor = treeView.ImageTransparentColor;
			this.treeView1.IsOnNodePropertyEditor = true;
            this.treeView1.UseOsThemes = this.treeViewBeingEdited.UseOsThemes;
			this.treeView1.AlphaBlendMode = this.treeViewBeingEdited.AlphaBlendMode;

			this.label1.BackColor = Color.Transparent;
			this.propertyGrid1.Initialize( this.nodePropertyEditorDialogInfo.ComponentForPropertyGrid );

			if (this.nodePropertyEditorDialogInfo == this)
			{
			this.treeView1.EditorControlContainer = treeView.EditorControlContainer;
			}
			else //if set, dont clear them because they belong to the grid, as opposed to the treeview's editor..
			{
				this.treeView1.DoNotClearStoredComponentNames = true;
			}

			this.AcceptButton = OK;
			this.CancelButton = Cancel;

			// The source's settings are saved here; OK_Click writes them onto treeView1 before
			// saving, so the data written back carries these values and not the ones changed for
			// editing.
			this.valueForHideSelectionOnLoad = this.treeViewBeingEdited.HideSelection;
			this.valueForSelectionTypeOnLoad = this.treeViewBeingEdited.Override.SelectionType;

			// The draw filter paints the drop line and asks this form, through
			// QueryStateAllowedForNode, which drop positions each node accepts; its Invalidate
			// event repaints treeView1.
			this.UltraTree_DropHightLight_DrawFilter.Invalidate += new System.EventHandler(this.UltraTree_DropHightLight_DrawFilter_Invalidate);
			this.UltraTree_DropHightLight_DrawFilter.QueryStateAllowedForNode += new UltraTree_DropHightLight_DrawFilter_Class.QueryStateAllowedForNodeEventHandler(this.UltraTree_DropHightLight_DrawFilter_QueryStateAllowedForNode);
			this.treeView1.DrawFilter = this.UltraTree_DropHightLight_DrawFilter;
			this.treeView1.AllowDrop = true;
            // Drag starts from the selection and uses the DragOver, DragDrop, QueryContinueDrag
            // and DragLeave handlers below to show and apply the drop.
            this.treeView1.SelectionDragStart += new EventHandler(treeView1_SelectionDragStart);
            this.treeView1.DragDrop += new DragEventHandler(treeView1_DragDrop);
            this.treeView1.DragOver += new DragEventHandler(treeView1_DragOver);
            this.treeView1.QueryContinueDrag += new QueryContinueDragEventHandler(treeView1_QueryContinueDrag);
            this.treeView1.DragLeave += new EventHandler(treeView1_DragLeave);

			// use Default for Scrollable while editing
			this.valueForScrollable = this.treeViewBeingEdited.Scrollable;
			this.treeView1.Scrollable = Scrollbar.Default;

			// Spacing after each node is forced to 1 while editing and restored from this saved
			// value on OK.
			this.valueForNodeSpacingAfter = this.treeViewBeingEdited.Override.NodeSpacingAfter;
			this.treeView1.Override.NodeSpacingAfter = 1;
			
			this.valueForSelectionBehavior = this.treeViewBeingEdited.SelectionBehavior;
			this.valueForDisplayStyle = treeViewBeingEdited.DisplayStyle;
		}

        /// <summary>
        /// Passes null so the form acts as its own dialog info.
        /// </summary>
        public NodePropertyEditor(UltraTree treeView)
            : this(treeView, null)
        {
            
        }

        /// <summary>
        /// Removes the drop line when the pointer leaves the tree mid-drag.
        /// </summary>
        void treeView1_DragLeave(object sender, EventArgs e)
        {
            this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
        }

        /// <summary>
        /// Walks up the ancestors of Node and stops at the first selected one; DragOver uses it to
        /// refuse a drop onto any node lying under a node being dragged.
        /// </summary>
        bool IsAnyParentSelected(UltraTreeNode Node)
        {
            UltraTreeNode parent;
            bool anyParentIsSelected = false;

            for (parent = Node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.Selected)
                {
                    anyParentIsSelected = true;
                    break;
                }
            }
            return anyParentIsSelected;
        }

        /// <summary>
        /// Escape cancels the drag and removes the drop line so no leftover highlight remains.
        /// </summary>
        void treeView1_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
            }
        }

        //We need to supply an allowed position of above/below (based on quadrant)
        //even if it is on a selected node so the highlight drawing and the drag and 
        //drop will be consistent. We also change the edge sensitivity based on whether
        //the node is selected.
        
		#region UltraTreeDropHighlighting
		
		UltraTree_DropHightLight_DrawFilter_Class UltraTree_DropHightLight_DrawFilter = new UltraTree_DropHightLight_DrawFilter_Class();
        /// <summary>
        /// Source tree's SelectionBehavior, restored on the copy in OK_Click.
        /// </summary>
        private SelectionBehavior valueForSelectionBehavior;
         
        private void UltraTree_DropHightLight_DrawFilter_Invalidate(object sender, EventArgs e)
        {
            this.treeView1.Invalidate();
        }

        /// <summary>
        /// Selected nodes accept only above or below, so nothing is dropped onto itself. With a
        /// 30-pixel node the edge band is 15 for a selected node and 10 (integer division) for
        /// others.
        /// </summary>
        private void UltraTree_DropHightLight_DrawFilter_QueryStateAllowedForNode(object sender, UltraTree_DropHightLight_DrawFilter_Class.QueryStateAllowedForNodeEventArgs e)
        {
            if (e.Node.Selected)
            {
                e.StatesAllowed = DropLinePositionEnum.AboveNode | DropLinePositionEnum.BelowNode;                

                // Set the max edge sensitiviy to be half the size of the node
                // So you could have a place where it would only allow AboveNode position. or BelowNode
                //
                this.UltraTree_DropHightLight_DrawFilter.EdgeSensitivity = e.Node.Bounds.Height / 2;
            }
            else
            {
                this.UltraTree_DropHightLight_DrawFilter.EdgeSensitivity = e.Node.Bounds.Height / 3;
            }

        }

		#endregion UltraTreeDropHighlighting

        /// <summary>
        /// Screen coordinates from the event are converted to client coordinates before
        /// hit-testing. Empty space and nodes under a selected ancestor get no drop effect and lose
        /// the highlight.
        /// </summary>
        void treeView1_DragOver(object sender, DragEventArgs e)
        {
            UltraTreeNode node;
            Point pt = treeView1.PointToClient(new Point(e.X, e.Y));
            node = treeView1.GetNodeFromPoint(pt);
            if (node == null)
            {
                e.Effect = DragDropEffects.None;
                this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
                return;
            }
            if (this.IsAnyParentSelected(node))
            {
                e.Effect = DragDropEffects.None;
                this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
                return;
            }
            
            // Use the DropHightLight_DrawFilter method this is consistent with
            // the draw routine and that method will also use the AllowedStates
            // retrieved from the QueryStateAllowedForNode event.
            //
            this.UltraTree_DropHightLight_DrawFilter.SetDropHighlightNode(node, pt);

            e.Effect = DragDropEffects.Move;
        }


        /// <summary>
        /// The drop target and position come from the draw filter's state set in DragOver, not from
        /// the drop point.
        /// </summary>
        void treeView1_DragDrop(object sender, DragEventArgs e)
        {            
            UltraTreeNode Node = null;
            UltraTreeNode aboveNode;
            SelectedNodesCollection ourSelectedNodes;

            aboveNode = this.UltraTree_DropHightLight_DrawFilter.DropHightLightNode;

            ourSelectedNodes = (SelectedNodesCollection)e.Data.GetData(typeof(SelectedNodesCollection));
            // Works on a clone sorted by position so the moved nodes keep their original relative
            // order.
            ourSelectedNodes = ourSelectedNodes.Clone() as SelectedNodesCollection;
            ourSelectedNodes.SortByPosition();

            switch (this.UltraTree_DropHightLight_DrawFilter.DropLinePosition)
            {
                // Each node is moved into the target's child collection in turn.
                case DropLinePositionEnum.OnNode:
                    for (int i = 0; i <= ourSelectedNodes.Count - 1; i++)
                    {
                        Node = ourSelectedNodes[i];
                        Node.Reposition(aboveNode.Nodes);
                    }
                    break;

                // Each node goes after the previously moved one, so dropping A and B below X gives
                // X, A, B rather than X, B, A.
                case DropLinePositionEnum.BelowNode:
                    for (int i = 0; i <= ourSelectedNodes.Count - 1; i++)
                    {
                        Node = ourSelectedNodes[i];
                        Node.Reposition(aboveNode, NodePosition.Next);
                        aboveNode = Node;
                    }
                    break;
                    
                // Each node goes just before the unchanged target, so A then B dropped above X
                // gives A, B, X.
                case DropLinePositionEnum.AboveNode:
                    for (int i = 0; i <= ourSelectedNodes.Count - 1; i++)
                    {
                        Node = ourSelectedNodes[i];
                        Node.Reposition(aboveNode, NodePosition.Previous);
                    }
                    break;
            }

            this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
            // Node is the last node moved, or null if the selection was empty, in which case no
            // node becomes active.
            this.treeView1.ActiveNode = Node;
            if (Node != null)
                Node.Selected = true;
        }


        /// <summary>
        /// Passes the selected-nodes collection itself as drag data; DragDrop reads it back by that
        /// type.
        /// </summary>
        void treeView1_SelectionDragStart(object sender, EventArgs e)
        {
            this.treeView1.DoDragDrop(this.treeView1.SelectedNodes, DragDropEffects.Move);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NodePropertyEditor ) );
            this.label1 = new System.Windows.Forms.Label();
            this.lblProperties = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.treeView1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddRoot = new System.Windows.Forms.ToolStripButton();
            this.btnAddChild = new System.Windows.Forms.ToolStripButton();
            this.btnAddSibling = new System.Windows.Forms.ToolStripButton();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.btnOutdent = new System.Windows.Forms.ToolStripButton();
            this.btnIndent = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.btnClear = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // lblProperties
            // 
            resources.ApplyResources( this.lblProperties, "lblProperties" );
            this.lblProperties.Name = "lblProperties";
            // 
            // Cancel
            // 
            resources.ApplyResources( this.Cancel, "Cancel" );
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            // 
            // OK
            // 
            resources.ApplyResources( this.OK, "OK" );
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Name = "OK";
            this.OK.Click += new System.EventHandler( this.OK_Click );
            // 
            // panel1
            // 
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.Controls.Add( this.panel2 );
            this.panel1.Controls.Add( this.splitter1 );
            this.panel1.Controls.Add( this.panel4 );
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources( this.panel2, "panel2" );
            this.panel2.Controls.Add( this.propertyGrid1 );
            this.panel2.Controls.Add( this.lblProperties );
            this.panel2.MinimumSize = new System.Drawing.Size( 50, 0 );
            this.panel2.Name = "panel2";
            // 
            // propertyGrid1
            // 
            resources.ApplyResources( this.propertyGrid1, "propertyGrid1" );
            this.propertyGrid1.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertyGrid1.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid1.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Name = "propertyGrid1";
            // 
            // splitter1
            // 
            resources.ApplyResources( this.splitter1, "splitter1" );
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel4
            // 
            resources.ApplyResources( this.panel4, "panel4" );
            this.panel4.Controls.Add( this.treeView1 );
            this.panel4.Controls.Add( this.panel3 );
            this.panel4.MinimumSize = new System.Drawing.Size( 250, 0 );
            this.panel4.Name = "panel4";
            // 
            // treeView1
            // 
            resources.ApplyResources( this.treeView1, "treeView1" );
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler( this.treeView1_OnAfterActivate );
            // 
            // panel3
            // 
            resources.ApplyResources( this.panel3, "panel3" );
            this.panel3.Controls.Add( this.label1 );
            this.panel3.Controls.Add( this.toolStrip1 );
            this.panel3.Name = "panel3";
            // 
            // toolStrip1
            // 
            resources.ApplyResources( this.toolStrip1, "toolStrip1" );
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.btnAddRoot,
            this.btnAddChild,
            this.btnAddSibling,
            this.btnMoveUp,
            this.btnMoveDown,
            this.btnOutdent,
            this.btnIndent,
            this.btnEdit,
            this.toolStripSeparator1,
            this.btnRemove,
            this.btnClear} );
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnAddRoot
            // 
            resources.ApplyResources( this.btnAddRoot, "btnAddRoot" );
            this.btnAddRoot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddRoot.Name = "btnAddRoot";
            this.btnAddRoot.Click += new System.EventHandler( this.btnAddRoot_Click );
            // 
            // btnAddChild
            // 
            resources.ApplyResources( this.btnAddChild, "btnAddChild" );
            this.btnAddChild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddChild.Name = "btnAddChild";
            this.btnAddChild.Click += new System.EventHandler( this.btnAddChild_Click );
            // 
            // btnAddSibling
            // 
            resources.ApplyResources( this.btnAddSibling, "btnAddSibling" );
            this.btnAddSibling.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddSibling.Name = "btnAddSibling";
            this.btnAddSibling.Click += new System.EventHandler( this.btnAddSibling_Click );
            // 
            // btnMoveUp
            // 
            resources.ApplyResources( this.btnMoveUp, "btnMoveUp" );
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Click += new System.EventHandler( this.btnMoveUp_Click );
            // 
            // btnMoveDown
            // 
            resources.ApplyResources( this.btnMoveDown, "btnMoveDown" );
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Click += new System.EventHandler( this.btnMoveDown_Click );
            // 
            // btnOutdent
            // 
            resources.ApplyResources( this.btnOutdent, "btnOutdent" );
            this.btnOutdent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOutdent.Name = "btnOutdent";
            this.btnOutdent.Click += new System.EventHandler( this.btnOutdent_Click );
            // 
            // btnIndent
            // 
            resources.ApplyResources( this.btnIndent, "btnIndent" );
            this.btnIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIndent.Name = "btnIndent";
            this.btnIndent.Click += new System.EventHandler( this.btnIndent_Click );
            // 
            // btnEdit
            // 
            resources.ApplyResources( this.btnEdit, "btnEdit" );
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler( this.btnEdit_Click );
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnRemove
            // 
            resources.ApplyResources( this.btnRemove, "btnRemove" );
            this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler( this.btnRemove_Click );
            // 
            // btnClear
            // 
            resources.ApplyResources( this.btnClear, "btnClear" );
            this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler( this.btnClear_Click );
            // 
            // NodePropertyEditor
            // 
            this.AcceptButton = this.OK;
            resources.ApplyResources( this, "$this" );
            this.CancelButton = this.Cancel;
            this.ControlBox = false;
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.Cancel );
            this.Controls.Add( this.OK );
            this.Name = "NodePropertyEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Activated += new System.EventHandler( this.NodePropertyEditor_Activated );
            this.Load += new System.EventHandler( this.NodePropertyEditor_Load );
            this.Resize += new System.EventHandler( this.NodePropertyEditor_Resize );
            this.panel1.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.panel4.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.panel3.ResumeLayout( false );
            this.panel3.PerformLayout();
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.ResumeLayout( false );

        }
        #endregion

        /// <summary>
        /// Shows the active node in the grid, centres the form, fixes its current size as the
        /// minimum and keeps the selection visible while focus is elsewhere, then selects the first
        /// root if there is one.
        /// </summary>
        private void NodePropertyEditor_Load(object sender, System.EventArgs e)
		{
            this.SetSelectedObject(this.treeView1.ActiveNode);
			this.CenterToParent();
			this.MinimumSize = this.Size;
			this.treeView1.HideSelection = false;

			
			if ( this.treeView1.Nodes.Count > 0 )
			{
				treeView1.InternalSelectItem(this.treeView1.Nodes[0], true, true);
			}
		}

		/// <summary>
		/// Applies single selection, UseOverride behaviour and Standard display to the copy once,
		/// then selects and shows the first root; OK_Click later restores the source's settings for
		/// these.
		/// </summary>
		private void NodePropertyEditor_Activated(object sender, System.EventArgs e)
		{
			if ( this.firstActivated == true )
				return;

			//if we dont' set it to a single selection single seect we wont be able to activate several items..
			this.treeView1.Override.SelectionType = SelectType.Single;

			// we own the selection now, which means that the treeView's selectionBehavior won't work....set it back to UseOverride so that
			// the NodePropertyEditor TreeView's selection has the correct colors when its hidden...
			this.treeView1.SelectionBehavior = SelectionBehavior.UseOverride;

			// Standard display is used while editing whatever the source uses; the saved
			// valueForDisplayStyle is restored on OK.
			this.treeView1.DisplayStyle = UltraTreeDisplayStyle.Standard;

            if (this.treeView1.Nodes.Count > 0)
            {
                this.treeView1.ActiveNode = this.treeView1.Nodes[0];
                this.treeView1.InternalSelectItem(this.treeView1.Nodes[0], true, true);
                this.SetSelectedObject(this.treeView1.ActiveNode);

				// Flag that we did this first activation code.
				//
				this.firstActivated = true;
            }

			this.VerifyToolbarButtonStates();           
		}

		private void NodePropertyEditor_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Exposes the editing tree and is hidden from designer serialization; assigning it only
		/// replaces the field.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal UltraTree UltraTreeView
		{
			get
			{
				return this.treeView1;
			}
			set
			{
				this.treeView1 = value;
			}
		}


		/// <summary>
		/// Toggles every toolbar button except Add Root, Outdent and Indent;
		/// VerifyToolbarButtonStates sets those.
		/// </summary>
		private void EnableControls( bool enable )
		{
			this.btnAddChild.Enabled = enable;
            this.btnAddSibling.Enabled = enable;
            this.btnRemove.Enabled = enable;
            this.btnEdit.Enabled = enable;
            this.btnClear.Enabled = enable;
            this.btnMoveUp.Enabled = enable;
            this.btnMoveDown.Enabled = enable;
		}

		/// <summary>
		/// The source's Tag is read first and written back after the reload and node replacement.
		/// The button's DialogResult is OK, so the form closes once this handler returns.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{			
			object temp = this.treeViewBeingEdited.Tag;

			// Each saved setting is written only if it differs, so unchanged properties are left
			// untouched before serializing.
			if ( this.treeView1.HideSelection != this.valueForHideSelectionOnLoad )
				this.treeView1.HideSelection = this.valueForHideSelectionOnLoad;

			if ( this.treeView1.Override.SelectionType != this.valueForSelectionTypeOnLoad )
				this.treeView1.Override.SelectionType = this.valueForSelectionTypeOnLoad;

			if ( this.treeView1.Scrollable != this.valueForScrollable )
				this.treeView1.Scrollable = this.valueForScrollable;

			if ( this.treeView1.Override.NodeSpacingAfter != this.valueForNodeSpacingAfter )
				this.treeView1.Override.NodeSpacingAfter = this.valueForNodeSpacingAfter;

			if ( this.treeView1.SelectionBehavior != this.valueForSelectionBehavior )
				this.treeView1.SelectionBehavior = this.valueForSelectionBehavior;


			if ( this.treeView1.DisplayStyle != this.valueForDisplayStyle )
				this.treeView1.DisplayStyle = this.valueForDisplayStyle;

			MemoryStream ms = new MemoryStream();
            

			treeView1.SaveAsBinary(ms);
			ms.Position = 0;
			
			// Designer change notifications stay off for both the reload and the node replacement
			// and are turned back on only after both.
			this.treeViewBeingEdited.InternalDesignerChangeNotificationsDisabled = true;
			this.nodePropertyEditorDialogInfo.LoadFromBinary(ms);
			ms.Close();

			// TreeNodeKeys on the source is cleared after the reload and before
			// ReplaceNewNodesWithOriginals inserts the original nodes.
			this.treeViewBeingEdited.TreeNodeKeys.Clear( );
            ReplaceNewNodesWithOriginals(this.treeViewBeingEdited.Nodes, treeView1.Nodes);
			this.treeViewBeingEdited.InternalDesignerChangeNotificationsDisabled = false;
			this.treeViewBeingEdited.Tag = temp;
			// If the edited tree still has nodes, the source's first root becomes active.
			if ( this.treeView1.Nodes.Count > 0 )
				this.treeViewBeingEdited.ActiveNode = this.treeViewBeingEdited.Nodes[ 0 ];

        }

        /// <summary>
        /// Keeps the property grid and toolbar in step with whichever node becomes active.
        /// </summary>
        private void treeView1_OnAfterActivate( object sender, NodeEventArgs e )
        {
            this.SetSelectedObject( e.TreeNode );
            this.VerifyToolbarButtonStates( );
        }

        /// <summary>
        /// Recursively populates the tempNodeMappings dictionary. The methods recurses through
        /// <paramref name="originalNodes"/> and <paramref name="tempNodes"/> in parallel. Every
        /// item in <paramref name="tempNodes"/> that matches a node in <paramref name="originalNodes"/>
        /// will be added as a key to the tempNodeMapping, with the matching node as the value.
        /// </summary>
        /// <param name="originalNodes">Original node collection from the original treeview.</param>
        /// <param name="tempNodes">Node collection from the temporary treeview.</param>
        private void PopulateTempNodeMappings( TreeNodesCollection originalNodes, TreeNodesCollection tempNodes )
        {
            for ( int i = 0; i < originalNodes.Count; i++ )
            {
                UltraTreeNode originalNode = originalNodes[ i ];
                UltraTreeNode tempNode = tempNodes[ i ];

                // Key is the copy and value the original. For a root R with child C this yields
                // copy-of-R to R and copy-of-C to C.
                this.tempNodeMappings[ tempNode ] = originalNode;

                this.PopulateTempNodeMappings( originalNode.Nodes, tempNode.Nodes );
            }
        }

        /// <summary>
        /// Recursively replaces all the nodes in <paramref name="newNodes"/> that are contained in the 
        /// tempNodeMappings with the node they map to. If the <paramref name="newNodes"/> collection
        /// contains a node that is not a key in the mappings dictionary, it is assumed to be a newly 
        /// created node and is ignored.
        /// </summary>
        /// <param name="newNodes">The new node collection.</param>
        /// <param name="tempNodes">The corresponding temp node collection.</param>
        private void ReplaceNewNodesWithOriginals( TreeNodesCollection newNodes, TreeNodesCollection tempNodes )
        {
            // Called with the source's reloaded nodes and treeView1's nodes, which come from the
            // same stream, so index i names the same node in both at every level.
            for ( int i = 0; i < newNodes.Count; i++ )
            {
                UltraTreeNode newNode = newNodes[ i ];
                UltraTreeNode tempNode = tempNodes[ i ];

                UltraTreeNode originalNode;

                // If the temp node is in the mapping, it will be replaced with its original node.
                // The child nodes are assigned to the original to preserve the entire structure
                if ( this.tempNodeMappings.TryGetValue( tempNode, out originalNode ) )
                {
                    // Children are moved off the reloaded node before InitializeFrom and then
                    // attached to the original, so the original takes the node's data and its
                    // edited subtree.
                    List<UltraTreeNode> snapshot = new List<UltraTreeNode>();

                    // take a snapshot of all the child nodes
                    for (int j = 0; j < newNode.Nodes.Count; j++)
                    {
                        snapshot.Add(newNode.Nodes[j]);
                    }

                    // remove all the child nodes from the new node
                    newNode.Nodes.Clear();

                    // initialize the node
                    originalNode.InitializeFrom(newNode);

                    // clear the nodes
                    originalNode.Nodes.Clear();

                    // now add the nodes back
                    for (int j = 0; j < snapshot.Count; j++)
                        originalNode.Nodes.Add(snapshot[j]);


                    // replace the new node with the original node
                    newNodes.RemoveAt( i );
                    // The original takes the reloaded node's slot at the same index, so later
                    // indices in this loop are unchanged.
                    newNodes.Insert( i, originalNode );

                    // Recursion goes through originalNode.Nodes, which now holds the reloaded
                    // children, paired with the copy's children at the same positions.
                    this.ReplaceNewNodesWithOriginals( originalNode.Nodes, tempNode.Nodes );
                }
                else
                {
                    // Otherwise, no existing node was found in the mapping and we can assume that
                    // the node is new, so only its children are processed
                    this.ReplaceNewNodesWithOriginals( newNode.Nodes, tempNode.Nodes );
                }
            }
        }



		#region Event Handlers

			/// <summary>
			/// Each toolbar click forwards to the matching helper below.
			/// </summary>
			private void btnAddRoot_Click( object sender, System.EventArgs e )
			{
				this.AddRootHelper();
			}

			private void btnAddChild_Click( object sender, System.EventArgs e )
			{
				this.AddChildHelper();
			}

			private void btnAddSibling_Click( object sender, System.EventArgs e )
			{
				this.AddSiblingHelper();
			}

			private void btnRemove_Click( object sender, System.EventArgs e )
			{
				this.RemoveHelper();
			}

			private void btnEdit_Click( object sender, System.EventArgs e )
			{
				this.EditHelper();
			}

			private void btnClear_Click( object sender, System.EventArgs e )
			{
				this.ClearHelper();
			}
			
			private void btnMoveUp_Click( object sender, System.EventArgs e )
			{
				this.MoveUpHelper();
			}

			private void btnMoveDown_Click( object sender, System.EventArgs e )
			{
				this.MoveDownHelper();
			}

			private void btnOutdent_Click( object sender, System.EventArgs e )
			{
				this.OutdentHelper();
			}

			private void btnIndent_Click( object sender, System.EventArgs e )
			{
				this.IndentHelper();
			}

		#endregion Event Handlers


		#region Helper Methods

			/// <summary>
			/// Appends a root inside BeginUpdate/EndUpdate, scrolls it into view, selects it and
			/// opens its text for editing so the user can type a name at once.
			/// </summary>
			private void AddRootHelper()
			{
				this.treeView1.BeginUpdate();
                TreeNodesCollection nodes = this.treeView1.Nodes;
                nodes.Add();
				nodes[ nodes.Count - 1 ].BringIntoView();
                this.treeView1.EndUpdate( true );
				this.treeView1.InternalSelectItem( nodes[ nodes.Count - 1 ], true, true );
				this.treeView1.ActiveNode.BeginEdit( true );

				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Adds a child to the active node and starts editing it; does nothing when no node is
			/// active.
			/// </summary>
			private void AddChildHelper()
			{
				UltraTreeNode node = this.treeView1.ActiveNode;
				
				if (node != null)
				{
					this.treeView1.BeginUpdate();
					UltraTreeNode newNode = node.Nodes.Add();
					newNode.BringIntoView( );
					this.treeView1.EndUpdate( true );
					this.treeView1.InternalSelectItem( newNode, true, true );
					this.treeView1.ActiveNode.BeginEdit( true );

					this.VerifyToolbarButtonStates();
				}
			}

			/// <summary>
			/// A root node's siblings are the control's own Nodes, others use the parent's
			/// collection; the new node is appended at the end, not placed right after the active
			/// node.
			/// </summary>
			private void AddSiblingHelper()
			{
				UltraTreeNode node = this.treeView1.ActiveNode;
				
				if ( node == null )
					return;

			TreeNodesCollection nodeCol = null;

			if (node.Parent == null)
					nodeCol = node.Control.Nodes;
			else
					nodeCol = node.Parent.Nodes;

				this.treeView1.BeginUpdate();
				UltraTreeNode newNode = nodeCol.Add();
				newNode.BringIntoView();
				this.treeView1.EndUpdate( true );
				this.treeView1.InternalSelectItem( newNode, true, true );
				this.treeView1.ActiveNode.BeginEdit( true );

				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Picks the next sibling, else the previous one, else the parent, before removing.
			/// Removing B from A, B, C leaves C active; removing an only child leaves its parent
			/// active.
			/// </summary>
			private void RemoveHelper()
			{
				UltraTreeNode node = this.treeView1.ActiveNode;
				UltraTreeNode selectNode = node.GetSibling( NodePosition.Next );

				if ( selectNode == null )
					selectNode = node.GetSibling( NodePosition.Previous );

				if ( selectNode == null )
					selectNode = node.Parent;
				
				if ( node != null )
					node.Remove();


				// An empty tree disables the node buttons; otherwise the chosen neighbour is
				// selected and made active.
				if ( this.treeView1.Nodes.Count == 0 )
				{
					this.EnableControls( false );
				}
				else
				{
					if ( selectNode != null )
						selectNode.Selected = true;

					this.treeView1.ActiveNode = selectNode;
				}

				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Opens the active node's text for editing.
			/// </summary>
			private void EditHelper()
			{
				this.treeView1.ActiveNode.BeginEdit( true );
				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Asks for confirmation first; on Yes it removes every node, empties the property grid
			/// and leaves only Add Root enabled before the state check.
			/// </summary>
			private void ClearHelper()
			{
				String messageString;
				DialogResult result;
				messageString = SR.GetString("AllNodesDelete");

                result = UltraMessageBox.UltraMessageBoxManager.Show(messageString, "Infragistics UltraWinTree", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					this.treeView1.Nodes.Clear();
					this.SetSelectedObject( null );
					this.EnableControls( false );
                    this.btnAddRoot.Enabled = true;
				}
                this.VerifyToolbarButtonStates();
			}
			
			private void MoveUpHelper()
			{
				this.MoveHelper( true );
			}

			private void MoveDownHelper()
			{
				this.MoveHelper( false );
			}

			/// <summary>
			/// Swaps the active node with its previous (up) or next (down) sibling in the same
			/// collection. Nothing moves with a single node or when no sibling exists in that
			/// direction.
			/// </summary>
			private void MoveHelper( bool up )
			{
				UltraTreeNode moveNode = this.treeView1.ActiveNode;
				if ( moveNode == null )
				{
					return;
				}

				NodePosition np = up ? NodePosition.Previous : NodePosition.Next;
				int index = moveNode.Index;

				TreeNodesCollection parent = null;
				if ( moveNode.IsRootLevelNode )
					parent = this.treeView1.Nodes;
				else
					if ( moveNode.ParentNodesCollection != null )
						parent = moveNode.ParentNodesCollection;
					else
						return;

				int count = parent.Count;
				if ( count > 1 && index >= 0 && index < count )
				{
						UltraTreeNode sibling = moveNode.GetSibling( np );
						if ( sibling != null )
						{
							moveNode.Reposition(sibling, np);
							if ( np == NodePosition.Previous )
								index--;
							else
								index++;

							// The index is shifted to follow the node. Moving up from index 2 puts
							// it at 1, so parent[1] is the moved node, which is then made active
							// and selected.
							UltraTreeNode movedNode = parent[ index ];
							this.treeView1.ActiveNode = movedNode;
							movedNode.Selected = true;
						}
				}
				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Moves the active node into its parent's collection right after the parent. If P is
			/// at root index 0 with child C, C becomes root index 1. Root nodes are left alone.
			/// </summary>
			private void OutdentHelper()
			{
				UltraTreeNode moveNode = this.treeView1.ActiveNode;
				if ( moveNode == null || moveNode.IsRootLevelNode )
					return;

				TreeNodesCollection parent = moveNode.Parent.ParentNodesCollection;
				int outdentedPosition  = moveNode.Parent.Index + 1;
				moveNode.Reposition( parent, outdentedPosition );
				this.treeView1.ActiveNode = parent[ outdentedPosition ];
				this.treeView1.ActiveNode.Selected = true;

				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Makes the active node the last child of its previous sibling. Indenting B in A, B
			/// makes B A's last child; a first node has no previous sibling and does not move.
			/// </summary>
			private void IndentHelper()
			{
				UltraTreeNode moveNode = this.treeView1.ActiveNode;
				if ( moveNode == null )
					return;

				UltraTreeNode previousSibling = moveNode.GetSibling( NodePosition.Previous );
				if ( previousSibling != null )
				{
					moveNode.Reposition( previousSibling.Nodes );
					this.treeView1.ActiveNode = previousSibling.Nodes[ previousSibling.Nodes.Count - 1 ];
					this.treeView1.ActiveNode.Selected = true;
				}

				this.VerifyToolbarButtonStates();
			}

			/// <summary>
			/// Enables or Disables the buttons on the toolbar 
			/// based on what is the currently selected node.
			/// </summary>
			private void VerifyToolbarButtonStates()
			{
                this.btnAddRoot.Enabled = true;
				UltraTreeNode activeNode = this.treeView1.ActiveNode;

				bool activeNodeIsNull = activeNode == null;
				this.btnAddChild.Enabled = ! activeNodeIsNull;
				this.btnAddSibling.Enabled = ! activeNodeIsNull;
				this.btnEdit.Enabled = ! activeNodeIsNull;
				this.btnRemove.Enabled = ! activeNodeIsNull;
                this.btnClear.Enabled = this.treeView1.Nodes.Count > 0;

                if (activeNode != null)
                {
                    if (activeNode.IsRootLevelNode)
                    {
                        this.btnMoveUp.Enabled = this.treeView1.Nodes.IndexOf(activeNode) > 0;
                        this.btnMoveDown.Enabled = this.treeView1.Nodes.IndexOf(activeNode) < (this.treeView1.Nodes.Count - 1);
                        this.btnOutdent.Enabled = false;
                    }
                    else
                    {
                        this.btnMoveUp.Enabled = activeNode.ParentNodesCollection.IndexOf(activeNode) > 0;
                        this.btnMoveDown.Enabled = activeNode.ParentNodesCollection.IndexOf(activeNode) < (activeNode.ParentNodesCollection.Count - 1);
                        this.btnOutdent.Enabled = true;
                    }

					UltraTreeNode previousSibling = activeNode.GetSibling(NodePosition.Previous);
                    this.btnIndent.Enabled = previousSibling != null;
                }
                else
                {
                    this.btnMoveUp.Enabled = false;
                    this.btnMoveDown.Enabled = false;
                    this.btnOutdent.Enabled = false;
                    this.btnIndent.Enabled = false;
                }

                // The grid is disabled whenever it shows no object, for example after Clear.
                this.propertyGrid1.Enabled = this.propertyGrid1.SelectedObject != null;
            }
            #endregion Helper Methods

            /// <summary>
            /// Nodes go through the dialog info before reaching the grid; when the form is its own
            /// dialog info the node is shown unchanged.
            /// </summary>
            private void SetSelectedObject(UltraTreeNode node)
            {
                if (node == null)
                    this.propertyGrid1.SelectedObject = null;
                else
                {
                    this.propertyGrid1.SelectedObject = this.nodePropertyEditorDialogInfo.WrapNodeForPropertyGrid(node);
                }
            }



            #region INodePropertyEditorDialogInfo Members


            /// <summary>
            /// Source's selection type captured at construction and restored on the copy in
            /// OK_Click.
            /// </summary>
            private Infragistics.Win.UltraWinTree.SelectType valueForSelectionTypeOnLoad;
            private System.Windows.Forms.ToolStrip toolStrip1;
            private System.Windows.Forms.ToolStripButton btnAddRoot;
            private System.Windows.Forms.ToolStripButton btnAddChild;
            private System.Windows.Forms.ToolStripButton btnAddSibling;
            private System.Windows.Forms.ToolStripButton btnRemove;
            private System.Windows.Forms.ToolStripButton btnEdit;
            private System.Windows.Forms.ToolStripButton btnClear;
            private System.Windows.Forms.ToolStripButton btnMoveUp;
            private System.Windows.Forms.ToolStripButton btnMoveDown;
            private System.Windows.Forms.ToolStripButton btnOutdent;
            private System.Windows.Forms.ToolStripButton btnIndent;
            private IContainer components;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            private System.Windows.Forms.Label lblProperties;
            private System.Windows.Forms.Panel panel2;
            private System.Windows.Forms.Panel panel4;
            private System.Windows.Forms.Splitter splitter1;
            private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
            private System.Windows.Forms.Panel panel3;
            private System.Windows.Forms.Panel panel1;
            private UltraTree treeView1;
            /// <summary>
            /// Maps each node of treeView1 (key) to the source node it was copied from (value);
            /// filled in the constructor and read in OK_Click.
            /// </summary>
            private Dictionary<UltraTreeNode, UltraTreeNode> tempNodeMappings;

            /// <summary>
            /// Default dialog-info members, used when no other implementation is passed; the grid's
            /// initial component is the source tree.
            /// </summary>
            System.ComponentModel.IComponent INodePropertyEditorDialogInfo.ComponentForPropertyGrid
            {
                get { return this.treeViewBeingEdited; }
            }

            void INodePropertyEditorDialogInfo.LoadFromBinary(System.IO.Stream stream)
            {
                this.treeViewBeingEdited.LoadFromBinary(stream);
            }

            /// <summary>
            /// The returned stream is left positioned after the data; the constructor rewinds it
            /// before loading.
            /// </summary>
            System.IO.MemoryStream INodePropertyEditorDialogInfo.SaveAsBinaryStream()
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                this.treeViewBeingEdited.SaveAsBinary(ms);

                return ms;
            }

            object INodePropertyEditorDialogInfo.WrapNodeForPropertyGrid(UltraTreeNode node)
            {
                return node;
            }

            #endregion
            /// <summary>
            /// These defaults are overwritten in the constructor with the source tree's values.
            /// </summary>
            bool valueForHideSelectionOnLoad = true;
            Infragistics.Win.UltraWinTree.Scrollbar valueForScrollable = Scrollbar.Default;
            int valueForNodeSpacingAfter = -1;
            Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle valueForDisplayStyle = UltraTreeDisplayStyle.Standard;
            /// <summary>
            /// Either the caller's implementation or this form; never null once the constructor has
            /// run.
            /// </summary>
            private INodePropertyEditorDialogInfo nodePropertyEditorDialogInfo;
        }
    }
