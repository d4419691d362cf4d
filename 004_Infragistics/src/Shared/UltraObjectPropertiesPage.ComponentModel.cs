/*
 * Hosts a property page that pairs a tree of an object's nested, browsable sub-objects with a
 * property grid that shows whichever node is selected. InitializeControl hands the object to the
 * grid, optionally wrapping it in an adapter that exposes only modified properties, and
 * InitializeProperties rebuilds the tree by recursing through type converters' property
 * descriptors while skipping types that are unsafe or uninteresting to browse. Selecting a node
 * pushes its Tag into the grid, grid edits mark the page dirty, and ApplyChanges cleans it.
 * Toolbar and context-menu choices toggle the tree, refresh it, switch the modified-only filter
 * and show the grid's toolbar or description. Those display choices are read from the current
 * user's registry on construction and written back by SaveState.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Text;

using Microsoft.Win32;

using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Property page that shows an object's properties in a tree and a property grid
	/// </summary>
	[ToolboxItem(false), System.Runtime.InteropServices.ComVisible(false) ]
	public class UltraObjectPropertiesPage : UltraPropertyPageBase
	{
		private System.Windows.Forms.ContextMenuStrip PropertyGridContextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuItemReset;
		private System.Windows.Forms.ToolStripSeparator menuItemSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuItemShowToolBar;
		private System.Windows.Forms.ToolStripMenuItem menuItemShowDescription;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolBarMain;
        private System.Windows.Forms.TreeView treeViewObjects;
        private System.Windows.Forms.Label labelObjects;
        private UltraPropPagePropertyGrid propertyGridObject;
        /// <summary>
        /// The object the tree is built from; when the modified-only filter is on this is a
        /// DirtyObjectTypeDescriptorAdapter, so callers unwrap it through GetUnderlyingObject
        /// before comparing or rewrapping.
        /// </summary>
        private object baseObject;
        private UltraObjectPropertiesPage.CloseButton buttonCloseObjects;
        private System.Windows.Forms.Panel panelObjects;
		private System.Windows.Forms.Panel panelObjectsTitle;
        private System.Windows.Forms.Splitter splitterVert;
        private System.Windows.Forms.ImageList imageListToolbar;
        private System.Windows.Forms.ToolStripButton toolBarButtonObject;
        private System.Windows.Forms.ToolStripButton toolBarButtonRefresh;
        /// <summary>
        /// When checked, objects placed in the tree are wrapped in
        /// DirtyObjectTypeDescriptorAdapter; its check state is flipped by hand in
        /// toolBarMain_ButtonClick because the constructor turns CheckOnClick off.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolBarButtonDirty;

        /// <summary>
        /// default ctor
        /// </summary>
        public UltraObjectPropertiesPage()
		{
			// Must run first, since every text assignment below touches controls that
			// InitializeComponent creates.
			InitializeComponent();

			menuItemReset.Text = SR.GetString("CustomPropertiesPageMenuReset");
			menuItemShowDescription.Text = SR.GetString("CustomPropertiesPageMenuShowDescription");
			menuItemShowToolBar.Text = SR.GetString("CustomPropertiesPageMenuShowToolBar");

			toolBarButtonObject.Text = SR.GetString("CustomPropertiesPageToolBarObject");
			toolBarButtonRefresh.Text = SR.GetString("CustomPropertiesPageToolBarRefresh");
			labelObjects.Text = SR.GetString("CustomPropertiesPageLabelObjects");
			toolBarButtonDirty.Text = SR.GetString("CustomPropertiesPageToolBarModifiedOnly");
			// The toggle happens only in toolBarMain_ButtonClick; leaving CheckOnClick on as well
			// would flip the state twice per click.
			toolBarButtonDirty.CheckOnClick = false;

			// Applied only when the resource exists and is a Size; otherwise the toolbar keeps its
			// default image scaling.
			object toolbarButtonSize = SR.GetObject("CustomPropertiesPageToolbarButtonSize");
			if (toolbarButtonSize != null && toolbarButtonSize is Size)
			{
				toolBarMain.ImageScalingSize = (Size)toolbarButtonSize;
			}

			// Runs last so the saved split position, tree visibility and grid toolbar/description
			// choices override the designer defaults set above.
			this.ApplySettingsFromRegistry();
		}

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="obj"></param>
        public UltraObjectPropertiesPage(object obj)
			: this()
		{
			// The chained default constructor has already built the controls and applied saved
			// settings before the object is loaded.
			this.InitializeControl(obj);
		}

        /// <summary>
        /// release resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{ 
                // Detaching the grid from its objects, its context menu and its change handler
                // keeps the grid from raising into this page while base disposal tears it down.
                if (this.propertyGridObject != null)
                {
                    // clear out non-essential properties/events to improve Dispose cleanup performance
                    this.propertyGridObject.SelectedObject = null;
                    this.propertyGridObject.SelectedObjects = null;
                    this.propertyGridObject.ContextMenuStrip = null;
                    this.propertyGridObject.PropertyValueChanged -= new PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);
 
                }

                // cleanup the menuitems
                if (this.menuItemReset != null)
                {
                    // Each menu item has its Click handler removed, is disposed and its field
                    // nulled, so a repeated Dispose call skips these blocks.
                    this.menuItemReset.Click -= new EventHandler(this.menuItemReset_Click);
                    this.menuItemReset.Dispose();
                    this.menuItemReset = null;
                }

                if (this.menuItemSeparator != null)
                {
                    this.menuItemSeparator.Dispose();
                    this.menuItemSeparator = null;
                }

                if (this.menuItemShowToolBar != null)
                {
                    this.menuItemShowToolBar.Click -= new EventHandler(this.menuItemShowToolBar_Click);
                    this.menuItemShowToolBar.Dispose();
                    this.menuItemShowToolBar = null;
                }

                if (this.menuItemShowDescription != null)
                {
                    this.menuItemShowDescription.Click -= new EventHandler(this.menuItemShowDescription_Click);
                    this.menuItemShowDescription.Dispose();
                    this.menuItemShowDescription = null;
                }

				// dispose the context menu
				if (this.PropertyGridContextMenu != null)
                {
					this.PropertyGridContextMenu.Dispose();
					this.PropertyGridContextMenu.Opened -= new EventHandler(this.PropertyGridContextMenu_Popup);
					this.PropertyGridContextMenu      = null;
				}
				// components owns imageListToolbar, so disposing the container releases the
				// toolbar images.
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UltraObjectPropertiesPage));
            this.PropertyGridContextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.menuItemReset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemShowToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemShowDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarMain = new System.Windows.Forms.ToolStrip();
            this.toolBarButtonObject = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonDirty = new System.Windows.Forms.ToolStripButton();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.panelObjects = new System.Windows.Forms.Panel();
            this.treeViewObjects = new System.Windows.Forms.TreeView();
            this.panelObjectsTitle = new System.Windows.Forms.Panel();
            this.buttonCloseObjects = new Infragistics.Shared.UltraObjectPropertiesPage.CloseButton();
            this.labelObjects = new System.Windows.Forms.Label();
            this.splitterVert = new System.Windows.Forms.Splitter();
            this.propertyGridObject = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.panelObjects.SuspendLayout();
            this.panelObjectsTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PropertyGridContextMenu
            // 
            this.PropertyGridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemReset,
            this.menuItemSeparator,
            this.menuItemShowToolBar,
            this.menuItemShowDescription});
            this.PropertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PropertyGridContextMenu.Opened += new System.EventHandler(this.PropertyGridContextMenu_Popup);
            // 
            // menuItemReset
            // 
            this.menuItemReset.Enabled = false;
            this.menuItemReset.Text = "Reset";
            this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
            // 
            // menuItemSeparator
            // 
            this.menuItemSeparator.Text = "-";
            // 
            // menuItemShowToolBar
            // 
            this.menuItemShowToolBar.Checked = true;
            this.menuItemShowToolBar.Text = "Show ToolBar";
            this.menuItemShowToolBar.Click += new System.EventHandler(this.menuItemShowToolBar_Click);
            // 
            // menuItemShowDescription
            // 
            this.menuItemShowDescription.Text = "Show Description";
            this.menuItemShowDescription.Click += new System.EventHandler(this.menuItemShowDescription_Click);
            // 
            // toolBarMain
            // 
            this.toolBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarButtonObject,
            this.toolBarButtonRefresh,
            this.toolBarButtonDirty});
            this.toolBarMain.ImageList = this.imageListToolbar;
            this.toolBarMain.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowItemToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(380, 25);
            this.toolBarMain.TabIndex = 9;
            this.toolBarMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolBarButtonObject
            // 
            this.toolBarButtonObject.Checked = true;
            this.toolBarButtonObject.CheckOnClick = true;
            this.toolBarButtonObject.ImageIndex = 0;
            this.toolBarButtonObject.Text = "Objects";
            // 
            // toolBarButtonRefresh
            // 
            this.toolBarButtonRefresh.ImageIndex = 1;
            this.toolBarButtonRefresh.Text = "Refresh";
            // 
            // toolBarButtonDirty
            // 
            this.toolBarButtonDirty.CheckOnClick = true;
            this.toolBarButtonDirty.Text = "Modified Only";
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // panelObjects
            // 
            this.panelObjects.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewObjects,
            this.panelObjectsTitle});
            this.panelObjects.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelObjects.Location = new System.Drawing.Point(0, 25);
            this.panelObjects.Name = "panelObjects";
            this.panelObjects.Size = new System.Drawing.Size(184, 383);
            this.panelObjects.TabIndex = 10;
            // 
            // treeViewObjects
            // 
            this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewObjects.FullRowSelect = true;
            this.treeViewObjects.HideSelection = false;
            this.treeViewObjects.ImageIndex = -1;
            this.treeViewObjects.Indent = 19;
            this.treeViewObjects.Location = new System.Drawing.Point(0, 22);
            this.treeViewObjects.Name = "treeViewObjects";
            this.treeViewObjects.PathSeparator = ".";
            this.treeViewObjects.SelectedImageIndex = -1;
            this.treeViewObjects.Size = new System.Drawing.Size(184, 361);
            this.treeViewObjects.TabIndex = 7;
            this.treeViewObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterSelect);
            // 
            // panelObjectsTitle
            // 
            this.panelObjectsTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonCloseObjects,
            this.labelObjects});
            this.panelObjectsTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelObjectsTitle.Name = "panelObjectsTitle";
            this.panelObjectsTitle.Size = new System.Drawing.Size(184, 22);
            this.panelObjectsTitle.TabIndex = 0;
            // 
            // buttonCloseObjects
            // 
            this.buttonCloseObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseObjects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseObjects.Font = new System.Drawing.Font("Marlett", 7F);
            this.buttonCloseObjects.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.buttonCloseObjects.Location = new System.Drawing.Point(166, 4);
            this.buttonCloseObjects.Name = "buttonCloseObjects";
            this.buttonCloseObjects.Size = new System.Drawing.Size(16, 16);
            this.buttonCloseObjects.TabIndex = 14;
            this.buttonCloseObjects.Text = "r";
            this.buttonCloseObjects.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCloseObjects.Click += new System.EventHandler(this.buttonCloseObjects_Click);
            // 
            // labelObjects
            // 
            this.labelObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.labelObjects.BackColor = System.Drawing.Color.Transparent;
            this.labelObjects.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.labelObjects.Location = new System.Drawing.Point(4, 4);
            this.labelObjects.Name = "labelObjects";
            this.labelObjects.Size = new System.Drawing.Size(160, 16);
            this.labelObjects.TabIndex = 1;
            this.labelObjects.Text = "Objects";
            // 
            // splitterVert
            // 
            this.splitterVert.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.splitterVert.Location = new System.Drawing.Point(184, 25);
            this.splitterVert.Name = "splitterVert";
            this.splitterVert.Size = new System.Drawing.Size(4, 383);
            this.splitterVert.TabIndex = 11;
            this.splitterVert.TabStop = false;
            // 
            // propertyGridObject
            // 
            this.propertyGridObject.CommandsVisibleIfAvailable = false;
            this.propertyGridObject.ContextMenuStrip = this.PropertyGridContextMenu;
            this.propertyGridObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridObject.HelpVisible = false;
            this.propertyGridObject.LargeButtons = false;
            this.propertyGridObject.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGridObject.Location = new System.Drawing.Point(188, 25);
            this.propertyGridObject.Name = "propertyGridObject";
            this.propertyGridObject.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridObject.Size = new System.Drawing.Size(192, 383);
            this.propertyGridObject.TabIndex = 12;
            this.propertyGridObject.Text = "propertyGrid1";
            this.propertyGridObject.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGridObject.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // UltraObjectPropertiesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.propertyGridObject,
            this.splitterVert,
            this.panelObjects,
            this.toolBarMain});
            this.Name = "UltraObjectPropertiesPage";
            this.Size = new System.Drawing.Size(380, 408);
            this.panelObjects.ResumeLayout(false);
            this.panelObjectsTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion //InitializeComponent

        private void menuItemShowToolBar_Click(object sender, System.EventArgs e)
        {
            // The menu check mark is the source of truth; it is mirrored to the grid and is the
            // value SaveSettingsToRegistry persists.
            this.menuItemShowToolBar.Checked =	! this.menuItemShowToolBar.Checked;
			this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked;
        }

        private void menuItemShowDescription_Click(object sender, System.EventArgs e)
        {
            // Same pattern as the toolbar item: flip the check, then copy it to the grid's help
            // pane.
            this.menuItemShowDescription.Checked = ! this.menuItemShowDescription.Checked;
			this.propertyGridObject.HelpVisible  =   this.menuItemShowDescription.Checked;
        }

		private void PropertyGridContextMenu_Popup(object sender, System.EventArgs e)
		{
			// Re-evaluated every time the menu opens, so Reset is enabled only when the grid item
			// under the selection can be reset for every selected object.
			this.menuItemReset.Enabled = CanResetSelectedItems(this.propertyGridObject);
		}

		private void menuItemReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Exceptions raised while resetting are shown in a message box instead of escaping
				// the click handler.
				propertyGridObject.ResetSelectedPropertyWithEvents();
			}
			catch (Exception ex)
			{
				// Any failures should be display to the user
				string message = ex.Message;

				// Walks to the innermost exception so the box shows the root message; for example
				// a TargetInvocationException wrapping an ArgumentException displays the
				// ArgumentException text.
				for (Exception x = ex; x.InnerException != null; x = x.InnerException)
					message = x.InnerException.Message;

				MessageBox.Show(this.FindForm(), message, SR.GetString("PropertySetErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Determines if any of the properties selected in the provided <paramref name="propGrid"/> can have their value reset.
		/// </summary>
		/// <param name="propGrid"></param>
		/// <returns>True if at least one property can have a reset value.</returns>
		private static bool CanResetSelectedItems(PropertyGrid propGrid)
		{
			// NOTE, we do not simply check the PropertyGrid.GridItem.PropertyDescriptor.CanRestValue because there are types that contain array properties with
			// indexer values that are dependent upon a valid vlaue for the SelectedObject. Since the SelectedObject is a property of the page and we are
			// operating at a grid level, we cannot access that property and so check the CanResetValue on a per instance basis from the SelectedObjects
			// which has bee confirmed to not be a problem.

			if (propGrid == null)
				return false;

			// No selected objects, or no selected grid item, means there is nothing to reset.
			if (propGrid.SelectedObjects == null || propGrid.SelectedObjects.Length == 0 || propGrid.SelectedGridItem == null)
				return false;

			// Every selected object must pass; the first object whose property cannot be reset
			// ends the check with false.
			foreach (object selectedObject in propGrid.SelectedObjects)
			{
				try
				{
					GridItem selectedGridItem = propGrid.SelectedGridItem;
					// For a nested grid item the descriptor belongs to the parent item's value, so
					// CanResetValue is asked of that value rather than of the selected object.
					if (selectedGridItem.Parent != null)
					{
						// if there's a parent, then we want to check to see if the proper values can be reset on the parent grid item's value. This check alone is
						// to account for the FormattedValueXXX properties on the HyperlinkCellUI which the Reset method actually wipes the parent UIElementProperties
						// instances created for thosse properties.
						if (!selectedGridItem.PropertyDescriptor.CanResetValue(selectedGridItem.Parent.Value))
							return false;
					}
					else
					{
						// For a top-level item the descriptor is checked against each selected
						// object in turn.
						if (!selectedGridItem.PropertyDescriptor.CanResetValue(selectedObject))
							return false;
					}
				}
				catch (InvalidCastException)						
				{
					// we end up here if we are dealing with a proxied object since the CanResetValue method needs to cast to the underlying type
					// but the check is unable to due to the proxy. In that case the value is treated as not resettable.
					return false;
				}
				catch (Exception)
				{
					// ignore
				}
			}

			// Reached when no object failed; exceptions other than InvalidCastException are
			// swallowed, so an object that throws counts as resettable.
			return true; // all were reset-able
		}


        /// <summary>
        /// Gets/sets whether the base object is shown as the root node of the object tree
        /// </summary>
        [DefaultValue(true)]
        public bool IncludeBaseObject
        {
            // Read only when InitializeProperties runs, so a change takes effect on the next
            // rebuild (InitializeControl, the Refresh button or RefreshProperties).
            get { return this.includeBaseObject; }
            set { this.includeBaseObject = value; }
        }

        private bool includeBaseObject = true;

        private void InitializeProperties( object obj )
        {
            // The tree is always cleared and baseObject replaced, even when obj is null, which
            // leaves an empty tree.
            this.treeViewObjects.Nodes.Clear();
            this.baseObject = obj;

            if ( obj == null )
                return;

			// this used to be the object type, but it could no longer by a custom type descriptor, so instead we do the work of getting the underlying
			// type

			Type objBaseType = GetUnderlyingType(obj);

            TreeNode baseObjectNode = null;

            if (this.includeBaseObject)
            {
                // Defaults to the unwrapped type's short name; when TypeDescriptor reports a
                // different class name that Type.GetType can resolve, that type's short name is
                // used instead, e.g. a reported "Some.Namespace.Widget" gives "Widget".
                string nodeText = objBaseType.Name;

                string className = TypeDescriptor.GetClassName(this.baseObject);
                if (className != objBaseType.FullName)
                {
                    Type actualType = Type.GetType(className);
                    if (actualType != null)
                        nodeText = actualType.Name;
                }

                baseObjectNode = treeViewObjects.Nodes.Add(nodeText);
                // The Tag keeps obj as passed, possibly the adapter, so selecting the root shows
                // the filtered view when the filter is on.
                baseObjectNode.Tag = obj;
            }

            // Without a root node the top-level properties become root nodes themselves.
            AddPropertiesToTree(baseObjectNode == null? treeViewObjects.Nodes : baseObjectNode.Nodes, obj, null);

            // Selecting the first root raises AfterSelect, which loads that node's Tag into the
            // grid.
            if (treeViewObjects.Nodes.Count > 0)
            {
                treeViewObjects.SelectedNode = treeViewObjects.Nodes[0];
                treeViewObjects.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Appends one child node per browsable reference-typed property of obj, using the supplied
        /// converter or obj's own; properties whose converter exposes no properties are expanded
        /// instead as indexed element nodes.
        /// </summary>
        private void AddPropertiesToTree(TreeNodeCollection nodes, object obj, TypeConverter converter)
        {
            if (obj == null || nodes == null)
                return;

            if (converter == null)
                converter = TypeDescriptor.GetConverter(obj);

            if (converter != null)
            {
                // determine whether we have properties to display
                if (!converter.GetPropertiesSupported())
                    return;

                // Properties come from the converter rather than from TypeDescriptor directly, so
                // converters can add or hide properties.
                PropertyDescriptorCollection propDescCollection = converter.GetProperties(obj);

                if (propDescCollection == null || propDescCollection.Count < 1)
                    return;

                PropertyDescriptor[] propDescs = new PropertyDescriptor[propDescCollection.Count];
                // Copied into an array because SortDescriptorArray sorts an array in place;
                // sorting is skipped when there is a single descriptor.
                propDescCollection.CopyTo(propDescs, 0);

                if (propDescCollection.Count > 1)
                    TypeDescriptor.SortDescriptorArray(propDescs);

                foreach (PropertyDescriptor thisPropDesc in propDescs)
                {
                    TreeNode newNode = null;
                    
					try
                    {
                        // Filtering on the declared type first means getters of excluded types are
                        // never invoked.
                        if (!IsUsableType(thisPropDesc.PropertyType))
                            continue;

						// Any exception from here to the end of the iteration is caught below,
						// which removes the partly built node and moves on.
						object subObj = thisPropDesc.GetValue(obj);

						object underlyingValue = GetUnderlyingObject(subObj);

						if (underlyingValue == null)
							continue;

						// Empty collections add nothing useful, so they get no node.
						if (underlyingValue is ICollection && ((ICollection)underlyingValue).Count == 0)
							continue;

                        // Properties like Font, Image etc... that have class type, but have value of types derived 
                        // from Control will just crash out the whole design time when we recursively add their 
                        // properties.
                        //
                        string className = TypeDescriptor.GetClassName( underlyingValue );
                        // When the reported class name differs from the runtime type's full name
                        // and resolves, the resolved type must also pass IsUsableType; unresolved
                        // names pass through. When the names match, values whose runtime type is a
                        // value type are skipped.
                        if (className != null && className.Length > 0 && className != underlyingValue.GetType().FullName )
                        {
                            Type type = Type.GetType( className );
                            if (type != null && !IsUsableType(type))
                                continue;
                        }
                        else if (underlyingValue.GetType().IsValueType)
                            continue;

						newNode = new TreeNode(thisPropDesc.DisplayName);
                        nodes.Add(newNode);
                        // The Tag keeps the value exactly as the descriptor returned it, which is
                        // what the grid shows when this node is selected.
                        newNode.Tag = subObj;

                        // The descriptor's converter takes precedence over the value's own
                        // converter.
                        TypeConverter subObjConverter = thisPropDesc.Converter;

                        if (subObjConverter == null)
                            subObjConverter = TypeDescriptor.GetConverter(subObj);

                        // Values whose converter exposes properties, or that have no converter,
                        // are recursed into; IsRecursive stops the descent when the value already
                        // sits on an ancestor, which would otherwise loop forever on
                        // back-references.
                        if (subObjConverter == null || subObjConverter.GetPropertiesSupported())
                        {
                            if (!IsRecursive(newNode, subObj))
                                AddPropertiesToTree(newNode.Nodes, subObj, subObjConverter);
                        }
                        else
                        {
                            // Otherwise the value is treated as a list: it is enumerated directly,
                            // or through a property named "All" when the value is not enumerable
                            // itself.
                            subObj = GetUnderlyingObject(subObj);
							IEnumerable enumerableVal = subObj as IEnumerable;
                            
							if (enumerableVal == null)
                            {
                                PropertyDescriptor underlyingValueProp = TypeDescriptor.GetProperties(subObj)["All"];

                                if (underlyingValueProp != null)
                                {
                                    object propVal = underlyingValueProp.GetValue(subObj);

                                    enumerableVal = propVal as IEnumerable;

                                    // An empty "All" collection removes the node just added and
                                    // skips to the next property.
                                    if (enumerableVal is ICollection && ((ICollection)enumerableVal).Count == 0)
                                    {
                                        nodes.Remove(newNode);
                                        continue;
                                    }
                                }
                            }

                            if (enumerableVal != null)
                            {
                                int index = 0;
                                // index counts only usable elements, so skipped nulls and excluded
                                // types do not use up numbers.
                                foreach (object enumVal in enumerableVal)
                                {
									if (enumVal == null || !IsUsableType(enumVal.GetType()))
										continue;

									// The label is the index, followed by " - " and a description
									// when that is nonempty and differs from the index; e.g. the
									// third usable element whose converter gives "Red" is labelled
									// "2 - Red".
									string enumValText = index.ToString();

									// The capacity is only a sizing hint for the label.
									StringBuilder sb = new StringBuilder(enumValText.Length * 3);

									sb.Append(enumValText);

									string enumObjDesc = enumVal.ToString();

									TypeConverter enumObjConverter = TypeDescriptor.GetConverter(enumVal);
									if (enumObjConverter != null && enumObjConverter.CanConvertTo(typeof(string)))
									{
										try
										{
											// Falls back to ToString when the converter throws.
											enumObjDesc = enumObjConverter.ConvertToString(enumVal);
										}
										catch
										{
										}
									}

									if (enumObjDesc.Length > 0 && enumObjDesc != enumValText)
                                    {
										sb.Append(" - ");
										sb.Append(enumObjDesc);
                                    }

									TreeNode elementNode = new TreeNode(sb.ToString());

									object enumTag = enumVal;
									// With the filter on, each element is wrapped on its own so
									// its subtree also shows only modified properties.
									if (this.toolBarButtonDirty.Checked)
										enumTag = new DirtyObjectTypeDescriptorAdapter(enumTag);

									elementNode.Tag = enumTag;
									newNode.Nodes.Add(elementNode);
                                    
                                    // A null converter makes the recursive call look up the
                                    // element's own converter.
                                    if (!IsRecursive(elementNode, enumTag))
                                        AddPropertiesToTree(elementNode.Nodes, enumTag, null);
									index++;
                                }

								// remove the node if there are no valid elements since this is likely an empty   
								// collection
								if (newNode.Nodes.Count == 0)
									newNode.Remove();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failing property drops its node and any children added so far, and the
                        // loop continues with the next property.
                        if (newNode != null)
                            newNode.Remove();
                    }
                }
            }
        }

        // Properties like Font, Image etc... that have class type, but have value of types derived 
        // from Control will just crash out the whole design time when we recursively add their 
        // properties.
        //
        private static bool IsUsableType( Type propType )
        {
            // Interfaces and value types never get a node.
            if ( !propType.IsClass || propType.IsValueType )
                return false;

            // Component-derived types are excluded, except those deriving from the web Style
            // class, which is matched by name so that assembly need not be referenced.
            if ( propType.IsSubclassOf( typeof( Component ) ) )
            {
                if ( IsTypeOf( "System.Web.UI.WebControls.Style", propType ) )
                    return true;

                return false;
            }
            else if ( propType == typeof( string ) ||  
                    propType == typeof( System.Windows.Forms.ControlBindingsCollection ) || 
                    propType == typeof( System.Drawing.Image ) || 
                    propType == typeof( System.Drawing.Bitmap ) ||
                    propType == typeof( System.Drawing.Icon ) ||
                    propType == typeof( System.Windows.Forms.Cursor ) ||
                    propType == typeof( object ) || 
                    propType == typeof( Type ) ||
                    propType == typeof( Font )
                )
                return false;

            string fullName = propType.FullName;
            // Matched by full name so the declaring assemblies need not be referenced.
            if (fullName == "Infragistics.Win.ImageBackgroundStretchMargins" ||
                fullName == "Infragistics.Win.FontData" ||
                fullName == "Microsoft.VisualStudio.Configuration.ComponentSettings" ||
                // Added support for VS 2005 settings properties.
                // 
                fullName == "Microsoft.VisualStudio.Windows.Forms.ConfigBindings")
                return false;

            // A generic enum proxy type is rejected by comparing its open generic definition's
            // name.
            if (propType.IsGenericType)
            {
				Type genericType = propType.GetGenericTypeDefinition();

				string genericTypeName = genericType.FullName;

				if (genericTypeName == "Microsoft.DotNet.DesignTools.Client.Proxies.EnumProxy`1")
					return false;
			}

            return true;
        }

        // Properties like Font, Image etc... that have class type, but have value of types derived 
        // from Control will just crash out the whole design time when we recursively add their 
        // properties.
        //
        private static bool IsTypeOf( string fullTypeName, Type type )
        {
            // Walks the base-type chain comparing full names; a class deriving two levels below
            // the named type returns true on the third call.
            if ( type.FullName == fullTypeName )
                return true;

            if ( type.BaseType == null )
                return false;

            return IsTypeOf( fullTypeName, type.BaseType );
        }

        private static bool IsRecursive(TreeNode node, object objValue )
        {
            if (node == null)
                return false;

            // A null value is reported as recursive so nothing is recursed into.
            if(objValue == null)
                return true;

            // Only ancestors are compared, not the node itself, using each ancestor Tag's Equals
            // against the value.
            for ( TreeNode parent = node.Parent; parent != null; parent = parent.Parent )
            {
                if ( parent.Tag.Equals( objValue ) )
                    return true;
            }

            return false;
        }

        private void treeViewObjects_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The grid receives the node's Tag as stored, so adapter nodes show only modified
            // properties.
            object selTag = e.Node.Tag;
			object sendObject = GetUnderlyingObject(selTag);

            if (sendObject != null && sendObject is IEnumerable)
            {
                if (TypeDescriptor.GetConverter(sendObject) == null || !TypeDescriptor.GetConverter(sendObject).GetPropertiesSupported() )
                    sendObject = null;
            }

            // If the grid rejects the object it is cleared rather than letting the exception
            // escape the selection event.
            try
            {
                this.propertyGridObject.SelectedObject = selTag;
            }
            catch (Exception)
            {
                this.propertyGridObject.SelectedObject = null;
            }
        }

        /// <summary>
        /// Button that closes the object tree and never takes the focus
        /// </summary>
        [System.ComponentModel.ToolboxItem( false )]
        private class CloseButton : System.Windows.Forms.Button
        {
            /// <summary>
            /// Not selectable, so clicking it never moves the focus from the tree or the grid.
            /// </summary>
            public CloseButton( ) : base( )
            {
                SetStyle(ControlStyles.Selectable, false);
            }


            /// <summary>
            /// Suppresses the focus rectangle as well.
            /// </summary>
            protected override bool ShowFocusCues
            {
                get
                {
                    return false;
                }
            }
        }

        private void buttonCloseObjects_Click(object sender, System.EventArgs e)
        {
            // Hides the tree and splitter and unchecks the Objects button, so the button and the
            // state saved to the registry stay in step.
            this.panelObjects.Visible = false;
			this.splitterVert.Visible = false;
            this.toolBarButtonObject.Checked = false;
        }

        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == this.toolBarButtonObject)
            {
				// vis is the state after this click, the opposite of the button's current check.
				bool vis = !this.toolBarButtonObject.Checked;

				this.panelObjects.Visible = vis;
				this.splitterVert.Visible = vis;
				// Sending the toolbar to the back makes it dock first, keeping it above the panel
				// when the panel reappears.
				this.toolBarMain.SendToBack();
				
				if (vis)
				{
					// Showing the tree puts its selected node back in the grid; hiding it shows
					// the base object, possibly the adapter.
					if (this.treeViewObjects.SelectedNode != null)
						this.propertyGridObject.SelectedObject = this.treeViewObjects.SelectedNode.Tag;
					else
						this.propertyGridObject.SelectedObject = null;
				}
				else
				{
					this.propertyGridObject.SelectedObject = this.baseObject;
				}
            }
			else if (e.ClickedItem == this.toolBarButtonRefresh)
			{
				// Rebuilds from the stored base object, which resets the selection to the first
				// root.
				InitializeProperties(this.baseObject);
			}
            else if (e.ClickedItem == this.toolBarButtonDirty)
            {
                this.toolBarButtonDirty.Checked = !this.toolBarButtonDirty.Checked;
                // The path is captured before the rebuild clears the tree.
                string[] nodePath = GetCurrentNodePath();
                bool newDirty = this.toolBarButtonDirty.Checked;
                // get the raw selected object and reinit it and the property pages
                object propObject = this.propertyGridObject.SelectedObject;
                // Both objects are unwrapped first and rewrapped only when the filter is now on,
                // so an object is never wrapped twice and turning the filter off restores the raw
                // objects.
                object fromObject = GetUnderlyingObject(propObject);

                object newBaseObject = GetUnderlyingObject(this.baseObject);
                
				object replacementObject = !newDirty
					? fromObject
					: new DirtyObjectTypeDescriptorAdapter(fromObject);

				object newBaseNewObject = !newDirty
					? newBaseObject
					: new DirtyObjectTypeDescriptorAdapter(newBaseObject);

                // BeginUpdate suppresses redraw while the tree is rebuilt; finally guarantees
                // EndUpdate runs even if rebuilding throws.
                this.treeViewObjects.BeginUpdate();
                try
                {
                    this.propertyGridObject.SelectedObject = replacementObject;
                    this.InitializeProperties(newBaseNewObject);
                    // Restoring the selection raises AfterSelect when the node changes, which
                    // loads that node's Tag into the grid.
                    SelectClosestNodeFromPath(nodePath);
                }
                finally
                {
					this.treeViewObjects.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Returns the selected node's path in the node tree
        /// </summary>
        /// <returns></returns>
        private string[] GetCurrentNodePath()
        {
            TreeNode currentNode = this.treeViewObjects.SelectedNode;
            TreeNode tempNode = currentNode;
            // Counts the depth first, then fills the array from the end; e.g. "Appearance" under
            // "Grid" under the root "Widget" gives ["Widget", "Grid", "Appearance"], and no
            // selection gives an empty array.
            int depth = 0;
            while ( null != tempNode )
            {
                depth++;
                tempNode = tempNode.Parent;
            }
            string[] textArray = new string[depth];
            for ( int i=depth-1; 0 <= i; i-- )
            {
                textArray[i] = currentNode.Text;
                currentNode = currentNode.Parent;
            }
            return textArray;
        }

        /// <summary>
        /// Selects the closest matching node of the one that was previously selected.
        /// This attempts to maintain the selected node solely for the sake of display
        /// </summary>
        private void SelectClosestNodeFromPath(string[] nodeTexts)
        {
            if ( null == nodeTexts || 0 == nodeTexts.Length )
                return;

            TreeNodeCollection treeNodes = this.treeViewObjects.Nodes;
            TreeNode lastNode = null;

            // Descends one level per path entry, taking the first node with the same text, so
            // duplicate labels resolve to the first one.
            for ( int i=0; i<nodeTexts.Length; i++ )
            {
                string text = nodeTexts[i];
                TreeNode matchingNode = null;
                foreach ( TreeNode node in treeNodes )
                {
                    if ( node.Text == text )
                    {
                        matchingNode = node;
                        break;
                    }
                }

				// if we didn't fid a match just stop
                if ( null == matchingNode )
                    break;

				// otherwise save it just in case it was the last matching node and get its
				// children if we are iterating
                lastNode = matchingNode;
                treeNodes = matchingNode.Nodes;
            }

            if ( null != lastNode )
            {
                lastNode.EnsureVisible( );
                // Selected through the node's own TreeView, which is treeViewObjects since the
                // search started from its Nodes.
                lastNode.TreeView.SelectedNode = lastNode;
            }
        }

		private static object GetUnderlyingObject(object obj)
		{
			// Unwraps a single adapter level; any other object is returned unchanged.
			if (obj is DirtyObjectTypeDescriptorAdapter)
				return ((DirtyObjectTypeDescriptorAdapter)obj).Component;

			return obj;
		}

		private static Type GetUnderlyingType(object obj)
		{
			// Returns the wrapped component's type for an adapter; obj must not be null.
			if (obj is DirtyObjectTypeDescriptorAdapter)
				return ((DirtyObjectTypeDescriptorAdapter)obj).Component.GetType();

			return obj.GetType();
		}

        /// <summary>
        /// Adapter that wraps an object and exposes only the properties whose values have been modified.
        /// </summary>
        private class DirtyObjectTypeDescriptorAdapter : CustomTypeDescriptorAdapter
		{
            internal DirtyObjectTypeDescriptorAdapter( object component ) : base(component)
			{
			}

            /// <summary>
            /// A property is exposed when ShouldSerializeValue reports a non-default value, or when
            /// the surrogate property named by its SurrogatePropertySerializerAttribute does.
            /// </summary>
            protected override bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
            {
				// A property with a surrogate serializer is included when its surrogate property
				// has a value that should be serialized.
				SurrogatePropertySerializerAttribute serializerInfo = propertyDescriptor.Attributes[ typeof( SurrogatePropertySerializerAttribute ) ] as SurrogatePropertySerializerAttribute;
				if ( null != serializerInfo )
				{
					// The surrogate is looked up by name on the wrapped component; a missing name
					// falls through to the property's own check.
					PropertyDescriptor dirtySurrogateProperty = TypeDescriptor.GetProperties( this.component )[serializerInfo.PropertyName];

					if (null != dirtySurrogateProperty && dirtySurrogateProperty.ShouldSerializeValue(this.component))
						return true;
				}

				return propertyDescriptor.ShouldSerializeValue( this.component );
            }

            protected override object WrapPropertyValue( object value )
            {
				if ( value != null )
				{
					Type type = value.GetType( );

					// Non-null values that are neither primitive nor enum are wrapped, so nested
					// objects also show only modified properties; strings and decimals are not
					// primitive and are wrapped too.
					if ( type.IsPrimitive == false && type.IsEnum == false )
						return new UltraObjectPropertiesPage.DirtyObjectTypeDescriptorAdapter( value );
				}

				return value;
			}
        }

		/// <summary>
		/// Applies any changes to the control. A result of true should be returned if the change is successful.
		/// </summary>
		public override void ApplyChanges()
		{
			// Only clears the dirty state that grid edits set through
			// propertyGridObject_PropertyValueChanged.
			this.Clean();
		}

		/// <summary>
		/// Initializes this tabbed page using the core control object.
		/// </summary>
		/// <param name="baseObject"></param>
		public override void InitializeControl(object baseObject)
		{
			// The grid receives the object as IComponent, which is null when the object is not a
			// component.
			this.propertyGridObject.Initialize( baseObject as IComponent );
			this.propertyGridObject.SelectedObject = baseObject;
			// Unsubscribing before subscribing leaves exactly one handler however often
			// InitializeControl is called.
			this.propertyGridObject.PropertyValueChanged -= new PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);
			this.propertyGridObject.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);

			string[] previousNodePath = null;
            object baseNewObject = this.toolBarButtonDirty.Checked ? new DirtyObjectTypeDescriptorAdapter(baseObject) : baseObject;
			// When the incoming object equals the current one, the selected path is remembered and
			// restored after the rebuild; otherwise the rebuild leaves the first root selected.
			bool sameBaseObject = object.Equals(this.baseObject, baseNewObject);

            if (sameBaseObject)
                previousNodePath = this.GetCurrentNodePath();
            try
            {
                this.treeViewObjects.BeginUpdate();
                this.InitializeProperties(baseNewObject);
            }
            finally
            {
                if (sameBaseObject)
                    this.SelectClosestNodeFromPath(previousNodePath);
                this.treeViewObjects.EndUpdate();
            }
		}

		#region StateSaving methods

		/// <summary>
		/// Subkey under the current user that holds this page's display settings.
		/// </summary>
		const string REG_KEY = "Software\\Infragistics\\Shared\\CustomPropertyPage";

		private void SaveSettingsToRegistry()
		{
			RegistryKey keyCurrent = null;
			try
			{
				keyCurrent = Registry.CurrentUser.CreateSubKey(REG_KEY);
				if (keyCurrent != null)
				{
					// SplitPosition is stored as a number; the three flags are read back through
					// GetBoolRegValue.
					keyCurrent.SetValue("SplitPosition",  this.splitterVert.SplitPosition);					
					keyCurrent.SetValue("ObjectTree",	this.toolBarButtonObject.Checked.ToString(CultureInfo.InvariantCulture));
					keyCurrent.SetValue("ShowToolbar",	this.menuItemShowToolBar.Checked);
					keyCurrent.SetValue("ShowDescription",this.menuItemShowDescription.Checked);
				}
			}
			finally
			{
				if (keyCurrent != null)
					keyCurrent.Close();
			}
		}

		private static bool GetBoolRegValue(RegistryKey key, string name, bool defaultValue)
		{
			// A missing value yields the default's invariant string, which Utils.ConvertValue
			// converts to bool together with defaultValue.
			return (bool)Utils.ConvertValue(key.GetValue(name, defaultValue.ToString(CultureInfo.InvariantCulture)),
				typeof(bool), defaultValue);
		}

		private void ApplySettingsFromRegistry()
		{
			RegistryKey keyCurrent = null;
			try
			{
				// OpenSubKey returns null when the key is absent, leaving the designer defaults
				// unchanged.
				keyCurrent = Registry.CurrentUser.OpenSubKey(REG_KEY);
				if (keyCurrent != null)
				{
					// A missing SplitPosition falls back to the current split position.
					int spos = Convert.ToInt32(keyCurrent.GetValue("SplitPosition", this.splitterVert.SplitPosition));
					this.splitterVert.SplitPosition = spos;

					// The default here is false, so an existing key without ObjectTree hides the
					// tree, while no key at all leaves it visible.
					bool on = UltraObjectPropertiesPage.GetBoolRegValue(keyCurrent, "ObjectTree",	false);
					if (!on)
					{
						this.panelObjects.Visible = false;
						this.splitterVert.Visible = false;
						this.toolBarButtonObject.Checked = false;
						this.toolBarMain.SendToBack();
					}

					bool onTb		= UltraObjectPropertiesPage.GetBoolRegValue(keyCurrent, "ShowToolbar",		true);
					bool onDesc		= UltraObjectPropertiesPage.GetBoolRegValue(keyCurrent, "ShowDescription",	false);

					// Chained assignments keep the menu check marks and the grid in step.
					this.propertyGridObject.HelpVisible		= this.menuItemShowDescription.Checked	= onDesc;
					this.propertyGridObject.ToolbarVisible	= this.menuItemShowToolBar.Checked		= onTb;

				}
			}
			finally
			{
				if (keyCurrent != null)
					keyCurrent.Close();
			}
		}

		/// <summary>
		/// Saves the state to the registry
		/// </summary>
		internal protected override void SaveState()
		{
			// The only path that writes settings; nothing in the page itself calls it.
			this.SaveSettingsToRegistry();
		}

		        #endregion StateSaving methods

        private void propertyGridObject_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Any edit in the grid marks the page dirty until ApplyChanges cleans it.
            this.Dirty();
        }

        /// <summary>
        /// Reinitializes the core object with the latest set of values
        /// </summary>
        public void RefreshProperties()
        {

            // The grid is cleared first; after the rebuild it shows the base object rather than
            // the tree's selected node.
            this.propertyGridObject.SelectedObject = null;
            if ( null != this.baseObject )
            {
                this.InitializeProperties( this.baseObject );
                this.propertyGridObject.SelectedObject = this.baseObject;
            }
            else
               this.treeViewObjects.Nodes.Clear( );
        }

        /// <summary>
        /// Gets/sets whether the toolbar is visible in the property grid
        /// </summary>
		[DefaultValue(true)]
		public bool PropertyGridToolbarVisible
		{
			get { return this.propertyGridObject.ToolbarVisible; }
			// Sets the menu check as well as the grid, so the value saved to the registry follows
			// this property.
			set { this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked = value; }
		}

        /// <summary>
        /// Gets/sets whether the help/description is visible in the property grid 
        /// </summary>
		[DefaultValue( true )]
		public bool PropertyGridHelpVisible
		{
			get { return this.propertyGridObject.HelpVisible; }
			// Same pairing for the description pane and its menu check.
			set { this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked = value; }
		}
    }    
}
