using System;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars
{

    #region IUltraToolbarsManagerDesignerInfo Interface
    /// <summary>
    /// Interface to UltraWinToolbars used by the designer.
    /// </summary>
    internal interface IUltraToolbarsManagerDesignerInfo : IComponent, System.IDisposable
    {
        /// <summary>
        /// Determines whether menus are always shown expanded.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        DefaultableBoolean AlwaysShowMenusExpanded { get; set; }

        /// <summary>
        /// Returns the resolved value of whether menus are always shown expanded.
        /// </summary>
        bool AlwaysShowMenusExpandedResolved { get; }

        // Used to turn off/on whether the customizer can affect the ribbon.
        //
        bool CanCustomizerAffectRibbon { get; }

        /// <summary>
        /// Starts the update phase.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        void BeginUpdate();

        /// <summary>
        /// The component to display in the property grid for the manager (i.e. the manager itself or the style manager)
        /// </summary>
        System.ComponentModel.IComponent ComponentForPropertyGrid { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        bool ComponentRoleEnabled { get; }

        string ComponentRoleStyleSetNameResolved { get; }

        /// <summary>
        /// Instantiates a new instance of a ButtonTool.
        /// </summary>
        /// <returns>New instance of a ButtonTool</returns>
        IButtonToolDesignerInfo CreateNewButtonTool(string key);

        /// <summary>
        /// Instantiates a new instance of a ComboBoxTool.
        /// </summary>
        /// <returns>New instance of a ComboBoxTool</returns>
        IComboBoxToolDesignerInfo CreateNewComboBoxTool(string key);

        /// <summary>
        /// Instantiates a new instance of a ListTool.
        /// </summary>
        /// <returns>New instance of a ListTool</returns>
        IListToolDesignerInfo CreateNewListTool(string key);

        /// <summary>
        /// Instantiates a new instance of a PopupMenu.
        /// </summary>
        /// <returns>New instance of a PopupMenu </returns>
        IPopupMenuToolDesignerInfo CreateNewPopupMenuTool(string key);

        /// <summary>
        /// Instantiates a new instance of a UltraToolbar
        /// </summary>
        IUltraToolbarDesignerInfo CreateNewToolbar(string key);

        /// <summary>
        /// Instantiates a new instance of a UltraTaskPaneToolbar
        /// </summary>
        IUltraToolbarDesignerInfo CreateNewUltraTaskPaneToolbar(string key);

        /// <summary>
        /// Creates a new instance of a tool of the type indicated. The tool must already be part of the <see cref="UltraToolbarsManager.Tools"/> so it can be identified by its key.
        /// </summary>
        /// <param name="key">The <see cref="IToolBaseDesignerInfo.Key"/> of the tool to create. The tool must already have been added to the <see cref="UltraToolbarsManager.Tools"/> collection.</param>
        /// <param name="toolDefinition">The tool definition for which to create a tool.</param>
        IToolBaseDesignerInfo CreateToolInstance( IToolDefinition toolDefinition, string key);

        /// <summary>
        /// Used by the designer to get the ToolbarCustomizer
        /// </summary>
        IToolbarCustomizer CustomizeDialog { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        bool CustomizeDialogHasCapture { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        /// <summary>
        /// Used by the designer to get whether the ToolbarCustomizer is visible
        /// </summary>
        bool Customizing { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        /// <summary>
        /// Dirties all the UIElements.
        /// </summary>
        void DirtyAllElements();

        /// <summary>
        /// An IWin32Window exposes only a Handle, so reaching Control members needs a cast or a
        /// Control.FromHandle lookup.
        /// </summary>
        System.Windows.Forms.IWin32Window DockWithinContainer { get; }

        void DragToolCancelled();

        /// <summary>
        /// Marks the end of the update phase. 
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        void EndUpdate();

        bool EnforceOffice2007Resolution { get; }

        /// <summary>
        /// The manager is about to enter customizing mode.
        /// </summary>
        void EnterCustomizeMode( InPlaceCustomizerBase inPlaceCustomizerBase );

        /// <summary>
        /// Gets the event manager object.
        /// </summary>
        IToolbarsEventManagerDesignerInfo EventManager { get;}

        /// <summary>
        /// The manager is about to exit customizing mode.
        /// </summary>
        void ExitCustomizeMode( IToolbarCustomizer dlg );

        /// <summary>
        /// Method to raise UltraWinToolbars events
        /// </summary>
        /// <param name="id" type="Infragistics.Win.UltraWinToolbars.ToolbarEventIds">
        /// ToolbarEventIds type that defines which event to fire.
        /// </param>
        /// <param name="e" type="System.EventArgs">
        /// Event arguments corresponding to the event being fired.
        /// </param>
        void FireEvent(ToolbarEventIds id, System.EventArgs e);

        /// <summary>
        /// User defined floating <see cref="UltraToolbar"/> fade time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int FloatingToolbarFadeDelay { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get; 
                                       // The property is Hidden for serialization, so a delay
                                       // assigned here does not appear in the designer's generated
                                       // code.
                                       [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] set; }


        /// <summary>
        /// Resolved font smoothing setting (GDI+ vs GDI)
        /// </summary>
        GdiDrawStringFlags GdiDrawStringFlags { get; }

        /// <summary>
        /// Gets an Image with arrow for scrolling buttons. Uses specific bitmaps.
        /// </summary>
        /// <param name="upArrow">True for images of Up or Left Scroll Arrows, false otherwise</param>
        System.Drawing.Image GetArrowBitmap1(bool upArrow);

        /// <summary>
        /// Gets an Image with arrow for scrolling buttons. Uses generic bitmaps.
        /// </summary>
        /// <param name="arrowOrientation">Orientation of the arrow</param>
        /// <param name="arrowSize">Size of the arrow image</param>
        System.Drawing.Image GetArrowBitmap2(  ArrowUIElement.ArrowOrientation arrowOrientation, ArrowUIElement.ArrowSize arrowSize );

        /// <summary>
        /// Gets the value of the specified componentrole property
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <returns>The value of the property</returns>
        object GetComponentRoleProperty(string propertyName);

        /// <summary>
        /// Gets the default bitmap used for a ButtonTool when no Image is specified.
        /// </summary>
        /// <returns>Default button bitmap</returns>
        System.Drawing.Image GetDefaultButtonBitmap();

        // Used for verb dialogs.
        System.Windows.Forms.Control GetDialogOwner();

        /// <summary>
        /// This method returns a list of controls which may be dockedareas.
        /// </summary>
        System.Windows.Forms.Control[] GetDockAreas();

        /// <summary>
        /// Returns a Collection of ResolutionOrder objects for Office2007 Style
        /// </summary>
        ResolutionOrderInfo GetResolutionOrder();

        /// <summary>
        /// Obtains the DesignerInfo for the specified toolbar base instance.
        /// </summary>
        /// <param name="toolbarBaseProxy">The instance of the toolbar base for which to obtain the DesignerInfo</param>
        /// <returns>The IUltraToolbarBaseDesignerInfo instance for the specified instance or null if not found</returns>
        IUltraToolbarBaseDesignerInfo GetToolbarBaseDesignerInfo(object toolbarBaseProxy);

        /// <summary>
        /// Obtains the DesignerInfo for the specified toolbar instance.
        /// </summary>
        /// <param name="toolbarProxy">The instance of the toolbar for which to obtain the DesignerInfo</param>
        /// <returns>The IUltraToolbarDesignerInfo instance for the specified instance or null if not found</returns>
        IUltraToolbarDesignerInfo GetToolbarDesignerInfo(object toolbarProxy);

        /// <summary>
        /// Obtains the DesignerInfo for the specified tool instance.
        /// </summary>
        /// <param name="toolbaseProxy">The instance of the toolbase for which to obtain the DesignerInfo</param>
        /// <returns>The IToolBaseDesignerInfo instance for the specified instance or null if not found</returns>
        IToolBaseDesignerInfo GetToolBaseDesignerInfo(object toolbaseProxy);

        /// <summary>
        /// Returns the tool definition with the specified id.
        /// </summary>
        /// <param name="toolId">The ToolDefinition.Id</param>
        IToolDefinition GetToolDefinition(Guid toolId);

        /// <summary>
        /// Returns an enumerable object that lists all the tool definitions
        /// supported by the UltraToolbarsManager.
        /// </summary>
        System.Collections.Generic.IEnumerable<IToolDefinition> GetToolDefinitions();

        /// <summary>
        /// As an out parameter, editorImage must be assigned on every return path, including when
        /// the method returns false, so callers cannot rely on it still holding whatever they
        /// passed in.
        /// </summary>
        bool GetToolEditorImage(IToolBaseDesignerInfo tool, System.Drawing.Size editorElementSize, out System.Drawing.Image editorImage);

        /// <summary>
        /// Returns the dimensions of the tool's image.
        /// </summary>
        /// <param name="tool">Tool for which to get the dimensions.</param>
        /// <returns>Dimension of the tool's image.</returns>
        System.Drawing.Size GetToolImageSize(IToolBaseDesignerInfo tool);

        /// <summary>
        /// Returns a non-generic ICollection, so each item comes back as object and needs a cast
        /// before it can be used as a control.
        /// </summary>
        System.Collections.ICollection GetControlContainerControls(IToolBaseDesignerInfo tool);

        /// <summary>
        /// Both colors are out parameters and must be assigned on every return path, whatever the
        /// result. The image is typed as object, so an implementation receives whatever image
        /// source the caller has and cannot assume a particular Image subtype.
        /// </summary>
        bool GetTransparentColorMap(  object image, bool toolbar, DefaultableBoolean smallImageList, out System.Drawing.Color oldColor, out System.Drawing.Color newColor );

        /// <summary>
        /// Returns the resolved ImageList used for the large images on the tools when shown in the toolbars or menus associated
        /// with the manager or style manager
        /// </summary>
        System.Windows.Forms.ImageList ImageListLargeResolved { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        /// <summary>
        /// Returns the resolved ImageList used for the small images on the tools when shown in the toolbars or menus associated
        /// with the manager or style manager
        /// </summary>
        System.Windows.Forms.ImageList ImageListSmallResolved { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        /// <summary>
        /// The resolved image size for large images
        /// </summary>
        System.Drawing.Size ImageSizeLargeResolved { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get; }

        /// <summary>
        /// The resolved image size for small images
        /// </summary>
        System.Drawing.Size ImageSizeSmallResolved { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get; }

        /// <summary>
        /// Returns the resolved TransparentColor used for the small and large images on the tools when shown in the toolbars or menus that are associated
        /// with this manager or with the style manager
        /// </summary>
        System.Drawing.Color ImageTransparentColorResolved { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;}

        /// <summary>
        /// Method to query whether an individual runtime customization is enabled or not.
        /// </summary>
        /// <param name="option">The RuntimeCustomizationOption to check</param>
        /// <returns>True in the runtime customization is enabled. False otherwise.</returns>
        bool IsCustomizeOptionEnabled( RuntimeCustomizationOptions option );

        /// <summary>
        /// Returns true if we are in design mode
        /// </summary>
        bool IsDesignMode { get; }

        /// <summary>
        /// Returns true if we are dealing with a inherited control.
        /// </summary>
        bool IsInherited { [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get; }

        /// <summary>
        /// Returns true if the manager's style is anything but Office 2000.
        /// </summary>
        bool IsNonOffice2000Style
        {
            get;
        }

        bool IsNetCoreDesigner { get; }

        /// <summary>
        /// Loads the Toolbars and Tools from the binary format previous written to the stream using Save.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        void LoadFromBinary(System.IO.Stream stream);


        int LoadVersion { get; }

        /// <summary>
        /// Measures the pixels that would be drawn if you drew the specified text with the specified font.
        /// </summary>
        /// <param name="baseFont">Font to measure.</param>
        /// <param name="stringToMeasure">String to measure.</param>
        System.Drawing.Size MeasureString(ref AppearanceData appearance, System.Drawing.Font baseFont, string stringToMeasure);

        /// <summary>
        /// Hidden keeps the Windows Forms code generator from writing this property into
        /// InitializeComponent, so a value set through this interface at design time is not
        /// persisted that way.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        MenuAnimationStyle MenuAnimationStyle { get;set; }

        /// <summary>
        /// MergedTools has the same collection type as Tools, so code written against one
        /// collection can walk the other without change.
        /// </summary>
        IToolsCollectionBaseDesignerInfo MergedTools {get ;}		
 		
        /// <summary>
        /// Used to obtain standard Microsoft colors that are used in the Office2007 UI Element drawing.
        /// </summary>
        Infragistics.Win.MicrosoftColorTable MSColors
        {
            get;
        }

        IPopupMenuMetricsDesignerInfo Metrics { get; }

        /// <summary>
        /// Gets the <see cref="MiniToolbarDesigner"/>.
        /// </summary>
        MiniToolbarDesigner MiniToolbarDesigner {[EditorBrowsable(EditorBrowsableState.Advanced)] [SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )] get;}

        /// <summary>
        /// Called to handle mouse down msgs for the dialog
        /// </summary>
        /// <param name="e"></param>
        void OnCustomizeDialogMouseDown( System.Windows.Forms.MouseEventArgs e);

        /// <summary>
        /// Called to handle mouse up msgs for the dialog
        /// </summary>
        /// <param name="e"></param>
        void OnCustomizeDialogMouseUp( System.Windows.Forms.MouseEventArgs e);

        /// <summary>
        /// Called to handle mouse move msgs for the dialog
        /// </summary>
        /// <param name="e"></param>
        void OnCustomizeDialogMouseMove( System.Windows.Forms.MouseEventArgs e);

        /// <summary>
        /// Called by the tool when it is time for it to be begin drag mode
        /// </summary>
        void OnDragToolBegin(IToolBaseDesignerInfo tool);

        /// <summary>
        /// Gets <see cref="IOptionSetsCollectionDesignerInfo"/> object.
        /// </summary>
        IOptionSetsCollectionDesignerInfo OptionSets { get; }

        /// <summary>
        /// Gets the <see cref="PopupManager"/> object.
        /// </summary>
        IPopupManagerDesignerInfo PopupManager { get;}

        IRibbonDesignerInfo Ribbon { get; }

        /// <summary>
        /// Saves the Toolbars and Tools collections in a binary format to the specified stream.
        /// </summary>
        /// <param name="stream">Stream object</param>
        /// <param name="saveCustomizations">Indicates whether customizations are to be saved. If true, customizations are saved, otherwise not.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        void SaveAsBinary(System.IO.Stream stream, bool saveCustomizations);

        /// <summary>
        /// Boolean specifying whether built-in tools will be displayed in the Customize dialog
        /// </summary>
        bool ShowBuiltInToolTypesInCustomizer { get; }

        /// <summary>
        /// Determines if the font names are shown in their own font
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ShowFontNamesInFont
        {
            // EditorBrowsable Never only hides this accessor from IntelliSense in editors that
            // honor the attribute; it places no restriction on callers.
            [EditorBrowsable(EditorBrowsableState.Never)]
            [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            get; 
            // Marked Hidden and EditorBrowsable Never, so this setter stays out of IntelliSense
            // and out of the designer's generated code, but it can still be called.
            [EditorBrowsable(EditorBrowsableState.Never)]
            [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            set;
        }

        /// <summary>
        /// The amount of time to wait before showing full menus.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int ShowFullMenusDelay
        {
            get;
            // The property is Hidden for serialization, so a value assigned here is not written
            // into generated code. Unlike most setters on this interface, these accessors carry no
            // permission attribute.
            set;
        }

        /// <summary>
        /// Determines if shortcut keys are shown in the tooltips
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ShowShortcutsInToolTips {[SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;
                                      // Marked Hidden like the other tooltip and menu settings
                                      // here, so assignments are not serialized by the designer.
                                      [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] set;}

        /// <summary>
        /// Determines whether ToolTips should be displayed for tools
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool ShowToolTips {[SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] get;
                           // Marked Hidden, so assignments are not serialized by the designer.
                           [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)] set;}

        /// <summary>
        /// Returns the resolved style
        /// </summary>
        ToolbarStyle StyleResolved
        {
            get;
        }

        // Office2007 Style Support
        bool SupportsOffice2007ViewStyle
        {
            get;
        }

        bool SupportsSoap { get; }

        /// <summary>
        /// The toolbar being dragged by the user
        /// </summary>
        IUltraToolbarBaseDesignerInfo ToolbarBeingDragged {get;}

        /// <summary>
        /// The tool being dragged by the user
        /// </summary>
        IToolBaseDesignerInfo ToolBeingDragged {get;}

        /// <summary>
        /// The tool being resized by the user
        /// </summary>
        IToolBaseDesignerInfo ToolBeingResized {get;}

        /// <summary>
        /// Gets the <see cref="UltraToolbarsCollection"/> object.
        /// </summary>
        IToolbarsCollectionDesignerInfo Toolbars { get; }

        /// <summary>
        /// The tool being customized by the user
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IToolBaseDesignerInfo ToolBeingCustomized 
        {
            // Of the tool-tracking properties, only ToolBeingCustomized has a setter.
            // ToolBeingDragged and ToolBeingResized can only be read through this interface.
            [SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )]
            [EditorBrowsable( EditorBrowsableState.Advanced )]
            get;
            // EditorBrowsable Advanced only hides this setter from IntelliSense when advanced
            // members are filtered; it can still be called. Because the property is Hidden for
            // serialization, a tool assigned here is not written into the designer's generated
            // code.
            [SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )]
            [EditorBrowsable( EditorBrowsableState.Advanced )]
            set;
        }

        /// <summary>
        /// The <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection"/> object.
        /// </summary>
        IToolsCollectionBaseDesignerInfo Tools {get;}

        /// <summary>
        /// Determines whether large images are used for menu tools
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool UseLargeImagesOnMenu
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            get; 
            // The same as the getter: it is hidden from IntelliSense and not serialized, but it
            // can still be called.
            [EditorBrowsable(EditorBrowsableState.Never)]
            [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            set;
        }

        /// <summary>
        /// Determines whether large images are used for toolbar tools
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool UseLargeImagesOnToolbar
        {
            // The order of attributes on an accessor has no effect, so this getter behaves the
            // same as the one on UseLargeImagesOnMenu.
            [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            get; 
            // The property is Hidden for serialization, so a value assigned here is not written
            // into the designer's generated code.
            [EditorBrowsable(EditorBrowsableState.Never)]
            [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            set;
        }


    }
    #endregion //IUltraToolbarsManagerDesignerInfo Interface

}
