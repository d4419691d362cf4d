using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
	#region QATCustomizationControl Class

	/// <summary>
	/// A control that gets embedded in the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.Ribbon"/>'s <see cref="Infragistics.Win.UltraWinToolbars.RibbonSettings.QATCustomizationDialogControls"/>
	/// collection when the <see cref="Infragistics.Win.UltraWinToolbars.QuickAccessToolbar.AllowCustomize"/> property is <b>True</b>.
	/// </summary>
	[ToolboxItem(true)]
	[UltraLicense("QATCustomizationControl")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[LocalizedDescription("LD_QATCustomizationControl")]
	[ToolboxBitmap(typeof(SupportDialogsAssemblyStyleInfo), "ToolboxBitmaps.CLR2.CustomizationControlBase.png")]
	public class QATCustomizationControl : Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.CustomizationControlBase,
		Infragistics.Shared.IUltraLicensedComponent
	{
		#region Private Members

		private UltraLicense license;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public QATCustomizationControl( )
		{
			// A missing license file leaves license null instead of failing construction. Any
			// other validation exception still propagates.
			try
			{
				this.license = LicenseManager.Validate( typeof( QATCustomizationControl ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.InitializeComponent();

			this.InitializeStrings();
		}

		#endregion //Constructor

		#region Cosntructor2

		/// <summary>
		/// Constructor
		/// </summary>
		public QATCustomizationControl( UltraToolbarsManager manager )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( QATCustomizationControl ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.InitializeComponent();

			this.InitializeStrings();

			// Hooked up after this control's own components exist, which Initialize uses.
			this.ToolbarsManager = manager;
		}

		#endregion //Cosntructor2

		#region Interface Implementation

		/// <summary>
		/// Adds <paramref name="dragNode"/> to <paramref name="dropNode"/>
		/// </summary>
		/// <param name="dragNode">The ribbon item that needs to be added.</param>
		/// <param name="dropNode">The node before which <paramref name="dragNode"/> needs to be added.</param>
		/// <param name="isCopy"></param>
		/// <param name="topHalfOfNode"></param>
		/// <param name="excludedToolKeys"></param>
		internal override void AddItem( RibbonItemTreeNodeBase dragNode, RibbonItemTreeNodeBase dropNode, bool isCopy, bool topHalfOfNode, List<String> excludedToolKeys )
		{
			// Passes allowDuplicates as true so a tool already on the toolbar can be repositioned
			// here, whereas CanItemBeAdded passes false and rejects a tool whose key is already
			// present.
			RibbonItemNodePositionInfo positionInfo = this.FindPositionInfo( dragNode, dropNode, true, topHalfOfNode );

			if ( null != positionInfo )
			{
				QuickAccessToolbar qat = this.ToolbarsManager.Ribbon.QuickAccessToolbar;

				// The NewPositionIndex can be set while we are modifying the collections, so we should store it separately.
				int newPositionIndex = positionInfo.NewPositionIndex;

				ToolNode newNode;
				if ( RibbonItemTreeNodeType.ToolNode == dragNode.RibbonItemNodeType )
				{
					ToolNode toolNode = (ToolNode)dragNode;
					string toolToBeInsertedKey = toolNode.ItemKey;

					bool isTooltipNonNull = false;

					PopupRibbonGroupTool ribbonItem = toolNode.Tool as PopupRibbonGroupTool;
					if ( null != ribbonItem )
					{
						RibbonGroup ribbonGroup = ribbonItem.Group.UnderlyingGroup;

						// The stock flag is read before the old tool is removed, then copied onto
						// the tool at the new position.
						isTooltipNonNull = toolNode.IsStockItem;

						// Suppresses ToolbarsManager_PropertyChanged so the tree is not rebuilt
						// while the tool is removed and reinserted. Restoring the prior value
						// rather than false keeps an outer suppression in effect.
						bool prevIgnorePropChange = this.ignorePropChangeNotification;
						try
						{
							this.ignorePropChangeNotification = true;
							
							int index = qat.Tools.IndexOf( ribbonItem );

							if ( index >= 0 )
							{
								qat.Tools.Remove( ribbonItem );
								// The drag node is dropped because a fresh ToolNode is built for
								// the inserted tool below.
								dragNode.Remove();

								// Removing an earlier entry shifts later entries down by one. For
								// example, a tool moved from index 1 to drop index 4 lands at
								// index 3 once it has been removed.
								if ( index < newPositionIndex )
									newPositionIndex--;
							}

							ribbonGroup.InsertIntoQuickAccessToolbar( newPositionIndex );
						}
						finally
						{
							this.ignorePropChangeNotification = prevIgnorePropChange;
						}
					}
					else
					{
						// A copy leaves the existing entry in place and keeps the stock flag
						// false; only a move removes the old entry first.
						if ( ! isCopy )
						{
							isTooltipNonNull = toolNode.IsStockItem;

							int index = qat.Tools.IndexOf( toolNode.Tool );

							if ( index >= 0 )
							{
								qat.Tools.RemoveAt( index );
								dragNode.Remove(); // tool gets hooked up to a new node anyways

								if ( index < newPositionIndex )
									newPositionIndex--;
							}
						}

						qat.Tools.InsertToolForRibbonCustomization( newPositionIndex, toolNode.Tool, isCopy, excludedToolKeys );
					}

					// After insertion, the new tool sits at newPositionIndex, so that index is
					// also used for the stock flag and the new tree node.
					qat.Tools[newPositionIndex].IsStockItem = isTooltipNonNull;

				}
				else
					return;

				newNode = new ToolNode( qat.Tools[newPositionIndex], this, true );
				newNode.Text = newNode.Tool.CustomizerCaptionResolved;
				// Tree node order mirrors qat.Tools order, so the same index is used in both.
				treeRibbonLayoutView.Nodes.Insert( newPositionIndex, newNode );

				newNode.Selected = true;
			}
		}
		
		/// <summary>
		/// Determines if the item can be added. Internal use only.
		/// </summary>
		/// <param name="dragNode"></param>
		/// <param name="dropNode"></param>
		internal override bool CanItemBeAdded( RibbonItemTreeNodeBase dragNode, RibbonItemTreeNodeBase dropNode )
		{
			RibbonItemNodePositionInfo positionInfo = this.FindPositionInfo( dragNode, dropNode, false, false );

			return positionInfo != null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the node position info for <paramref name="nodeBeingPositioned"/> when it is added before <paramref name="dropNode"/> node. Internal use only.
		/// </summary>
		/// <param name="nodeBeingPositioned"></param>
		/// <param name="dropNode"></param>
		/// <param name="allowDuplicates"></param>
		/// <param name="topHalfOfNode"></param>
		internal override RibbonItemNodePositionInfo FindPositionInfo( RibbonItemTreeNodeBase nodeBeingPositioned, RibbonItemTreeNodeBase dropNode, bool allowDuplicates, bool topHalfOfNode )
		{
			if ( null == nodeBeingPositioned )
				return null;

			QuickAccessToolbar qat = this.ToolbarsManager.Ribbon.QuickAccessToolbar;
			RibbonItemNodePositionInfo positionInfo = null;

			switch ( nodeBeingPositioned.RibbonItemNodeType )
			{
				case RibbonItemTreeNodeType.ToolNode:
					// Getting the tool from the node since in case of ribbon group
					// we want to get a PopupRibbonGroupTool instance rather than the RibbonGroupTool
					// instance directly from the ribbon group. Other wise we end up getting a tool
					// that is already initialized in the ribbon tab which doesn't put a null placeholder
					// in the ribbon group of the ribbon tab.
					// 
					ToolBase tool = ((ToolNode)nodeBeingPositioned).Tool;

					// A tool the toolbar refuses is rejected, and so is a duplicate key when
					// duplicates are not allowed; either case yields null.
					if ( !qat.CanAddTool( tool, qat.Tools ) ||
						( !allowDuplicates && qat.Tools.Exists( tool.Key ) ) )
						return null;
	
					// With no drop node, the position defaults to the end of the toolbar
					// (qat.Tools.Count).
					positionInfo = new RibbonItemNodePositionInfo( treeRibbonLayoutView.Nodes, qat.Tools.Count );
					
					if ( null != dropNode )
						positionInfo.NewPositionIndex = ((ToolNode)dropNode).Tool.Index + ( topHalfOfNode ? 0 : 1 );

					break;
			}

			return positionInfo;
		}

		/// <summary>
		/// Gets the next position for <paramref name="nodeToBeMoved"/> in <paramref name="direction"/>. Used to move 
		/// nodes up and down ribbon items collections. Internal use only..
		/// </summary>
		/// <param name="nodeToBeMoved"></param>
		/// <param name="direction">The direction to move the node in. Specified as 'Up' and 'Down' to move visually up and down respectively.</param>
		internal override RibbonItemNodePositionInfo GetNextPosition( RibbonItemTreeNodeBase nodeToBeMoved, Direction direction )
		{
			int index = -1;

			// Only tool nodes that permit repositioning can move; anything else returns null.
			if ( null == nodeToBeMoved || 
				RibbonItemTreeNodeType.ToolNode != nodeToBeMoved.RibbonItemNodeType ||
				! nodeToBeMoved.IsAllowed( StockItemModificationOption.AllowToolReposition ) )
				return null;

			if ( this.CanNodeBeMovedWithinCollection( nodeToBeMoved, direction, out index ) )
				return new RibbonItemNodePositionInfo( nodeToBeMoved.ParentNodesCollection, index );

			return null;
		}

		/// <summary>
		/// Initializes the view. Called from DisplayLayoutViews.
		/// </summary>
		/// <param name="manager">Ultra toolbars manager instance or null.</param>
		protected override void Initialize( UltraToolbarsManager manager )
		{
			this.PopulateRibbonLayoutView( manager, AvailableItemsType.QAT, false );

			this.cbShowBelow.DrawFilter = this.InternalUIFilter;


			// Setting Checked raises CheckedChanged, which writes the same location back to the
			// toolbar.
			this.cbShowBelow.Checked = manager.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.BelowRibbon;

			// The reset command is made visible only for the quick access toolbar view.
			this.ContextMenuManager.Tools[ "ResetQAT" ].SharedProps.Visible = true;

			base.Initialize( manager );
		}

		/// <summary>
		/// Determines whether the specified tool type is valid.
		/// </summary>
		/// <param name="tool"></param>
		/// <returns></returns>
		protected override bool IsToolTypeValid( ToolBase tool )
		{
			return tool.CanAddToQuickAccessToolbarsInternal;
		}

		/// <summary>
		/// Gets the value that determines whether the available items tree is filled with ribbon tabs or all relevant items for the QAT.
		/// </summary>
		protected override AvailableItemsType LayoutStyleSelection
		{
			get
			{
				return AvailableItemsType.QAT;
			}
		}

		/// <summary>
		/// Invoked just before the toolbars manager displays the dropdown for a tool.
		/// </summary>
		protected override void OnContextMenuManagerBeforeToolDropdown( BeforeToolDropdownEventArgs e )
		{
			base.OnContextMenuManagerBeforeToolDropdown( e );

			// A dropdown that the base class cancelled is left untouched.
			if ( e.Cancel )
				return;

			switch ( e.Tool.Key )
			{
				case "RibbonLayoutContext":
				{
					RibbonItemTreeNodeBase ribbonItemTreeBase = this.beforeDropDownNode as RibbonItemTreeNodeBase;

					ToolsCollection contextMenuItems = ((PopupMenuTool)e.Tool).Tools;

					PopupMenuTool moveToPopupTool = contextMenuItems[ "MoveTo" ] as PopupMenuTool;
					// MoveTo is cleared on every opening and stays hidden unless it ends up with
					// items.
					moveToPopupTool.Tools.Clear();

					switch ( ribbonItemTreeBase.RibbonItemNodeType )
					{
						case RibbonItemTreeNodeType.ToolNode:
							ribbonItemTreeBase.IsAllowed( StockItemModificationOption.AllowToolReposition );

							break;
						case RibbonItemTreeNodeType.RibbonTabNode:
							break;
						case RibbonItemTreeNodeType.RibbonGroupNode:
							break;
					}

					moveToPopupTool.InstanceProps.Visible = Utilities.ConvertBoolToDefaultableBoolean(
					moveToPopupTool.Tools.Count > 0 );

					contextMenuItems[ "ResetQAT" ].InstanceProps.Visible = DefaultableBoolean.True;

					break;
				}
				case "MoveTo":
				{
					break;
				}
				case "ResetDropDown":
				{
					break;
				}
			}
		}

		/// <summary>
		/// Raises the ContextMenuManager's ToolClick event.
		/// </summary>
		protected override void OnContextMenuManagerToolClick( ToolClickEventArgs e )
		{
			switch ( e.Tool.Key )
			{
				case "ResetQAT":
				{
					// The reset runs before the base handler sees the click.
					this.ResetQAT( );
					break;
				}
			}

			base.OnContextMenuManagerToolClick( e );
		}

		/// <summary>
		/// Invoked after the ToolbarsManager property has been set.
		/// </summary>
		protected override void PostToolbarsManagerHookup()
		{
			base.PostToolbarsManagerHookup();

			// Subscribes after the base hookup so ToolbarsManager is already set.
			this.ToolbarsManager.PropertyChanged += this.ToolbarsManager_PropertyChanged;
		}

		/// <summary>
		/// Invoked form hookup on this, this method hooks up the object with specified <paramref name="creationFilter"/> since it is of
		/// sub object type. It is virtual so deriving classes can override it and hook up any sub objects that they contain with the 
		/// creation filter.
		/// </summary>
		/// <param name="creationFilter">Creation filter</param>
		internal override void SpecifyCreationFilter( IUIElementCreationFilter creationFilter )
		{
			base.SpecifyCreationFilter( creationFilter );

			// The label and check box are outside what the base hooks up, so the filter is
			// assigned to them here.
			this.lblShowQAT.CreationFilter = this.cbShowBelow.CreationFilter = creationFilter;
		}

		/// <summary>
		/// Invoked form hookup on this, this method hooks up the object with specified <paramref name="cursorFilter"/> since it is of
		/// sub object type. It is virtual so deriving classes can override it and hook up any sub objects that they contain with the 
		/// cursor filter.
		/// </summary>
		/// <param name="cursorFilter">Cursor filter</param>
		internal override void SpecifyCursorFilter( IUIElementCursorFilter cursorFilter )
		{
			base.SpecifyCursorFilter( cursorFilter );

			// The label and check box are outside what the base hooks up, so the filter is
			// assigned to them here.
			this.lblShowQAT.CursorFilter = this.cbShowBelow.CursorFilter = cursorFilter;
		}

		/// <summary>
		/// Invoked form hookup on this, this method hooks up the object with specified <paramref name="drawFilter"/> since it is of
		/// sub object type. It is virtual so deriving classes can override it and hook up any sub objects that they contain with the 
		/// draw filter.
		/// </summary>
		/// <param name="drawFilter">Draw filter</param>
		internal override void SpecifyDrawFilter( IUIElementDrawFilter drawFilter )
		{
			base.SpecifyDrawFilter( drawFilter );

			// The label and check box are outside what the base hooks up, so the filter is
			// assigned to them here.
			this.lblShowQAT.DrawFilter = this.cbShowBelow.DrawFilter = drawFilter;
		}

		/// <summary>
		/// Invoked just after the ToolbarsManager property has been cleared.
		/// </summary>
		protected override void UnHookToolbarsManager()
		{
			// Unsubscribes before the base call, while ToolbarsManager is still available.
			this.ToolbarsManager.PropertyChanged -= this.ToolbarsManager_PropertyChanged;

			base.UnHookToolbarsManager();
		}

		#endregion // Interface Implementation

		#region Control Events

		private void cbShowBelow_CheckedChanged( object sender, System.EventArgs e )
		{
			UltraCheckEditor cbChanged = (UltraCheckEditor)sender;
			this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location = cbChanged.Checked
				? Infragistics.Win.UltraWinToolbars.QuickAccessToolbarLocation.BelowRibbon
				: Infragistics.Win.UltraWinToolbars.QuickAccessToolbarLocation.AboveRibbon;
			
		}
		#endregion // Control Events

		#region Methods

		#region InitializeStrings

		private void InitializeStrings( )
		{
			this.gbRight.Text = SR.GetString("QATCustomizer_Header_CustomizeQuickAccessToolbar");
			this.gbBottom.Text = SR.GetString("QATCustomizer_Header_QuickAccessToolbarSettings");
			this.lblHeader.Text = SR.GetString("QATCustomizer_Header_CustomizeTheQuickAccessToolbar");
			this.lblShowQAT.Text = SR.GetString("QATCustomizer_Label_ShowBelowRibbon");

		}

		#endregion // InitializeStrings

		#region ResetQAT

		private void ResetQAT( )
		{
			// The restored manager is only a source for copying and is disposed once its toolbar
			// state has been applied.
			using ( UltraToolbarsManager tempManager = this.CreateRestoredToolbarsManager( this.ToolbarsManager ) )
			{
				QuickAccessToolbar qat = this.ToolbarsManager.Ribbon.QuickAccessToolbar;

				qat.InitializeFromQAT( tempManager.Ribbon.QuickAccessToolbar );

				// The tree is rebuilt after the copy so it shows the restored tools.
				this.PopulateRibbonLayoutView( this.ToolbarsManager, AvailableItemsType.QAT, true );

				// Syncs the check box with the restored location; this raises CheckedChanged,
				// which writes the same value back.
				this.cbShowBelow.Checked = ( qat.Location == QuickAccessToolbarLocation.BelowRibbon );
			}
		}

		#endregion // ResetQAT

		#region ToolbarsManager_PropertyChanged

		private void ToolbarsManager_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// Set by AddItem while it edits the toolbar, so that edit does not trigger a rebuild.
			if ( this.ignorePropChangeNotification )
				return;

			// Only changes that trace back to the manager's Tools collection rebuild the tree; all
			// other property changes are ignored.
			PropChangeInfo toolProp = e.ChangeInfo.FindTrigger( this.ToolbarsManager.Tools );
            
			if ( null != toolProp )
			{
				this.PopulateRibbonLayoutView( this.ToolbarsManager, AvailableItemsType.QAT, false );
			}
		}

		#endregion // ToolbarsManager_PropertyChanged

		#endregion // Methods

		#region Properties

		#region About

		/// <summary>
		/// About box for this component. 
		/// </summary>
		[ DesignOnly( true ) ]
		[LocalizedDescription("LD_QATCustomizationControl_P_About")]
		[LocalizedCategory("LC_Design")]
		[Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		public object About 
		{
			// Always null; the About editor supplies the design-time dialog.
			get { return null; }
		}

		#endregion // About

		#region License

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			// Null when the constructor could not find a license file.
			get { return this.license; }
		}

		#endregion // License

		#endregion // Properties

		#region Windows.Forms Code
		private Infragistics.Win.Misc.UltraLabel lblShowQAT;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbShowBelow;

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.cbShowBelow = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.lblShowQAT = new Infragistics.Win.Misc.UltraLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlCenterRight.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlCenterLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeRibbonLayoutView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeAvailableItemView)).BeginInit();
			this.panelRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbBottom)).BeginInit();
			this.pnlBottomLeft.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Controls.Add(this.pnlBottomRight, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.pnlBottomLeft, 1, 4);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.gbBottom, 0);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.panelRight, 0);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.pnlCenterLeft, 0);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.pnlLeft, 0);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.pnlCenterRight, 0);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.pnlBottomLeft, 0);
			this.tableLayoutPanel1.Controls.SetChildIndex(this.pnlBottomRight, 0);
			// 
			// pnlCenterRight
			// 
			this.pnlCenterRight.Controls.SetChildIndex(this.treeRibbonLayoutView, 0);
			this.pnlCenterRight.Controls.SetChildIndex(this.gbRight, 0);
			// 
			// gbLeft
			// 
			this.gbLeft.Size = new System.Drawing.Size(308, 0);
			// 
			// gbRight
			// 
			this.gbRight.Size = new System.Drawing.Size(308, 0);
			// 
			// pnlBottomLeft
			// 
			this.pnlBottomLeft.Controls.Add(this.lblShowQAT);
			// 
			// lblShowQAT
			// 
			this.lblShowQAT.AutoSize = true;
			this.lblShowQAT.Location = new System.Drawing.Point(3, 70);
			this.lblShowQAT.Name = "lblShowQAT";
			this.lblShowQAT.Size = new System.Drawing.Size(132, 14);
			this.lblShowQAT.TabIndex = 22;
			this.lblShowQAT.Text = "Show the Quick Access Toolbar below the Ribbon";
			// 
			// tlpBottomRight
			// 
			this.tlpBottomRight.Controls.Add(this.cbShowBelow, 0, 2);
			// 
			// cbShowBelow
			// 
			this.cbShowBelow.AutoSize = true;
			this.cbShowBelow.Location = new System.Drawing.Point(3, 70);
			this.cbShowBelow.Name = "cbShowBelow";
			this.cbShowBelow.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.cbShowBelow.Size = new System.Drawing.Size(199, 14);
			this.cbShowBelow.TabIndex = 26;
			this.cbShowBelow.Text = "";
			this.cbShowBelow.CheckedChanged += new System.EventHandler(this.cbShowBelow_CheckedChanged);
			// 
			// QATCustomizationControl
			// 
			this.Name = "QATCustomizationControl";
			this.Size = new System.Drawing.Size(750, 630);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.pnlCenterRight.ResumeLayout(false);
			this.pnlCenterRight.PerformLayout();
			this.pnlLeft.ResumeLayout(false);
			this.pnlLeft.PerformLayout();
			this.pnlCenterLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeRibbonLayoutView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeAvailableItemView)).EndInit();
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbBottom)).EndInit();
			this.pnlBottomLeft.ResumeLayout(false);
			this.pnlBottomLeft.PerformLayout();
			this.pnlBottomRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}

	#endregion // QATCustomizationControl Class	
}
