using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
    // The designer-info interfaces through which the toolbars manager's verb dialogs and editor
    // forms reach the manager's objects. Members are those the built callers use.

    internal interface IButtonToolDesignerInfo : IToolBaseDesignerInfo { }
    internal interface IComboBoxToolDesignerInfo : IToolBaseDesignerInfo { }
    internal interface IListToolDesignerInfo : IToolBaseDesignerInfo { }
    internal interface IPopupMenuToolDesignerInfo : IToolBaseDesignerInfo { }
    internal interface IPopupToolBaseDesignerInfo : IToolBaseDesignerInfo
    {
        void ClosePopup();
    }
    internal interface IUltraToolbarBaseDesignerInfo { }
    internal interface IUltraToolbarDesignerInfo : IUltraToolbarBaseDesignerInfo
    {
        string Key { get; }
        string Text { get; set; }
        bool Visible { get; set; }
        bool IsMainMenuBar { get; set; }
        bool Inherited { get; }
        bool IsStockToolbar { get; }
        bool ShowInToolbarList { get; }
        bool IsMdiMergeToolbar { get; }
        bool IsHiddenByMdiMerge { get; }
        UltraToolbar UnderlyingToolbar { get; }
        DockedPosition DockedPosition { get; set; }
        object ToolbarForPropertyGrid { get; }
        bool VisibleResolved { get; }
        ToolbarSettings SettingsResolved { get; }
        void InternalSetVisible( bool visible, bool fireEvent );
        void VerifyCanBeModified();
        void ResetState();
        void BeginSubObjectPropertyChangeNotification( System.Enum[] propIds, System.Action<System.Enum, object> callback );
        void EndSubObjectPropertyChangeNotification();
    }
    internal interface IToolsCollectionBaseDesignerInfo : System.Collections.IEnumerable
    {
        bool OwnerIsPopupMenu { get; }
        bool Exists( string key );
        int Add( IToolBaseDesignerInfo tool );
        void Remove( IToolBaseDesignerInfo tool );
    }
    internal interface IToolbarsCollectionDesignerInfo : System.Collections.IEnumerable
    {
        bool Exists( string key );
        int Add( IUltraToolbarDesignerInfo toolbar );
        void Remove( IUltraToolbarDesignerInfo toolbar );
    }
    internal interface IToolbarsEventManagerDesignerInfo { }
    internal interface IPopupMenuMetricsDesignerInfo { }
    internal interface IOptionSetsCollectionDesignerInfo { }
    internal interface IPopupManagerDesignerInfo
    {
        void CloseAllPopups();
    }
    internal interface IRibbonDesignerInfo { }

    /// <summary>
    /// The definition of a tool type the manager can create (built-in or registered).
    /// </summary>
    internal interface IToolDefinition { }

    /// <summary>
    /// A dialog or in-place customizer the manager enters customize mode with.
    /// </summary>
    internal interface IToolbarCustomizer { }

    /// <summary>
    /// A gallery tool as seen by its designer dialogs.
    /// </summary>
    internal interface IPopupGalleryToolDesignerInfo
    {
        /// <summary>All the gallery's items (<see cref="IGalleryToolItemDesignerInfo"/>).</summary>
        System.Collections.IEnumerable Items { get; }

        /// <summary>All the gallery's groups (<see cref="IGalleryToolItemGroupDesignerInfo"/>), visible or not.</summary>
        System.Collections.IEnumerable GetAllGroups();
    }

    /// <summary>
    /// An item of a gallery tool.
    /// </summary>
    internal interface IGalleryToolItemDesignerInfo
    {
        string Key { get; }
    }

    /// <summary>
    /// A group of a gallery tool: it lists its items by key.
    /// </summary>
    internal interface IGalleryToolItemGroupDesignerInfo
    {
        IGalleryToolItemKeysCollectionDesignerInfo Items { get; }
    }

    /// <summary>
    /// The item keys of a gallery group, in display order. Entries are added and inserted by key
    /// and read back as the gallery's items.
    /// </summary>
    internal interface IGalleryToolItemKeysCollectionDesignerInfo : System.Collections.IEnumerable
    {
        IUltraToolbarsManagerDesignerInfo ToolbarsManager { get; }
        IPopupGalleryToolDesignerInfo GalleryTool { get; }
        int Count { get; }
        IGalleryToolItemDesignerInfo this[int index] { get; }
        void Add(string key);
        void Remove(string key);
        void Insert(int index, string key);
        void RemoveAt(int index);
        int IndexOf(IGalleryToolItemDesignerInfo item);
    }
}

namespace Infragistics.Win.UltraWinToolbars.Design
{
    /// <summary>A tool as the manager's dialogs and designers see it.</summary>
    internal interface IToolBaseDesignerInfo
    {
        string Key { get; set; }
        SharedProps SharedProps { get; }
        string CategoryResolved { get; }
        string CaptionResolved { get; }
        string CustomizerDescriptionResolved { get; }
        bool InheritedResolved { get; }
        object ObjectForPropertyGrid { get; }
        IToolBaseDesignerInfo Clone( bool cloneNewInstance );
        string GetTypeName();
        bool IsExactType( System.Type[] types );
        void ResetClickCount();
        void BeginObjectSubPropertyChangeNotification( System.Enum[] propIds, System.Action<System.Enum, object> callback );
        void EndSubObjectPropertyChangeNotification();
    }
}
