namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;

    #region Enumerations

    /// <summary>
    /// The kinds of items the customization control's views list.
    /// </summary>
    public enum AvailableItemsType
    {
        /// <summary>The tools marked as popular commands.</summary>
        PopularCommands,
        /// <summary>Every tool of the manager.</summary>
        AllCommands,
        /// <summary>The tools of the application menu.</summary>
        ApplicationMenuCommands,
        /// <summary>The main and contextual tabs.</summary>
        AllTabs,
        /// <summary>The tabs outside a contextual tab group.</summary>
        MainTabs,
        /// <summary>The tabs of the contextual tab groups.</summary>
        ToolTabs,
        /// <summary>The tabs and groups that are not stock items.</summary>
        CustomTabsAndGroups,
        /// <summary>The tools of the quick access toolbar.</summary>
        QAT,
    }

    /// <summary>
    /// Which modifications of stock items (the items the application defined) are allowed.
    /// </summary>
    [Flags]
    public enum StockItemModificationOption
    {
        /// <summary>No modification beyond the defaults.</summary>
        None = 0,
        /// <summary>Stock tools may be moved.</summary>
        AllowToolReposition = 1,
        /// <summary>Stock tabs may be moved.</summary>
        AllowTabReposition = 2,
        /// <summary>Stock groups may be moved.</summary>
        AllowGroupReposition = 4,
        /// <summary>New groups may be added to stock tabs.</summary>
        AllowTabAddGroups = 8,
    }

    /// <summary>
    /// Show and Hide are both reached through the single ShowHide button.
    /// </summary>
    internal enum RibbonItemAction
    {
        Modify,
        Remove,
        Show,
        Hide,
        NewGroup,
    }

    internal enum ActiveRibbonActionButton
    {
        None,
        Remove,
        Modify,
        ShowHide,
        NewGroup,
    }

    internal enum RibbonItemTreeNodeType
    {
        ToolNode,
        RibbonTabNode,
        RibbonGroupNode,
        ContextualNode,
        NewGroupNode,
    }

    internal enum Direction
    {
        Up,
        Down,
    }

    #endregion //Enumerations

    #region RibbonItemNodePositionInfo

    /// <summary>
    /// A place in a nodes collection where a ribbon item node is put.
    /// </summary>
    internal class RibbonItemNodePositionInfo
    {
        private TreeNodesCollection newParentNodesCollection;
        private int newPositionIndex;

        internal RibbonItemNodePositionInfo(TreeNodesCollection newParentNodesCollection, int newPositionIndex)
        {
            this.newParentNodesCollection = newParentNodesCollection;
            this.newPositionIndex = newPositionIndex;
        }

        internal TreeNodesCollection NewParentNodesCollection
        {
            get { return this.newParentNodesCollection; }
        }

        internal UltraTreeNode NewParentNode
        {
            get { return this.newParentNodesCollection.ParentNode; }
        }

        /// <summary>
        /// Settable so the index can be adjusted after the position is worked out.
        /// </summary>
        internal int NewPositionIndex
        {
            get { return this.newPositionIndex; }
            set { this.newPositionIndex = value; }
        }
    }

    #endregion //RibbonItemNodePositionInfo

    #region RibbonItemTreeNodeBase

    /// <summary>
    /// A node of the customization control's trees that stands for a ribbon item.
    /// </summary>
    internal abstract class RibbonItemTreeNodeBase : UltraTreeNode
    {
        private CustomizationControlBase customizationControl;
        private bool isOnLayoutView;
        private ActiveRibbonActionButton activeRibbonActionButton = ActiveRibbonActionButton.None;

        protected RibbonItemTreeNodeBase(CustomizationControlBase customizationControl, bool isOnLayoutView)
        {
            this.customizationControl = customizationControl;
            this.isOnLayoutView = isOnLayoutView;
        }

        internal abstract RibbonItemTreeNodeType RibbonItemNodeType { get; }

        internal CustomizationControlBase CustomizationControl
        {
            get { return this.customizationControl; }
        }

        internal bool IsOnLayoutView
        {
            get { return this.isOnLayoutView; }
        }

        /// <summary>
        /// Overrides return the key of the ribbon item the node stands for.
        /// </summary>
        internal virtual string ItemKey
        {
            get { return this.Key; }
        }

        internal virtual bool IsHiddenDueToMerge
        {
            get { return false; }
        }

        internal virtual bool IsStockItem
        {
            get { return false; }
        }

        internal virtual bool IsRibbonItemVisible
        {
            get { return true; }
        }

        internal string TextResolved
        {
            get { return this.Text; }
        }

        internal ActiveRibbonActionButton ActiveRibbonActionButton
        {
            get { return this.activeRibbonActionButton; }
        }

        // The action buttons a node shows on the layout view, in their order from left to right.
        internal virtual IList<ActiveRibbonActionButton> ActionButtons
        {
            get
            {
                // Show and Hide share one ShowHide button, added when Show is allowed. The base
                // never allows Show, so only overrides produce it.
                List<ActiveRibbonActionButton> buttons = new List<ActiveRibbonActionButton>();

                if (this.IsRibbonItemActionAllowed(RibbonItemAction.Show))
                    buttons.Add(ActiveRibbonActionButton.ShowHide);

                if (this.IsRibbonItemActionAllowed(RibbonItemAction.Modify))
                    buttons.Add(ActiveRibbonActionButton.Modify);

                if (this.IsRibbonItemActionAllowed(RibbonItemAction.Remove))
                    buttons.Add(ActiveRibbonActionButton.Remove);

                return buttons;
            }
        }

        /// <summary>
        /// Moves the highlight one step through ActionButtons without wrapping: Up goes to the next
        /// button, Down to the previous one, and the ends are clamped. With no active button, Up
        /// starts at the first and Down at the last. For example, with [ShowHide, Modify, Remove]
        /// and Modify active, Up gives Remove, a second Up stays on Remove, and Down gives
        /// ShowHide. With no buttons, the active button is left unchanged.
        /// </summary>
        internal void ActivateNextRibbonActionButton(Direction direction)
        {
            IList<ActiveRibbonActionButton> buttons = this.ActionButtons;

            if (buttons.Count == 0)
                return;

            int index = buttons.IndexOf(this.activeRibbonActionButton);

            if (index < 0)
                index = (direction == Direction.Up) ? 0 : buttons.Count - 1;
            else if (direction == Direction.Up)
                index = Math.Min(index + 1, buttons.Count - 1);
            else
                index = Math.Max(index - 1, 0);

            this.activeRibbonActionButton = buttons[index];

            // The tree is repainted so the newly active button is drawn.
            if (this.Control != null)
                this.Control.Invalidate();
        }

        internal void ResetActiveRibbonActionButton()
        {
            this.activeRibbonActionButton = ActiveRibbonActionButton.None;
        }

        /// <summary>
        /// Items that are not stock items are always allowed. Stock items depend on the option set
        /// on the customization control.
        /// </summary>
        internal bool IsAllowed(StockItemModificationOption option)
        {
            return !this.IsStockItem || this.customizationControl.IsAllowed(option);
        }

        /// <summary>
        /// Nothing is allowed off the layout view. There, Modify is always allowed and Remove only
        /// for items that are not stock items. Show, Hide and NewGroup are refused unless an
        /// override allows them.
        /// </summary>
        internal virtual bool IsRibbonItemActionAllowed(RibbonItemAction action)
        {
            if (!this.isOnLayoutView)
                return false;

            switch (action)
            {
                case RibbonItemAction.Modify:
                    return true;
                case RibbonItemAction.Remove:
                    return !this.IsStockItem;
            }

            return false;
        }

        internal void PerformAction(RibbonItemAction action)
        {
            // Callers may pass any action; one that is not allowed does nothing.
            if (!this.IsRibbonItemActionAllowed(action))
                return;

            switch (action)
            {
                case RibbonItemAction.Modify:
                    using (ModifyDialog dialog = new ModifyDialog(this))
                    {
                        if (dialog.ShowDialog(this.customizationControl) == DialogResult.OK)
                        {
                            this.Modify(dialog);
                            // The node's text follows the caption just applied to the ribbon item.
                            this.Text = dialog.Caption;
                        }
                    }
                    break;

                case RibbonItemAction.Remove:
                    // The ribbon item leaves its collection first, then the node leaves the tree.
                    // The node is removed even when the item had no collection to leave.
                    this.RemoveRibbonItem();
                    this.Remove();
                    break;

                case RibbonItemAction.Show:
                case RibbonItemAction.Hide:
                    // Show sets the item visible and Hide sets it hidden.
                    this.SetRibbonItemVisible(action == RibbonItemAction.Show);
                    break;

                case RibbonItemAction.NewGroup:
                    this.AddNewGroup();
                    break;
            }
        }

        internal virtual void SetContext(object context)
        {
        }

        // The image chosen in the modify dialog: its image-list key, else the image itself.
        protected static object SelectedImage(string key, System.Drawing.Image image)
        {
            // A non-empty image-list key wins over the image. With no key and no image, this
            // returns null.
            if (!string.IsNullOrEmpty(key))
                return key;

            return image;
        }

        protected virtual void Modify(ModifyDialog dialog)
        {
        }

        protected virtual void RemoveRibbonItem()
        {
        }

        protected virtual void SetRibbonItemVisible(bool visible)
        {
        }

        protected virtual void AddNewGroup()
        {
        }
    }

    #endregion //RibbonItemTreeNodeBase

    #region ToolNode

    internal class ToolNode : RibbonItemTreeNodeBase
    {
        private ToolBase tool;

        internal ToolNode(ToolBase tool, CustomizationControlBase customizationControl, bool isOnLayoutView)
            : base(customizationControl, isOnLayoutView)
        {
            this.tool = tool;
        }

        internal override RibbonItemTreeNodeType RibbonItemNodeType
        {
            get { return RibbonItemTreeNodeType.ToolNode; }
        }

        internal ToolBase Tool
        {
            get { return this.tool; }
        }

        internal override string ItemKey
        {
            get { return this.tool.Key; }
        }

        internal override bool IsStockItem
        {
            get { return this.tool.IsStockItem; }
        }

        internal override bool IsRibbonItemVisible
        {
            // Only an explicit False hides the tool; Default counts as visible.
            get { return this.tool.InstanceProps.Visible != DefaultableBoolean.False; }
        }

        internal override bool IsRibbonItemActionAllowed(RibbonItemAction action)
        {
            // Unlike the base, stock tools may also be removed on the layout view.
            if (action == RibbonItemAction.Remove && this.IsOnLayoutView)
                return true;

            if (action == RibbonItemAction.Show || action == RibbonItemAction.Hide)
                return this.IsOnLayoutView && this.tool.OwningToolbarBase == null;

            return base.IsRibbonItemActionAllowed(action);
        }

        internal override void SetContext(object context)
        {
            // Only a ToolBase rebinds the node; null or any other context keeps the current tool.
            ToolBase newTool = context as ToolBase;

            if (newTool != null)
                this.tool = newTool;
        }

        protected override void Modify(ModifyDialog dialog)
        {
            this.tool.CustomizedCaption = dialog.Caption;
            this.tool.RibbonCustomizedSmallImage = SelectedImage(dialog.SelectedSmallImageKey, dialog.SelectedSmallImage);
            this.tool.RibbonCustomizedLargeImage = SelectedImage(dialog.SelectedLargeImageKey, dialog.SelectedLargeImage);
            this.tool.RibbonCustomizedPreferredSize = dialog.RibbonItemSize;
            this.tool.RibbonCustomizedMinimumSize = dialog.MinimumSizeOnRibbon;
        }

        protected override void RemoveRibbonItem()
        {
            ToolsCollection tools = this.tool.ParentCollection;

            // A tool with no parent collection leaves the ribbon model unchanged.
            if (tools != null)
                tools.Remove(this.tool);
        }

        protected override void SetRibbonItemVisible(bool visible)
        {
            // An explicit True is written rather than Default, so the shown state does not depend
            // on the default.
            this.tool.InstanceProps.Visible = visible ? DefaultableBoolean.True : DefaultableBoolean.False;
        }
    }

    #endregion //ToolNode

    #region RibbonTabNode

    internal class RibbonTabNode : RibbonItemTreeNodeBase
    {
        private RibbonTab tab;

        internal RibbonTabNode(RibbonTab tab, CustomizationControlBase customizationControl, bool isOnLayoutView)
            : base(customizationControl, isOnLayoutView)
        {
            this.tab = tab;
        }

        internal override RibbonItemTreeNodeType RibbonItemNodeType
        {
            get { return RibbonItemTreeNodeType.RibbonTabNode; }
        }

        internal RibbonTab Tab
        {
            get { return this.tab; }
        }

        internal override string ItemKey
        {
            get { return this.tab.Key; }
        }

        internal override bool IsHiddenDueToMerge
        {
            get { return this.tab.IsHiddenByMdiMerge; }
        }

        internal override bool IsStockItem
        {
            get { return this.tab.IsStockItem; }
        }

        internal override bool IsRibbonItemVisible
        {
            get { return this.tab.Visible; }
        }

        internal override bool IsRibbonItemActionAllowed(RibbonItemAction action)
        {
            // Tabs may be shown or hidden on the layout view whether or not they are stock items.
            // Remove still follows the base rule.
            if (action == RibbonItemAction.Show || action == RibbonItemAction.Hide)
                return this.IsOnLayoutView;

            return base.IsRibbonItemActionAllowed(action);
        }

        protected override void Modify(ModifyDialog dialog)
        {
            this.tab.Caption = dialog.Caption;
            // A tab takes only the small image.
            this.tab.RibbonCustomizedImage = SelectedImage(dialog.SelectedSmallImageKey, dialog.SelectedSmallImage);
        }

        protected override void RemoveRibbonItem()
        {
            this.tab.Ribbon.Tabs.Remove(this.tab);
        }

        protected override void SetRibbonItemVisible(bool visible)
        {
            this.tab.Visible = visible;
        }
    }

    #endregion //RibbonTabNode

    #region RibbonGroupNode

    internal class RibbonGroupNode : RibbonItemTreeNodeBase
    {
        private RibbonGroup group;

        internal RibbonGroupNode(RibbonGroup group, CustomizationControlBase customizationControl, bool isOnLayoutView)
            : base(customizationControl, isOnLayoutView)
        {
            this.group = group;
        }

        internal override RibbonItemTreeNodeType RibbonItemNodeType
        {
            get { return RibbonItemTreeNodeType.RibbonGroupNode; }
        }

        internal RibbonGroup Group
        {
            get { return this.group; }
        }

        internal override string ItemKey
        {
            get { return this.group.Key; }
        }

        internal override bool IsStockItem
        {
            get { return this.group.IsStockItem; }
        }

        protected override void Modify(ModifyDialog dialog)
        {
            this.group.Caption = dialog.Caption;
            this.group.PreferredToolSize = dialog.RibbonItemSize;
            this.group.Settings.CanCollapse = dialog.CanCollapse;
            // The small image becomes the caption image and the large image becomes the collapsed
            // image.
            this.group.RibbonCustomizedCaptionImage = SelectedImage(dialog.SelectedSmallImageKey, dialog.SelectedSmallImage);
            this.group.RibbonCustomizedCollapsedImage = SelectedImage(dialog.SelectedLargeImageKey, dialog.SelectedLargeImage);
        }

        protected override void RemoveRibbonItem()
        {
            // A group on no tab leaves the ribbon model unchanged.
            if (this.group.Tab != null)
                this.group.Tab.Groups.Remove(this.group);
        }
    }

    #endregion //RibbonGroupNode

    #region ContextualNode

    /// <summary>
    /// The heading node of a contextual tab group, or of the main tabs when it has no group.
    /// </summary>
    internal class ContextualNode : RibbonItemTreeNodeBase
    {
        private ContextualTabGroup contextualTabGroup;

        internal ContextualNode(ContextualTabGroup contextualTabGroup, CustomizationControlBase customizationControl, bool isOnLayoutView)
            : base(customizationControl, isOnLayoutView)
        {
            this.contextualTabGroup = contextualTabGroup;
        }

        internal override RibbonItemTreeNodeType RibbonItemNodeType
        {
            get { return RibbonItemTreeNodeType.ContextualNode; }
        }

        internal ContextualTabGroup ContextualTabGroup
        {
            get { return this.contextualTabGroup; }
        }

        /// <summary>
        /// A null group means this node heads the main tabs.
        /// </summary>
        internal bool IsMainTabs
        {
            get { return this.contextualTabGroup == null; }
        }

        /// <summary>
        /// Heading nodes never take an action, so they show no buttons and PerformAction does
        /// nothing for them.
        /// </summary>
        internal override bool IsRibbonItemActionAllowed(RibbonItemAction action)
        {
            return false;
        }
    }

    #endregion //ContextualNode

    #region NewGroupNode

    /// <summary>
    /// The last node of a tab on the layout view; its action adds a new group to the tab.
    /// </summary>
    internal class NewGroupNode : RibbonItemTreeNodeBase
    {
        private RibbonTab tab;

        internal NewGroupNode(RibbonTab tab, CustomizationControlBase customizationControl)
            : base(customizationControl, true)
        {
            this.tab = tab;
            this.Text = Infragistics.Shared.SR.GetString("CustomizationControlBase_TreeNode_NewGroup");
        }

        internal override RibbonItemTreeNodeType RibbonItemNodeType
        {
            get { return RibbonItemTreeNodeType.NewGroupNode; }
        }

        internal override IList<ActiveRibbonActionButton> ActionButtons
        {
            // The only button is NewGroup; Show, Modify and Remove never appear.
            get { return new ActiveRibbonActionButton[] { ActiveRibbonActionButton.NewGroup }; }
        }

        internal override bool IsRibbonItemActionAllowed(RibbonItemAction action)
        {
            // The layout-view check is not needed here, because this node is always on the layout
            // view.
            return action == RibbonItemAction.NewGroup;
        }

        protected override void AddNewGroup()
        {
            string caption = Infragistics.Shared.SR.GetString("CustomizationControlBase_NewGroup_Caption");
            // A new GUID as the key keeps the new group's key from clashing with an existing
            // group.
            RibbonGroup group = new RibbonGroup(Guid.NewGuid().ToString());
            group.Caption = caption;
            // Inserting at Count appends the group after every existing group of the tab.
            this.tab.Groups.Insert(this.tab.Groups.Count, group);

            RibbonGroupNode groupNode = this.CustomizationControl.CreateGroupNode(group, true);
            // The group node takes this node's index and pushes it down, so the new group appears
            // last among the groups and this node stays the tab's last node.
            this.ParentNodesCollection.Insert(this.Index, groupNode);
            // The new group is selected so the user can act on it at once.
            groupNode.Selected = true;
        }
    }

    #endregion //NewGroupNode
}
