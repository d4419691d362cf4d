/*
 * Builds a two-pane ribbon customization editor. The left tree lists available items, taken from a
 * private copy of the toolbars manager. The right tree shows the live manager's ribbon layout.
 * Setting ToolbarsManager hooks the manager's Restored and LoadHelperComplete events and marks it
 * as being customized. It then calls Initialize, which rebuilds the private copy, the item-type
 * combo, the tree filters, the button images and the enabled states. Users edit through the Add
 * and Move buttons, the right-click menu, keys and drag-and-drop, all of which end in virtual
 * hooks (AddItem, CanItemBeAdded, FindPositionInfo, GetNextPosition) that derived controls
 * implement. The suspendSynchronization and shouldSynchronize flags let a batch of tree changes
 * defer the button enabled-state refresh until the batch ends.
 */
namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Reflection;
    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinTree;
    using System.Text;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraMessageBox;
    using System.ComponentModel.Design;

    /// <summary>
    /// Base class for the RibbonCustomizationProvider sample UI control.
    /// </summary>
    [DesignerAttribute("Infragistics.Win.SupportDialogs.Design.CustomizationControlBaseDesigner, Infragistics.Win.v23.2.Design, Version=23.2.20232.131, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [ToolboxItem(false)]
    public class CustomizationControlBase : UltraControlBase
    {
        #region Private Constants

        const int IMAGE_HEIGHT_PADDING = 5;
        /// <summary>
        /// Row height that ModifyRootLevelOverride gives the root category rows in the tab-style
        /// views; those rows also get a dark gray background.
        /// </summary>
        const int ROOT_NODE_HEIGHT = 18;

        #endregion // Private Constants

        #region Private Variables

        /// <summary>
        /// Picks the default extension and filter index of the import and export file dialogs.
        /// Nothing in this class assigns it, so the dialogs open with ".bin" and filter 1.
        /// </summary>
        private SerializationFormat defaultSerializationFormat = SerializationFormat.Binary;
        /// <summary>
        /// Distance from the dragged node's top-left corner to the mouse, in screen pixels, taken
        /// when the drag starts. DragMove subtracts it so the drag image keeps the same grab point
        /// under the cursor.
        /// </summary>
        private System.Drawing.Point dragStartOffset = System.Drawing.Point.Empty;
        /// <summary>
        /// Defaults to true, which is why ShouldSerializeShowApplicationMenuCommands reports a
        /// change only when this is false.
        /// </summary>
        private bool showApplicationMenuCommands = true;

        #endregion //Private Variables

        #region Protected Variables

        /// <summary>
        /// The item that was clicked before a drop down was about to be displayed.
        /// </summary>
        protected UltraTreeNode beforeDropDownNode;
        /// <summary>
        /// Controls notification of change in property value.
        /// </summary>
        protected bool ignorePropChangeNotification;
        /// <summary>
        /// Controls whether the selected available items UIDirective and Description 
        /// labels are updated when the selected available item changes.
        /// </summary>
        protected bool suspendSynchronization;
        /// <summary>
        /// Determines whether a SynchronizeControlsEnabledState must be called after an 
        /// end to a suspended Synchronization block.
        /// </summary>
        protected bool shouldSynchronize;

        #endregion //Protected Variables

        #region Private Members

        /// <summary>
        /// These three strings are read from the resource table on first use by the Localized*
        /// properties and cached here, so each lookup happens once per control.
        /// </summary>
        string localizedCustomText = null;
        string localizedMergedText = null;
        string localizedNodeTextStringFormat = null;

        /// <summary>
        /// Non-null exactly while a drag started by DragStart is in progress. IsDragging tests it,
        /// and DisposeDragDropIndicatorManager hides the indicator and nulls it when the drag ends.
        /// </summary>
        private DragDropIndicatorManager dragDropIndicatorManager = null;
        /// <summary>
        /// Node under the mouse at the last right-button press. The context menu uses it to tell a
        /// mouse-opened menu from a keyboard-opened one. AfterSelect clears it when the selection
        /// moves to another node.
        /// </summary>
        private UltraTreeNode mouseDownNode;

        // The provider hosting the control; its component role is used when it supports app styling.
        IRibbonCustomizationProvider ribbonCustomizationProvider = null;

        /// <summary>
        /// Flag set that gates what users may do with stock tabs, groups and tools. IsAllowed
        /// requires every bit of the tested option to be present.
        /// </summary>
        private StockItemModificationOption stockItemModificationOptions = StockItemModificationOption.None;

        // The Toolbars Manager to be customized.
        private UltraToolbarsManager toolbarsManager = null;

        /// <summary>
        /// Private copy of the customized manager, created and disposed by this control. It feeds
        /// the Choose Commands combo and the available-items tree, so edits to the live manager do
        /// not change what is offered.
        /// </summary>
        private UltraToolbarsManager defaultToolbarsManager = null;
        /// <summary>
        /// True when defaultToolbarsManager was copied from the current layout for the
        /// CustomTabsAndGroups view, and false when it was rebuilt from the restore point.
        /// </summary>
        private bool isDefaultToolbarsManagerForCustom = false;
        #endregion //Private Members

        #region Child Controls

        /// <summary>
        /// Created lazily by the ControlUIElement getter.
        /// </summary>
        private CustomizationControlUIElement controlElement;

        // InternalUIFilter exists to intercept UltraWinTree's UI element
        //  and can be filtered or sub-classed.  This creation filter
        //  also handles whether to disable nodes and correctly assign the
        //  images to the UI elements based on their state. 
        private RibbonCustomizationViewCreationFilter internalUIFilter = null;

        /// <summary>
        /// Cached Image used for the popup arrow
        /// </summary>
        private Image popupArrowImageFromResource;

        /// <summary>
        /// Cached Image used for the popup group arrow
        /// </summary>
        private Image popupGroupArrowImageFromResource;

        /// <summary>
        /// Cached Image used for the segmented popup arrow
        /// </summary>
        private Image segmentedPopupArrowImageFromResource;

        /// <summary>
        /// A dictionary used to cache the colorized images for the tree node buttons
        /// </summary>
        private Dictionary<RibbonItemAction, Image> colorizedImageDictionary;

        /// <summary>
        /// A dictionary used to cache the colors used for the colorized images for the tree node buttons
        /// </summary>
        private Dictionary<RibbonItemAction, Color> colorizedImageColorDictionary;

        /// <summary>
        /// Records whether the manager already had RibbonCustomizationInProgress set when it was
        /// attached. UnHookToolbarsManager uses it to clear only a flag that this control turned
        /// on.
        /// </summary>
        private bool managerRibbonCustomizationInProgressAlreadySet = false;
        #endregion //Child Controls

        #region Designer Controls

        /// <summary>
        /// Owns the image list, context-menu manager, message box manager and inbox styler created
        /// in InitializeComponent. Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.Panel pnlCenterRight;
        protected System.Windows.Forms.Panel pnlLeft;
        protected System.Windows.Forms.Panel pnlCenterLeft;
        private Infragistics.Win.Misc.UltraButton btnAdd;
        protected Infragistics.Win.UltraWinTree.UltraTree treeRibbonLayoutView;
        protected Infragistics.Win.UltraWinTree.UltraTree treeAvailableItemView;
        protected System.Windows.Forms.Panel panelRight;
        private Infragistics.Win.Misc.UltraButton btnMoveDown;
        private Infragistics.Win.Misc.UltraButton btnMoveUp;
        private System.Windows.Forms.LinkLabel llCollapseAllLeft;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAvailableItems;
        protected Infragistics.Win.Misc.UltraGroupBox gbLeft;
        protected Infragistics.Win.Misc.UltraGroupBox gbRight;
        protected Infragistics.Win.Misc.UltraGroupBox gbBottom;
        protected Infragistics.Win.Misc.UltraLabel lblHeader;
        protected System.Windows.Forms.Panel pnlBottomLeft;
        private Infragistics.Win.Misc.UltraLabel lblImportExport;
        private Infragistics.Win.Misc.UltraLabel lblReset;
        protected System.Windows.Forms.Panel pnlBottomRight;
        private Infragistics.Win.Misc.UltraButton btnExport;
        private Infragistics.Win.Misc.UltraDropDownButton btnReset;
        private Infragistics.Win.Misc.UltraButton btnImport;
        protected System.Windows.Forms.ImageList imageList1;
        protected Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        private System.Windows.Forms.FlowLayoutPanel flpCollapseLeft;
        protected System.Windows.Forms.TableLayoutPanel tlpBottomRight;
        private Infragistics.Win.UltraMessageBox.UltraMessageBoxManager messageBoxManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager contextMenuManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomizationControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomizationControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomizationControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomizationControlBase_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraPanel bgPanel;

        #endregion //Designer Controls

        #region Internal Constructors

        /// <summary>
        /// Default constructor.  This works with the designer and hooks up and initializes 
        /// the visible controls including work on the group boxes and listing view's appearance.
        /// </summary>
        internal CustomizationControlBase()
            : base()
        {
            // InitializeComponent must run first, because InitializeStrings writes to the labels,
            // buttons and context-menu tools it creates and looks the tools up by key.
            this.InitializeComponent();

            this.InitializeStrings();

            // A single draw filter instance is shared by the three group boxes, so their headers
            // are drawn the same way.
            Misc.GroupBox.InternalDialogGroupboxHeaderUIElementDrawfilter drawFilter = new Misc.GroupBox.InternalDialogGroupboxHeaderUIElementDrawfilter();
            this.gbLeft.DrawFilter = this.gbRight.DrawFilter = this.gbBottom.DrawFilter = drawFilter;
        }

        /// <summary>
        /// Non-default constructor.  The associated toolbars manager's Tools collection is used to populate
        /// the available items view.
        /// </summary>
        /// <param name="manager"></param>
        internal CustomizationControlBase(UltraToolbarsManager manager)
            :this()
        {
            // Assigns through the property rather than the field, so the event hooks, the
            // customization flag and Initialize all run for the passed manager.
            this.ToolbarsManager = manager;
        }

        #endregion Internal Constructors

        #region Overrides

        /// <summary>
        /// Returns the Control UI element.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get 
            {
                // Built on first request, with its rectangle set to the control's bounds at that
                // moment.
                if (this.controlElement == null)
                {
                    this.controlElement = new CustomizationControlUIElement(this);
                    this.controlElement.Rect = this.Bounds;
                }

                return this.controlElement;
            }
        }

        /// <summary>
        /// Overriden. Creates the control's ComponentRole.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            // When the hosting provider takes part in app styling, its component role is reused so
            // the control is styled with the provider. Otherwise the control gets a role of its
            // own.
            if (this.ribbonCustomizationProvider != null)
            {
                ISupportAppStyling supportAppStyling = this.ribbonCustomizationProvider as ISupportAppStyling;

                if (supportAppStyling != null)
                    return supportAppStyling.ComponentRole;
            }

            return new UltraRibbonCustomizationProvider.RibbonCustomizationComponentRole(this);
        }

        /// <summary>
        /// Overriden. Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases everything this control owns: the designer components, the cached resource
            // images, the colorized button images and the private manager copy. The customized
            // manager is only unhooked, because this control does not own it.
            if (disposing && this.components != null)
            {
                if (this.components != null)
                    this.components.Dispose();

                // Each cached resource image is disposed and nulled, so the lazy getter would
                // reload it if it were asked for again.
                if (popupArrowImageFromResource != null)
                {
                    popupArrowImageFromResource.Dispose();
                    popupArrowImageFromResource = null;
                }

                if (popupGroupArrowImageFromResource != null)
                {
                    popupGroupArrowImageFromResource.Dispose();
                    popupGroupArrowImageFromResource = null;
                }

                if (segmentedPopupArrowImageFromResource != null)
                {
                    segmentedPopupArrowImageFromResource.Dispose();
                    segmentedPopupArrowImageFromResource = null;
                }

                // The color cache holds only Color values, so clearing it is enough; the matching
                // images are disposed in the next block.
                if( this.colorizedImageColorDictionary != null )
                {
                	this.colorizedImageColorDictionary.Clear();
                	this.colorizedImageColorDictionary = null;
                }

                if( this.colorizedImageDictionary != null )
                {
                	// The cached colorized images belong to the dictionary, because
                	// GetButtonImageFromResource hands callers clones. Disposing the cached
                	// originals therefore does not affect images held elsewhere.
                	foreach( Image image in this.colorizedImageDictionary.Values )
                	{
                		image.Dispose();
                	}

                	this.colorizedImageDictionary.Clear();
                	this.colorizedImageDictionary = null;
                }

                // The private copy was created by CreateToolbarsManagerCopy, so this control
                // disposes it.
                if ( this.defaultToolbarsManager != null )
                {
                    this.defaultToolbarsManager.Dispose();
                    this.defaultToolbarsManager = null;
                }

                if (this.toolbarsManager != null)
                {
                    // UnHookToolbarsManager reads the ToolbarsManager property, so it must run
                    // before the field is set to null.
                    this.UnHookToolbarsManager();
                    this.toolbarsManager = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Overriden. Docks the context menu manager within this control.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Clearing and then reassigning DockWithinContainer re-docks the context-menu manager
            // inside this control each time the control is reparented.
            this.contextMenuManager.ResetDockWithinContainer();
            this.contextMenuManager.DockWithinContainer = this;
        }

        /// <summary>
        /// Overriden. Passes changed filters on to the child controls.
        /// </summary>
        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            // Filter properties set on this control are forwarded to the child controls through
            // the Specify* methods. Every other property change goes straight to the base class.
            if (e.ChangeInfo.PropId is UltraControlPropIds)
            {
                switch ((UltraControlPropIds)e.ChangeInfo.PropId)
                {
                    case UltraControlPropIds.CreationFilter:
                        this.SpecifyCreationFilter(this.CreationFilter);
                        break;

                    case UltraControlPropIds.CursorFilter:
                        this.SpecifyCursorFilter(this.CursorFilter);
                        break;

                    case UltraControlPropIds.DrawFilter:
                        this.SpecifyDrawFilter(this.DrawFilter);
                        break;
                }
            }

            base.OnPropertyChanged(e);
        }
        #endregion // Overrides

        #region Properties

        /// <summary>
        /// Determines whether the application menu commands are offered in the available items drop down.
        /// </summary>
        [LocalizedDescription("LD_CustomizationControlBase_P_ShowApplicationMenuCommands")]
        [LocalizedCategory("LC_Behavior")]
        public bool ShowApplicationMenuCommands
        {
            get
            {
                return this.showApplicationMenuCommands;
            }
            set
            {
                // Returning early on an unchanged value avoids rebuilding the combo and raising a
                // change notification.
                if (this.showApplicationMenuCommands == value)
                    return;

                this.showApplicationMenuCommands = value;

                // The combo is rebuilt only at run time and only when both the live manager and
                // its copy exist, because the entries are computed from the copy.
                if (!this.DesignMode && this.ToolbarsManager != null && this.DefaultToolbarsManager != null)
                    this.PopulateChooseCommandsCombo(this.DefaultToolbarsManager);

                this.NotifyPropChange(PropertyIds.ShowApplicationMenuCommands);
            }
        }

        /// <summary>
        /// Returns true if the property is set to a non-default value.
        /// </summary>
        protected bool ShouldSerializeShowApplicationMenuCommands()
        {
            // The default is true, so only a false value needs to be serialized.
            return !this.showApplicationMenuCommands;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowApplicationMenuCommands()
        {
            this.ShowApplicationMenuCommands = true;
        }

        /// <summary>
        /// Determines which modifications are allowed on stock items.
        /// </summary>
        [LocalizedDescription("LD_CustomizationControlBase_P_ShowApplicationMenuCommands")]
        [LocalizedCategory("LC_Behavior")]
        [Editor(typeof(FlagsEnumUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public StockItemModificationOption StockItemModificationOptions
        {
            get
            {
                return this.stockItemModificationOptions;
            }
            set
            {
                // Returning early on an unchanged value avoids rebuilding the layout tree.
                if (this.stockItemModificationOptions == value)
                    return;

                this.stockItemModificationOptions = value;

                // The layout tree is rebuilt because each node's allowed actions and move items
                // depend on these flags. The merge cache is not refreshed, and a null manager just
                // leaves the tree empty.
                this.PopulateRibbonLayoutView(this.ToolbarsManager, this.LayoutStyleSelection, false);

                this.NotifyPropChange(PropertyIds.StockItemModificationOptions);
            }
        }

        /// <summary>
        /// Returns true if the property is set to a non-default value.
        /// </summary>
        protected bool ShouldSerializeStockItemModificationOptions()
        {
            return this.stockItemModificationOptions != StockItemModificationOption.None;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStockItemModificationOptions()
        {
            this.StockItemModificationOptions = StockItemModificationOption.None;
        }

        /// <summary>
        /// The toolbars manager being customized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.toolbarsManager;
            }
            set
            {
                // The order matters here. The old manager is unhooked, the new one is stored, its
                // existing customization flag is recorded, and only then are the hooks added and
                // Initialize run, because Initialize sets the flag to true.
                if (this.toolbarsManager == value)
                    return;

                if (this.toolbarsManager != null)
                    this.UnHookToolbarsManager();

                this.toolbarsManager = value;

                if (this.toolbarsManager != null)
                {
                    // Read before Initialize sets RibbonCustomizationInProgress, so
                    // UnHookToolbarsManager later restores the value the manager had on arrival.
                    this.managerRibbonCustomizationInProgressAlreadySet = this.toolbarsManager.RibbonCustomizationInProgress;
                    this.PostToolbarsManagerHookup();
                    this.Initialize(this.toolbarsManager);
                }

                // bgPanel holds every visible child control, so the editor can be used only while
                // a manager is attached and being customized.
                this.bgPanel.Enabled = this.toolbarsManager != null && this.toolbarsManager.RibbonCustomizationInProgress;

                this.NotifyPropChange(PropertyIds.ToolbarsManager);
            }
        }

        /// <summary>
        /// Returns true if the property is set to a non-default value.
        /// </summary>
        protected bool ShouldSerializeToolbarsManager()
        {
            // Reports any attached manager as non-default, even though the property is hidden from
            // the designer.
            return this.toolbarsManager != null;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolbarsManager()
        {
            this.ToolbarsManager = null;
        }

        /// <summary>
        /// Reads the item type stored as DataValue on the selected combo entry. With nothing
        /// selected, such as before the combo is filled, it falls back to AllCommands.
        /// </summary>
        private AvailableItemsType AvailableItemsSelection
        {
            get
            {
                ValueListItem item = this.cboAvailableItems.SelectedItem;

                if (item != null)
                    return (AvailableItemsType)item.DataValue;

                return AvailableItemsType.AllCommands;
            }
        }

        private Dictionary<RibbonItemAction, Color> ColorizedImageColorDictionary
        {
            get
            {
                // Sized to the number of RibbonItemAction values, because the color cache holds at
                // most one entry per action.
                if (this.colorizedImageColorDictionary == null)
                    this.colorizedImageColorDictionary = new Dictionary<RibbonItemAction, Color>(Enum.GetValues(typeof(RibbonItemAction)).Length);

                return this.colorizedImageColorDictionary;
            }
        }

        private Dictionary<RibbonItemAction, Image> ColorizedImageDictionary
        {
            get
            {
                // Sized to the number of RibbonItemAction values, because the image cache holds at
                // most one entry per action.
                if (this.colorizedImageDictionary == null)
                    this.colorizedImageDictionary = new Dictionary<RibbonItemAction, Image>(Enum.GetValues(typeof(RibbonItemAction)).Length);

                return this.colorizedImageDictionary;
            }
        }

        /// <summary>
        /// The toolbars manager providing the context menus of the control.
        /// </summary>
        protected UltraToolbarsManager ContextMenuManager
        {
            get
            {
                return this.contextMenuManager;
            }
        }

        /// <summary>
        /// The kind of items shown in the layout view.
        /// </summary>
        protected virtual AvailableItemsType LayoutStyleSelection
        {
            get
            {
                // Derived controls override this to choose what the layout tree shows.
                // StockItemModificationOptions, Import and other rebuilds pass it to
                // PopulateRibbonLayoutView.
                return AvailableItemsType.PopularCommands;
            }
        }

        internal UltraToolbarsManager DefaultToolbarsManager
        {
            get
            {
                return this.defaultToolbarsManager;
            }
        }

        internal RibbonCustomizationViewCreationFilter InternalUIFilter
        {
            get
            {
                // Created once and shared by both trees as their creation and draw filter, and
                // used by SpecifyCreationFilter and SpecifyDrawFilter to chain the user's filters.
                if (this.internalUIFilter == null)
                    this.internalUIFilter = new RibbonCustomizationViewCreationFilter();

                return this.internalUIFilter;
            }
        }

        internal string LocalizedCustomText
        {
            get
            {
                if (this.localizedCustomText == null)
                    this.localizedCustomText = SR.GetString("CustomizationControlBase_NodeText_Custom");

                return this.localizedCustomText;
            }
        }

        internal string LocalizedMergedText
        {
            get
            {
                if (this.localizedMergedText == null)
                    this.localizedMergedText = SR.GetString("CustomizationControlBase_NodeText_Merged");

                return this.localizedMergedText;
            }
        }

        internal string LocalizedNodeTextFormat
        {
            get
            {
                if (this.localizedNodeTextStringFormat == null)
                    this.localizedNodeTextStringFormat = SR.GetString("CustomizationControlBase_NodeText_StringFormat");

                return this.localizedNodeTextStringFormat;
            }
        }

        internal Image PopupArrowImageFromResource
        {
            get
            {
                // Loaded from the embedded resource on first access and cached until Dispose. If
                // the resource stream is missing, the field stays null and the load is tried again
                // on the next access.
                if (this.popupArrowImageFromResource == null)
                {
                    Type type = typeof(CustomizationControlBase);

                    // This overload resolves the resource name relative to the namespace of the
                    // given type.
                    using (Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "Images.PopupArrow.png"))
                    {
                        if (stream != null)
                            this.popupArrowImageFromResource = Image.FromStream(stream);
                    }
                }

                return this.popupArrowImageFromResource;
            }
        }

        internal Image PopupGroupArrowImageFromResource
        {
            get
            {
                // Same lazy load as PopupArrowImageFromResource, for the group popup arrow.
                if (this.popupGroupArrowImageFromResource == null)
                {
                    Type type = typeof(CustomizationControlBase);

                    using (Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "Images.PopupGroupArrow.png"))
                    {
                        if (stream != null)
                            this.popupGroupArrowImageFromResource = Image.FromStream(stream);
                    }
                }

                return this.popupGroupArrowImageFromResource;
            }
        }

        internal IRibbonCustomizationProvider RibbonCustomizationProvider
        {
            get
            {
                return this.ribbonCustomizationProvider;
            }
            set
            {
                // Set by the hosting provider; CreateComponentRole reads it to decide whose
                // component role the control uses.
                this.ribbonCustomizationProvider = value;
            }
        }

        internal Image SegmentedPopupArrowImageFromResource
        {
            get
            {
                // Same lazy load as PopupArrowImageFromResource, for the segmented popup arrow.
                if (this.segmentedPopupArrowImageFromResource == null)
                {
                    Type type = typeof(CustomizationControlBase);

                    using (Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "Images.SegmentedPopupArrow.png"))
                    {
                        if (stream != null)
                            this.segmentedPopupArrowImageFromResource = Image.FromStream(stream);
                    }
                }

                return this.segmentedPopupArrowImageFromResource;
            }
        }

        #endregion //Properties

        #region Protected Methods

        /// <summary>
        /// Creates a node for the <see cref="ToolBase"/> instance.
        /// </summary>
        /// <param name="tool">A <see cref="ToolBase"/> instance to create nodes for.</param>
        /// <param name="recursive">Indicates if the function should be called recursively if the tool is a <see cref="PopupMenuTool"/> instance.</param>
        /// <param name="nodesCollection">Nodes collection to add the new node to.</param>
        /// <param name="isLayoutView">Indicates whether the node is being placed on the layout view or available items view.</param>
        protected UltraTreeNode CreateNodeForTool(ToolBase tool, bool recursive, TreeNodesCollection nodesCollection, bool isLayoutView)
        {
            // A null tool gives a null node, so callers passing results straight to Nodes.Add
            // depend on non-null tools.
            if (tool == null)
                return null;

            ToolNode node = new ToolNode(tool, this, isLayoutView);
            // An explicit customized caption wins; an empty one falls back to the resolved
            // customizer caption.
            node.Text = String.IsNullOrEmpty(tool.CustomizedCaption) ? tool.CustomizerCaptionResolved : tool.CustomizedCaption;
            // Nodes for items hidden by an MDI merge stay in the tree but are made invisible, so
            // indexes still line up with the underlying collections.
            node.Visible = node.IsHiddenDueToMerge == false;

            // Only popup menu tools gain children, and only when a recursive build is asked for.
            if (recursive)
            {   
                PopupMenuTool popUpTool = tool as PopupMenuTool;

                if (popUpTool != null)
                {
                    // Need to check if not the "MenuToolsMenu" for MdiMergePlaceholderTool type
                    // MenuToolsMenu tool is a PopupMenu tool and it's visible in the customizer 
                    // but we don't want to expand thru it as we do for "standard" popup menu tools.

                    PopupMenuTool tempPopUpTool = tool.OwningMenu;
                    bool checkAgainstPopupMenuTool = false;
                    
                    // The OwningMenu for a MdiMergePlaceholderTool is always the popup tool so first
                    // check whether we want to check against the popup tool.
                    if (nodesCollection != null && Utilities.ItemKeyExists(nodesCollection, tool.Key) == true)
                    {
                        checkAgainstPopupMenuTool = true;
                    }
                    else
                    {
                        // Walks the chain of owning menus. If the popup appears among its own
                        // ancestors, expanding it would never end. In a flat build
                        // (nodesCollection given) the tool gets no node at all; in a nested build
                        // it gets a node without children.
                        while (tempPopUpTool != null)
                        {
                            if (tempPopUpTool.Key == popUpTool.Key)
                            {
                                checkAgainstPopupMenuTool = true;

                                if (nodesCollection != null)
                                    return null;

                                break;
                            }

                            tempPopUpTool = tempPopUpTool.OwningMenu;
                        }
                    }

                    // Children are expanded only when neither the duplicate-key check nor the
                    // ancestor check stopped them.
                    if (checkAgainstPopupMenuTool == false)
                    {
                        foreach (ToolBase childTool in popUpTool.Tools)
                        {
                            // Always show the child tools on the layout side.
                            if (!isLayoutView &&
                                (!childTool.IsVisibleInCustomizer || !childTool.SharedProps.Visible))
                            {
                                // The available-items view leaves out children that are hidden
                                // from the customizer or not visible; the layout view keeps all of
                                // them.
                                continue;
                            }

                            // TFS 92299,92300 - Check tool types directly since none of the child
                            // tools may be valid
                            if (tool.UnderlyingTool != null &&
                                (tool is MdiMergePlaceholderTool ||
                                IsToolTypeValid(tool) == true))
                            {
                                // Recursion goes through the same method, so nested popups get the
                                // same ancestor and duplicate checks at every level.
                                ToolNode childNode = this.CreateNodeForTool(childTool, true, nodesCollection, isLayoutView) as ToolNode;

                                if (childNode != null)
                                {   
                                    // In a flat build the children go into the given collection as
                                    // siblings of the popup; otherwise they are nested under the
                                    // popup's node.
                                    TreeNodesCollection targetNodesCollection = (nodesCollection == null) ? node.Nodes : nodesCollection;
                                    RibbonItemTreeNodeBase existingNode = Utilities.FindNodeWithItemKey(targetNodesCollection, childNode.ItemKey);

                                    // A child is added unless a visible node with the same key is
                                    // already there and the new one is visible too. For example, a
                                    // second visible "Copy" is skipped, but a merge-hidden
                                    // duplicate is still added.
                                    if (existingNode == null || existingNode.Visible == false || childNode.Visible == false)
                                    {   
                                        targetNodesCollection.Add(childNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// Initializes <see cref="RibbonCustomizationProvider.CustomizationControlBase"/> contents to that of the passed in <see cref="UltraToolbarsManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="UltraToolbarsManager"/> instance associated with the <see cref="RibbonCustomizationProvider.CustomizationControlBase"/>.</param>
        protected virtual void Initialize(UltraToolbarsManager manager)
        {
            // ensure merged tools are customizable
            manager.RibbonCustomizationInProgress = true;

			// Throws away any earlier copy and builds a new one from the manager's restore point.
			// Everything offered on the left is taken from this copy.
			this.CreateDefaultToolbarsManager(manager);

            // Populate the Choose Command comboBox.
            this.PopulateChooseCommandsCombo(this.defaultToolbarsManager);

            //Increased font size of the header label
            this.lblHeader.Appearance.FontData.SizeInPoints = 12;
            
            // Adjust the ItemHeight based on the small image size of the manager
            int itemHeight;
            
            // The tree row height follows the manager's small image size, so rows fit the images
            // the tools draw.
            Size smallImageSize = manager.ImageSizeSmall;

            // The height is the small image height plus 12 pixels of padding; a 16-pixel image
            // gives 28-pixel rows.
            itemHeight = smallImageSize.Height + 10 + 2;

            this.treeAvailableItemView.Override.ItemHeight = itemHeight;
            this.treeRibbonLayoutView.Override.ItemHeight = itemHeight;
        
            // Configures the button that gives quick access to the export/import dlgs along 
            // with Reset menu.
            this.btnReset.PopupItem = this.ContextMenuManager.Tools["ResetDropDown"] as PopupMenuTool;

            // Resize the Top Header of the Group box accordingly
            this.ResizeGroupBoxHeader(this.gbBottom);
            // The group boxes are resized after strings and fonts are set, so their heights track
            // the header text actually shown.
            this.ResizeGroupBoxHeader(this.gbLeft);
            this.ResizeGroupBoxHeader(this.gbRight);

            // Get the filter
            RibbonCustomizationViewCreationFilter creationFilter = this.InternalUIFilter;

            // Set Filters on the tree views.
            this.treeAvailableItemView.CreationFilter = creationFilter;
            // One filter instance acts as both creation and draw filter on both trees, so node
            // images and disabled states are produced in one place.
            this.treeAvailableItemView.DrawFilter = creationFilter;
            this.treeRibbonLayoutView.CreationFilter = creationFilter;
            this.treeRibbonLayoutView.DrawFilter = creationFilter;

            // The role images are reapplied on every Initialize, so a change of style shows up
            // after a restore or a load.
            this.RefreshControlImages();

            // Runs after both trees and the combo are refreshed, because the enabled states are
            // read from their current selections.
            this.SynchronizeControlsEnabledState();

            // Make sure sizes of Buttons are consistent
            int maxButtonHeight = Math.Max(
                Math.Max(this.btnImport.Height, this.btnExport.Height),
                this.btnReset.Height);

            // Takes the largest width and the largest height among Import, Export and Reset. For
            // example, 75x23, 80x23 and 90x25 give 90x25 for all three.
            int maxButtonWidth = Math.Max(
                Math.Max(this.btnImport.Width, this.btnExport.Width),
                this.btnReset.Width);

            Size adjustedButtonSize = new Size(maxButtonWidth, maxButtonHeight);
            // AutoSize is turned off first; otherwise the buttons would size themselves again and
            // undo the common size.
            this.btnReset.AutoSize = this.btnImport.AutoSize = this.btnExport.AutoSize = false;
            this.btnImport.Size = this.btnExport.Size = this.btnReset.Size = adjustedButtonSize;
        }

        /// <summary>
        /// Indicates whether a tool is of the appropriate type.  Placed in the customizer sample to allow
        /// for controlling whether a command can be added to an available item views.
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        protected virtual bool IsToolTypeValid(ToolBase tool)
        {
            // Derived controls override this to leave tool types out of the available items and
            // the combo; the base class accepts every tool.
            return true;
        }

        /// <summary>
        /// Prepares the context menus of the control before they drop down.
        /// </summary>
        protected virtual void OnContextMenuManagerBeforeToolDropdown(BeforeToolDropdownEventArgs e)
        {
            string key = e.Tool.Key;

            // Only RibbonLayoutContext and ResetDropDown are prepared here; any other drop-down
            // opens unchanged.
            if (key == "RibbonLayoutContext")
            {
                // A node saved by a right-click means the menu was opened with the mouse over that
                // node.
                RibbonItemTreeNodeBase node = this.mouseDownNode as RibbonItemTreeNodeBase;

                // Shown from the keyboard, so display the menu below the selected node.
                if (node == null || node.ParentNodesCollection == null)
                {
                    // Without a saved right-click node the menu was opened from the keyboard, so
                    // the selected node is used instead.
                    node = this.SelectedNodeRibbonLayoutView;

                    if (node != null && node.UIElement != null)
                    {
                        // This drop-down is cancelled and the menu is shown again just below the
                        // node's left edge. Setting mouseDownNode first makes the nested call take
                        // the mouse path, so it does not loop.
                        e.Cancel = true;
                        this.mouseDownNode = node;

                        Rectangle nodeRect = node.UIElement.Rect;
                        Point location = new Point(nodeRect.X, nodeRect.Bottom);
                        this.ContextMenuManager.ShowPopup("RibbonLayoutContext", node.Control.PointToScreen(location), e.SourceControl);
                        return;
                    }
                }

                // Saved for OnContextMenuManagerToolClick, which acts on this node after the user
                // picks an item. mouseDownNode is cleared so the next keyboard opening is
                // recognized as such.
                this.beforeDropDownNode = node;
                this.mouseDownNode = null;

                // No menu is shown for other source controls, empty space, category nodes, or the
                // New Group placeholder row.
                if (e.SourceControl != this.treeRibbonLayoutView ||
                    node == null ||
                    node.RibbonItemNodeType == RibbonItemTreeNodeType.ContextualNode ||
                    node.RibbonItemNodeType == RibbonItemTreeNodeType.NewGroupNode)
                {
                    e.Cancel = true;
                    return;
                }

                ToolsCollection tools = ((PopupMenuTool)e.Tool).Tools;

                // The label tool is the menu header, so it shows the clicked item's caption.
                tools["LabelTool1"].InstanceProps.Caption = node.TextResolved;
                // Show and Hide are both gated on the Show action being allowed. When it is,
                // exactly one of them appears, depending on the item's current visibility.
                tools["Show"].InstanceProps.Visible = Utilities.ConvertBoolToDefaultableBoolean(!node.IsRibbonItemVisible && node.IsRibbonItemActionAllowed(RibbonItemAction.Show));
                tools["Hide"].InstanceProps.Visible = Utilities.ConvertBoolToDefaultableBoolean(node.IsRibbonItemVisible && node.IsRibbonItemActionAllowed(RibbonItemAction.Show));
                tools["Modify"].InstanceProps.Visible = Utilities.ConvertBoolToDefaultableBoolean(node.IsRibbonItemActionAllowed(RibbonItemAction.Modify));
                tools["Remove"].InstanceProps.Visible = Utilities.ConvertBoolToDefaultableBoolean(node.IsRibbonItemActionAllowed(RibbonItemAction.Remove));
                // The base editor never offers the new-tab, new-group or reset items in this menu.
                tools["NewGroup"].InstanceProps.Visible = DefaultableBoolean.False;
                tools["NewTab"].InstanceProps.Visible = DefaultableBoolean.False;
                tools["ResetTab"].InstanceProps.Visible = DefaultableBoolean.False;
                tools["ResetQAT"].InstanceProps.Visible = DefaultableBoolean.False;
                // Move Up and Move Down are enabled only when the derived GetNextPosition finds a
                // target position in that direction.
                tools["MoveUp"].SharedProps.Enabled = this.GetNextPosition(node, Direction.Up) != null;
                tools["MoveDown"].SharedProps.Enabled = this.GetNextPosition(node, Direction.Down) != null;

                // Whether the move items are visible depends on the reposition flag for the node's
                // type. Other node types keep the visibility left from the previous opening.
                switch (node.RibbonItemNodeType)
                {
                    case RibbonItemTreeNodeType.ToolNode:
                        tools["MoveUp"].InstanceProps.Visible = tools["MoveDown"].InstanceProps.Visible =
                            Utilities.ConvertBoolToDefaultableBoolean(node.IsAllowed(StockItemModificationOption.AllowToolReposition));
                        break;

                    case RibbonItemTreeNodeType.RibbonTabNode:
                        tools["MoveUp"].InstanceProps.Visible = tools["MoveDown"].InstanceProps.Visible =
                            Utilities.ConvertBoolToDefaultableBoolean(node.IsAllowed(StockItemModificationOption.AllowTabReposition));
                        break;

                    case RibbonItemTreeNodeType.RibbonGroupNode:
                        tools["MoveUp"].InstanceProps.Visible = tools["MoveDown"].InstanceProps.Visible =
                            Utilities.ConvertBoolToDefaultableBoolean(node.IsAllowed(StockItemModificationOption.AllowGroupReposition));
                        break;
                }
            }
            else if (key == "ResetDropDown")
            {
                // Opening the reset drop-down moves focus to the Reset button.
                this.btnReset.Select();
            }
        }

        /// <summary>
        /// Performs the action of a clicked context menu tool.
        /// </summary>
        protected virtual void OnContextMenuManagerToolClick(ToolClickEventArgs e)
        {
            // Uses the node saved when the menu dropped down. Every item except ResetRibbon acts
            // on that node, so those items depend on the drop-down having been allowed for a real
            // node.
            RibbonItemTreeNodeBase node = this.beforeDropDownNode as RibbonItemTreeNodeBase;

            switch (e.Tool.Key)
            {
                case "Modify":
                    node.PerformAction(RibbonItemAction.Modify);
                    break;

                case "Hide":
                    node.PerformAction(RibbonItemAction.Hide);
                    break;

                case "Show":
                    node.PerformAction(RibbonItemAction.Show);
                    break;

                case "Remove":
                    node.PerformAction(RibbonItemAction.Remove);
                    break;

                case "MoveUp":
                    this.MoveItem(node, Direction.Up);
                    break;

                case "MoveDown":
                    this.MoveItem(node, Direction.Down);
                    break;

                case "ResetRibbon":
                    this.ResetRibbon();
                    break;
            }
        }

        /// <summary>
        /// Refreshes the contents of the layout view to the current state
        /// of the <see cref="RibbonCustomizationProvider.CustomizationControlBase.ToolbarsManager"/> and the user selection (if any) to the selected index of the view drop down.
        /// </summary>
        protected void PopulateRibbonLayoutView(UltraToolbarsManager manager, AvailableItemsType itemsType, bool refreshMerge)
        {
            // Clear out the previous tree view layout
            this.treeRibbonLayoutView.Nodes.Clear();

            // Now attempt to populate it.  If there isn't a proper Toolbars Manager or
            // the View Type is not set up properly, nothing is added to the tree.
            if (manager == null)
                return;

            // Setting the active MDI child manager to null and back again makes the live manager
            // merge again, so merged items match a layout that was just loaded.
            if (refreshMerge)
            {
                UltraToolbarsManager activeManager = this.ToolbarsManager.ActiveMdiChildManager;
                if (activeManager != null)
                {
                    this.ToolbarsManager.InternalSetActiveMdiChildManager(null, false);
                    this.ToolbarsManager.InternalSetActiveMdiChildManager(activeManager, false);
                }
            }

            // The layout view always passes true for isLayoutView, which keeps hidden children and
            // adds New Group placeholders.
            this.PopulateTree(manager, itemsType, this.treeRibbonLayoutView, true);
        }

        /// <summary>
        /// Called after hooking up the toolbars manager.  Allows derived classes to add hooks.
        /// </summary>
        protected virtual void PostToolbarsManagerHookup()
        {
            // A restore or a completed load changes the whole layout, so both events run
            // Initialize again.
            this.ToolbarsManager.Restored += new EventHandler(this.ToolbarsManager_Restored);
            this.ToolbarsManager.LoadHelperComplete += new EventHandler(this.ToolbarsManager_LoadHelperComplete);
        }

        /// <summary>
        /// Synchronizes enable state of controls in the <see cref="RibbonCustomizationProvider.CustomizationControlBase"/>.
		/// An example of this is the Up and Down buttons get disabled if there aren't any items 
		/// higher or lower in the list than the selection; as it is the case when the last 
		/// item is selected.
		/// 
		/// This is a virtual method that can be overriden for derived controls.
        /// </summary>
        protected virtual void SynchronizeControlsEnabledState()
        {
            // While suspended, the request is only recorded; the code that set the suspension
            // calls this method again once it ends.
            if (suspendSynchronization)
            {
                shouldSynchronize = true;
                return;
            }

            // Get the selection.  This may be null.
            RibbonItemTreeNodeBase selectedLayoutNode = this.SelectedNodeRibbonLayoutView;
            RibbonItemTreeNodeBase selectedAvailableNode = this.SelectedNodeAvailableItemView;

            // Determines whether the Collapse All should be enabled.
            if (treeAvailableItemView.Nodes.Count == 0)
            {
                this.llCollapseAllLeft.Enabled = false;
            }
            else if (!(this.treeAvailableItemView.Nodes[0] is ContextualNode))
            {
                this.llCollapseAllLeft.Enabled = false;

            }
            else
            {
                // Root category nodes cannot be collapsed, so only their children are checked, and
                // the search stops at the first expanded child with visible nodes.
                bool enableCollapse = false;

                foreach (UltraTreeNode node in this.treeAvailableItemView.Nodes)
                {
                    foreach (UltraTreeNode subNode in node.Nodes)
                    {
                        if (subNode.Expanded == true)
                        {
                            if (subNode.HasVisibleNodes == true)
                            {
                                enableCollapse = true;
                                break;
                            }
                        }
                    }

                    if (enableCollapse)
                        break;
                }

                this.llCollapseAllLeft.Enabled = enableCollapse;
            }

            // Determines whether the selected node can be moved up.
            this.btnMoveUp.Enabled = (this.GetNextPosition(selectedLayoutNode, Direction.Up) != null);

            // Determines whether the selected node can be moved down.
            this.btnMoveDown.Enabled = (this.GetNextPosition(selectedLayoutNode, Direction.Down) != null);

            // Add works off the selections of both views.
            this.btnAdd.Enabled = this.CanSelectedAvailableItemBeAdded;

            // The pending request has been served, so the flag is reset.
            shouldSynchronize = false;
        }

        /// <summary>
        /// Unhooks the associated toolbars manager.
        /// </summary>
        protected virtual void UnHookToolbarsManager()
        {
            // The UI is disabled first, then the two handlers added by PostToolbarsManagerHookup
            // are removed. Delegates compare by target and method, so new delegate instances
            // remove the same handlers.
            this.bgPanel.Enabled = false;
            this.ToolbarsManager.Restored -= new EventHandler(this.ToolbarsManager_Restored);
            this.ToolbarsManager.LoadHelperComplete -= new EventHandler(this.ToolbarsManager_LoadHelperComplete);

            // The manager's flag is cleared only if it was not already set when the manager was
            // attached.
            if (this.managerRibbonCustomizationInProgressAlreadySet == false)
                this.ToolbarsManager.RibbonCustomizationInProgress = false;
        }
        #endregion //Protected Methods

        #region Private Methods

        private void CreateDefaultToolbarsManager(UltraToolbarsManager manager)
        {
			// The old copy's active MDI child manager was itself created as a copy, so it is
			// disposed and detached before the parent copy is disposed.
			if (this.defaultToolbarsManager != null)
			{
				UltraToolbarsManager activeChildManager = this.defaultToolbarsManager.ActiveMdiChildManager;

				if (activeChildManager != null)
				{
					activeChildManager.Dispose();
					this.defaultToolbarsManager.InternalSetActiveMdiChildManager(null, false);
				}

				this.defaultToolbarsManager.Dispose();
				this.defaultToolbarsManager = null;
			}

			this.defaultToolbarsManager = this.CreateRestoredToolbarsManager(manager);
        }

        private void DisposeDragDropIndicatorManager()
        {
            if (this.dragDropIndicatorManager != null)
            {
                // The indicator is hidden before disposal, and nulling the field makes IsDragging
                // false.
                this.dragDropIndicatorManager.HideDragIndicator();
                ((IDisposable)this.dragDropIndicatorManager).Dispose();
                this.dragDropIndicatorManager = null;
            }
        }

        /// <summary>
        /// Finds the screen point where the drop indicator line is drawn for a target index in the
        /// new parent collection. Index 0 means just below the parent node. An index inside the
        /// collection means the top of the first visible node at or after it. Past the end means
        /// the bottom of the last visible node, or of its parent.
        /// </summary>
        private Point FindDropLocation(RibbonItemNodePositionInfo positionInfo)
        {
            int index = positionInfo.NewPositionIndex;
            TreeNodesCollection collection = positionInfo.NewParentNodesCollection;
            int count = collection.Count;
            UltraTree tree = collection.Control;
            Point desiredPoint = Point.Empty;

            UltraTreeNode node = null;
            // The loop repeats only when the node at the index is hidden; every other branch sets
            // a point or returns.
            while (desiredPoint.IsEmpty)
            {
                // This is being added to the top of a collection.
                if (index == 0)
                {
                    if (positionInfo.NewParentNode == null)
                    {
                        // An index of 0 with no parent node means the top of the root list, so the
                        // tree's client origin is used.
                        return tree.PointToScreen(tree.ClientRectangle.Location);
                    }
                    node = positionInfo.NewParentNode;
                    // The node is scrolled into view before its element rectangle is read.
                    node.BringIntoView();
                    Rectangle rect = node.UIElement.Rect;
                    desiredPoint = new Point(rect.X, rect.Bottom);
                }
                // This is being added before a valid index.
                else if (count > index)
                {
                    node = collection[index];
                    if (!node.Visible)
                    {
                        // Hidden nodes are stepped over. For [A, hidden B, C] and index 1, the
                        // loop moves on to index 2 and uses C's top-left. If the index runs past
                        // the end, the next pass takes the bottom-of-list branch.
                        index++;
                    }
                    else
                    {
                        node.BringIntoView();
                        desiredPoint = node.UIElement.Rect.Location;
                    }
                }
                // This is being added to the bottom of the collection.
                else
                {
                    // Find the last node that is visible.
                    int i = count - 1;
                    // Searches backwards for the last visible node, then descends to its last
                    // visible descendant, so the line is drawn under everything shown in that
                    // subtree.
                    while (i > -1)
                    {
                        node = collection[i];
                        if (node.Visible)
                        {
                            node = Utilities.GetLastVisibleNode(node);
                            break;
                        }
                        i--;
                    }

                    // No visible nodes in new collection so use the parent
                    if (i < 0)
                    {
                        // Nothing in the collection is visible, so the line goes under the parent
                        // node, or at the tree top when there is no parent.
                        if (positionInfo.NewParentNode == null)
                            return tree.PointToScreen(tree.ClientRectangle.Location);

                        node = positionInfo.NewParentNode;
                    }

                    node.BringIntoView();
                    Rectangle rect = node.UIElement.Rect;
                    desiredPoint = new Point(rect.X, rect.Bottom);
                }
            }
            // Element rectangles are in tree client coordinates, so the point is converted to
            // screen coordinates for the indicator.
            return tree.PointToScreen(desiredPoint);
        }

        private void InitializeStrings()
        {
            // Every visible caption comes from the localized string table.
            this.lblImportExport.Text = SR.GetString("CustomizationControlBase_LabelImportExport_Text");
            this.lblReset.Text = SR.GetString("CustomizationControlBase_LabelReset_Text");
            this.btnReset.Text = SR.GetString("CustomizationControlBase_ButtonReset_Text");
            this.llCollapseAllLeft.Text = SR.GetString("CustomizationControlBase_Link_CollapseAll");
            this.btnExport.Text = SR.GetString("CustomizationControlBase_ButtonExport_Text");
            this.btnImport.Text = SR.GetString("CustomizationControlBase_ButtonImport_Text");
            this.gbLeft.Text = SR.GetString("CustomizationControlBase_Header_ChooseCommands");

            string[] keys = new string[]{
                "NewTab",
                "NewGroup",
                "Modify",
                "Show",
                "Hide",
                "Remove",
                "MoveUp",
                "MoveDown",
                "MoveTo",
                "ResetTab",
                "ResetRibbon",
                "ResetQAT"
            };

            ToolsCollectionBase tools = this.ContextMenuManager.Tools;
            foreach (string key in keys)
            {
                // Each resource name is the prefix plus the tool key, so the key "MoveUp" reads
                // "CustomizationControlBase_Tool_MoveUp". Every key listed must exist in the
                // context-menu manager.
                tools[key].SharedProps.Caption = SR.GetString("CustomizationControlBase_Tool_" + key);
            }

            PopupMenuTool resetDropDownTool = tools["ResetDropDown"] as PopupMenuTool;
            // The reset drop-down sets instance captions, so its wording can differ from the
            // shared captions the same tool keys use in the layout context menu.
            resetDropDownTool.Tools["ResetQAT"].InstanceProps.Caption = SR.GetString("CustomizationControlBase_Tool_ResetDropDown_ResetQAT");
            resetDropDownTool.Tools["ResetSelectedTab"].InstanceProps.Caption = SR.GetString("CustomizationControlBase_Tool_ResetDropDown_ResetSelectedTab");
            resetDropDownTool.Tools["ResetRibbon"].InstanceProps.Caption = SR.GetString("CustomizationControlBase_Tool_ResetDropDown_ResetRibbon");
        }
        private void ModifyRootLevelOverride(UltraTree tree, AvailableItemsType itemsType)
        {
            // Resetting first keeps the previous item type's root styling from carrying over into
            // the next view.
            tree.Nodes.ResetOverride();

            // In the tab views, root rows are category headers, so they get a fixed height and a
            // dark background.
            if (itemsType == AvailableItemsType.AllTabs ||
                itemsType == AvailableItemsType.MainTabs ||
                itemsType == AvailableItemsType.ToolTabs ||
                itemsType == AvailableItemsType.CustomTabsAndGroups)
            {
                tree.Nodes.Override.ItemHeight = CustomizationControlBase.ROOT_NODE_HEIGHT;
                tree.Nodes.Override.NodeAppearance.BackColor = Color.DarkGray;
            }
        }

        private void MoveItem(RibbonItemTreeNodeBase node, Direction direction)
        {
            // The previous suspension state is saved so a nested call does not end an outer
            // suspension early; the finally block restores it.
            bool oldSuspendSynchronization = this.suspendSynchronization;
            try
            {
                // Many tree and ribbon changes follow, and each could request a refresh of the
                // enabled states. The refresh is deferred and run at most once at the end.
                this.suspendSynchronization = true;

                RibbonItemNodePositionInfo positionInfo = this.GetNextPosition(node, direction);

                // A null position means the node cannot move in that direction, so nothing
                // changes.
                if (positionInfo != null)
                {
                    int newIndex = positionInfo.NewPositionIndex;
                    TreeNodesCollection newNodesCollection = positionInfo.NewParentNodesCollection;

                    switch (node.RibbonItemNodeType)
                    {
                        case RibbonItemTreeNodeType.RibbonTabNode:
                            {
                                RibbonTabNode tabNode = node as RibbonTabNode;
                                RibbonTab tab = tabNode.Tab;
                                ContextualNode currentContextualNode = Utilities.FindNodeOfType(node, RibbonItemTreeNodeType.ContextualNode) as ContextualNode;
                                ContextualNode nextContextualNode = Utilities.FindNodeOfType(positionInfo.NewParentNode, RibbonItemTreeNodeType.ContextualNode) as ContextualNode;
                                // A tab that moves between categories is taken out of its old
                                // contextual group and put into the new one. The main-tabs
                                // category has no contextual group, so that side is skipped.
                                if (currentContextualNode != nextContextualNode)
                                {
                                    if (!currentContextualNode.IsMainTabs)
                                    {
                                        currentContextualNode.ContextualTabGroup.Tabs.Remove(tabNode.Tab);
                                    }

                                    if (!nextContextualNode.IsMainTabs)
                                    {
                                        nextContextualNode.ContextualTabGroup.Tabs.Add(tabNode.Tab);
                                    }
                                }
                                RibbonTabCollection collection = tab.ParentCollection;
                                // The tab is placed relative to the tab now at the target index:
                                // before it when moving up and after it when moving down. A target
                                // index past the end gives a null target tab.
                                RibbonTab newPositionTab = (newIndex < newNodesCollection.Count) ?
                                    (newNodesCollection[newIndex] as RibbonTabNode).Tab :
                                    null;
                                tab.Reposition(newPositionTab, (direction == Direction.Up) ? RelativePosition.BeforeTarget : RelativePosition.AfterTarget);
                            }
                            break;
                        case RibbonItemTreeNodeType.RibbonGroupNode:
                            {
                                RibbonGroup group = ((RibbonGroupNode)node).Group;

                                RibbonTab oldTab = group.Tab;
                                RibbonTab newTab = ((RibbonTabNode)newNodesCollection.ParentNode).Tab;

                                // Within one tab, the group is removed and inserted again at the
                                // target index.
                                if (oldTab == newTab)
                                {
                                    oldTab.Groups.Remove(group);
                                    oldTab.Groups.Insert(newIndex, group);
                                }
                                else
                                {
                                    oldTab.Groups.Remove(group);
                                    // Don't allow duplicate Keys - instead just generate a new. Key in the moved group
                                    if (newTab.Groups.Exists(group.Key))
                                    {
                                        group.Key = Guid.NewGuid().ToString();
                                    }
                                    newTab.Groups.Insert(newIndex, group);
                                }
                            }
                            break;
                        case RibbonItemTreeNodeType.ToolNode:
                            {   
                                ToolBase tool = ((ToolNode)node).Tool;
                                QuickAccessToolbar qatToolbar = tool.OwningToolbarBase as QuickAccessToolbar;

                                // A tool on the Quick Access Toolbar is moved within that toolbar
                                // instead of between ribbon groups.
                                if (qatToolbar is QuickAccessToolbar)
                                {
                                    PopupRibbonGroupTool popupRibbonGroupTool = tool as PopupRibbonGroupTool;

                                    if (popupRibbonGroupTool != null)
                                    {
                                        // The old value is saved because the flag may already be
                                        // set by an outer caller.
                                        bool oldIgnorePropChangeNotification = this.ignorePropChangeNotification;

                                        try
                                        {
                                            // Temporarily set the flag to true so we can use the RGToolBase hack
                                            this.ignorePropChangeNotification = true;

                                            // A ribbon group placed on the toolbar is moved by
                                            // removing its tool and inserting the group again at
                                            // the new index, with change notifications ignored
                                            // while this happens.
                                            RibbonGroup group = popupRibbonGroupTool.Group.UnderlyingGroup;
                                            qatToolbar.Tools.Remove(tool);
                                            // Insert the RibbonGroup into the QAT. This newer API will use 
                                            // the RGToolBase proxy if alreayd hooked up otherwise it will hook it up for us
                                            group.InsertIntoQuickAccessToolbar(newIndex);
                                        }
                                        finally
                                        {
                                            // always restore the flag
                                            this.ignorePropChangeNotification = oldIgnorePropChangeNotification;
                                        }
                                    }
                                    else
                                    {
                                        qatToolbar.Tools.Remove(tool);
                                        // Any other toolbar tool is removed and inserted again at
                                        // the target index.
                                        qatToolbar.Tools.InsertToolForRibbonCustomization(newIndex, tool, false, null);
                                    }

                                    // Now Set the Context.
                                    node.SetContext(qatToolbar.Tools[newIndex]);
                                }
                                else
                                {
                                    RibbonGroup oldGroup = tool.OwningRibbonGroup;
                                    RibbonGroup newGroup = ((RibbonGroupNode)newNodesCollection.ParentNode).Group;
                                    ToolBase newTool;

                                    // Within one group the tool goes back into the same group;
                                    // otherwise it goes into the target group. Either way the
                                    // insert returns a new tool instance.
                                    if (oldGroup == newGroup)
                                    {
                                        oldGroup.Tools.Remove(tool);
                                        newTool = oldGroup.Tools.InsertToolForRibbonCustomization(newIndex, tool, false, null);
                                    }
                                    else
                                    {
                                        oldGroup.Tools.Remove(tool);
                                        newTool = newGroup.Tools.InsertToolForRibbonCustomization(newIndex, tool, false, null);
                                    }

                                    // A popup menu's child nodes were built from the old instance,
                                    // so the whole node is rebuilt recursively. The new node takes
                                    // the old node's place, expansion and selection.
                                    if (newTool is PopupMenuTool || newTool.UnderlyingTool is PopupMenuTool)
                                    {
                                        RibbonItemTreeNodeBase oldNode = node;
                                        node = this.CreateNodeForTool(newTool, true, null, true) as RibbonItemTreeNodeBase;

                                        node.Expanded = oldNode.Expanded;

                                        TreeNodesCollection oldCollection = oldNode.ParentNodesCollection;
                                        int oldIndex = oldNode.Index;
                                        bool selected = oldNode.Selected;
                                        oldNode.Remove();

                                        oldCollection.Insert(
                                            oldIndex,
                                            node);

                                        node.Selected = selected;
                                    }
                                    else
                                    {
                                        // Other tools keep their node, which is pointed at the new
                                        // instance.
                                        node.SetContext(newTool);
                                    }
                                }
                                break;
                            }
                    }

                    // Selection is saved because repositioning the node in the tree can change it.
                    bool selected_2 = node.Selected;

                    // Moves the tree node to the same place the ribbon item was moved to.
                    node.Reposition(newNodesCollection, newIndex);

                    UltraTreeNode parent = node.Parent;

                    // The new parent is expanded and the node scrolled into view, so the moved
                    // item stays visible.
                    if (parent != null)
                        parent.Expanded = true;

                    node.Selected = selected_2;

                    node.BringIntoView();
                }
            }
            finally
            {
                this.suspendSynchronization = oldSuspendSynchronization;

                // Verify if any of the synchronized properties have been set since the last
                // time that Synchronized was Called
                if (this.shouldSynchronize == true)
                {
                    // Runs the deferred refresh if anything asked for one while suspended.
                    this.SynchronizeControlsEnabledState();
                }
            }
        }
        private void PopulateAvailableItemsView(UltraToolbarsManager manager, AvailableItemsType itemsType)
        {
            // A null manager leaves the available-items tree empty.
            this.treeAvailableItemView.Nodes.Clear();

            // Now attempt to populate it.  If there isn't a proper Toolbars Manager or
            // the View Type is not set up properly, nothing is added to the tree.
            if (manager == null)
                return;

            this.PopulateTree(manager, itemsType, this.treeAvailableItemView, false);
        }
        /// <summary>
        /// Populates the Combo box with the possible command types.
        /// </summary>
        private void PopulateChooseCommandsCombo(UltraToolbarsManager defaultManager)
        {
            // The previous index is kept, with 0 on the first fill, and applied to the rebuilt
            // list. Because the index is restored rather than the item type, dropped entries can
            // shift the selection to a different item type.
            int selectedIndex = cboAvailableItems.Items.Count > 0 ? cboAvailableItems.SelectedIndex : 0;
            cboAvailableItems.Items.Clear();

            // Offers one entry per item type, in enum order, leaving out types that would show
            // nothing.
            foreach (AvailableItemsType t in Enum.GetValues(typeof(AvailableItemsType)))
            {
                string title = string.Empty;

                switch (t)
                {
                    case AvailableItemsType.AllCommands:
                        title = SR.GetString("CustomizationControlBase_DropDown_AllCommands");
                        break;
                    case AvailableItemsType.PopularCommands:
                        // Popular Commands is offered only when at least one popular tool is
                        // visible in the customizer and passes IsToolTypeValid.
                        bool popularExist = false;
                        foreach (ToolBase tool in defaultManager.Tools)
                        {
                            if (tool.IsPopularCommand && tool.IsVisibleInCustomizer && this.IsToolTypeValid(tool))
                            {
                                popularExist = true;
                                break;
                            }
                        }
                        // Merged tools are searched only when the copy takes part in MDI merging
                        // and no root tool qualified.
                        if (!popularExist && defaultManager.MdiMergeable)
                        {
                            foreach (ToolBase tool in defaultManager.MergedTools)
                            {
                                if (tool.IsPopularCommand && tool.IsVisibleInCustomizer && this.IsToolTypeValid(tool))
                                {
                                    popularExist = true;
                                    break;
                                }
                            }
                        }
                        if (!popularExist)
                            continue;
                        title = SR.GetString("CustomizationControlBase_DropDown_PopularCommands");
                        break;
                    case AvailableItemsType.AllTabs:
                        title = SR.GetString("CustomizationControlBase_DropDown_AllTabs");
                        break;
                    case AvailableItemsType.MainTabs:
                        title = SR.GetString("CustomizationControlBase_DropDown_MainTabs");
                        break;
                    case AvailableItemsType.ToolTabs:
                        // Tool Tabs is offered only when the copy's ribbon has contextual tab
                        // groups to serialize.
                        if (!defaultManager.Ribbon.ShouldSerializeContextualTabGroups())
                            continue;
                        title = SR.GetString("CustomizationControlBase_DropDown_ToolTabs");
                        break;
                    case AvailableItemsType.ApplicationMenuCommands:

                        // Application menu commands are offered only when the property allows them
                        // and the resolved file menu style is not Default.
                        if (!this.ShowApplicationMenuCommands || this.ResolveFileMenuStyle() == FileMenuStyle.Default)
                            continue;

                        title = defaultManager.Ribbon.FileMenuButtonCaptionResolved;

                        // An empty file-menu button caption falls back to a generic
                        // application-menu name.
                        if (string.IsNullOrEmpty(title))
                            title = SR.GetString("CustomizationControlBase_DropDown_ApplicationMenu");


                        // The caption is passed into a format string, so a button captioned "File"
                        // becomes that string's wording with "File" filled in.
                        title = SR.GetString("CustomizationControlBase_DropDown_Commands", title);
                        break;
                    case AvailableItemsType.CustomTabsAndGroups:
                        title = SR.GetString("CustomizationControlBase_DropDown_CustomTabsAndGroups");
                        break;
                    // Item types without a case here, such as QAT, are never offered.
                    default:
                        continue;
                }

                this.cboAvailableItems.Items.Add(new ValueListItem(t, title));
            }

            // Setting the selected index again lets the selection handler rebuild the
            // available-items tree for that item type.
            this.cboAvailableItems.SelectedIndex = selectedIndex;
        }

        private void PopulateTree(UltraToolbarsManager manager, AvailableItemsType itemsType, UltraTree tree, bool isLayoutView)
        {
            // Styles the root rows for this item type before any nodes are added.
            this.ModifyRootLevelOverride(tree, itemsType);
            List<ToolsCollection> list;

            switch (itemsType)
            {
                case AvailableItemsType.PopularCommands:
                case AvailableItemsType.AllCommands:
                    {
                        // The command views are flat lists built with recursive set to false, so
                        // popup menus get no children.
                        tree.Nodes.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
                        foreach (ToolBase tool in manager.Tools)
                        {
                            // Popular Commands keeps only popular tools; All Commands keeps every
                            // tool that passes the checks below.
                            if (itemsType == AvailableItemsType.PopularCommands && !tool.IsPopularCommand)
                            {
                                continue;
                            }
                            
                            if (!tool.IsVisibleInCustomizer || IsToolTypeValid(tool) == false ||
                                !tool.SharedProps.Visible)
                            {
                                continue;
                            }

                            tree.Nodes.Add(this.CreateNodeForTool(tool, false, tree.Nodes, isLayoutView));
                        }

                        // Tools merged in from the active MDI child are listed too, but only when
                        // the manager is mergeable and a child is active.
                        if (manager.MdiMergeable && manager.ActiveMdiChildManager != null)
                        {
                            foreach (ToolBase tool in manager.MergedTools)
                            {
                                if (itemsType == AvailableItemsType.PopularCommands && !tool.IsPopularCommand)
                                {
                                    continue;
                                }
                                
                                // Only check if the tool is actually visible
                                if (!tool.IsVisibleInCustomizer || !tool.SharedProps.Visible || tool.UnderlyingTool == null)
                                {
                                    continue;
                                }

								tree.Nodes.Add(this.CreateNodeForTool(tool, false, tree.Nodes, isLayoutView));
                            }
                        }

                        // The command lists are sorted ascending with a comparer that ignores
                        // mnemonic markers in captions.
                        tree.Nodes.Override.SortComparer = new NoMnemonicsTreeNodeSortComparer();
						tree.Nodes.Override.Sort = SortType.Ascending;
                        break;
                    }

                case AvailableItemsType.ApplicationMenuCommands:
                    {
                        tree.Nodes.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
                        list = new List<ToolsCollection>();

                        // Which collections are read depends on the resolved file menu style; any
                        // other style adds nothing.
                        FileMenuStyle fileMenuStyle = this.ResolveFileMenuStyle();

                        switch (fileMenuStyle)
                        {

                            case FileMenuStyle.ApplicationMenu:
                                ApplicationMenu appMenu = manager.Ribbon.ApplicationMenu;

                                // The classic application menu contributes up to three areas: the
                                // left, the right and the footer.
                                if (appMenu.HasToolAreaLeft)
                                    list.Add(appMenu.ToolAreaLeft.Tools);

                                if (appMenu.HasToolAreaRight)
                                    list.Add(appMenu.ToolAreaRight.Tools);

                                if (appMenu.HasFooterToolbar)
                                    list.Add(appMenu.FooterToolbar.Tools);
                                break;

                            case FileMenuStyle.ApplicationMenu2010:
                                ApplicationMenu2010 appMenu2010 = manager.Ribbon.ApplicationMenu2010;

                                if (appMenu2010.HasNavigationMenu)
                                    list.Add(appMenu2010.NavigationMenu.Tools);
                                break;
                        }

                        foreach (ToolsCollection collection in list)
                        {
                            foreach (ToolBase tool in collection)
                            {
                                if (!tool.IsVisibleInCustomizer)
                                    continue;

                                // Always show the MdiMergePlaceholderTool on the layout side.
                                // TFS 92299,92300 - Check tool types directly since none of the child
                                // tools may be valid
                                if (tool is MdiMergePlaceholderTool || IsToolTypeValid(tool) == true)
                                {
                                    // Tools already listed by key are skipped, because the same
                                    // tool can sit in more than one area.
                                    if (tool.SharedProps.Visible == false || Utilities.ItemKeyExists(tree.Nodes, tool.Key))
                                        continue;

                                    // A recursive build into tree.Nodes adds popup children as
                                    // root-level siblings, each checked against the keys already
                                    // present.
                                    tree.Nodes.Add(this.CreateNodeForTool(tool, true, tree.Nodes, isLayoutView));
                                }
                            }
                        }

                        tree.Nodes.Override.SortComparer = new NoMnemonicsTreeNodeSortComparer();
                        tree.Nodes.Override.Sort = SortType.Ascending;
                        break;
                    }
                case AvailableItemsType.AllTabs:
                case AvailableItemsType.MainTabs:
                case AvailableItemsType.ToolTabs:
                    {
                        ContextualNode mainTabContextualNode = null;
                        Dictionary<string, ContextualNode> nodeDictionary = null;
                        tree.Nodes.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;

                        // Need to include all the Group catetories
                        if (isLayoutView)
                        {
                            // In the layout view the Main Tabs category is created up front, so it
                            // shows even when it has no tabs. It is left out of the Tool Tabs
                            // view.
                            if (itemsType != AvailableItemsType.ToolTabs)
                            {
                                mainTabContextualNode = new ContextualNode(null, this, isLayoutView);
                                mainTabContextualNode.Text = SR.GetString("CustomizationControlBase_TreeNode_MainTabs");
                                mainTabContextualNode.Expanded = true;
                            }

                            if (itemsType != AvailableItemsType.MainTabs)
                            {
                                // In the layout view every contextual tab group gets a category,
                                // including groups with no tabs. The dictionary is keyed by group
                                // key, so each key gets one node.
                                foreach (ContextualTabGroup contextualTabGroup in manager.Ribbon.ContextualTabGroups)
                                {
                                    string key = contextualTabGroup.Key;

                                    if (nodeDictionary == null)
                                        nodeDictionary = new Dictionary<string, ContextualNode>();

                                    if (!nodeDictionary.ContainsKey(key))
                                    {
                                        ContextualNode node = new ContextualNode(contextualTabGroup, this, isLayoutView);
                                        node.Text = contextualTabGroup.Caption;
                                        node.Expanded = true;
                                        nodeDictionary.Add(key, node);
                                    }
                                }
                            }
                        }
                        // The available view creates categories lazily as tabs need them, so empty
                        // categories do not appear there.
                        foreach (RibbonTab tab in manager.Ribbon.Tabs)
                        {
                            // Tabs hidden by an MDI merge are left out of both trees.
                            if (tab.IsHiddenByMdiMerge)
                                continue;

                            UltraTreeNode tabContextualNode;

                            // Separate into categories
                            if (tab.ContextualTabGroup != null)
                            {
                                // Contextual tabs are left out of the Main Tabs view, and main
                                // tabs are left out of the Tool Tabs view.
                                if (itemsType == AvailableItemsType.MainTabs)
                                    continue;

                                string key = tab.ContextualTabGroup.Key;

                                if (nodeDictionary == null)
                                    nodeDictionary = new Dictionary<string, ContextualNode>();

                                if (!nodeDictionary.ContainsKey(key))
                                {
                                    ContextualNode node = new ContextualNode(tab.ContextualTabGroup, this, isLayoutView);
                                    node.Text = tab.ContextualTabGroup.Caption;
                                    node.Expanded = true;
                                    nodeDictionary.Add(key, node);
                                }

                                tabContextualNode = nodeDictionary[key];
                            }
                            else
                            {
                                if (itemsType == AvailableItemsType.ToolTabs)
                                    continue;

                                if (mainTabContextualNode == null)
                                {
                                    mainTabContextualNode = new ContextualNode(null, this, isLayoutView);
                                    mainTabContextualNode.Text = SR.GetString("CustomizationControlBase_TreeNode_MainTabs");
                                    mainTabContextualNode.Expanded = true;
                                }

                                tabContextualNode = mainTabContextualNode;
                            }

                            RibbonTabNode tabNode = this.CreateTabNode(tab, isLayoutView);
                            tabContextualNode.Nodes.Add(tabNode);

                            // In the layout view the ribbon's selected tab starts expanded, unless
                            // the ribbon is minimized.
                            if (isLayoutView &&
                                !manager.Ribbon.IsMinimized &&
                                manager.Ribbon.SelectedTab == tab)
                            {
                                tabNode.Expanded = true;
                            }
                        }

                        // The Main Tabs category is added before the contextual categories.
                        if (mainTabContextualNode != null)
                            tree.Nodes.Add(mainTabContextualNode);

                        if (nodeDictionary != null)
                        {
                            foreach (UltraTreeNode node in nodeDictionary.Values)
                            {
                                tree.Nodes.Add(node);
                            }
                        }

                        // Sorting is turned off so tabs keep their ribbon order.
                        tree.Nodes.Override.SortComparer = null;
                        tree.Nodes.Override.Sort = SortType.None;
                        break;
                    }
                case AvailableItemsType.QAT:
                    {
                        foreach (ToolBase tool in manager.Ribbon.QuickAccessToolbar.Tools)
                        {
                            // The QAT view always builds layout-view nodes, whichever tree it
                            // fills.
                            tree.Nodes.Add(this.CreateNodeForTool(tool, false, tree.Nodes, true));
                        }
                        break;
                    }
                case AvailableItemsType.CustomTabsAndGroups:
                    {
                        // Two fixed category nodes are built as available-view nodes: one for
                        // custom tabs and one for custom groups.
                        ContextualNode customContextualNode = new ContextualNode(null, this, false);
                        customContextualNode.Text = SR.GetString("CustomizationControlBase_TreeNode_CustomTabs");
                        customContextualNode.Expanded = true;
                        tree.Nodes.Add(customContextualNode);

                        // Add Custom Groups node
                        ContextualNode customGroupNode = new ContextualNode(null, this, false);
                        customGroupNode.Text = SR.GetString("CustomizationControlBase_TreeNode_CustomGroups");
                        customGroupNode.Expanded = true;
                        customGroupNode.Nodes.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
                        customGroupNode.Nodes.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        tree.Nodes.Add(customGroupNode);

                        // A non-stock tab is listed under the custom-tabs category with all of its
                        // groups. Non-stock groups from every tab, stock or not, are also listed
                        // separately under the custom-groups category.
                        foreach (RibbonTab tab in manager.Ribbon.Tabs)
                        {
                            if (!tab.IsStockItem)
                            {
                                RibbonTabNode node = this.CreateTabNode(tab, false);
                                customContextualNode.Nodes.Add(node);
                                node.Expanded = true;
                            }

                            foreach (RibbonGroup group in tab.Groups)
                            {
                                if (!group.IsStockItem)
                                {
                                    RibbonGroupNode groupNode = this.CreateGroupNode(group, false);
                                    customGroupNode.Nodes.Add(groupNode);
                                }
                            }
                        }

                        break;
                    }
            }

            // Each rebuild ends by refreshing the enabled states against the new nodes.
            this.SynchronizeControlsEnabledState();
        }

        private void ResetRibbon()
        {
            using (UltraMessageBoxInfo info = new UltraMessageBoxInfo())
            {
                info.Icon = MessageBoxIcon.Exclamation;
                info.Caption = SR.GetString("CustomizationControlBase_MessageBox_Reset_Caption");
                info.Text = SR.GetString("CustomizationControlBase_MessageBox_Reset_Text");
                info.Buttons = MessageBoxButtons.YesNo;
                // Only a Yes answer resets anything. The manager goes back to its restore point
                // and Initialize rebuilds the copy and every view.
                if (this.messageBoxManager.ShowMessageBox(info) == DialogResult.Yes)
                {
                    this.ToolbarsManager.Restore();
                    this.Initialize(this.ToolbarsManager);
                }
            }
        }

        private void ResizeGroupBoxHeader(UltraGroupBox groupBox)
        {   
            // Dynamically Resize the group box to the header Element Height
            GroupBoxHeaderUIElement header = groupBox.UIElement.GetDescendant(typeof(GroupBoxHeaderUIElement)) as GroupBoxHeaderUIElement;

            if (header != null)
            {
                groupBox.Height = header.Rect.Height + 3;
            }
        }

        private FileMenuStyle ResolveFileMenuStyle()
        {
            // Resolved from the live manager, not from the copy.
            return Utilities.ResolveFileMenuStyle(this.ToolbarsManager);
        }

        /// <summary>
        /// Determines whether any of the dragnode's tools is a single-instance tool
        /// that is currently on the layoutview.
        /// </summary>
        /// <param name="dragNode"></param>
        /// <param name="failureToolKeys"></param>
        /// <returns></returns>
        private bool VerifySingleInstanceTools(RibbonItemTreeNodeBase dragNode, out List<string> failureToolKeys)
        {
            // Captions are collected alongside keys so the message can name the tools.
            List<string> failureToolCaptions = new List<string>();
            failureToolKeys = new List<string>();

            // Collects every tool node in the dragged subtree: one for a tool, more for a group or
            // tab.
            IList<ToolNode> draggedToolNodes = Utilities.GetToolNodes(dragNode);
            RootToolsCollection existingTools = this.ToolbarsManager.Tools;

            foreach (ToolNode node in draggedToolNodes)
            {
                // A key missing from the live manager's root tools cannot clash with anything
                // already placed.
                int index = existingTools.IndexOf(node.ItemKey);

                // If the object for this key doesn't exist, then no worries.
                if (index < 0)
                    continue;

                // Now that we've got something, see if it can be dupicated and if so exit.
                ToolBase tool = existingTools[index];

                // A tool clashes when it does not allow multiple instances and already has at
                // least one instance in the layout.
                if (!tool.AllowMultipleInstancesResolved)
                {
                    if (tool.SharedProps.ToolInstances.Count > 0)
                    {
                        failureToolKeys.Add(node.ItemKey);
                        failureToolCaptions.Add(node.Text);
                    }
                }
            }

            int failureCount = failureToolKeys.Count;

            if (failureCount > 0)
            {
                using (UltraMessageBoxInfo mbInfo = new UltraMessageBoxInfo())
                {
                    // A single tool that clashes cannot be added, so an error is shown and false
                    // is returned.
                    if (dragNode.RibbonItemNodeType == RibbonItemTreeNodeType.ToolNode)
                    {
                        mbInfo.Caption = SR.GetString("CustomizationControlBase_MultipleInstancesWarning_TitleError");
                        mbInfo.Icon = MessageBoxIcon.Hand;
                        // The one-tool text gets an empty continuation sentence, because the user
                        // has no choice here.
                        mbInfo.TextFormatted = SR.GetString("CustomizationControlBase_MultipleInstancesWarning_OneTool", failureToolCaptions[0], string.Empty);
                        this.messageBoxManager.ShowMessageBox(mbInfo);

                        return false;
                    }
                    else
                    {
                        // For a tab or group, the user is warned and can continue. On Yes, true is
                        // returned and failureToolKeys tells AddItem which tools to leave out.
                        mbInfo.Caption = SR.GetString("CustomizationControlBase_MultipleInstancesWarning_TitleWarning");
                        string continueText = SR.GetString("CustomizationControlBase_MultipleInstancesWarning_Continue");
                        if (failureCount > 1)
                        {
                            // With several clashes, each caption is formatted by the Part2 string
                            // and the results are joined into the Part1 message.
                            StringBuilder failureText = new StringBuilder();
                            foreach (string text in failureToolCaptions)
                            {
                                failureText.Append(SR.GetString("CustomizationControlBase_MultipleInstancesWarning_MultipleTools_Part2", text));
                            }

                            mbInfo.TextFormatted = SR.GetString("CustomizationControlBase_MultipleInstancesWarning_MultipleTools_Part1", failureText.ToString(), continueText);
                        }
                        else
                        {
                            mbInfo.TextFormatted = SR.GetString("CustomizationControlBase_MultipleInstancesWarning_OneTool", failureToolCaptions[0], continueText);
                        }

                        mbInfo.Icon = MessageBoxIcon.Warning;
                        mbInfo.Buttons = MessageBoxButtons.YesNo;

                        if (this.messageBoxManager.ShowMessageBox(mbInfo) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
            }

            // True when nothing clashed or the user agreed to continue.
            return true;
        }

        #endregion //Private Methods

        #region Internal Methods

        /// <summary>
        /// Returns false if the node is the last visible item in its <see cref="TreeNodesCollection"/> in the given direction.
        /// </summary>
        /// <param name="nodeToBeMoved"></param>
        /// <param name="direction"></param>
        /// <param name="newIndex"></param>
        /// <returns></returns>
        internal bool CanNodeBeMovedWithinCollection(RibbonItemTreeNodeBase nodeToBeMoved, Direction direction, out int newIndex)
        {
            // Returns the index of the nearest sibling in the given direction, skipping New Group
            // placeholders and merge-hidden nodes. For [A, hidden B, C], moving C up skips B and
            // gives index 0; with no such sibling the index stays -1.
            newIndex = -1;
            NodePosition position = (direction == Direction.Up) ? NodePosition.Previous : NodePosition.Next;
            RibbonItemTreeNodeBase tempNode = nodeToBeMoved.GetSibling(position) as RibbonItemTreeNodeBase;
            while (tempNode != null)
            {
                if (tempNode.RibbonItemNodeType != RibbonItemTreeNodeType.NewGroupNode && !tempNode.IsHiddenDueToMerge)
                {
                    newIndex = tempNode.Index;
                    break;
                }

                tempNode = tempNode.GetSibling(position) as RibbonItemTreeNodeBase;
            }

            return (newIndex >= 0);
        }

        internal UltraToolbarsManager CreateRestoredToolbarsManager( UltraToolbarsManager originalToolbarsManager )
        {
            // Builds the copy from the original's restore point, that is, its layout before
            // customization.
            return this.CreateToolbarsManagerCopy( originalToolbarsManager, true );
        }

        internal UltraToolbarsManager CreateToolbarsManagerCopy(UltraToolbarsManager originalToolbarsManager, bool useRestorePoint)
        {
            // A null original gives a null copy. Callers that want a copy own the result and must
            // dispose it.
            if (originalToolbarsManager == null)
                return null;

            // Now create a copy to mess around with.  This can also be set up as the default manager
            // used for the dlgs.
            UltraToolbarsManager manager = new UltraToolbarsManager();
            // Image settings are assigned from the original before the layout is loaded, so tool
            // images resolve at the same sizes.
            manager.Office2007UICompatibility = originalToolbarsManager.Office2007UICompatibility;
            manager.ImageListLarge = originalToolbarsManager.ImageListLarge;
            manager.ImageListSmall = originalToolbarsManager.ImageListSmall;
            manager.ImageSizeLarge = originalToolbarsManager.ImageSizeLarge;
            manager.ImageSizeSmall = originalToolbarsManager.ImageSizeSmall;
            // Set on the copy as well, so its merged tools can be customized the same way as the
            // original's.
            manager.RibbonCustomizationInProgress = true;

            UltraToolbarsManager activeChildManager = originalToolbarsManager.ActiveMdiChildManager;

			if (useRestorePoint == true)
			{
				// The restore path fills the new manager from the original's restore point.
				originalToolbarsManager.Restore(manager);
			}
			else
			{
				using (MemoryStream memStream = new MemoryStream())
				{
					// Otherwise the current layout is saved to memory and loaded into the copy.
					// The stream is rewound before the load, because saving leaves its position at
					// the end.
					originalToolbarsManager.SaveAsBinary(memStream, true);

					memStream.Seek(0, SeekOrigin.Begin);

					manager.LoadFromBinary(memStream);
				}
			}

            if (activeChildManager != null)
            {
				// The active MDI child is copied recursively and attached, so the copy merges the
				// same way as the original.
				UltraToolbarsManager newActiveChildManager = this.CreateToolbarsManagerCopy(activeChildManager, useRestorePoint);
                manager.InternalSetActiveMdiChildManager(newActiveChildManager, false);
            }

            return manager;
        }

        internal RibbonTabNode CreateTabNode(RibbonTab tab, bool isLayoutView)
        {
            // Builds the tab node without starting a new custom group.
            return this.CreateTabNode(tab, isLayoutView, false);
        }

        internal RibbonTabNode CreateTabNode(RibbonTab tab, bool isLayoutView, bool createCustomGroup)
        {
            RibbonTabNode tabNode = new RibbonTabNode(tab, this, isLayoutView);
            tabNode.Text = tab.Caption;
            // A tab hidden by a merge keeps its node but is made invisible.
            tabNode.Visible = tabNode.IsHiddenDueToMerge == false;

            // Group rows under a tab are drawn bold.
            tabNode.Nodes.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            foreach (RibbonGroup group in tab.Groups)
            {
                RibbonGroupNode groupNode = this.CreateGroupNode(group, isLayoutView);
                tabNode.Nodes.Add(groupNode);
            }

            // Only the layout view gets a New Group placeholder, and only when stock options allow
            // adding groups to this tab.
            if (isLayoutView && tabNode.IsAllowed(StockItemModificationOption.AllowTabAddGroups))
            {
                NewGroupNode newGroupNode = new NewGroupNode(tab, this);
                tabNode.Nodes.Add(newGroupNode);

                if (createCustomGroup)
                {
                    // Simulate the selecting of the New Group action, but not synchronously
                    newGroupNode.PerformAction(RibbonItemAction.NewGroup);
                }
            }

            return tabNode;
        }

        internal RibbonGroupNode CreateGroupNode(RibbonGroup group, bool isLayoutView)
        {
            // Child tools are built recursively with no target collection, so popup children nest
            // under their tool's node.
            RibbonGroupNode node = new RibbonGroupNode(group, this, isLayoutView);
            node.Text = group.Caption;
            node.Visible = node.IsHiddenDueToMerge == false;

            foreach (ToolBase tool in group.Tools)
            {
                // Always show the tools on the layout side.
                if (isLayoutView ||
                    (tool.IsVisibleInCustomizer && tool.SharedProps.Visible && tool.UnderlyingTool != null))
                {
                    // TFS 92299,92300 - Check tool types directly since none of the child tools may be valid
                    if (tool is MdiMergePlaceholderTool || IsToolTypeValid(tool) == true)
                    {
                        node.Nodes.Add(this.CreateNodeForTool(tool, true, null, isLayoutView));
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// Exports the current layout.
        /// </summary>
        public void Export(string fileName)
        {
            // A blank file name or no attached manager makes the call do nothing.
            if (!String.IsNullOrEmpty(fileName) && this.ToolbarsManager != null)
            {
                try
                {
                    this.ToolbarsManager.SaveAsBinary( fileName, true);
                }
                catch
                {
                    // Any failure while saving is reported in a message box that names the file.
                    using (UltraMessageBoxInfo info = new UltraMessageBoxInfo())
                    {
                        info.Text = SR.GetString("CustomizationControlBase_MessageBox_ExportFailure", fileName);
                        info.Buttons = MessageBoxButtons.OK;
                        info.Icon = MessageBoxIcon.Hand;
                        this.messageBoxManager.ShowMessageBox(info);
                    }
                }
            }
        }

        /// <summary>
        /// Imports a customization layout on the associated <see cref="ToolbarsManager"/> Customization layout.
        /// </summary>
        public void Import(string fileName)
        {
            bool success = false;

            // The file must exist and a manager must be attached. Any exception from the load is
            // swallowed, and nothing is reported.
            if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName) && 
                this.ToolbarsManager != null)
            {
                try
                {
                    this.ToolbarsManager.LoadFromBinary( fileName );
                    success = true;
                }
                catch
                {
                }

                if (success)
                {   
                    // Force a refresh of the merge cache
                    this.PopulateRibbonLayoutView(this.ToolbarsManager, this.LayoutStyleSelection, true);
                }
            }
        }

        /// <summary>
        /// Collapses the nodes of the tree.
        /// </summary>
        protected void CollapseTree(UltraTree view, AvailableItemsType itemsType)
        {
            // Collapses every node, then re-expands the root categories in the tab views so the
            // tabs under them stay listed.
            view.CollapseAll();
            if (itemsType == AvailableItemsType.AllTabs ||
                itemsType == AvailableItemsType.MainTabs ||
                itemsType == AvailableItemsType.ToolTabs)
            {
                foreach (UltraTreeNode node in view.Nodes)
                {
                    node.Expanded = true;
                }
            }
        }

        #region PerformLayout

        /// <summary>
        /// Overloaded function to position RibbonItems.
        /// </summary>
        /// <param name="selectedAvailableNode"></param>
        /// <param name="selectedLayoutNode"></param>
        /// <param name="isCopy"></param>
        /// <param name="topHalfOfNode">True if dragging the item in the top 1/2 of the selected available node.  Ignored if the selectedAvailableNode is null.</param>
        /// <param name="excludedToolKeys"></param>
        internal virtual void AddItem(RibbonItemTreeNodeBase selectedAvailableNode, RibbonItemTreeNodeBase selectedLayoutNode,
            bool isCopy, bool topHalfOfNode, List<string> excludedToolKeys)
        {   
        }

        #endregion //PerformLayout

        internal virtual bool CanItemBeAdded(RibbonItemTreeNodeBase dragNode, RibbonItemTreeNodeBase dropNode)
        {
            // The base class allows nothing, so Add stays disabled until a derived control
            // decides.
            return false;
        }

        /// <summary>
        /// The node that is selected in the available item view.
        /// </summary>
        internal RibbonItemTreeNodeBase SelectedNodeAvailableItemView
        {
            get
            {
                // Get the selection from the available items view.  This may be null.
                if (this.treeAvailableItemView.SelectedNodes.Count > 0)
                    return this.treeAvailableItemView.SelectedNodes[0] as RibbonItemTreeNodeBase;

                return null;
            }
        }

        /// <summary>
        /// The node that is selected in the ribbon layout view.
        /// </summary>
        internal RibbonItemTreeNodeBase SelectedNodeRibbonLayoutView
        {
            get
            {
                // Get the selection from the ribbon layout view.  This may be null.
                if (this.treeRibbonLayoutView.SelectedNodes.Count > 0)
                    return this.treeRibbonLayoutView.SelectedNodes[0] as RibbonItemTreeNodeBase;

                return null;
            }
        }

        internal virtual RibbonItemNodePositionInfo FindPositionInfo(RibbonItemTreeNodeBase nodeBeingPositioned, RibbonItemTreeNodeBase dropNode, bool allowDuplicates, bool topHalfOfNode)
        {
            // The base class finds no position, so every drop over the layout tree is refused
            // until a derived control overrides this.
            return null;
        }

        /// <summary>
        /// Returns a copy of the button image for the action, colorized with the given fore color.
        /// </summary>
        internal Image GetButtonImageFromResource(RibbonItemAction actionType, Color foreColor)
        {
            Color cachedColor;

            // The cache is keyed by action and remembers the color each image was made with. A
            // request with the same color gets a clone of the cached image.
            if (this.ColorizedImageColorDictionary.TryGetValue(actionType, out cachedColor))
            {
                if (foreColor.Equals(cachedColor))
                    return this.ColorizedImageDictionary[actionType].Clone() as Image;

                // The color changed, so drop the cached image.
                this.ColorizedImageColorDictionary[actionType] = Color.Empty;
                // A different color makes the cached image stale, so it is disposed and removed
                // before a new one is built.
                this.ColorizedImageDictionary[actionType].Dispose();
                this.ColorizedImageDictionary.Remove(actionType);
            }

            string resourceName = string.Empty;

            switch (actionType)
            {
                case RibbonItemAction.Modify:
                    resourceName = "Images.RibbonButtonModify.png";
                    break;

                case RibbonItemAction.Remove:
                    resourceName = "Images.RibbonButtonRemove.png";
                    break;

                case RibbonItemAction.Show:
                    resourceName = "Images.RibbonButtonShow.png";
                    break;

                case RibbonItemAction.Hide:
                    resourceName = "Images.RibbonButtonHide.png";
                    break;

                // Only Modify, Remove, Show and Hide have images; any other action returns null.
                default:
                    return null;
            }

            // Resource names resolve relative to the namespace of the node button element type.
            Type type = typeof(RibbonCustomizerTreeNodeButtonUIElement);

            using (Stream stream = type.Module.Assembly.GetManifestResourceStream(type, resourceName))
            {
                if (stream != null)
                {
                    // The resource is copied into a new Bitmap, and it is tinted with the fore
                    // color only when that color is not empty.
                    Bitmap bitmap = new Bitmap(Image.FromStream(stream));
                    Image image = bitmap;

                    if (!foreColor.IsEmpty)
                        image = Infragistics.Win.Design.DesignerUtilities.ColorizeBitmap(bitmap, foreColor);

                    this.ColorizedImageDictionary[actionType] = image;
                    this.ColorizedImageColorDictionary[actionType] = foreColor;

                    // The cache keeps the original, and the caller gets a clone it can dispose.
                    return this.ColorizedImageDictionary[actionType].Clone() as Image;
                }
            }

            return null;
        }

        internal virtual RibbonItemNodePositionInfo GetNextPosition(RibbonItemTreeNodeBase nodeToBeMoved, Direction direction)
        {
            // Derived controls must override this method. SynchronizeControlsEnabledState calls it
            // on every refresh, including with a null node when nothing is selected.
            throw new NotSupportedException();
        }

        internal bool IsAllowed(StockItemModificationOption option)
        {
            // Every bit of the option must be set. If the flags hold AllowTabReposition and
            // AllowToolReposition, testing AllowTabReposition gives true, while testing a
            // combination that includes AllowGroupReposition gives false.
            return (this.stockItemModificationOptions & option) == option;
        }

        /// <summary>
        /// Applies the images of the component role to the buttons and the header.
        /// </summary>
        internal virtual void RefreshControlImages()
        {
            object value;
            ComponentRole role = this.ComponentRole;

            // Each image is read from the role's property cache; on a miss it is read from the
            // role and cached. For Add, Move Down and Move Up, the image list entry is the
            // fallback.
            if (!StyleUtils.GetCachedPropertyVal(role, StyleUtils.CustomProperty.AddButtonImage, out value))
            {
                value = this.ComponentRole.GetProperty("AddButtonImage");
                value = StyleUtils.CachePropertyValue(role, StyleUtils.CustomProperty.AddButtonImage, value, null, null, this.imageList1.Images["ButtonAdd.png"]);
            }

            this.btnAdd.Appearance.Image = value as Image;

            if (!StyleUtils.GetCachedPropertyVal(role, StyleUtils.CustomProperty.MoveDownButtonImage, out value))
            {
                value = this.ComponentRole.GetProperty("MoveDownButtonImage");
                value = StyleUtils.CachePropertyValue(role, StyleUtils.CustomProperty.MoveDownButtonImage, value, null, null, this.imageList1.Images["ButtonDown.png"]);
            }

            this.btnMoveDown.Appearance.Image = value as Image;

            if (!StyleUtils.GetCachedPropertyVal(role, StyleUtils.CustomProperty.MoveUpButtonImage, out value))
            {
                value = this.ComponentRole.GetProperty("MoveUpButtonImage");
                value = StyleUtils.CachePropertyValue(role, StyleUtils.CustomProperty.MoveUpButtonImage, value, null, null, this.imageList1.Images["ButtonUp.png"]);
            }

            this.btnMoveUp.Appearance.Image = value as Image;

            // The header image has no fallback, so without a role image the header shows none.
            if (!StyleUtils.GetCachedPropertyVal(role, StyleUtils.CustomProperty.HeaderImage, out value))
            {
                value = this.ComponentRole.GetProperty("HeaderImage");
                value = StyleUtils.CachePropertyValue(role, StyleUtils.CustomProperty.HeaderImage, value, null, null, null);
            }

            Image headerImage = value as Image;
            this.lblHeader.Appearance.Image = headerImage;

            // Scales the image to fit 48x48 while keeping its aspect ratio, and never enlarges it.
            // For a 96x64 image, scaleX is 0.5 and scaleY is 0.75, so the smaller 0.5 gives 48x32;
            // a 32x32 image keeps scale 1.
            if (headerImage != null)
            {
                // Scale the header image down to fit into 48x48.
                Size maxSize = new Size(48, 48);
                SizeF imageSize = headerImage.Size;
                float scaleX = 1f;
                float scaleY = 1f;

                if (imageSize.Width > maxSize.Width)
                    scaleX = maxSize.Width / imageSize.Width;

                if (imageSize.Height > maxSize.Height)
                    scaleY = maxSize.Height / imageSize.Height;

                float scale = Math.Min(scaleX, scaleY);
                imageSize = new SizeF(imageSize.Width * scale, imageSize.Height * scale);
                this.lblHeader.ImageSize = imageSize.ToSize();
            }
        }

        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Role styling is applied only when the resolution order uses the style before or
            // after the control's own settings.
            UIRole role = this.ControlUIElement.UIRoleResolved;
            ResolutionOrderInfo orderInfo = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(this.ComponentRole);

            if ((orderInfo.UseStyleBefore || orderInfo.UseStyleAfter) && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // A back color that was asked for but not supplied falls back to the control's
            // BackColor. The XOR clears that bit, which the check has just confirmed is set, so
            // later resolution steps skip it.
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                (requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = this.BackColor;
                requestedProps ^= AppearancePropFlags.BackColor;
            }
        }

        #region DragAndDrop
        internal bool IsDragging
        {
            get
            {
                return this.dragDropIndicatorManager != null;
            }
        }

        internal bool DragStart(UltraTreeNode treeNode)
        {
            // The drag image is made from the node's own UI element and laid out horizontally over
            // the layout tree.
            Infragistics.Win.UIElement element = treeNode.UIElement;

            this.dragDropIndicatorManager = new DragDropIndicatorManager(System.Drawing.Point.Empty,
                new Infragistics.Win.UIElement[] { element },
                System.Windows.Forms.Orientation.Horizontal,
                this.treeRibbonLayoutView,
                0.7);

            // The node's top-left corner is taken in screen coordinates to match
            // Control.MousePosition. A node at (100, 200) with the mouse at (130, 210) gives an
            // offset of (30, 10).
            Point originalPoint = treeNode.Control.PointToScreen(element.Rect.Location);

            this.dragStartOffset = new Point(
                Control.MousePosition.X - originalPoint.X,
                Control.MousePosition.Y - originalPoint.Y );

            // Always returns true in this class.
            return true;
        }

        internal void DragEnd()
        {
            this.DisposeDragDropIndicatorManager();
        }

        internal void DragMove(System.Drawing.Point mouseLocation)
        {
            // Does nothing unless a drag started by DragStart is still in progress.
            if (!this.IsDragging)
                return;
            
            System.Drawing.Point dragIndicatorLocation = new Point(
                mouseLocation.X - this.dragStartOffset.X,
                mouseLocation.Y - this.dragStartOffset.Y);

            // Nothing is redrawn when the position is unchanged and the drag image is already
            // showing.
            if (dragIndicatorLocation == this.lastDragIndicatorLocation && 
                this.dragDropIndicatorManager.IsDragIndicatorVisible == true)
            {
                return;
            }

            this.lastDragIndicatorLocation = dragIndicatorLocation;
            this.dragDropIndicatorManager.ShowDragIndicator(dragIndicatorLocation);
        }
        /// <summary>
        /// Last point at which the drag image was shown, used by DragMove to skip redundant
        /// redraws.
        /// </summary>
        private Point lastDragIndicatorLocation = Point.Empty;
        #endregion //DragAndDrop

        #region SpecifyCreationFilter

        internal virtual void SpecifyCreationFilter(IUIElementCreationFilter creationFilter)
        {
            // Get the filter
            RibbonCustomizationViewCreationFilter filter = this.InternalUIFilter;

            // The user's creation filter goes straight onto every child control except the two
            // trees. The trees keep the internal filter, which passes work on to the user's filter
            // through UserCreationFilter.
            this.lblImportExport.CreationFilter = this.lblReset.CreationFilter =
                this.messageBoxManager.CreationFilter =
                this.bgPanel.CreationFilter =
                this.lblHeader.CreationFilter =
                this.gbRight.CreationFilter =
                this.gbLeft.CreationFilter =
                this.gbBottom.CreationFilter =
                this.contextMenuManager.CreationFilter =
                this.cboAvailableItems.CreationFilter =
                this.btnReset.CreationFilter =
                this.btnImport.CreationFilter =
                this.btnExport.CreationFilter =
                this.btnMoveUp.CreationFilter =
                this.btnMoveDown.CreationFilter =
                this.btnAdd.CreationFilter =
                creationFilter;

            filter.UserCreationFilter = creationFilter;
        }
        #endregion //SpecifyCreationFilter

        #region SpecifyCursorFilter
        internal virtual void SpecifyCursorFilter(IUIElementCursorFilter cursorFilter)
        {
            // The trees have no internal cursor filter, so unlike the creation and draw filters,
            // the user's cursor filter is set on them directly.
            this.treeAvailableItemView.CursorFilter = this.treeRibbonLayoutView.CursorFilter = 
                this.messageBoxManager.CursorFilter =
                this.bgPanel.CursorFilter =
                this.lblReset.CursorFilter =
                this.lblImportExport.CursorFilter =
                this.lblHeader.CursorFilter =
                this.gbRight.CursorFilter =
                this.gbLeft.CursorFilter =
                this.gbBottom.CursorFilter =
                this.contextMenuManager.CursorFilter =
                this.cboAvailableItems.CursorFilter =
                this.btnReset.CursorFilter =
                this.btnMoveUp.CursorFilter =
                this.btnMoveDown.CursorFilter =
                this.btnImport.CursorFilter =
                this.btnExport.CursorFilter =
                this.btnAdd.CursorFilter =
                cursorFilter;
        }
        #endregion //SpecifyCursorFilter

        #region SpecifyDrawFilter
        internal virtual void SpecifyDrawFilter(IUIElementDrawFilter drawFilter)
        {
            // Get the filter
            RibbonCustomizationViewCreationFilter filter = this.InternalUIFilter;

            // Same split as the creation filter: the user's draw filter goes directly onto the
            // other children, while the trees keep the internal filter, which chains to it.
            this.lblImportExport.DrawFilter = this.lblReset.DrawFilter =
                this.messageBoxManager.DrawFilter =
                this.bgPanel.DrawFilter =
                this.lblHeader.DrawFilter =
                this.gbRight.DrawFilter =
                this.gbLeft.DrawFilter =
                this.gbBottom.DrawFilter =
                this.contextMenuManager.DrawFilter =
                this.cboAvailableItems.DrawFilter =
                this.btnReset.DrawFilter =
                this.btnImport.DrawFilter =
                this.btnExport.DrawFilter =
                this.btnMoveUp.DrawFilter =
                this.btnMoveDown.DrawFilter =
                this.btnAdd.DrawFilter =
                drawFilter;

            filter.UserDrawFilter = drawFilter;
		}
		#endregion //SpecifyDrawFilter

		#region SynchronizeAppStyling
		internal virtual void SynchronizeAppStyling(string styleLibraryName, string styleSetName, bool useAppStyling)
		{
			// When app styling is on, the styler applies styles only to controls that never had a
			// style set; otherwise it never applies them.
			this.inboxControlStyler1.ApplyAppStyling = useAppStyling ? ApplyAppStyling.WhenCollectionNeverHadStyleSet : ApplyAppStyling.Never;
			this.inboxControlStyler1.DefaultStyleLibraryName = styleLibraryName;
			this.inboxControlStyler1.DefaultStyleSetName = styleSetName;

			// Call the recursive method that guarantees that ALL child controls get reset whether or not they
			// are directly contained in the collection.
			// Here we set forceSynchronize to true so that the child styling gets reset even if it has ever been
			// style synchronized before.
			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(
				this, 
				useAppStyling, 
				styleSetName,
				true,
				styleLibraryName);
		}
		#endregion //SynchronizeAppStyling

		internal bool CanSelectedAvailableItemBeAdded
        {
            get
            {
                // Compares the selection on the left with the one on the right; with the base
                // CanItemBeAdded this is always false.
                return this.CanItemBeAdded(
                    this.SelectedNodeAvailableItemView,
                    this.SelectedNodeRibbonLayoutView);
            }
        }

        #endregion //Internal Methods

        #region Event Handling

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Focus moves to the button first, so the trees end any editing before the add.
            this.btnAdd.Select();

            List<string> failureToolKeys = null;
            // The node is read before the selection moves below, because AddItem must receive the
            // node the user chose.
            RibbonItemTreeNodeBase selectedNode = this.SelectedNodeAvailableItemView;

            if (selectedNode != null)
            {
                // Stops before anything changes if a clashing single-instance tool is refused.
                // failureToolKeys stays null when nothing is selected.
                if (!this.VerifySingleInstanceTools(selectedNode, out failureToolKeys))
                    return;

                // Select the next sibling that isn't hidden by the merge.
                RibbonItemTreeNodeBase nextNode = selectedNode.GetSibling(NodePosition.Next) as RibbonItemTreeNodeBase;

                while (nextNode != null && nextNode.IsHiddenDueToMerge)
                {
                    nextNode = nextNode.GetSibling(NodePosition.Next) as RibbonItemTreeNodeBase;
                }

                if (nextNode != null)
                    nextNode.Selected = true;
            }

            this.AddItem(selectedNode, this.SelectedNodeRibbonLayoutView, true, false, failureToolKeys);
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            this.btnExport.Select();

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.AddExtension = true;
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                dialog.Title = SR.GetString("CustomizationControlBase_DialogExport_Title");
                // The filter has one binary entry; the serialization format only picks the default
                // extension and filter index.
                dialog.Filter = string.Format("{0} (*.bin)|*.bin", SR.GetString("CustomizationControlBase_Dialog_BinaryFormat"));

                switch (this.defaultSerializationFormat)
                {
                    case SerializationFormat.Xml:
                        dialog.DefaultExt = ".xml";
                        dialog.FilterIndex = 2;
                        break;

                    case SerializationFormat.Binary:
                        dialog.DefaultExt = ".bin";
                        dialog.FilterIndex = 1;
                        break;
                }

                // Export runs only when the dialog is confirmed.
                if (dialog.ShowDialog() == DialogResult.OK)
                    this.Export(dialog.FileName);
            }
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
            this.btnImport.Select();

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                dialog.Title = SR.GetString("CustomizationControlBase_DialogImport_Title");
                dialog.Filter = string.Format("{0} (*.bin)|*.bin", SR.GetString("CustomizationControlBase_Dialog_BinaryFormat"));

                switch (this.defaultSerializationFormat)
                {
                    case SerializationFormat.Xml:
                        dialog.DefaultExt = ".xml";
                        dialog.FilterIndex = 2;
                        break;

                    case SerializationFormat.Binary:
                        dialog.DefaultExt = ".bin";
                        dialog.FilterIndex = 1;
                        break;
                }

                // Import runs only when the dialog is confirmed.
                if (dialog.ShowDialog() == DialogResult.OK)
                    this.Import(dialog.FileName);
            }
        }

        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            // Both move buttons go through MoveItem with the layout tree's current selection.
            this.MoveItem(this.SelectedNodeRibbonLayoutView, Direction.Down);
        }

        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            this.MoveItem(this.SelectedNodeRibbonLayoutView, Direction.Up);
        }

        private void cboAvailableItems_SelectionChanged(object sender, System.EventArgs e)
        {
            // Custom tabs and groups are listed from a copy of the current layout rather than the
            // restore point, so items made during this session appear in the list.
            if (this.AvailableItemsSelection == AvailableItemsType.CustomTabsAndGroups)
            {
                // Custom items are taken from a copy of the current layout rather than the restore point.
                if (!this.isDefaultToolbarsManagerForCustom)
                {
                    if (this.defaultToolbarsManager != null)
                    {
                        // The old copy and its active child copy are both owned by this control,
                        // so both are disposed before being replaced.
                        UltraToolbarsManager activeChildManager = this.defaultToolbarsManager.ActiveMdiChildManager;

                        if (activeChildManager != null)
                        {
                            activeChildManager.Dispose();
                            this.defaultToolbarsManager.InternalSetActiveMdiChildManager(null, false);
                        }

                        this.defaultToolbarsManager.Dispose();
                        this.defaultToolbarsManager = null;
                    }

                    // The copy is made from the current layout, not the restore point, and the
                    // flag records which kind of copy is held.
                    this.defaultToolbarsManager = this.CreateToolbarsManagerCopy(this.ToolbarsManager, false);
                    this.isDefaultToolbarsManagerForCustom = true;
                }
            }
            else if (this.isDefaultToolbarsManagerForCustom)
            {
                // Leaving the custom view rebuilds the copy from the restore point, so the other
                // views keep listing the original layout.
                this.CreateDefaultToolbarsManager(this.ToolbarsManager);
                this.isDefaultToolbarsManagerForCustom = false;
            }

            // Every change of selection rebuilds the available-items tree from the copy for the
            // chosen item type.
            this.PopulateAvailableItemsView(this.DefaultToolbarsManager, this.AvailableItemsSelection);
        }

        private void contextMenuManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            this.OnContextMenuManagerBeforeToolDropdown(e);
        }

        private void contextMenuManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            this.OnContextMenuManagerToolClick(e);
        }

        private void CustomizationControlBase_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Dragging over the control's background is refused, and any drop indicator left from
            // a tree is hidden.
            e.Effect = System.Windows.Forms.DragDropEffects.None;
            if (this.IsDragging && this.dragDropIndicatorManager.IsDropIndicatorVisible)
                this.dragDropIndicatorManager.HideDropIndicator();
        }

        private void llCollapseAllLeft_Click(object sender, System.EventArgs e)
        {
            // Click and LinkClicked both collapse the available-items tree using the current item
            // type.
            this.CollapseTree(this.treeAvailableItemView, AvailableItemsSelection);
        }
        private void llCollapseAllLeft_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.CollapseTree(this.treeAvailableItemView, AvailableItemsSelection);
        }

        private void llCollapseAllLeft_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // The space key also triggers the link, before it can act on it.
            if (e.KeyCode == Keys.Space)
            {
                this.CollapseTree(this.treeAvailableItemView, AvailableItemsSelection);
            }
        }

        private void ToolbarsManager_LoadHelperComplete(object sender, EventArgs e)
        {
            // After a load completes, the copy and every view are rebuilt.
            this.Initialize(this.ToolbarsManager);
        }

        private void ToolbarsManager_Restored(object sender, EventArgs e)
        {
            // After a restore, the copy and every view are rebuilt.
            this.Initialize(this.ToolbarsManager);
        }

        private void treeRibbonLayoutView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UltraTree tree = (UltraTree)sender;

            if (tree.SelectedNodes.Count > 0)
            {
                RibbonItemTreeNodeBase node = tree.SelectedNodes[0] as RibbonItemTreeNodeBase;

                // Keys act only on a selected ribbon item node that belongs to the layout tree.
                if (node != null && node.IsOnLayoutView)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Space:

                            // Space runs whichever action button is active on the node. With none
                            // active, it toggles show and hide when that is allowed, and the key
                            // is always marked handled.
                            switch (node.ActiveRibbonActionButton)
                            {
                                case ActiveRibbonActionButton.Remove:
                                    node.PerformAction(RibbonItemAction.Remove);
                                    e.Handled = true;
                                    break;
                                case ActiveRibbonActionButton.Modify:
                                    node.PerformAction(RibbonItemAction.Modify);
                                    e.Handled = true;
                                    break;
                                case ActiveRibbonActionButton.ShowHide:
                                    node.PerformAction(node.IsRibbonItemVisible ? RibbonItemAction.Hide : RibbonItemAction.Show);
                                    e.Handled = true;
                                    break;
                                case ActiveRibbonActionButton.NewGroup:
                                    node.PerformAction(RibbonItemAction.NewGroup);
                                    e.Handled = true;
                                    break;
                            }

                            if (!e.Handled && node.IsRibbonItemActionAllowed(RibbonItemAction.Show))
                                node.PerformAction(node.IsRibbonItemVisible ? RibbonItemAction.Hide : RibbonItemAction.Show);

                            e.Handled = true;

                            break;
                        case Keys.Delete:

                            // Delete removes the item only when removal is allowed, but the key is
                            // consumed either way.
                            if (node.IsRibbonItemActionAllowed(RibbonItemAction.Remove))
                                node.PerformAction(RibbonItemAction.Remove);

                            e.Handled = true;

                            break;
                        case Keys.M:

                            // Alt+M opens Modify when it is allowed; a plain M keeps its default
                            // tree behavior.
                            if (e.Alt && node.IsRibbonItemActionAllowed(RibbonItemAction.Modify))
                            {
                                node.PerformAction(RibbonItemAction.Modify);
                                e.Handled = true;
                            }

                            break;
                        case Keys.Left:

                            // Ctrl+Left steps the active action button one way and Ctrl+Right the
                            // other. Plain arrow keys keep their normal tree navigation.
                            if (e.Control)
                            {
                                node.ActivateNextRibbonActionButton(Direction.Down);
                                e.Handled = true;
                            }

                            break;
                        case Keys.Right:

                            if (e.Control)
                            {
                                node.ActivateNextRibbonActionButton(Direction.Up);
                                e.Handled = true;
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the control's UltraTree's Border before collapse event. 
        /// </summary>
        /// <param name="sender">The control's private <see cref="UltraTree"/> member that is being customized.</param>
        /// <param name="e">Contextual data about the event.</param>
        protected void treeView_BeforeCollapse(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            // Prevent "Group Category Nodes" from being able to be collapsed 
            // Part of 77378 fix where the group categories incorrectly inherited properties from the tree nodes.
            if (e.TreeNode is ContextualNode)
            {
                // Category nodes cannot be collapsed, which keeps every tab under them listed.
                e.Cancel = true;
            }
        }

        private void treeView_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            if (e.TreeNode != null)
            {
                // Activating a node also selects it, so the active node and the selected node stay
                // the same.
                e.TreeNode.Selected = true;
            }
        }
        
        private void treeView_AfterCollapse(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Expanding or collapsing can change whether Collapse All has anything to do.
            this.SynchronizeControlsEnabledState();
        }

        private void treeView_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            this.SynchronizeControlsEnabledState();
        }

        private void treeView_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // Get the selection.  This may be null.
            if (e.NewSelections.Count > 0)
            {
                // Restore Selection if draging.  Obviously this needs to work
                // off the selected nodes collection where it allows multiselection, but the
                // RibbonCustomizationProvider dlg only supports one node selected at a 
                // time, because you can't have all the verbs active under multiselection and
                // have it any be meaningful.
                if (this.mouseDownNode != e.NewSelections[0])
                {
                    // Once the selection moves to another node, a saved right-click node no longer
                    // applies to the context menu.
                    this.mouseDownNode = null;
                }

                RibbonItemTreeNodeBase selectedRibbonItemNode = e.NewSelections[0] as RibbonItemTreeNodeBase;

                if (selectedRibbonItemNode != null)
                {
                    // A newly selected node starts with no active action button. It is also made
                    // the active node, so keyboard actions target it.
                    selectedRibbonItemNode.ResetActiveRibbonActionButton();

                    selectedRibbonItemNode.Control.ActiveNode = selectedRibbonItemNode;
                }
            }

            // Runs for every selection change, including one that leaves nothing selected.
            this.SynchronizeControlsEnabledState();
        }

        private void treeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {            
            UltraTree tree = sender as UltraTree;
			// The payload is the dragged tree node itself, put there by
			// treeView_SelectionDragStart; anything else is ignored.
			RibbonItemTreeNodeBase dragNode = e.Data.GetData(System.Windows.Forms.DataFormats.Serializable) as RibbonItemTreeNodeBase; 

			if (dragNode == null)
				return;
            System.Drawing.Point mousePoint = tree.PointToClient(new System.Drawing.Point(e.X, e.Y));
            RibbonItemTreeNodeBase dropNode = tree.GetNodeFromPoint(mousePoint) as RibbonItemTreeNodeBase;
			bool topHalfOfNode = false;
			if (dropNode != null)
			{
				// A drop in the upper half of the target row means "before" to AddItem.
				topHalfOfNode =
					(dropNode.UIElement != null && Utilities.IsPointWithinTopOfRectangle(mousePoint, dropNode.UIElement.Rect, 0.5));
			}

			// A node from the other tree is copied; a node from this tree is moved.
			bool isCopy = (dragNode.Control != tree);

			// validate that there are no other instances of a single instance tool dragged
			List<string> failureToolKeys = null;
			// Only copies are checked for single-instance clashes, because a move keeps the number
			// of instances the same.
			if (isCopy)
			{
				if (!this.VerifySingleInstanceTools(dragNode, out failureToolKeys))
					return;
			}

			this.AddItem(dragNode, dropNode, isCopy, topHalfOfNode, failureToolKeys);
        }

        private void treeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            UltraTree tree = sender as UltraTree;

            RibbonItemTreeNodeBase dragNode = e.Data.GetData(System.Windows.Forms.DataFormats.Serializable) as RibbonItemTreeNodeBase;

			// Find the node being dragged - which is going to drop onto it.
			System.Drawing.Point mousePoint = tree.PointToClient(new System.Drawing.Point(e.X, e.Y));
			RibbonItemTreeNodeBase dropNode = tree.GetNodeFromPoint(mousePoint) as RibbonItemTreeNodeBase;
            NodeClientAreaUIElement naClientArea = null;
			if (dropNode == null)
			{
                // Over empty space below the nodes, the last root node stands in as the target, or
                // the previous visible node when that one is hidden.
                naClientArea = tree.UIElement.ElementFromPoint(mousePoint) as NodeClientAreaUIElement;
				int nodesCount = tree.Nodes.Count;

				// If the empty client area under the tree was clicked use the last node with visible description.
				if ( naClientArea != null && nodesCount > 0)
				{
					dropNode = tree.Nodes[nodesCount - 1] as ToolNode;

					if (dropNode != null && !dropNode.Visible)
						dropNode = dropNode.PrevVisibleNode as RibbonItemTreeNodeBase;
				}
			}

			// Without a payload, or with no target and no empty-area element, the drop is refused
			// and the indicator hidden.
			if (dragNode == null || (dropNode == null && naClientArea == null))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				if (this.IsDragging)
					this.dragDropIndicatorManager.HideDropIndicator();
				return;
			}

			bool topHalfOfNode = false;
			if (dropNode != null)
			{
				topHalfOfNode =
					(dropNode.UIElement != null && Utilities.IsPointWithinTopOfRectangle(mousePoint, dropNode.UIElement.Rect, 0.5));
			}

			// Ask the tree for the allowed drag effect.
			if (tree == this.treeRibbonLayoutView)
			{
				// Only the layout tree accepts drops; over the available tree the effect is left
				// as it was.
				bool isSameControl = (dragNode.Control == tree);
				bool isSameParent = (dropNode != null ? (dragNode.ParentNodesCollection == dropNode.ParentNodesCollection) : false);
				// Tabs and groups may always share a key with existing items. Tools may do so only
				// when they are rearranged within the same parent.
				bool allowDuplicates = !(dragNode.RibbonItemNodeType == RibbonItemTreeNodeType.ToolNode) || isSameParent;

				// Get the position info of the item.
				RibbonItemNodePositionInfo positionInfo = this.FindPositionInfo(dragNode, dropNode, allowDuplicates, topHalfOfNode);

				// Validate the position
				if (positionInfo == null)
				{
					e.Effect = System.Windows.Forms.DragDropEffects.None;
					this.dragDropIndicatorManager.HideDropIndicator();
					return;
				}

				// Dragging within the layout tree moves the item, and dragging from the available
				// tree copies it.
				if (isSameControl)
					e.Effect = System.Windows.Forms.DragDropEffects.Move;
				else
					e.Effect = System.Windows.Forms.DragDropEffects.Copy;

				if (this.IsDragging)
				{
					// The indicator keeps the target row's size but is placed at the point
					// FindDropLocation gives for the computed index.
					Rectangle rect = (dropNode != null ? dropNode.UIElement.Rect : naClientArea.Rect);
					rect.Location = this.FindDropLocation(positionInfo);
					this.dragDropIndicatorManager.ShowDropIndicator(rect, IndicatorAlignment.Top, System.Windows.Forms.Orientation.Horizontal);
				}
			}
		}

        private void treeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UltraTree tree = sender as UltraTree;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Only a right button press records the node, for use by the context menu.
                this.mouseDownNode = tree.GetNodeFromPoint(e.Location);
            }
        }

        private void treeView_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            System.Windows.Forms.DragAction action = e.Action;

            // Cancel and Drop both end the drag and release the indicator. The following DragMove
            // then returns at once, because IsDragging is false.
            if (this.IsDragging == true && 
                (action == System.Windows.Forms.DragAction.Cancel || action == System.Windows.Forms.DragAction.Drop))
            {
                this.DragEnd();
            }

            // Follows the mouse in screen coordinates, moving the drag image on every query while
            // the drag continues.
            this.DragMove(Control.MousePosition);
        }

        private void treeView_SelectionDragStart(object sender, System.EventArgs e)
        {
            UltraTree tree = sender as UltraTree;

            // Only the first selected node is dragged, because the trees use single selection.
            if (tree.SelectedNodes.Count > 0)
            {
                UltraTreeNode dragNode = tree.SelectedNodes[0];

                // Create the Drag effects.
                System.Windows.Forms.DragDropEffects effects = System.Windows.Forms.DragDropEffects.All;

                // If the control is that of the available items view, default to a copy.  If it's the ribbon layout view, allow moving it.
                // This can be overriden on the drag over event.
                if (tree == this.treeAvailableItemView)
                    effects = System.Windows.Forms.DragDropEffects.Copy;
                else
                    effects = System.Windows.Forms.DragDropEffects.Copy | System.Windows.Forms.DragDropEffects.Move;

                // The indicator must exist before DoDragDrop starts. The WinForms DoDragDrop call
                // does not return until the drag ends, and the DragOver and QueryContinueDrag
                // handlers use the indicator in the meantime.
                this.DragStart(dragNode);

                tree.DoDragDrop(dragNode, effects);
            }
        }


        #endregion //Event Handling

        #region Component Designer generated code

        /// <summary>
        /// Builds the child controls and the context-menu manager's tools (the RibbonLayoutContext
        /// menu, the ResetDropDown menu and the Move To menu) and wires every handler. Only the
        /// layout tree gets drop, key, mouse-down and context-menu handling; the available tree
        /// serves only as a drag source. bgPanel starts disabled until a manager is attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizationControlBase));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RibbonLayoutContext");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelTool1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTab");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewGroup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hide");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MoveTo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetTab");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetQAT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetRibbon");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ResetDropDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetQAT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetSelectedTab");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetRibbon");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MoveTo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetRibbon");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetSelectedTab");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTab");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewGroup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hide");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetTab");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetQAT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ListTool listTool1 = new Infragistics.Win.UltraWinToolbars.ListTool("CurrentList");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelTool1");
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._CustomizationControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.contextMenuManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.treeRibbonLayoutView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.messageBoxManager = new Infragistics.Win.UltraMessageBox.UltraMessageBoxManager(this.components);
            this._CustomizationControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CustomizationControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeader = new Infragistics.Win.Misc.UltraLabel();
            this.pnlCenterRight = new System.Windows.Forms.Panel();
            this.gbRight = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.gbLeft = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboAvailableItems = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.treeAvailableItemView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.flpCollapseLeft = new System.Windows.Forms.FlowLayoutPanel();
            this.llCollapseAllLeft = new System.Windows.Forms.LinkLabel();
            this.pnlCenterLeft = new System.Windows.Forms.Panel();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.panelRight = new System.Windows.Forms.Panel();
            this.btnMoveDown = new Infragistics.Win.Misc.UltraButton();
            this.btnMoveUp = new Infragistics.Win.Misc.UltraButton();
            this.gbBottom = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlBottomRight = new System.Windows.Forms.Panel();
            this.btnExport = new Infragistics.Win.Misc.UltraButton();
            this.btnReset = new Infragistics.Win.Misc.UltraDropDownButton();
            this.btnImport = new Infragistics.Win.Misc.UltraButton();
            this.pnlBottomLeft = new System.Windows.Forms.Panel();
            this.lblImportExport = new Infragistics.Win.Misc.UltraLabel();
            this.lblReset = new Infragistics.Win.Misc.UltraLabel();
            this.bgPanel = new Infragistics.Win.Misc.UltraPanel();
            this.tlpBottomRight = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeRibbonLayoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlCenterRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbRight)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAvailableItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeAvailableItemView)).BeginInit();
            this.flpCollapseLeft.SuspendLayout();
            this.pnlCenterLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBottom)).BeginInit();
            this.tlpBottomRight.SuspendLayout();
            this.pnlBottomRight.SuspendLayout();
            this.pnlBottomLeft.SuspendLayout();
            this.bgPanel.ClientArea.SuspendLayout();
            this.bgPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ButtonAdd.png");
            this.imageList1.Images.SetKeyName(1, "ButtonAddTab.png");
            this.imageList1.Images.SetKeyName(2, "ButtonDown.png");
            this.imageList1.Images.SetKeyName(3, "ButtonUp.png");
            // 
            // _CustomizationControlBase_Toolbars_Dock_Area_Left
            // 
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.Name = "_CustomizationControlBase_Toolbars_Dock_Area_Left";
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 630);
            this._CustomizationControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.contextMenuManager;
            // 
            // contextMenuManager
            // 
            this.contextMenuManager.DesignerFlags = 1;
            this.contextMenuManager.ShowFullMenusDelay = 500;
            popupMenuTool1.Settings.LabelDisplayStyle = Infragistics.Win.UltraWinToolbars.LabelMenuDisplayStyle.Header;
            popupMenuTool1.SharedPropsInternal.Caption = "RibbonLayoutContext";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            buttonTool10.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                labelTool1,
                buttonTool1,
                buttonTool2,
                buttonTool3,
                buttonTool4,
                buttonTool5,
                buttonTool6,
                buttonTool7,
                buttonTool8,
                popupMenuTool2,
                buttonTool9,
                buttonTool10,
                buttonTool11});
            popupMenuTool3.SharedPropsInternal.Caption = "ResetDropDown";
            popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                buttonTool12,
                buttonTool13,
                buttonTool14});
            popupMenuTool4.Settings.LabelDisplayStyle = Infragistics.Win.UltraWinToolbars.LabelMenuDisplayStyle.Header;
            popupMenuTool4.SharedPropsInternal.Caption = "Move To";
            buttonTool15.SharedPropsInternal.Caption = "Reset all customizations";
            buttonTool16.SharedPropsInternal.Caption = "Reset only the selected Ribbon Tab";
            buttonTool16.SharedPropsInternal.Visible = false;
            buttonTool17.SharedPropsInternal.Caption = "Add New Tab";
            buttonTool18.SharedPropsInternal.Caption = "Add New Group";
            buttonTool19.SharedPropsInternal.Caption = "Hide";
            buttonTool20.SharedPropsInternal.Caption = "Show";
            buttonTool21.SharedPropsInternal.Caption = "Modify";
            buttonTool22.SharedPropsInternal.Caption = "Reset Tab";
            buttonTool23.SharedPropsInternal.Caption = "Remove";
            buttonTool24.SharedPropsInternal.Caption = "Reset the Quick Access Toolbar";
            buttonTool24.SharedPropsInternal.Visible = false;
            buttonTool25.SharedPropsInternal.Caption = "Move Up";
            buttonTool26.SharedPropsInternal.Caption = "Move Down";
            labelTool2.SharedPropsInternal.Caption = "LabelTool1";
            this.contextMenuManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                popupMenuTool1,
                popupMenuTool3,
                popupMenuTool4,
                buttonTool15,
                buttonTool16,
                buttonTool17,
                buttonTool18,
                buttonTool19,
                buttonTool20,
                buttonTool21,
                buttonTool22,
                buttonTool23,
                buttonTool24,
                buttonTool25,
                buttonTool26,
                listTool1,
                labelTool2});
            this.contextMenuManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.contextMenuManager_BeforeToolDropdown);
            this.contextMenuManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.contextMenuManager_ToolClick);
            // 
            // treeRibbonLayoutView
            // 
            this.treeRibbonLayoutView.AllowDrop = true;
            this.treeRibbonLayoutView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contextMenuManager.SetContextMenuUltra(this.treeRibbonLayoutView, "RibbonLayoutContext");
            this.treeRibbonLayoutView.FullRowSelect = true;
            this.treeRibbonLayoutView.HideSelection = false;
            this.treeRibbonLayoutView.Location = new System.Drawing.Point(3, 86);
            this.treeRibbonLayoutView.Name = "treeRibbonLayoutView";
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            _override1.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Always;
            this.treeRibbonLayoutView.Override = _override1;
            this.treeRibbonLayoutView.PathSeparator = "  >  ";
            this.treeRibbonLayoutView.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToLastItem;
            this.treeRibbonLayoutView.ShowLines = false;
            this.treeRibbonLayoutView.ShowRootLines = false;
            this.treeRibbonLayoutView.Size = new System.Drawing.Size(304, 365);
            this.treeRibbonLayoutView.TabIndex = 17;
            this.treeRibbonLayoutView.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterCollapse);
            this.treeRibbonLayoutView.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterExpand);
            this.treeRibbonLayoutView.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeView_AfterSelect);
            this.treeRibbonLayoutView.BeforeCollapse += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.treeView_BeforeCollapse);
            this.treeRibbonLayoutView.SelectionDragStart += new System.EventHandler(this.treeView_SelectionDragStart);
            this.treeRibbonLayoutView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeRibbonLayoutView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
            this.treeRibbonLayoutView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeView_QueryContinueDrag);
            this.treeRibbonLayoutView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeRibbonLayoutView_KeyDown);
            this.treeRibbonLayoutView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            this.treeRibbonLayoutView.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterActivate);
            // 
            // _CustomizationControlBase_Toolbars_Dock_Area_Right
            // 
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(750, 0);
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.Name = "_CustomizationControlBase_Toolbars_Dock_Area_Right";
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 630);
            this._CustomizationControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.contextMenuManager;
            // 
            // _CustomizationControlBase_Toolbars_Dock_Area_Top
            // 
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.Name = "_CustomizationControlBase_Toolbars_Dock_Area_Top";
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(750, 0);
            this._CustomizationControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.contextMenuManager;
            // 
            // _CustomizationControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 630);
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.Name = "_CustomizationControlBase_Toolbars_Dock_Area_Bottom";
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(750, 0);
            this._CustomizationControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.contextMenuManager;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.Controls.Add(this.lblHeader, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlCenterRight, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlLeft, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlCenterLeft, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelRight, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbBottom, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottomRight, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottomLeft, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(750, 630);
            this.inboxControlStyler1.SetStyleSettings(this.tableLayoutPanel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.tableLayoutPanel1.TabIndex = 99;
            // 
            // lblHeader
            // 
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.lblHeader.Appearance = appearance1;
            this.lblHeader.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblHeader, 4);
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Location = new System.Drawing.Point(18, 13);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(714, 14);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Customize the <something>";
            // 
            // pnlCenterRight
            // 
            this.pnlCenterRight.Controls.Add(this.gbRight);
            this.pnlCenterRight.Controls.Add(this.treeRibbonLayoutView);
            this.pnlCenterRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenterRight.Location = new System.Drawing.Point(378, 33);
            this.pnlCenterRight.Name = "pnlCenterRight";
            this.pnlCenterRight.Size = new System.Drawing.Size(310, 454);
            this.inboxControlStyler1.SetStyleSettings(this.pnlCenterRight, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlCenterRight.TabIndex = 3;
            // 
            // gbRight
            // 
            this.gbRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.gbRight.Appearance = appearance2;
            this.gbRight.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            appearance3.FontData.BoldAsString = "True";
            this.gbRight.HeaderAppearance = appearance3;
            this.gbRight.Location = new System.Drawing.Point(2, 5);
            this.gbRight.Name = "gbRight";
            this.gbRight.Size = new System.Drawing.Size(308, 14);
            this.gbRight.TabIndex = 13;
            this.gbRight.UseAppStyling = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.gbLeft);
            this.pnlLeft.Controls.Add(this.cboAvailableItems);
            this.pnlLeft.Controls.Add(this.treeAvailableItemView);
            this.pnlLeft.Controls.Add(this.flpCollapseLeft);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(18, 33);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(310, 454);
            this.inboxControlStyler1.SetStyleSettings(this.pnlLeft, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlLeft.TabIndex = 1;
            // 
            // gbLeft
            // 
            this.gbLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.gbLeft.Appearance = appearance4;
            this.gbLeft.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            appearance5.FontData.BoldAsString = "True";
            this.gbLeft.HeaderAppearance = appearance5;
            this.gbLeft.Location = new System.Drawing.Point(2, 5);
            this.gbLeft.Name = "gbLeft";
            this.gbLeft.Size = new System.Drawing.Size(308, 14);
            this.gbLeft.TabIndex = 8;
            this.gbLeft.UseAppStyling = false;
            // 
            // cboAvailableItems
            // 
            this.cboAvailableItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAvailableItems.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cboAvailableItems.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboAvailableItems.Location = new System.Drawing.Point(3, 27);
            this.cboAvailableItems.Name = "cboAvailableItems";
            this.cboAvailableItems.Size = new System.Drawing.Size(306, 21);
            this.cboAvailableItems.TabIndex = 9;
            this.cboAvailableItems.SelectionChanged += new System.EventHandler(this.cboAvailableItems_SelectionChanged);
            // 
            // treeAvailableItemView
            // 
            this.treeAvailableItemView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeAvailableItemView.FullRowSelect = true;
            this.treeAvailableItemView.HideSelection = false;
            this.treeAvailableItemView.Location = new System.Drawing.Point(3, 86);
            this.treeAvailableItemView.Name = "treeAvailableItemView";
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            _override2.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Always;
            this.treeAvailableItemView.Override = _override2;
            this.treeAvailableItemView.PathSeparator = "  >  ";
            this.treeAvailableItemView.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToLastItem;
            this.treeAvailableItemView.ShowLines = false;
            this.treeAvailableItemView.ShowRootLines = false;
            this.treeAvailableItemView.Size = new System.Drawing.Size(304, 365);
            this.treeAvailableItemView.TabIndex = 11;
            this.treeAvailableItemView.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterCollapse);
            this.treeAvailableItemView.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterExpand);
            this.treeAvailableItemView.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeView_AfterSelect);
            this.treeAvailableItemView.BeforeCollapse += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.treeView_BeforeCollapse);
            this.treeAvailableItemView.SelectionDragStart += new System.EventHandler(this.treeView_SelectionDragStart);
            this.treeAvailableItemView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
            this.treeAvailableItemView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeView_QueryContinueDrag);
            this.treeAvailableItemView.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterActivate);
            // 
            // flpCollapseLeft
            // 
            this.flpCollapseLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flpCollapseLeft.AutoSize = true;
            this.flpCollapseLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpCollapseLeft.Controls.Add(this.llCollapseAllLeft);
            this.flpCollapseLeft.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpCollapseLeft.Location = new System.Drawing.Point(301, 66);
            this.flpCollapseLeft.Name = "flpCollapseLeft";
            this.flpCollapseLeft.Size = new System.Drawing.Size(6, 13);
            this.inboxControlStyler1.SetStyleSettings(this.flpCollapseLeft, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.flpCollapseLeft.TabIndex = 10;
            // 
            // llCollapseAllLeft
            // 
            this.llCollapseAllLeft.AutoSize = true;
            this.llCollapseAllLeft.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.llCollapseAllLeft.Location = new System.Drawing.Point(3, 0);
            this.llCollapseAllLeft.Name = "llCollapseAllLeft";
            this.llCollapseAllLeft.Size = new System.Drawing.Size(0, 13);
            this.inboxControlStyler1.SetStyleSettings(this.llCollapseAllLeft, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.llCollapseAllLeft.TabIndex = 10;
            this.llCollapseAllLeft.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCollapseAllLeft_LinkClicked);
            this.llCollapseAllLeft.Click += new System.EventHandler(this.llCollapseAllLeft_Click);
            this.llCollapseAllLeft.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.llCollapseAllLeft_PreviewKeyDown);
            // 
            // pnlCenterLeft
            // 
            this.pnlCenterLeft.Controls.Add(this.btnAdd);
            this.pnlCenterLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenterLeft.Location = new System.Drawing.Point(334, 33);
            this.pnlCenterLeft.Name = "pnlCenterLeft";
            this.pnlCenterLeft.Size = new System.Drawing.Size(38, 454);
            this.inboxControlStyler1.SetStyleSettings(this.pnlCenterLeft, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlCenterLeft.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance6.Image = "ButtonAdd.png";
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAdd.Appearance = appearance6;
            this.btnAdd.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnAdd.ImageList = this.imageList1;
            this.btnAdd.Location = new System.Drawing.Point(2, 256);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ShowOutline = false;
            this.btnAdd.Size = new System.Drawing.Size(35, 25);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.btnMoveDown);
            this.panelRight.Controls.Add(this.btnMoveUp);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(694, 33);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(38, 454);
            this.inboxControlStyler1.SetStyleSettings(this.panelRight, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.panelRight.TabIndex = 4;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance7.Image = "ButtonDown.png";
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnMoveDown.Appearance = appearance7;
            this.btnMoveDown.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnMoveDown.ImageList = this.imageList1;
            this.btnMoveDown.Location = new System.Drawing.Point(0, 271);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.ShowOutline = false;
            this.btnMoveDown.Size = new System.Drawing.Size(35, 25);
            this.btnMoveDown.TabIndex = 19;
            this.btnMoveDown.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance8.Image = "ButtonUp.png";
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnMoveUp.Appearance = appearance8;
            this.btnMoveUp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnMoveUp.ImageList = this.imageList1;
            this.btnMoveUp.Location = new System.Drawing.Point(0, 241);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.ShowOutline = false;
            this.btnMoveUp.Size = new System.Drawing.Size(35, 25);
            this.btnMoveUp.TabIndex = 18;
            this.btnMoveUp.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // gbBottom
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.gbBottom.Appearance = appearance9;
            this.gbBottom.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.tableLayoutPanel1.SetColumnSpan(this.gbBottom, 3);
            this.gbBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance10.FontData.BoldAsString = "True";
            this.gbBottom.HeaderAppearance = appearance10;
            this.gbBottom.Location = new System.Drawing.Point(18, 493);
            this.gbBottom.Name = "gbBottom";
            this.gbBottom.Size = new System.Drawing.Size(670, 14);
            this.gbBottom.TabIndex = 5;
            this.gbBottom.UseAppStyling = false;
            // 
            // tlpBottomRight
            // 
            this.tlpBottomRight.ColumnCount = 2;
            this.tlpBottomRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottomRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottomRight.Controls.Add(this.btnImport, 0, 0);
            this.tlpBottomRight.Controls.Add(this.btnExport, 1, 0);
            this.tlpBottomRight.Controls.Add(this.btnReset, 0, 1);
            this.tlpBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottomRight.Location = new System.Drawing.Point(0, 0);
            this.tlpBottomRight.Name = "tlpBottomRight";
            this.tlpBottomRight.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tlpBottomRight.RowCount = 3;
            this.tlpBottomRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottomRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottomRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottomRight.Size = new System.Drawing.Size(489, 482);
            this.tlpBottomRight.TabIndex = 0;
            // 
            // pnlBottomRight
            // 
            this.pnlBottomRight.Controls.Add(this.tlpBottomRight);
            this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomRight.Location = new System.Drawing.Point(378, 513);
            this.pnlBottomRight.Name = "pnlBottomRight";
            this.pnlBottomRight.Size = new System.Drawing.Size(310, 94);
            this.inboxControlStyler1.SetStyleSettings(this.pnlBottomRight, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlBottomRight.TabIndex = 7;
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnExport.Location = new System.Drawing.Point(84, 7);
            this.btnExport.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnExport.Name = "btnExport";
            this.btnExport.ShowOutline = false;
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 24;
            this.btnExport.Text = "Export";
            this.btnExport.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnReset
            // 
            this.btnReset.AutoSize = true;
            this.btnReset.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnReset.Location = new System.Drawing.Point(3, 36);
            this.btnReset.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnReset.Name = "btnReset";
            this.btnReset.ShowOutline = false;
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.btnReset.TabIndex = 25;
            this.btnReset.Text = "Reset";
            this.btnReset.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnImport
            // 
            this.btnImport.AutoSize = true;
            this.btnImport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnImport.Location = new System.Drawing.Point(3, 7);
            this.btnImport.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnImport.Name = "btnImport";
            this.btnImport.ShowOutline = false;
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 23;
            this.btnImport.Text = "Import";
            this.btnImport.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // pnlBottomLeft
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlBottomLeft, 2);
            this.pnlBottomLeft.Controls.Add(this.lblImportExport);
            this.pnlBottomLeft.Controls.Add(this.lblReset);
            this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomLeft.Location = new System.Drawing.Point(18, 513);
            this.pnlBottomLeft.Name = "pnlBottomLeft";
            this.pnlBottomLeft.Size = new System.Drawing.Size(354, 94);
            this.inboxControlStyler1.SetStyleSettings(this.pnlBottomLeft, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlBottomLeft.TabIndex = 6;
            // 
            // lblImportExport
            // 
            this.lblImportExport.AutoSize = true;
            this.lblImportExport.Location = new System.Drawing.Point(3, 12);
            this.lblImportExport.Name = "lblImportExport";
            this.lblImportExport.Size = new System.Drawing.Size(0, 0);
            this.lblImportExport.TabIndex = 20;
            // 
            // lblReset
            // 
            this.lblReset.AutoSize = true;
            this.lblReset.Location = new System.Drawing.Point(3, 41);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(0, 0);
            this.lblReset.TabIndex = 21;
            // 
            // bgPanel
            // 
            this.bgPanel.AutoScroll = true;
            this.bgPanel.AutoScrollMinSize = new System.Drawing.Size(750, 630);
            this.bgPanel.Enabled = false;
            // 
            // bgPanel.ClientArea
            // 
            this.bgPanel.ClientArea.Controls.Add(this.tableLayoutPanel1);
            this.bgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgPanel.Location = new System.Drawing.Point(0, 0);
            this.bgPanel.Name = "bgPanel";
            this.bgPanel.Size = new System.Drawing.Size(750, 630);
            this.bgPanel.TabIndex = 104;
            // 
            // messageBoxManager
            // 
            this.messageBoxManager.ContainingControl = this;
            // 
            // CustomizationControlBase
            // 
            this.Controls.Add(this.bgPanel);
            this.Controls.Add(this._CustomizationControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CustomizationControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CustomizationControlBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CustomizationControlBase_Toolbars_Dock_Area_Bottom);
            this.Name = "CustomizationControlBase";
            this.Size = new System.Drawing.Size(750, 630);
            this.TabStop = false;
            this.AllowDrop = true;
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.CustomizationControlBase_DragOver);
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeRibbonLayoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlCenterRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbRight)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAvailableItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeAvailableItemView)).EndInit();
            this.flpCollapseLeft.ResumeLayout(false);
            this.flpCollapseLeft.PerformLayout();
            this.pnlCenterLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbBottom)).EndInit();
            this.tlpBottomRight.ResumeLayout(false);
            this.tlpBottomRight.PerformLayout();
            this.pnlBottomRight.ResumeLayout(false);
            this.pnlBottomLeft.ResumeLayout(false);
            this.pnlBottomLeft.PerformLayout();
            this.bgPanel.ClientArea.ResumeLayout(false);
            this.bgPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion //Component Designer generated code
    }
}
