namespace Infragistics.Win.Description
{
    using System;
    using Infragistics.Portable.Runtime;

    
    
    /// <summary>
    /// LiveGrid description.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class LiveGridDescription : Description
    {
        #region Fields

          
        /// <summary>
        /// Backing field for <see cref="SectionHeader"/>.
        /// </summary>
        private SectionHeaderDescription _sectionHeader;

          
        /// <summary>
        /// Backing field for <see cref="RowSeparator"/>.
        /// </summary>
        private RowSeparatorDescription _rowSeparator;

          
        /// <summary>
        /// Backing field for <see cref="DataSourceDesiredProperties"/>.
        /// </summary>
        private string[] _dataSourceDesiredProperties;

          
        /// <summary>
        /// Backing field for <see cref="RowHeight"/>.
        /// </summary>
        private int _rowHeight;

          
        /// <summary>
        /// Backing field for <see cref="DefaultColumnMinWidth"/>.
        /// </summary>
        private double _defaultColumnMinWidth;

          
        /// <summary>
        /// Backing field for <see cref="HeaderHeight"/>.
        /// </summary>
        private int _headerHeight;

          
        /// <summary>
        /// Backing field for <see cref="HeaderClickAction"/>.
        /// </summary>
        private string _headerClickAction;

          
        /// <summary>
        /// Backing field for <see cref="AutoGenerateColumns"/>.
        /// </summary>
        private bool _autoGenerateColumns;

          
        /// <summary>
        /// Backing field for <see cref="RowSeparatorHeight"/>.
        /// </summary>
        private int _rowSeparatorHeight;

          
        /// <summary>
        /// Backing field for <see cref="IsPlaceholderRenderingEnabled"/>.
        /// </summary>
        private bool _isPlaceholderRenderingEnabled;

          
        /// <summary>
        /// Backing field for <see cref="ColumnAddingAnimationMode"/>.
        /// </summary>
        private string _columnAddingAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="ColumnPropertyUpdatingAnimationMode"/>.
        /// </summary>
        private string _columnPropertyUpdatingAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="CellDataLoadedAnimationMode"/>.
        /// </summary>
        private string _cellDataLoadedAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="RowSelectionAnimationMode"/>.
        /// </summary>
        private string _rowSelectionAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="AnimationSettings"/>.
        /// </summary>
        private GridAnimationSettingsDescription _animationSettings;

          
        /// <summary>
        /// Backing field for <see cref="ColumnShowingAnimationMode"/>.
        /// </summary>
        private string _columnShowingAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="ColumnMovingAnimationMode"/>.
        /// </summary>
        private string _columnMovingAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="ColumnHidingAnimationMode"/>.
        /// </summary>
        private string _columnHidingAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="ColumnExchangingAnimationMode"/>.
        /// </summary>
        private string _columnExchangingAnimationMode;

          
        /// <summary>
        /// Backing field for <see cref="SelectionMode"/>.
        /// </summary>
        private string _selectionMode;

          
        /// <summary>
        /// Backing field for <see cref="IsFilterUIEnabled"/>.
        /// </summary>
        private bool _isFilterUIEnabled;

          
        /// <summary>
        /// Backing field for <see cref="IsGroupRowSticky"/>.
        /// </summary>
        private bool _isGroupRowSticky;

          
        /// <summary>
        /// Backing field for <see cref="CellSelectedBackground"/>.
        /// </summary>
        private string _cellSelectedBackground;

          
        /// <summary>
        /// Backing field for <see cref="SectionHeaderSelectedBackground"/>.
        /// </summary>
        private string _sectionHeaderSelectedBackground;

          
        /// <summary>
        /// Backing field for <see cref="PinnedRowOpacity"/>.
        /// </summary>
        private double _pinnedRowOpacity;

          
        /// <summary>
        /// Backing field for <see cref="StickyRowBackground"/>.
        /// </summary>
        private string _stickyRowBackground;

          
        /// <summary>
        /// Backing field for <see cref="PinnedRowBackground"/>.
        /// </summary>
        private string _pinnedRowBackground;

          
        /// <summary>
        /// Backing field for <see cref="LastStickyRowBackground"/>.
        /// </summary>
        private string _lastStickyRowBackground;

          
        /// <summary>
        /// Backing field for <see cref="CellBackground"/>.
        /// </summary>
        private string _cellBackground;

          
        /// <summary>
        /// Backing field for <see cref="CellTextColor"/>.
        /// </summary>
        private string _cellTextColor;

          
        /// <summary>
        /// Backing field for <see cref="SectionHeaderBackground"/>.
        /// </summary>
        private string _sectionHeaderBackground;

          
        /// <summary>
        /// Backing field for <see cref="SectionHeaderTextColor"/>.
        /// </summary>
        private string _sectionHeaderTextColor;

          
        /// <summary>
        /// Backing field for <see cref="HeaderBackground"/>.
        /// </summary>
        private string _headerBackground;

          
        /// <summary>
        /// Backing field for <see cref="HeaderTextColor"/>.
        /// </summary>
        private string _headerTextColor;

          
        /// <summary>
        /// Backing field for <see cref="RowSeparatorBackground"/>.
        /// </summary>
        private string _rowSeparatorBackground;

          
        /// <summary>
        /// Backing field for <see cref="RowSeparatorStickyRowBackground"/>.
        /// </summary>
        private string _rowSeparatorStickyRowBackground;

          
        /// <summary>
        /// Backing field for <see cref="RowSeparatorLastStickyRowBackground"/>.
        /// </summary>
        private string _rowSeparatorLastStickyRowBackground;

          
        /// <summary>
        /// Backing field for <see cref="RowSeparatorPinnedRowBackground"/>.
        /// </summary>
        private string _rowSeparatorPinnedRowBackground;

          
        /// <summary>
        /// Backing field for <see cref="PrimaryKey"/>.
        /// </summary>
        /// <remarks>Corresponds to <c>LiveGrid.PrimaryKey</c> property.</remarks>
        private string[] _primaryKey;

          
        /// <summary>
        /// Backing field for <see cref="ActualPrimaryKey"/>.
        /// </summary>
        /// <remarks>Corresponds to <c>LiveGrid.ActualPrimaryKey</c> property.</remarks>
        private string[] _actualPrimaryKey;

        #endregion

        #region Properties

          
        /// <summary>
        /// Description type.
        /// </summary>
        public virtual string Type
        {
            // Must stay equal to the key used by LiveGridDescriptionMetadata.Register, "LiveGrid",
            // so a description can be matched to its metadata and constructor.
            get
            {
                return "LiveGrid";
            }
        }

          
        /// <summary>
        /// Section header settings.
        /// </summary>
        [ClientName("sectionHeader")]
        public SectionHeaderDescription SectionHeader
        {
            get
            {
                return _sectionHeader;
            }
            set
            {
                _sectionHeader = value;
                // The name passed to MarkDirty is the same string as the metadata key, so dirty
                // tracking and metadata lookups line up; renaming one without the other breaks
                // that match.
                MarkDirty("SectionHeader");
            }
        }

          
        /// <summary>
        /// Row separator settings.
        /// </summary>
        [ClientName("rowSeparator")]
        public RowSeparatorDescription RowSeparator
        {
            get
            {
                return _rowSeparator;
            }
            set
            {
                _rowSeparator = value;
                // Assigning the same instance again still marks the property dirty; there is no
                // equality check.
                MarkDirty("RowSeparator");
            }
        }

          
        /// <summary>
        /// Subset of data source properties used for column generation.
        /// </summary>
        [ClientName("dataSourceDesiredProperties")]
        public string[] DataSourceDesiredProperties
        {
            get
            {
                return _dataSourceDesiredProperties;
            }
            set
            {
                _dataSourceDesiredProperties = value;
                // The array reference is stored as given, so changes made to its elements later do
                // not call MarkDirty.
                MarkDirty("DataSourceDesiredProperties");
            }
        }

          
        /// <summary>
        /// Row height in pixels.
        /// </summary>
        [ClientName("rowHeight")]
        public int RowHeight
        {
            get
            {
                return _rowHeight;
            }
            set
            {
                _rowHeight = value;
                // No range check is applied; zero or negative heights are stored as they are.
                MarkDirty("RowHeight");
            }
        }

          
        /// <summary>
        /// The minimun width of any columns that don't have minimum width set.
        /// </summary>
        [ClientName("defaultColumnMinWidth")]
        public double DefaultColumnMinWidth
        {
            get
            {
                return _defaultColumnMinWidth;
            }
            set
            {
                _defaultColumnMinWidth = value;
                // Stored as double, while the row and header heights are int; the metadata hints
                // follow the same split (Number:double against Number:int).
                MarkDirty("DefaultColumnMinWidth");
            }
        }

          
        /// <summary>
        /// The header row height in pixels.
        /// </summary>
        [ClientName("headerHeight")]
        public int HeaderHeight
        {
            get
            {
                return _headerHeight;
            }
            set
            {
                _headerHeight = value;
                MarkDirty("HeaderHeight");
            }
        }

          
        /// <summary>
        /// Header click action.
        /// </summary>
        [ClientName("headerClickAction")]
        public string HeaderClickAction
        {
            get
            {
                return _headerClickAction;
            }
            set
            {
                _headerClickAction = value;
                MarkDirty("HeaderClickAction");
            }
        }

          
        /// <summary>
        /// Whether columns should be generated based on data source schema.
        /// </summary>
        [ClientName("autoGenerateColumns")]
        public bool AutoGenerateColumns
        {
            get
            {
                return _autoGenerateColumns;
            }
            set
            {
                _autoGenerateColumns = value;
                MarkDirty("AutoGenerateColumns");
            }
        }

          
        /// <summary>
        /// The height of row separators in pixels.
        /// </summary>
        [ClientName("rowSeparatorHeight")]
        public int RowSeparatorHeight
        {
            get
            {
                return _rowSeparatorHeight;
            }
            set
            {
                _rowSeparatorHeight = value;
                MarkDirty("RowSeparatorHeight");
            }
        }

          
        /// <summary>
        /// Whether to render placeholders when fetching data.
        /// </summary>
        [ClientName("isPlaceholderRenderingEnabled")]
        public bool IsPlaceholderRenderingEnabled
        {
            get
            {
                return _isPlaceholderRenderingEnabled;
            }
            set
            {
                _isPlaceholderRenderingEnabled = value;
                MarkDirty("IsPlaceholderRenderingEnabled");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of column adding animation.
        /// </summary>
        [ClientName("columnAddingAnimationMode")]
        public string ColumnAddingAnimationMode
        {
            get
            {
                return _columnAddingAnimationMode;
            }
            set
            {
                _columnAddingAnimationMode = value;
                MarkDirty("ColumnAddingAnimationMode");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of column property updating animation.
        /// </summary>
        [ClientName("columnPropertyUpdatingAnimationMode")]
        public string ColumnPropertyUpdatingAnimationMode
        {
            get
            {
                return _columnPropertyUpdatingAnimationMode;
            }
            set
            {
                _columnPropertyUpdatingAnimationMode = value;
                MarkDirty("ColumnPropertyUpdatingAnimationMode");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of cell data loaded animation.
        /// </summary>
        [ClientName("cellDataLoadedAnimationMode")]
        public string CellDataLoadedAnimationMode
        {
            get
            {
                return _cellDataLoadedAnimationMode;
            }
            set
            {
                _cellDataLoadedAnimationMode = value;
                MarkDirty("CellDataLoadedAnimationMode");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of the grid animation on row selection/unselection.
        /// </summary>
        [ClientName("rowSelectionAnimationMode")]
        public string RowSelectionAnimationMode
        {
            get
            {
                return _rowSelectionAnimationMode;
            }
            set
            {
                _rowSelectionAnimationMode = value;
                MarkDirty("RowSelectionAnimationMode");
            }
        }

          
        /// <summary>
        /// Holds a nested description; its type is registered through
        /// GridAnimationSettingsDescriptionMetadata when the grid metadata is first built.
        /// </summary>
        [ClientName("animationSettings")]
        public GridAnimationSettingsDescription AnimationSettings
        {
            get
            {
                return _animationSettings;
            }
            set
            {
                _animationSettings = value;
                MarkDirty("AnimationSettings");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of column showing animation.
        /// </summary>
        [ClientName("columnShowingAnimationMode")]
        public string ColumnShowingAnimationMode
        {
            get
            {
                return _columnShowingAnimationMode;
            }
            set
            {
                _columnShowingAnimationMode = value;
                MarkDirty("ColumnShowingAnimationMode");
            }
        }

          
        /// <summary>
        /// Column moving animation mode.
        /// </summary>
        [ClientName("columnMovingAnimationMode")]
        public string ColumnMovingAnimationMode
        {
            get
            {
                return _columnMovingAnimationMode;
            }
            set
            {
                _columnMovingAnimationMode = value;
                MarkDirty("ColumnMovingAnimationMode");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of column hiding animation.
        /// </summary>
        [ClientName("columnHidingAnimationMode")]
        public string ColumnHidingAnimationMode
        {
            get
            {
                return _columnHidingAnimationMode;
            }
            set
            {
                _columnHidingAnimationMode = value;
                MarkDirty("ColumnHidingAnimationMode");
            }
        }

          
        /// <summary>
        /// Specifies the length and speed of column exchanging animation.
        /// </summary>
        [ClientName("columnExchangingAnimationMode")]
        public string ColumnExchangingAnimationMode
        {
            get
            {
                return _columnExchangingAnimationMode;
            }
            set
            {
                _columnExchangingAnimationMode = value;
                MarkDirty("ColumnExchangingAnimationMode");
            }
        }

          
        /// <summary>
        /// Selection behavior of the grid.
        /// </summary>
        [ClientName("selectionMode")]
        public string SelectionMode
        {
            get
            {
                return _selectionMode;
            }
            set
            {
                _selectionMode = value;
                MarkDirty("SelectionMode");
            }
        }

          
        /// <summary>
        /// Whether the filter UI is enabled.
        /// </summary>
        [ClientName("isFilterUIEnabled")]
        public bool IsFilterUIEnabled
        {
            get
            {
                return _isFilterUIEnabled;
            }
            set
            {
                _isFilterUIEnabled = value;
                MarkDirty("IsFilterUIEnabled");
            }
        }

          
        /// <summary>
        /// Whether group rows are sticky.
        /// </summary>
        [ClientName("isGroupRowSticky")]
        public bool IsGroupRowSticky
        {
            get
            {
                return _isGroupRowSticky;
            }
            set
            {
                _isGroupRowSticky = value;
                MarkDirty("IsGroupRowSticky");
            }
        }

          
        /// <summary>
        /// Background for selected cells.
        /// </summary>
        [ClientName("cellSelectedBackground")]
        public string CellSelectedBackground
        {
            get
            {
                return _cellSelectedBackground;
            }
            set
            {
                _cellSelectedBackground = value;
                MarkDirty("CellSelectedBackground");
            }
        }

          
        /// <summary>
        /// Background of selected section headers.
        /// </summary>
        [ClientName("sectionHeaderSelectedBackground")]
        public string SectionHeaderSelectedBackground
        {
            get
            {
                return _sectionHeaderSelectedBackground;
            }
            set
            {
                _sectionHeaderSelectedBackground = value;
                MarkDirty("SectionHeaderSelectedBackground");
            }
        }

          
        /// <summary>
        /// Opacity of a pinned row.
        /// </summary>
        [ClientName("pinnedRowOpacity")]
        public double PinnedRowOpacity
        {
            get
            {
                return _pinnedRowOpacity;
            }
            set
            {
                _pinnedRowOpacity = value;
                // No clamping is applied; any double, including values outside zero to one, is
                // stored.
                MarkDirty("PinnedRowOpacity");
            }
        }

          
        /// <summary>
        /// The background of a sticky row.
        /// </summary>
        [ClientName("stickyRowBackground")]
        public string StickyRowBackground
        {
            get
            {
                return _stickyRowBackground;
            }
            set
            {
                _stickyRowBackground = value;
                MarkDirty("StickyRowBackground");
            }
        }

          
        /// <summary>
        /// The background of a pinned row.
        /// </summary>
        [ClientName("pinnedRowBackground")]
        public string PinnedRowBackground
        {
            get
            {
                return _pinnedRowBackground;
            }
            set
            {
                _pinnedRowBackground = value;
                MarkDirty("PinnedRowBackground");
            }
        }

          
        /// <summary>
        /// The background of the last sticky row.
        /// </summary>
        [ClientName("lastStickyRowBackground")]
        public string LastStickyRowBackground
        {
            get
            {
                return _lastStickyRowBackground;
            }
            set
            {
                _lastStickyRowBackground = value;
                MarkDirty("LastStickyRowBackground");
            }
        }

          
        /// <summary>
        /// The background of a grid cell.
        /// </summary>
        [ClientName("cellBackground")]
        public string CellBackground
        {
            get
            {
                return _cellBackground;
            }
            set
            {
                _cellBackground = value;
                MarkDirty("CellBackground");
            }
        }

          
        /// <summary>
        /// The color of the text in a grid cell.
        /// </summary>
        [ClientName("cellTextColor")]
        public string CellTextColor
        {
            get
            {
                return _cellTextColor;
            }
            set
            {
                _cellTextColor = value;
                MarkDirty("CellTextColor");
            }
        }

          
        /// <summary>
        /// Font family used for cell values.
        /// </summary>
        [NativeProperty]
        [ClientName("cellFontFamily")]
        public string CellFontFamily
        {
            // Auto-property without MarkDirty, so setting it is not recorded as a change. Its
            // metadata entry maps it per platform, to cellTextStyle on web.
            get;
            set;
        }

          
        /// <summary>
        /// Font size used for cell values.
        /// </summary>
        [NativeProperty]
        [ClientName("cellFontSize")]
        public double CellFontSize
        {
            // Like the other font members, a plain auto-property with no dirty tracking.
            get;
            set;
        }

          
        /// <summary>
        /// Font style used for cell values.
        /// </summary>
        [NativeProperty]
        [ClientName("cellFontStyle")]
        public string CellFontStyle
        {
            get;
            set;
        }

          
        /// <summary>
        /// Font weight used for cell values.
        /// </summary>
        [NativeProperty]
        [ClientName("cellFontWeight")]
        public string CellFontWeight
        {
            get;
            set;
        }

          
        /// <summary>
        /// The background of a section header.
        /// </summary>
        [ClientName("sectionHeaderBackground")]
        public string SectionHeaderBackground
        {
            get
            {
                return _sectionHeaderBackground;
            }
            set
            {
                _sectionHeaderBackground = value;
                MarkDirty("SectionHeaderBackground");
            }
        }

          
        /// <summary>
        /// The color of the text in a section header.
        /// </summary>
        [ClientName("sectionHeaderTextColor")]
        public string SectionHeaderTextColor
        {
            get
            {
                return _sectionHeaderTextColor;
            }
            set
            {
                _sectionHeaderTextColor = value;
                MarkDirty("SectionHeaderTextColor");
            }
        }

          
        /// <summary>
        /// Font family used for section header values.
        /// </summary>
        [NativeProperty]
        [ClientName("sectionHeaderFontFamily")]
        public string SectionHeaderFontFamily
        {
            // Same pattern as the cell font members, but mapped to sectionHeaderTextStyle on web.
            get;
            set;
        }

          
        /// <summary>
        /// Font size used for section header values.
        /// </summary>
        [NativeProperty]
        [ClientName("sectionHeaderFontSize")]
        public double SectionHeaderFontSize
        {
            get;
            set;
        }

          
        /// <summary>
        /// Font style used for section header values.
        /// </summary>
        [NativeProperty]
        [ClientName("sectionHeaderFontStyle")]
        public string SectionHeaderFontStyle
        {
            get;
            set;
        }

          
        /// <summary>
        /// Font weight used for section header values.
        /// </summary>
        [NativeProperty]
        [ClientName("sectionHeaderFontWeight")]
        public string SectionHeaderFontWeight
        {
            get;
            set;
        }

          
        /// <summary>
        /// The background of the header.
        /// </summary>
        [ClientName("headerBackground")]
        public string HeaderBackground
        {
            get
            {
                return _headerBackground;
            }
            set
            {
                _headerBackground = value;
                MarkDirty("HeaderBackground");
            }
        }

          
        /// <summary>
        /// The color of label text in the header.
        /// </summary>
        [ClientName("headerTextColor")]
        public string HeaderTextColor
        {
            get
            {
                return _headerTextColor;
            }
            set
            {
                _headerTextColor = value;
                MarkDirty("HeaderTextColor");
            }
        }

          
        /// <summary>
        /// Font family used for header labels.
        /// </summary>
        [NativeProperty]
        [ClientName("headerFontFamily")]
        public string HeaderFontFamily
        {
            // Same pattern as the cell font members, but mapped to headerTextStyle on web.
            get;
            set;
        }

          
        /// <summary>
        /// Font size used for header labels.
        /// </summary>
        [NativeProperty]
        [ClientName("headerFontSize")]
        public double HeaderFontSize
        {
            get;
            set;
        }

          
        /// <summary>
        /// Font style used for header labels.
        /// </summary>
        [NativeProperty]
        [ClientName("headerFontStyle")]
        public string HeaderFontStyle
        {
            get;
            set;
        }

          
        /// <summary>
        /// Font weight used for header labels.
        /// </summary>
        [NativeProperty]
        [ClientName("headerFontWeight")]
        public string HeaderFontWeight
        {
            get;
            set;
        }

          
        /// <summary>
        /// The background of the row separator.
        /// </summary>
        [ClientName("rowSeparatorBackground")]
        public string RowSeparatorBackground
        {
            get
            {
                return _rowSeparatorBackground;
            }
            set
            {
                _rowSeparatorBackground = value;
                MarkDirty("RowSeparatorBackground");
            }
        }

          
        /// <summary>
        /// The background of a row separator of a sticky row.
        /// </summary>
        [ClientName("rowSeparatorStickyRowBackground")]
        public string RowSeparatorStickyRowBackground
        {
            get
            {
                return _rowSeparatorStickyRowBackground;
            }
            set
            {
                _rowSeparatorStickyRowBackground = value;
                MarkDirty("RowSeparatorStickyRowBackground");
            }
        }

          
        /// <summary>
        /// The background of the row separator of the last sticky row.
        /// </summary>
        [ClientName("rowSeparatorLastStickyRowBackground")]
        public string RowSeparatorLastStickyRowBackground
        {
            get
            {
                return _rowSeparatorLastStickyRowBackground;
            }
            set
            {
                _rowSeparatorLastStickyRowBackground = value;
                MarkDirty("RowSeparatorLastStickyRowBackground");
            }
        }

          
        /// <summary>
        /// The background of a row separator of a pinned row.
        /// </summary>
        [ClientName("rowSeparatorPinnedRowBackground")]
        public string RowSeparatorPinnedRowBackground
        {
            get
            {
                return _rowSeparatorPinnedRowBackground;
            }
            set
            {
                _rowSeparatorPinnedRowBackground = value;
                MarkDirty("RowSeparatorPinnedRowBackground");
            }
        }

          
        /// <summary>
        /// The property names that make up the primary key.
        /// </summary>
        [ClientName("primaryKey")]
        public string[] PrimaryKey
        {
            get
            {
                return _primaryKey;
            }
            set
            {
                _primaryKey = value;
                // The array is stored by reference; the same rule as for
                // DataSourceDesiredProperties applies.
                MarkDirty("PrimaryKey");
            }
        }

          
        /// <summary>
        /// The property names that actually make up the primary key.
        /// </summary>
        [ClientName("actualPrimaryKey")]
        public string[] ActualPrimaryKey
        {
            get
            {
                return _actualPrimaryKey;
            }
            set
            {
                _actualPrimaryKey = value;
                // Kept separately from PrimaryKey and tracked as its own dirty property.
                MarkDirty("ActualPrimaryKey");
            }
        }

          
        /// <summary>
        /// Reference to the handler of the filter expressions changing event.
        /// </summary>
        [NativeProperty]
        [ClientName("FilterExpressionsChangingRef")]
        public string FilterExpressionsChangingRef
        {
            // Event handler refs are plain strings without dirty tracking. The metadata maps each
            // one to a client event name, here filterExpressionsChanging.
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the filter expressions changed event.
        /// </summary>
        [NativeProperty]
        [ClientName("FilterExpressionsChangedRef")]
        public string FilterExpressionsChangedRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the cell preview pointer down event.
        /// </summary>
        [NativeProperty]
        [ClientName("CellPreviewPointerDownRef")]
        public string CellPreviewPointerDownRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the cell preview pointer up event.
        /// </summary>
        [NativeProperty]
        [ClientName("CellPreviewPointerUpRef")]
        public string CellPreviewPointerUpRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the cell pointer down event.
        /// </summary>
        [NativeProperty]
        [ClientName("CellPointerDownRef")]
        public string CellPointerDownRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the cell pointer up event.
        /// </summary>
        [NativeProperty]
        [ClientName("CellPointerUpRef")]
        public string CellPointerUpRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the cell clicked event.
        /// </summary>
        [NativeProperty]
        [ClientName("CellClickedRef")]
        public string CellClickedRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the columns auto generated event.
        /// </summary>
        [NativeProperty]
        [ClientName("ColumnsAutoGeneratedRef")]
        public string ColumnsAutoGeneratedRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the selected items changed event.
        /// </summary>
        [NativeProperty]
        [ClientName("SelectedItemsChangedRef")]
        public string SelectedItemsChangedRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the selected keys changed event.
        /// </summary>
        [NativeProperty]
        [ClientName("SelectedKeysChangedRef")]
        public string SelectedKeysChangedRef
        {
            get;
            set;
        }

        #endregion
    }
}
