/*
 * A drop-down user control that lets the user pick which members of one OLAP hierarchy stay
 * filtered in for a pivot grid drop-area item. Initialize stores the grid, data source and item,
 * hooks the data source's completion events and, once a window handle exists, starts an
 * asynchronous member fetch. Its completion builds a checkbox tree and marks the members the data
 * source already filters in. OK replaces the hierarchy's filter members with the checked nodes and
 * starts an asynchronous update whose completion closes the drop-down; Cancel closes at once. The
 * inProgress field allows one pending call at a time, and a timer animates a busy indicator over
 * the tree while members load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Olap.Core.Data;
using Infragistics.Shared;
using Infragistics.Win.UltraWinPivotGrid.Internal;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinPivotGrid.FilterSelector
{
    [ToolboxItem(false)]
    internal class FilterSelector : UserControl
    {
        #region Constants
        /// <summary>
        /// Tick interval of the busy-indicator animation; each tick advances the indicator one
        /// frame and repaints the tree.
        /// </summary>
        private const int UPDATE_TIMER_INTERVAL = 100; // ms
        private const int PADDING = 3;
        /// <summary>
        /// PositionChildElements derives both button rectangles from these sizes, placing the
        /// buttons side by side at the panel's bottom-right corner.
        /// </summary>
        private const int BUTTON_WIDTH = 75;
        private const int BUTTON_HEIGHT = 25;
        private const int BUTTON_SPACING = 5;

        /// <summary>
        /// Height kept free below the tree for the buttons; Initialize and OnResize subtract it
        /// from the tree's height.
        /// </summary>
        internal const int BUTTON_AREA_HEIGHT = 35;
        #endregion //Constants

        #region Member Variables

        // Owning pivot grid
        private UltraPivotGrid pivotGrid;

        /// <summary>
        /// The data source and item are set by Initialize and cleared by Dereference; most methods
        /// use them without null checks, so they assume an initialized session.
        /// </summary>
        private Infragistics.Olap.OlapDataSource dataSource;
        private PivotGridDropAreaFilterableItem currentItem;

        /// <summary>
        /// Created lazily in PositionChildElements and created again whenever the panel element
        /// that owned the previous ones has been disposed.
        /// </summary>
        private FilterSelectorButtonUIElement okButton;
        private FilterSelectorButtonUIElement cancelButton;

        /// <summary>
        /// Names the pending asynchronous data-source call. StartAsyncMethod throws unless it is
        /// None, and EndAsyncMethod ignores completions that don't match it.
        /// </summary>
        private AsyncMethod inProgress;
        /// <summary>
        /// Created on the first busy period and reused after that; its parent is the tree's UI
        /// element from that first creation.
        /// </summary>
        private BusyIndicatorUIElement busyIndicator;
        /// <summary>
        /// Non-null only while the busy animation runs; KillTimer stops it, disposes it and sets it
        /// back to null.
        /// </summary>
        private Timer updateTimer;
        /// <summary>
        /// True from a successful Initialize until CloseDropDown or Dereference.
        /// </summary>
        private bool isOpen;

        private IContainer components;
        private UltraTree tree;
        private SimplePanel panel;

        #endregion Member Variables

        #region Constructors
        /// <summary>
        /// Builds the panel and tree, then styles the tree; the tree stays disabled until the first
        /// member fetch completes.
        /// </summary>
        public FilterSelector()
        {
            this.InitializeComponent();

            this.InitializeUI();
        }

        #endregion // Constructors

        #region CurrentItem
        internal PivotGridDropAreaFilterableItem CurrentItem
        {
            get
            {
                return this.currentItem;
            }
        } 
        #endregion //CurrentItem

        #region DialogResult

        /// <summary>
        /// Initialize resets this to Cancel, so a drop-down closed without a button click reads as
        /// cancelled; OnButtonClick stores the clicked result.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal DialogResult DialogResult
        {
            get;
            set;
        }

        #endregion //DialogResult

        #region IsOpen

        internal bool IsOpen
        {
            get { return this.isOpen; }
        }
        #endregion //IsOpen

        #region CheckedRootNodeCount
        /// <summary>
        /// Counts root nodes that are Checked or Indeterminate and returns 0 when the tree is
        /// missing or empty; it drives the OK button's enabled state and the Enter key.
        /// </summary>
        private int CheckedRootNodeCount
        {
            get
            {
                TreeNodesCollection rootNodes = (this.tree != null) ? this.tree.Nodes : null;

                if (rootNodes == null || rootNodes.Count == 0)
                    return 0;

                int count = 0;
                foreach (UltraTreeNode rootNode in rootNodes)
                {
                    // Indeterminate counts as well, so a root with only some of its children
                    // checked still enables OK.
                    if (rootNode.CheckedState != CheckState.Unchecked)
                        ++count;
                }

                return count;
            }
        }
        #endregion //CheckedRootNodeCount

        #region Method Overrides

        #region PositionChildElements

        /// <summary>
        /// Layout callback the panel calls for its UI element. With bounds right 300 and bottom
        /// 200: buttonX = 300 - 3 - 155 = 142 and buttonY = 200 - 25 - 3 = 172, so OK spans 142 to
        /// 217 and Cancel starts at 222.
        /// </summary>
        private void PositionChildElements(UIElement element, UltraPivotGrid pivotGrid, Rectangle bounds, UIElementsCollection recycled)
        {
            // A new panel element (the panel disposes the one it replaces) gets buttons of its own.
            if (this.okButton == null || this.okButton.Disposed)
            {
                this.okButton = new FilterSelectorButtonUIElement(element, DialogResult.OK);
                // OK starts disabled; OnTreeAfterCheck enables it once any root is checked, and
                // EndAsyncMethod disables it again after the tree is refilled.
                this.okButton.Enabled = false;
            }

            if (this.cancelButton == null || this.cancelButton.Disposed)
                this.cancelButton = new FilterSelectorButtonUIElement(element, DialogResult.Cancel);

            // The two buttons plus the gap between them end PADDING pixels in from the right edge.
            int buttonX = bounds.Right - PADDING - ((BUTTON_WIDTH * 2) + BUTTON_SPACING);
            int buttonY = bounds.Bottom - BUTTON_HEIGHT - PADDING;

            Rectangle buttonRect = new Rectangle(buttonX, buttonY, BUTTON_WIDTH, BUTTON_HEIGHT);

            // The buttons are created once per panel element and reused, but they are re-added to
            // the element on every layout pass.
            this.okButton.Rect = buttonRect;
            element.ChildElements.Add(this.okButton);

            buttonRect.X += BUTTON_WIDTH + BUTTON_SPACING;

            this.cancelButton.Rect = buttonRect;
            element.ChildElements.Add(this.cancelButton);
        }
        #endregion //PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Appearance callback for the panel; it resolves the grid's filter-selector appearance and
        /// leaves the passed data unchanged while no grid is set.
        /// </summary>
        private void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, UIStates state = UIStates.Normal)
        {
            if (null == this.pivotGrid)
                return;

            this.pivotGrid.AppearanceManager.ResolveFilterSelectorAppearance(ref appearance, ref flags);
        }
        #endregion //InitAppearance

        #region Initialize

        /// <summary>
        /// Prepares one drop-down session and reports whether it can open. It returns false,
        /// without hooking events, when the data source or item is null, the source isn't
        /// initialized or the source has an async operation pending. The panel gets the grid and
        /// its callbacks in every case.
        /// </summary>
        public bool Initialize(UltraPivotGrid pivotGrid, Olap.OlapDataSource dataSource, PivotGridDropAreaFilterableItem currentItem, Size preferredSize)
        {
            // Cleared first so a pending state left from an earlier session can't make
            // StartAsyncMethod throw.
            this.inProgress = AsyncMethod.None;

            this.pivotGrid = pivotGrid;

            PanelUIElement.PositionElementsDelegate positionElementsDel = this.PositionChildElements;
            PanelUIElement.InitAppearanceDelegate initAppearanceDel = this.InitAppearance;
            this.panel.Initialize(this.pivotGrid, positionElementsDel, initAppearanceDel);

            this.dataSource = dataSource;
            this.currentItem = currentItem;

            if (this.dataSource == null || this.currentItem == null || !this.dataSource.IsInitialized)
                return false;

            if (this.dataSource.IsAsyncOperationPending)
                return false;

            // Unhooking first keeps a repeated Initialize on the same source from attaching the
            // handlers twice.
            this.HookDataSourceEvents(dataSource, false);
            this.HookDataSourceEvents(dataSource, true);

            this.Size = this.panel.Size = preferredSize;

            // The tree keeps PADDING on both sides and at the top, and leaves the button area free
            // at the bottom.
            this.tree.Size = new Size(preferredSize.Width - 2 * PADDING, preferredSize.Height - PADDING - BUTTON_AREA_HEIGHT);
            // Only a foreground color that was explicitly set on the grid is copied to the tree.
            if (this.pivotGrid.ShouldSerializeFilterSelectorAppearance())
            {
                if (!this.pivotGrid.FilterSelectorAppearance.ForeColor.IsEmpty)
                    this.tree.Appearance.ForeColor = this.pivotGrid.FilterSelectorAppearance.ForeColor;
            }

            this.tree.Nodes.Clear();

            // Without a handle the fetch is deferred; OnHandleCreated starts it later from the
            // stored item's key.
            if (this.IsHandleCreated && this.inProgress == AsyncMethod.None)
            {
                string axisKey = this.currentItem.Key;

                this.StartAsyncMethod(AsyncMethod.GetMembers, new object[] { axisKey });
            }

            this.isOpen = true;
            this.DialogResult = DialogResult.Cancel;
            return true;
        }
        #endregion Initialize

        #region Dereference

        /// <summary>
        /// Ends a session: unhooks the data-source completion events and the tree's AfterCheck
        /// handler and clears the session state. PopulateTree hooks AfterCheck again on the next
        /// fill.
        /// </summary>
        public void Dereference()
        {
            this.HookDataSourceEvents(this.dataSource, false);

            if (this.tree != null)
                this.tree.AfterCheck -= new AfterNodeChangedEventHandler(this.OnTreeAfterCheck);

            this.dataSource = null;
            this.currentItem = null;
            this.isOpen = false;
            this.inProgress = AsyncMethod.None;
        }
        #endregion //Dereference

        #region Dispose

        /// <summary>
        /// Besides disposing components, unhooks the data-source events and stops the busy timer so
        /// no completion or tick reaches a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if (this.components != null)
                    this.components.Dispose();

                this.HookDataSourceEvents(this.dataSource, false);
                this.KillTimer();
            }

            base.Dispose(disposing);
        }
        #endregion //Dispose

        #region KillTimer

        private void KillTimer()
        {
            if (this.updateTimer != null)
            {
                this.updateTimer.Stop();
                this.updateTimer.Dispose();
                this.updateTimer = null;
            }
        }
        #endregion //KillTimer

        #region OnHandleCreated

        /// <summary>
        /// Starts the deferred member fetch once the handle exists; it is skipped when no item is
        /// set or its key is empty. StartAsyncMethod throws if a call is already pending.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            string axisKey = (this.currentItem != null) ? this.currentItem.Key : null;
            if (!string.IsNullOrEmpty(axisKey))
                this.StartAsyncMethod(AsyncMethod.GetMembers, new object[] { axisKey });
        }
        #endregion //OnHandleCreated

        #region OnResize

        /// <summary>
        /// Marks the panel layout dirty so the buttons move to the new bottom-right corner, then
        /// refits the tree. For a 200 by 160 control the tree sits at (3,3) with size 192 by 118.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if ( this.panel != null )
                this.panel.DirtyView( true, true );

            if (this.tree != null)
            {
				this.tree.Bounds = new Rectangle( PADDING, PADDING, Width - (( PADDING * 2 ) + 2), Height - (( PADDING * 2 ) + BUTTON_AREA_HEIGHT + 1));
            }

            this.Invalidate(true);
        }
        #endregion //OnResize

        #endregion Method Overrides

        #region Methods

        #region InitializeUI

        /// <summary>
        /// Single selection with synchronized checkbox nodes, so parent and child check states
        /// follow each other; this is how roots become Indeterminate, which CheckedRootNodeCount
        /// and ApplyChanges read.
        /// </summary>
        private void InitializeUI()
        {
            this.tree.Override.SelectionType = SelectType.Single;
            this.tree.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
            this.tree.Override.NodeStyle = NodeStyle.SynchronizedCheckBox;
            this.tree.Enabled = false;
        }
        #endregion //InitializeUI

        #region EnterBusyState

        /// <summary>
        /// Shows the busy indicator centred in the tree's client area; it does nothing when the
        /// grid's ShowBusyIndicator is off. With a client rect at (2,2) of 190 by 110 and an ideal
        /// size of 32 by 32, the indicator lands at (81,41).
        /// </summary>
        private void EnterBusyState()
        {
            if (this.pivotGrid == null || !this.pivotGrid.ShowBusyIndicator)
                return;

            UIElement treeElement = this.tree != null ? this.tree.UIElement : null;

            if( null == this.tree )
                return;

            if (this.busyIndicator == null)
                this.busyIndicator = new BusyIndicatorUIElement(treeElement, this.pivotGrid);

            Rectangle controlClientRect = treeElement.RectInsideBorders;

            Size busyIndicatorSz = BusyIndicatorUIElement.IdealSize;
            Rectangle busyIndicatorRect = new Rectangle(
                controlClientRect.X + controlClientRect.Width / 2 - busyIndicatorSz.Width / 2,
                controlClientRect.Y + controlClientRect.Height / 2 - busyIndicatorSz.Height / 2,
                busyIndicatorSz.Width, busyIndicatorSz.Height);

            this.busyIndicator.Rect = busyIndicatorRect;

            // Instead of tree view's UI element, use the tree view control itself because
            // it gets modified by the control creation filter.
            //
            ((UltraControlBase)this.tree).CreationFilter = new BusyIndicatorCreationFilter(this.busyIndicator);

            // The timer is created only when none is running, so repeated calls during one busy
            // period don't start extra timers.
            if (this.updateTimer == null)
            {
                this.busyIndicator.Advance(true);
                this.updateTimer = new Timer();
                this.updateTimer.Interval = UPDATE_TIMER_INTERVAL;
                this.updateTimer.Tick += new EventHandler(this.OnUpdateTimerTick);
                this.updateTimer.Start();
            }

            this.panel.DirtyView(true, true);
        }
        #endregion //EnterBusyState

        #region ExitBusyState

        /// <summary>
        /// Stops the animation and removes the creation filter, so the next element rebuild leaves
        /// the indicator out; the indicator object is kept for reuse.
        /// </summary>
        private void ExitBusyState()
        {
            this.KillTimer();

            // Instead of tree view's UI element, use the tree view control itself because
            // it gets modified by the control creation filter.
            //
            ((UltraControlBase)this.tree).CreationFilter = null;

            this.panel.DirtyView(true, true);
        }
        #endregion //ExitBusyState
        #region OnUpdateTimerTick

        /// <summary>
        /// Each tick advances the indicator one frame, invalidates it and forces the tree to
        /// repaint immediately.
        /// </summary>
        private void OnUpdateTimerTick(object sender, EventArgs e)
        {
            if (this.busyIndicator == null)
                return;

            this.busyIndicator.Advance(false);
            this.busyIndicator.Invalidate(false);
            ((UltraControlBase)this.tree).Update();
        }
        #endregion //OnUpdateTimerTick

        #region StartAsyncMethod

        /// <summary>
        /// Marks the method as pending, shows the app-starting cursor and disables the tree, then
        /// dispatches the call. GetMembers expects the hierarchy key in args[0]; Update takes no
        /// arguments.
        /// </summary>
        private void StartAsyncMethod(AsyncMethod method, object[] args = null)
        {
            // Only one call may be pending; starting a second before the first completes throws.
            if (this.inProgress != AsyncMethod.None)
                throw new Exception(string.Format("StartAsyncMethod({0}) called when {1} still in progress.", method, this.inProgress));

            this.inProgress = method;
            this.Cursor = Cursors.AppStarting;
            this.tree.Enabled = false;

            switch (method)
            {
                case AsyncMethod.GetMembers:
                    this.EnterBusyState();
                    string axisKey = args[0] as string;
                    this.dataSource.GetHierarchyMembersAsync(axisKey, this);
                    break;

                case AsyncMethod.Update:
                    this.panel.DirtyView(true, true);
                    this.dataSource.UpdateAsync(this);
                    break;
            }
        }
        #endregion //StartAsyncMethod

        #region EndAsyncMethod

        /// <summary>
        /// Handles completion of a call started by StartAsyncMethod. A completion that doesn't
        /// match the pending call, for instance after CloseDropDown has reset it, is ignored.
        /// </summary>
        private void EndAsyncMethod(AsyncMethod method, object[] args = null)
        {
            if (this.inProgress != method)
                return;

            this.inProgress = AsyncMethod.None;
            this.Cursor = Cursors.Default;

            switch (method)
            {
                case AsyncMethod.GetMembers:
                    string axisKey = this.currentItem.Key;

                    IEnumerable<string> names = this.dataSource.GetFilterMemberNames(axisKey);
                    // Members the data source currently filters in; an empty set means no filter,
                    // which PopulateTree shows as every root checked.
                    HashSet<string> filteredIn = new HashSet<string>(names);

                    // args[0] carries the members from the completion event arguments.
                    IEnumerable<Member> members = args[0] as IEnumerable<Member>;
                    List<Member> membersDepthFirst = new List<Member>(members);

                    this.PopulateTree(membersDepthFirst, this.tree, filteredIn);

                    this.tree.Enabled = true;
                    if (this.okButton != null)
                        this.okButton.Enabled = false;

                    // Activating the form and selecting the tree give the tree keyboard focus, so
                    // Enter and Escape reach OnTreeKeyDown.
                    Form form = UltraPivotGrid.FindForm(this);
                    if (form != null)
                        form.Activate();

                    this.tree.Select();

                    this.ExitBusyState();
                    break;

                case AsyncMethod.Update:
                    // The update triggered by OK has finished, so the drop-down closes.
                    this.CloseDropDown();
                    break;
            }
        }
        #endregion //EndAsyncMethod

        #region HookDataSourceEvents

        /// <summary>
        /// Adds or removes both completion handlers. Removal works with fresh delegate instances
        /// because delegates compare by target and method; a null source is ignored.
        /// </summary>
        private void HookDataSourceEvents(Infragistics.Olap.OlapDataSource dataSource, bool hook)
        {
            if (dataSource == null)
                return;

            Infragistics.Olap.UpdateAsyncCompletedHandler onUpdateCompleted = new Infragistics.Olap.UpdateAsyncCompletedHandler(this.OnUpdateAsyncCompleted);
            Infragistics.Olap.GetHierarchyMembersAsyncCompletedHandler onGetHierarchyMembersCompleted = new Infragistics.Olap.GetHierarchyMembersAsyncCompletedHandler(this.OnGetHierarchyMembersAsyncCompleted);

            if (hook)
            {
                dataSource.GetHierarchyMembersAsyncCompleted += onGetHierarchyMembersCompleted;
                dataSource.UpdateAsyncCompleted += onUpdateCompleted;
            }
            else
            {
                dataSource.GetHierarchyMembersAsyncCompleted -= onGetHierarchyMembersCompleted;
                dataSource.UpdateAsyncCompleted -= onUpdateCompleted;
            }
        }
        #endregion //HookDataSourceEvents

        #region OnUpdateAsyncCompleted

        void OnUpdateAsyncCompleted(object sender, Infragistics.Olap.UpdateAsyncCompletedEventArgs e)
        {
            this.EndAsyncMethod(AsyncMethod.Update);
        }
        #endregion //OnUpdateAsyncCompleted

        #region OnGetHierarchyMembersAsyncCompleted

        void OnGetHierarchyMembersAsyncCompleted(object sender, Infragistics.Olap.GetHierarchyMembersAsyncCompletedEventArgs e)
        {
            this.EndAsyncMethod(AsyncMethod.GetMembers, new object[] { e.Members });
        }
        #endregion //OnGetHierarchyMembersAsyncCompleted

        #region OnButtonClick

        /// <summary>
        /// Called by the panel's buttons. OK on an empty tree does nothing and leaves the drop-down
        /// open; otherwise OK applies the changes, and closing waits for the update to complete.
        /// </summary>
        internal void OnButtonClick(DialogResult dialogResult)
        {
            this.DialogResult = dialogResult;

            if (dialogResult == DialogResult.OK && this.tree.Nodes.Count > 0)
            {
                this.ApplyChanges(this.tree.Nodes);
            }
            else if (dialogResult == DialogResult.Cancel)
            {
                this.CloseDropDown();
            }
        }
        #endregion //OnButtonClick

        #region CloseDropDown

        /// <summary>
        /// Stops the timer, clears the session state, cancels any pending update on the data source
        /// and then asks DropDownManager to close the grid's drop-down.
        /// </summary>
        private void CloseDropDown()
        {
            this.KillTimer();
            this.isOpen = false;
            this.inProgress = AsyncMethod.None;
            this.dataSource.CancelUpdate();

            DropDownManager.CloseDropDown(this.pivotGrid);
        }
        #endregion //CloseDropDown

        #region ApplyChanges

        /// <summary>
        /// Clears every filter member of the item's hierarchy, re-adds members from the checked
        /// nodes and then starts one asynchronous Update. When every root is fully Checked the
        /// filter is left empty, which means no filtering.
        /// </summary>
        private void ApplyChanges(Infragistics.Win.UltraWinTree.TreeNodesCollection rootNodes)
        {
            Hierarchy hierarchy = this.currentItem.OlapElement as Hierarchy;
            this.dataSource.RemoveAllFilterMembersAsync(hierarchy, false);

            int checkedNodeCount = 0;
            foreach (UltraTreeNode rootNode in rootNodes)
            {
                // Only fully Checked roots count here, so one Indeterminate root sends the code
                // through the per-root pass.
                if (rootNode.CheckedState == CheckState.Checked)
                    ++checkedNodeCount;
            }

            // If all root nodes are checked, then don't even bother looping through them,
            // just do a RemoveAllFilterMembers and Update.
            if (checkedNodeCount == rootNodes.Count)
            {
                this.StartAsyncMethod(AsyncMethod.Update);
                return;
            }

            foreach (UltraTreeNode rootNode in rootNodes)
            {
                this.ApplyChanges(rootNode, hierarchy);
            }

            this.StartAsyncMethod(AsyncMethod.Update);
        }
        #endregion //ApplyChanges

        #region ApplyChanges (UltraTreeNode, Hierarchy)

        /// <summary>
        /// Adds filter members for one root. With several roots, a fully checked root is added by
        /// its own name. Checked descendants are collected from this root's children when it is an
        /// all member, otherwise from all roots. They are added unless the root is an all member
        /// that is fully checked. Example: an all-member root that is Indeterminate, with child A
        /// checked and B unchecked, adds A.
        /// </summary>
        private void ApplyChanges(UltraTreeNode root, Hierarchy hierarchy)
        {
            Member m = root != null ? root.Tag as Member : null;
            bool hasAllMember = HasAllMember(m);

            if (this.tree.Nodes.Count > 1 && root.CheckedState == CheckState.Checked)
            {
                Member member = root.Tag as Member;
                string memberUniqueName = (member != null) ? member.UniqueName : null;
                if (memberUniqueName != null)
                    this.dataSource.AddFilterMemberAsync(hierarchy.UniqueName, memberUniqueName, false);
            }

            List<string> filteredInMembers = new List<string>();
            this.GetFilteredInMembers(hasAllMember ? root.Nodes : this.tree.Nodes, filteredInMembers);
            if (filteredInMembers.Count > 0)
            {
                if (!hasAllMember || root.CheckedState == CheckState.Indeterminate)
                {
                    foreach (string filteredInMember in filteredInMembers)
                        this.dataSource.AddFilterMemberAsync(hierarchy.UniqueName, filteredInMember, false);
                }
            }
        }
        /// <summary>
        /// Depth-first collection: a Checked node adds its unique name and its subtree is not
        /// visited, an Indeterminate node with children is descended into, and an Unchecked node is
        /// skipped. Each node's Tag must hold a Member.
        /// </summary>
        private void GetFilteredInMembers(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes, List<string> members)
        {
            foreach (UltraTreeNode node in nodes)
            {
                Member m = node.Tag as Member;

                if (node.CheckedState == CheckState.Checked)
                    members.Add(m.UniqueName);
                else if (node.CheckedState == CheckState.Indeterminate && node.HasNodes)
                    this.GetFilteredInMembers(node.Nodes, members);
            }
        }
        #endregion //ApplyChanges (UltraTreeNode, Hierarchy)

        #region PopulateTree

        /// <summary>
        /// Builds the tree in passes: the first lists members that report children in a table keyed
        /// by unique name and records parentless members as roots; the second appends each child to
        /// its parent's list; then root nodes are created and the recursive overload adds
        /// descendants and gathers nodes to check; last, check states are set.
        /// </summary>
        private void PopulateTree(IEnumerable<Member> members, UltraTree tree, HashSet<string> filteredIn)
        {
            tree.Nodes.Clear();

            Dictionary<string, List<Member>> parentToChildrenTable = new Dictionary<string, List<Member>>();
            Dictionary<string, List<Member>> rootMembers = new Dictionary<string, List<Member>>();

            foreach (Member m in members)
            {
                if (m.ChildrenCardinality > 0)
                {
                    // Dictionary.Add throws when two members with children share a unique name.
                    parentToChildrenTable.Add(m.UniqueName, new List<Member>( m.ChildrenCardinality ));
                }

                if (string.IsNullOrEmpty(m.ParentUniqueName))
                {
                    List<Member> children = null;
                    // Roots are keyed by unique name, so a repeated root collapses into one entry
                    // and gets one node.
                    if (!rootMembers.TryGetValue(m.UniqueName, out children))
                    {
                        children = new List<Member>();
                        rootMembers.Add(m.UniqueName, children);
                    }

                    children.Add(m);
                }
            }

            foreach (Member m in members)
            {
                if (string.IsNullOrEmpty(m.ParentUniqueName))
                    continue;

                List<Member> children = null;
                // A child whose parent is not in the table, because the parent is absent or
                // reports no children, gets no node.
                if (parentToChildrenTable.TryGetValue(m.ParentUniqueName, out children))
                    children.Add(m);
            }

            foreach (KeyValuePair<string, List<Member>> kv in rootMembers)
            {
                Member member = null;
                // Only roots the data source can resolve get a node, and the node's Tag holds that
                // resolved Member.
                if ( this.dataSource.TryGetMember( kv.Key, out member ) )
                {
                    UltraTreeNode node = tree.Nodes.Add(null, member.Caption);
                    node.Tag = member;
                }
            }

            List<UltraTreeNode> nodesToCheck = new List<UltraTreeNode>();
            this.PopulateTree(tree.Nodes, parentToChildrenTable, filteredIn, nodesToCheck);

            if ( tree.Nodes.Count > 0 )
            {
                // Flat hierarchy: each root is checked when there is no filter or the root's name
                // is in the filter.
                if (parentToChildrenTable.Count == 0)
                {
                    foreach (UltraTreeNode node in tree.Nodes)
                    {
                        Member member = node.Tag as Member;
                        node.CheckedState = (filteredIn.Count == 0 || filteredIn.Contains(member.UniqueName)) ? CheckState.Checked : CheckState.Unchecked;
                    }
                }
                else
				{
					foreach ( UltraTreeNode node in tree.Nodes )
					{
						node.Expanded = true;

						// An empty filter means nothing is filtered out, so the root is checked.
						if (filteredIn.Count == 0)
						{
							node.CheckedState = CheckState.Checked;
						}
						else if (nodesToCheck.Count > 0)
						{
							bool nodeIndeterminate=false;

							// Every collected node is checked; if any of them lies under this
							// root, the root's state is left to follow its descendants rather than
							// being set directly.
							foreach (UltraTreeNode nodeToCheck in nodesToCheck)
							{
								nodeToCheck.CheckedState = CheckState.Checked;
								if (node.IsAncestorOf(nodeToCheck))
								{
									nodeIndeterminate=true;
								}
							}

							// A root with no collected descendants is checked only when its own
							// unique name is in the filter.
							if ( !nodeIndeterminate)
							{
								Member member = node.Tag as Member;
								if (member != null && filteredIn.Contains(member.UniqueName))
									node.CheckedState = CheckState.Checked;
							}
						}
					}
				}
            }

            tree.Update();


			// Removing before adding keeps repeated fills from stacking the AfterCheck and KeyDown
			// handlers.
			AfterNodeChangedEventHandler onAfterCheck = new AfterNodeChangedEventHandler(this.OnTreeAfterCheck);
			
            this.tree.AfterCheck -= onAfterCheck;
            this.tree.AfterCheck += onAfterCheck;

			KeyEventHandler onKeyDown = new KeyEventHandler(this.OnTreeKeyDown);
			
			this.tree.KeyDown -= onKeyDown;
            this.tree.KeyDown += onKeyDown;
        }
        #endregion //PopulateTree

        #region OnTreeKeyDown

        /// <summary>
        /// Keys are ignored while the grid's UI is locked. Enter acts like OK, but only when some
        /// root is checked; Escape is passed on to the grid's own key-down handling.
        /// </summary>
        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (!this.pivotGrid.IsUILocked)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        if (this.CheckedRootNodeCount > 0)
                            this.OnButtonClick(DialogResult.OK);
                        break;
                    case Keys.Escape:
                        // This is like the drop down button. ESC in the edit area doesn't close the
                        // drop drown, rather if there is anything in the edit area, it clears it, 
                        // otherwise it'll close the drop down.
                        // 
                        this.pivotGrid.RaiseKeyDown(e);

                        break;
                }
            }
        }
        #endregion //OnTreeKeyDown

        #region OnTreeAfterCheck

        /// <summary>
        /// Keeps OK enabled only while at least one root is Checked or Indeterminate, then marks
        /// the button's child elements dirty so the change is redrawn.
        /// </summary>
        private void OnTreeAfterCheck(object sender, NodeEventArgs e)
        {
            UltraTree tree = sender as UltraTree;

            UltraTreeNode rootNode = tree != null && tree.Nodes.Count > 0 ? tree.Nodes[0] : null;

            if (this.okButton != null)
                this.okButton.Enabled = this.CheckedRootNodeCount > 0;

            this.okButton.DirtyChildElements(true);
        }
        #endregion //OnTreeAfterCheck

        #region HasAllMember

        /// <summary>
        /// A member counts as an all member when its type is All or it reports children; null gives
        /// false. ApplyChanges uses this to decide which nodes supply filter members.
        /// </summary>
        private static bool HasAllMember(Member allMember)
        {
            return allMember != null &&
                (allMember.MemberType == MemberType.All || allMember.ChildrenCardinality > 0);
        }
        #endregion //HasAllMember

        #region PopulateTree (TreeNodesCollection, Dictionary)

        /// <summary>
        /// For each node with a Member tag and a non-empty caption: records the node when it is
        /// filtered in, adds child nodes from the table, and records a new child when it is
        /// filtered in and its parent wasn't. It then recurses, so the children added here get
        /// their own children. Nodes with an empty caption get no children.
        /// </summary>
        private void PopulateTree(TreeNodesCollection nodes, Dictionary<string, List<Member>> table, HashSet<string> filteredIn, List<UltraTreeNode> nodesToCheck)
        {
            foreach (UltraTreeNode objectNode in nodes)
            {
                Member member = objectNode.Tag as Member;
                if (member == null)
                    continue;

                if (!string.IsNullOrEmpty(member.Caption))
                {
                    string uniqueName = member.UniqueName;
                    bool nodeChecked = false;
                    if (filteredIn.Contains(uniqueName))
                    {
                        nodesToCheck.Add(objectNode);
                        nodeChecked = true;
                    }

                    List<Member> children = null;
                    if (table.TryGetValue(uniqueName, out children))
                    {
                        List<UltraTreeNode> newNodes = new List<UltraTreeNode>();

                        foreach (Member m in children)
                        {
                            UltraTreeNode node = new UltraTreeNode(null, m.Caption);
                            node.Tag = m;

                            if (!nodeChecked && filteredIn.Contains(m.UniqueName))
                                nodesToCheck.Add(node);

                            newNodes.Add(node);
                        }

                        // Children are collected first and added with a single AddRange call.
                        objectNode.Nodes.AddRange(newNodes.ToArray());
                    }

                    if (objectNode.HasNodes)
                        this.PopulateTree(objectNode.Nodes, table, filteredIn, nodesToCheck);
                }
            }
        }
        #endregion //PopulateTree

        #region InitializeComponent

        /// <summary>
        /// Designer-style setup: the panel fills the control, and the tree sits inside the panel,
        /// anchored on all four sides so it resizes with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.Size = PivotGridDropAreaFilterableItem.DROP_DOWN_SIZE;
            this.panel = new SimplePanel();
            this.panel.Size = PivotGridDropAreaFilterableItem.DROP_DOWN_SIZE;
            this.panel.Dock = DockStyle.Fill;
            this.Controls.Add(this.panel);
            this.tree = new UltraTree();
            ((ISupportInitialize)this.tree).BeginInit();
            this.SuspendLayout();
            this.tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tree.Location = new Point(3, 3);
            this.tree.Name = "treeView1";
            this.tree.Size = new Size(194, 135);
            this.tree.TabIndex = 0;
            this.panel.Controls.Add(this.tree);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.None;
            this.Controls.Add(this.panel);
            this.Name = "FilterSelector";
            ((ISupportInitialize)this.tree).EndInit();
            this.ResumeLayout(false);
        }
        #endregion //InitializeComponent

        #endregion //Methods
        #region AsyncMethod Enum
        /// <summary>
        /// Values for inProgress; None means no asynchronous call is pending.
        /// </summary>
        private enum AsyncMethod
        {
            None,
            GetMembers,
            Update
        }
        #endregion //AsyncMethod Enum
        #region BusyIndicatorCreationFilter Class

        /// <summary>
        /// Creation filter that appends the busy indicator to the tree's root UI element after the
        /// tree builds its child elements. BeforeCreateChildElements returns false, so the tree's
        /// normal element creation still runs.
        /// </summary>
        private class BusyIndicatorCreationFilter : IUIElementCreationFilter
        {
            private BusyIndicatorUIElement busyIndicator;

            internal BusyIndicatorCreationFilter(BusyIndicatorUIElement busyIndicator)
            {
                this.busyIndicator = busyIndicator;
            }

            void IUIElementCreationFilter.AfterCreateChildElements(UIElement parent)
            {
                var treeViewEl = parent as Infragistics.Win.UltraWinTree.UltraTreeUIElement;

                if ( null != treeViewEl )
                    treeViewEl.ChildElements.Add( this.busyIndicator );
            }

            bool IUIElementCreationFilter.BeforeCreateChildElements(UIElement parent)
            {
                return false;
            }
        }

        #endregion //BusyIndicatorCreationFilter Class
    }
}
