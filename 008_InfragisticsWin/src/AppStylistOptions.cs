/*
 * Defines the application's settings on top of the AppOptions base: the constructor registers
 * every section, key and default, and typed properties read and write those entries through the
 * base indexer. Defaults for the three install folders are looked up from registry entries under
 * ClassesRoot whose path depends on the running product version, and the recent-files and
 * install-folders section names carry that version too. The recent-files list is an ArrayList
 * built lazily from a semicolon-joined string option; VerifyRecentFiles prunes it and writes it
 * back to that option, Save runs it before the base save, and Load drops the cached list so the
 * next read rebuilds it.
 */
namespace Infragistics.Win
{
    #region Using Directives

    using System;
    using System.Text;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTabs;
    using System.Collections;
    using Infragistics.Win.AppStylingSupport;
    using Infragistics.Win.UltraMessageBox;
    using System.IO;
    using Microsoft.Win32;

    #endregion Using Directives
    
    /// <summary>
    /// Each property below looks up its option by the same section and key strings the constructor
    /// registers, so keep both sides in step when renaming either.
    /// </summary>
    internal class AppStylistOptions : AppOptions
    {
        #region Constructor

        public AppStylistOptions()
            : base(@"Software\Infragistics\AppStylist")
        {
            // The default's type decides how each option is read back: bool defaults suit
            // GetValueAsBool, enum defaults let the parameterless GetValueAsEnum find the enum
            // type, and int defaults back GetValueAsInt.
            this.Add(this.RecentFilesSectionName, "MaxRecentFiles", 8);
            // An empty stored string makes RecentFiles start with one empty entry, which
            // VerifyRecentFiles drops because File.Exists is false for an empty path.
            this.Add(this.RecentFilesSectionName, "RecentFiles", string.Empty);
            // A null section keeps the option directly under the base key instead of in a subkey.
            this.Add(null, "ShowSplashScreen", true);
            this.Add(null, "RoleSelectionToolTipsEnabled", true);
            // Both NewStyleSets options share one section subkey.
            this.Add("NewStyleSets", "PromptToTurnOffThemes", true);
            this.Add("NewStyleSets", "TurnOffThemes", true);
            this.Add(null, "PreviewChunkVisibleInRoleEditor", DefaultableBoolean.Default);
            this.Add(null, "Office2007ColorScheme", Office2007ColorScheme.Black);
            // These defaults run the install-folder registry lookups during construction; a
            // missing registry key or a failed lookup gives an empty string.
            this.Add(InstallFoldersSectionName, "TemplateFolder", this.DefaultIslGeneratorTemplateFolder);
            this.Add(InstallFoldersSectionName, "PaletteFolder", this.DefaultIslGeneratorPaletteFolder);
            this.Add(InstallFoldersSectionName, "LibraryFolder", this.DefaultIslGeneratorLibraryFolder);

            // Grid Canvas -------------------------------------
            this.Add("GridCanvas", "View", "Flat");
            this.Add("GridCanvas", "ShowEmptyRows", false);
            this.Add("GridCanvas", "ShowErrors", false);
            this.Add("GridCanvas", "ShowGroupByBox", true);
            this.Add("GridCanvas", "ShowFixedHeaders", false);
            this.Add("GridCanvas", "ShowRowPrompts", false);
            this.Add("GridCanvas", "ShowColScrollRegion", false);
            this.Add("GridCanvas", "ShowRowScrollRegion", false);
            this.Add("GridCanvas", "AllowFiltering", true);
            // FilterType, SummaryType, AddRowType and HeaderCheckBoxVisibility take enum defaults
            // so their properties can use the parameterless GetValueAsEnum.
            this.Add("GridCanvas", "FilterType", FilterUIType.HeaderIcons);
            this.Add("GridCanvas", "AllowSummaries", false);
            this.Add("GridCanvas", "SummaryType", SummaryDisplayAreas.Top);
            this.Add("GridCanvas", "ShowSummaryIcon", false);
            this.Add("GridCanvas", "AllowAddRow", true);
            this.Add("GridCanvas", "AddRowType", AllowAddNew.Yes);
            this.Add("GridCanvas", "ShowAddNewBox", true);
            this.Add("GridCanvas", "StretchColumnsToFill", true);
            this.Add("GridCanvas", "HeaderCheckBoxVisibility", HeaderCheckBoxVisibility.Default);
            this.Add("GridCanvas", "UseFilterProvider", true);
            this.Add("GridCanvas", "ShowGroupHeader", false);
            this.Add("GridCanvas", "ShowNoDataSourceEmptyMessage", false);
            this.Add("GridCanvas", "ShowNoRowsInDataSourceEmptyMessage", false);
            this.Add("GridCanvas", "ShowNoVisibleRowsEmptyMessage", false);
            
            // Navigation Canvas -------------------------------
            this.Add("NavigationCanvas", "ExplorerBarStyle", UltraExplorerBarStyle.ExplorerBar);
            this.Add("NavigationCanvas", "ListViewStyle", UltraListViewStyle.List);
            this.Add("NavigationCanvas", "TreeViewStyle", Infragistics.Win.UltraWinTree.ViewStyle.Default);

            // Ribbon Canvas -----------------------------------
            this.Add("RibbonCanvas", "FileMenuStyle", FileMenuStyle.ApplicationMenu);

            // Tab Canvas --------------------------------------
            this.Add("TabCanvas", "TabStyle", UltraTabControlStyle.Default); 
            this.Add("TabCanvas", "TabCloseButtonLocation", TabCloseButtonLocation.None ); 
			this.Add("TabCanvas", "TabCloseButtonVisibility", TabCloseButtonVisibility.Default ); 

            // Splitter Canvas ---------------------------------
            this.Add("SplitterCanvas", "ShowCollapseButtons", false);
            // Like MaxRecentFiles, Extent has an int default; its property reads through
            // GetValueAsInt, so stored text such as "6" still converts.
            this.Add("SplitterCanvas", "Extent", 6);
			
            // messages Canvas -------------------------------------
            this.Add("MessagesCanvas", "Messages_MessageBoxStyle", MessageBoxStyle.Default);
            this.Add("MessagesCanvas", "Messages_ShowHeader", true);
            this.Add("MessagesCanvas", "Messages_ShowIcon", true);
            this.Add("MessagesCanvas", "Messages_ShowFooter", true);
        }

        #endregion Constructor

        #region Data Members

        /// <summary>
        /// Null means not yet built; RecentFiles fills it from the stored string on first access
        /// and Load sets it back to null.
        /// </summary>
        private ArrayList recentFiles = null;
        /// <summary>
        /// The folder caches stay null until looked up, and stay null when the lookup finds a
        /// non-string value, in which case the next read looks up again.
        /// </summary>
        private string defaultIslGeneratorTemplateFolder;
        private string defaultIslGeneratorPaletteFolder;
        private string defaultIslGeneratorLibraryFolder;
        private string installFoldersSectionName;
        private string recentFilesSectionName;
        /// <summary>
        /// GetIslGeneratorFolder fills the placeholders: {0} from CLR, {1} and {2} from the product
        /// version's major and minor numbers, {3} from the folder's value name.
        /// </summary>
        private string islGeneratorRegKeyTemplate = @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR{0}x\Version{1}.{2}\{3}";
        /// <summary>
        /// Parsed from the running application's product version text; the two section names and
        /// the folder lookup path use its major and minor parts.
        /// </summary>
        private Version productVersion = new Version(System.Windows.Forms.Application.ProductVersion);

        #endregion Data Members

        #region Methods

        /// <summary>
        /// Moves fileName to the front: it is inserted at index 0 and every later entry equal to it
        /// ignoring case is removed, walking backwards so removals don't shift unvisited indexes.
        /// Example: [b, a] plus "A" gives [A, b]. VerifyRecentFiles then drops missing files, trims
        /// to MaxRecentFiles and updates the stored string.
        /// </summary>
        internal void AddRecentFile(string fileName)
        {
            this.RecentFiles.Insert(0, fileName);
            for (int i = this.RecentFiles.Count - 1; i >= 1; i--)
            {
                if (string.Compare(fileName, (string)this.RecentFiles[i], true) == 0)
                {
                    this.RecentFiles.RemoveAt(i);
                }
            }
            this.VerifyRecentFiles();
        }

        private string GetIslGeneratorFolder(string key)
        {
            // Example: with product version 8.2 and key "AppStylingTemplateDir" the path ends in
            // CLR2x\Version8.2\AppStylingTemplateDir, opened under ClassesRoot.
            string regKey = string.Format(this.islGeneratorRegKeyTemplate, CLR, this.productVersion.Major, this.productVersion.Minor, key);
            try
            {
                RegistryKey rKey= Registry.ClassesRoot.OpenSubKey(regKey);
                if (rKey != null)
                {
                   // Reads the key's unnamed default value; a non-string value yields null rather
                   // than an empty string.
                   return rKey.GetValue(null) as string; 
                }                                      
            }
            catch (Exception)
            {
            }

            // A missing key or any registry error gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not skip entries. An entry is dropped when File.Exists
        /// is false, or when a FileInfo cannot be built for it or reports no file.
        /// </summary>
        internal void VerifyRecentFiles()
        {
            for (int i = this.RecentFiles.Count - 1; i >= 0; i--)
            {
                FileInfo info = null;
                string filePath = (string)this.RecentFiles[i];

                if (!File.Exists(filePath))
                {
                    this.RecentFiles.RemoveAt(i);
                    continue;
                }

                try
                {
                    // IF not valid path, string, etc., this will throw
                    info = new FileInfo(filePath);
                }
                catch( Exception )
                {
                    info = null;
                }

                if ( info == null || !info.Exists )
                {
                    this.RecentFiles.RemoveAt(i);
                }
            }

            // Trims from the end, so the oldest entries go first when the list exceeds
            // MaxRecentFiles; a zero or negative maximum empties the list.
            while(this.RecentFiles.Count > this.MaxRecentFiles)
                this.RecentFiles.RemoveAt( this.RecentFiles.Count - 1 );

            // Rejoins the entries with ";" and stores the result in the RecentFiles option, e.g.
            // [a, b] becomes "a;b", so the string option matches the pruned list.
            StringBuilder files = new StringBuilder();
            foreach(string file in this.RecentFiles)
            {
                if ( files.Length != 0 )
                    files.Append( ";" );
                files.Append( file );
            }
            
            this[this.RecentFilesSectionName, "RecentFiles"].Value = files.ToString();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Constant value; only the folder lookup path uses it.
        /// </summary>
        private string CLR
        {
            get
            { 
                return "2";
            }
        }

        /// <summary>
        /// First read happens in the constructor; later reads return the cached folder unless it is
        /// still null.
        /// </summary>
        private string DefaultIslGeneratorTemplateFolder
        {
            get
            {
                if (this.defaultIslGeneratorTemplateFolder == null)
                {
                    this.defaultIslGeneratorTemplateFolder = GetIslGeneratorFolder("AppStylingTemplateDir");
                }

                return this.defaultIslGeneratorTemplateFolder;
            }
        }

        private string DefaultIslGeneratorPaletteFolder
        {
            get
            {
                if (this.defaultIslGeneratorPaletteFolder == null&& this.defaultIslGeneratorPaletteFolder == null)
                {
                    this.defaultIslGeneratorPaletteFolder = GetIslGeneratorFolder("AppStylingPaletteDir");
                }

                return this.defaultIslGeneratorPaletteFolder;
            }
        }

        private string DefaultIslGeneratorLibraryFolder
        {
            get
            {
                if (this.defaultIslGeneratorLibraryFolder == null)
                {
                    this.defaultIslGeneratorLibraryFolder = GetIslGeneratorFolder("AppStylingLibraryDir");
                }

                return this.defaultIslGeneratorLibraryFolder;
            }
        }

        private string InstallFoldersSectionName
        {
            get
            {
                if (this.installFoldersSectionName == null)
                {
                    // Example: product version 8.2 gives "InstallFolders8.2", so each major.minor
                    // release keeps its own folder settings.
                    this.installFoldersSectionName = string.Format( "InstallFolders{0}.{1}", this.productVersion.Major, this.productVersion.Minor );
                }

                return this.installFoldersSectionName;
            }
        }

        internal string RecentFilesSectionName
        {
            get
            {
                if (this.recentFilesSectionName == null)
                {
                    // Example: product version 8.2 gives "RecentFiles8.2", so recent files and
                    // their maximum are kept per major.minor release.
                    this.recentFilesSectionName = string.Format("RecentFiles{0}.{1}", this.productVersion.Major, this.productVersion.Minor);
                }

                return this.recentFilesSectionName;
            }
        }

        public int MaxRecentFiles
        {
            // Unboxes ValueResolved as an int directly rather than going through GetValueAsInt;
            // the registered default is 8.
            get { return (int)this[this.RecentFilesSectionName, "MaxRecentFiles"].ValueResolved; }
            set { this[this.RecentFilesSectionName, "MaxRecentFiles"].Value = value; }
        }

        #region Probe Properties

        // Grid Canvas -------------------------------------
        public string Grid_View
        {
            // View is kept as text: the getter returns the string form of ValueResolved, with
            // "Flat" as the default.
            get { return this["GridCanvas", "View"].ValueResolved.ToString(); }
            set { this["GridCanvas", "View"].Value = value; }
        }

        public bool Grid_ShowEmptyRows
        {
            // Bool options go through GetValueAsBool, so a stored bool, "True"/"False" text or a
            // number are accepted; setters store the bool itself.
            get { AppOption option = (AppOption)this["GridCanvas", "ShowEmptyRows"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowEmptyRows"].Value = value; }
        }

        public bool Grid_ShowErrors
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowErrors"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowErrors"].Value = value; }
        }

        public bool Grid_ShowGroupByBox
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowGroupByBox"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowGroupByBox"].Value = value; }
        }

        public bool Grid_ShowFixedHeaders
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowFixedHeaders"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowFixedHeaders"].Value = value; }
        }

        public bool Grid_ShowRowPrompts
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowRowPrompts"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowRowPrompts"].Value = value; }
        }

        public bool Grid_ShowColScrollRegion
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowColScrollRegion"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowColScrollRegion"].Value = value; }
        }

        public bool Grid_ShowRowScrollRegion
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowRowScrollRegion"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowRowScrollRegion"].Value = value; }
        }

        public bool Grid_AllowFiltering
        {
            get { AppOption option = (AppOption)this["GridCanvas", "AllowFiltering"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "AllowFiltering"].Value = value; }
        }

        public FilterUIType Grid_FilterType
        {
            // Enum options use the parameterless GetValueAsEnum, which takes the enum type from
            // the default registered in the constructor and falls back to that default when the
            // stored value does not parse.
            get { return (FilterUIType)this["GridCanvas", "FilterType"].GetValueAsEnum(); }
            set { this["GridCanvas", "FilterType"].Value = value; }
        }

        public bool Grid_AllowSummaries
        {
            get { AppOption option = (AppOption)this["GridCanvas", "AllowSummaries"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "AllowSummaries"].Value = value; }
        }

        public SummaryDisplayAreas Grid_SummaryType
        {
            get { return (SummaryDisplayAreas)this["GridCanvas", "SummaryType"].GetValueAsEnum(); }
            set { this["GridCanvas", "SummaryType"].Value = value; }
        }

        public bool Grid_ShowSummaryIcon
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowSummaryIcon"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowSummaryIcon"].Value = value; }
        }

        public bool Grid_AllowAddRow
        {
            get { AppOption option = (AppOption)this["GridCanvas", "AllowAddRow"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "AllowAddRow"].Value = value; }
        }

        public AllowAddNew Grid_AddRowType
        {
            get { return (AllowAddNew)this["GridCanvas", "AddRowType"].GetValueAsEnum(); }
            set { this["GridCanvas", "AddRowType"].Value = value; }
        }

        public bool Grid_ShowAddNewBox
        {
            get { AppOption option = (AppOption)this["GridCanvas", "ShowAddNewBox"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "ShowAddNewBox"].Value = value; }
        }

        public bool Grid_StretchColumnsToFill
        {
            get { AppOption option = (AppOption)this["GridCanvas", "StretchColumnsToFill"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "StretchColumnsToFill"].Value = value; }
        }

        public HeaderCheckBoxVisibility Grid_HeaderCheckBoxVisibility
        {
            get { return (HeaderCheckBoxVisibility)this["GridCanvas", "HeaderCheckBoxVisibility"].GetValueAsEnum(); }
            set { this["GridCanvas", "HeaderCheckBoxVisibility"].Value = value; }
        }

        public bool Grid_ShowGroupHeader
        {
            get { return this["GridCanvas", "ShowGroupHeader"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowGroupHeader"].Value = value; }
        }

        public bool Grid_ShowNoDataSourceEmptyMessage
        {
            get { return this["GridCanvas", "ShowNoDataSourceEmptyMessage"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowNoDataSourceEmptyMessage"].Value = value; }
        }

        public bool Grid_ShowNoRowsInDataSourceEmptyMessage
        {
            get { return this["GridCanvas", "ShowNoRowsInDataSourceEmptyMessage"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowNoRowsInDataSourceEmptyMessage"].Value = value; }
        }

        public bool Grid_ShowNoVisibleRowsEmptyMessage
        {
            get { return this["GridCanvas", "ShowNoVisibleRowsEmptyMessage"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowNoVisibleRowsEmptyMessage"].Value = value; }
        }

        public bool Grid_UseFilterProvider
        {
            get { AppOption option = (AppOption)this["GridCanvas", "UseFilterProvider"]; return option.GetValueAsBool(); }
            set { this["GridCanvas", "UseFilterProvider"].Value = value; }
        }

        // Navigation Canvas -------------------------------
        public UltraExplorerBarStyle ExplorerBarStyle
        {
            get { return (UltraExplorerBarStyle)this["NavigationCanvas", "ExplorerBarStyle"].GetValueAsEnum(); }
            set { this["NavigationCanvas", "ExplorerBarStyle"].Value = value; }
        }

        public UltraListViewStyle ListViewStyle
        {
            get { return (UltraListViewStyle)this["NavigationCanvas", "ListViewStyle"].GetValueAsEnum(); }
            set { this["NavigationCanvas", "ListViewStyle"].Value = value; }
        }

        public Infragistics.Win.UltraWinTree.ViewStyle TreeViewStyle
        {
            get { return (Infragistics.Win.UltraWinTree.ViewStyle)this["NavigationCanvas", "TreeViewStyle"].GetValueAsEnum(); }
            // Navigation, ribbon and tab enums read like the grid enums and fall back to the
            // constructor's default on an unparsable stored value.
            set { this["NavigationCanvas", "TreeViewStyle"].Value = value; }
        }

        // Ribbon Canvas -------------------------------
        public FileMenuStyle RibbonFileMenuStyle
        {
            get { return (FileMenuStyle)this["RibbonCanvas", "FileMenuStyle"].GetValueAsEnum(); }
            set { this["RibbonCanvas", "FileMenuStyle"].Value = value; }
        }

        // Tab Canvas ---------------------------------------
        public TabCloseButtonLocation TabCloseButtonLocation
        {
            get { return (TabCloseButtonLocation)this["TabCanvas", "TabCloseButtonLocation"].GetValueAsEnum(); }
            set { this["TabCanvas", "TabCloseButtonLocation"].Value = value; }
        }

        public TabCloseButtonVisibility TabCloseButtonVisibility
		{
		    get { return (TabCloseButtonVisibility)this["TabCanvas", "TabCloseButtonVisibility"].GetValueAsEnum(); }
		    set { this["TabCanvas", "TabCloseButtonVisibility"].Value = value; }
		}

        public UltraTabControlStyle TabStyle
        {
            // The option is registered with an UltraTabControlStyle default and read back as
            // UltraTabControlStyle. The cast through object is what allows that conversion to
            // compile.
            get { return (UltraTabControlStyle)(object)this["TabCanvas", "TabStyle"].GetValueAsEnum(); }
            set { this["TabCanvas", "TabStyle"].Value = value; }
        }

        // Messages Canvas ---------------------------------
        public MessageBoxStyle Messages_MessageBoxStyle
        {
            get { return (MessageBoxStyle)this["MessagesCanvas", "Messages_MessageBoxStyle"].GetValueAsEnum(); }
            set { this["MessagesCanvas", "Messages_MessageBoxStyle"].Value = value; }
        }

        /// <summary>
        /// Returns/sets whether to show the icon when displaying MessageBoxes.
        /// </summary>
        public bool Messages_ShowIcon
        {
            get { return this["MessagesCanvas", "Messages_ShowIcon"].GetValueAsBool(); }
            set { this["MessagesCanvas", "Messages_ShowIcon"].Value = value; }
        }

        /// <summary>
        /// Returns/sets whether to show the header when displaying MessageBoxes.
        /// </summary>
        public bool Messages_ShowHeader
        {
            get { return this["MessagesCanvas", "Messages_ShowHeader"].GetValueAsBool(); }
            set { this["MessagesCanvas", "Messages_ShowHeader"].Value = value; }
        }

        /// <summary>
        /// Returns/sets whether to show the footer when displaying MessageBoxes.
        /// </summary>
        public bool Messages_ShowFooter
        {
            get { return this["MessagesCanvas", "Messages_ShowFooter"].GetValueAsBool(); }
            set { this["MessagesCanvas", "Messages_ShowFooter"].Value = value; }
        }
        #endregion Probe Properties

        #region RecentFiles Property

        public ArrayList RecentFiles
        {
            get
            {
                if (this.recentFiles == null)
                {
                    this.recentFiles = new ArrayList();
                    // Value, not ValueResolved, is split, so an empty stored string yields one
                    // empty entry that VerifyRecentFiles later removes. Example: "a;b" gives [a,
                    // b].
                    string files = (string)this[this.RecentFilesSectionName, "RecentFiles"].Value;
                    foreach (string file in files.Split(';'))
                        this.recentFiles.Add(file);
                }

                return this.recentFiles;
            }
        }

        #endregion RecentFiles Property

        #region ShowSplashScreen Property

        public bool ShowSplashScreen
        {
            // Options with a null section live directly under the base key; the read is the same
            // bool conversion as the grid options.
            get { AppOption option = (AppOption)this[null, "ShowSplashScreen"]; return option.GetValueAsBool(); }
            set { AppOption option = (AppOption)this[null, "ShowSplashScreen"]; option.Value = value; }
        }

        #endregion ShowSplashScreen Property        

        #region RoleSelectionToolTipsEnabled Property

        public bool RoleSelectionToolTipsEnabled
        {
            get { AppOption option = (AppOption)this[null, "RoleSelectionToolTipsEnabled"]; return option.GetValueAsBool(); }
            set { AppOption option = (AppOption)this[null, "RoleSelectionToolTipsEnabled"]; option.Value = value; }
        }

        #endregion RoleSelectionToolTipsEnabled Property

        #region PromptToTurnOffThemesOnNewStyleSets Property

        public bool PromptToTurnOffThemesOnNewStyleSets
        {
            get { AppOption option = (AppOption)this["NewStyleSets", "PromptToTurnOffThemes"]; return option.GetValueAsBool(); }
            set { AppOption option = (AppOption)this["NewStyleSets", "PromptToTurnOffThemes"]; option.Value = value; }
        }

        #endregion PromptToTurnOffThemesOnNewStyleSets

        #region TurnOffThemesOnNewStyleSets Property
        public bool TurnOffThemesOnNewStyleSets
        {
            get { AppOption option = (AppOption)this["NewStyleSets", "TurnOffThemes"]; return option.GetValueAsBool(); }
            set { AppOption option = (AppOption)this["NewStyleSets", "TurnOffThemes"]; option.Value = value; }           
        }
        #endregion TurnOffThemesOnNewStyleSets      

        #region PreviewChunkVisibleInRoleEditor Property

        public DefaultableBoolean PreviewChunkVisibleInRoleEditor
        {
            get
            {
                AppOption option = (AppOption)this[null, "PreviewChunkVisibleInRoleEditor"];
                // Read as an enum, so its Default member stays distinct from true and false.
                return (DefaultableBoolean)option.GetValueAsEnum();
            }
            set
            {
                AppOption option = (AppOption)this[null, "PreviewChunkVisibleInRoleEditor"];
                option.Value = value;
            }
        }
        #endregion PreviewChunkVisibleInRoleEditor 

        #region Office2007_ColorScheme Property

        public Office2007ColorScheme Office2007_ColorScheme
        {
            // Passes the enum type explicitly; with this option's enum default it gives the same
            // result as the parameterless overload.
            get { return (Office2007ColorScheme)this[null, "Office2007ColorScheme"].GetValueAsEnum(typeof(Office2007ColorScheme)); }
            set { this[null, "Office2007ColorScheme"].Value = value; }
        }
        #endregion Office2007_ColorScheme
        #region IslGeneratorTemplateFolder Property

        public string IslGeneratorTemplateFolder
        {
            // Folder reads use GetValueAsString, so an empty stored value falls back to the folder
            // found in the registry at construction.
            get { AppOption option = (AppOption)this[InstallFoldersSectionName, "TemplateFolder"]; return option.GetValueAsString(); }
            set { AppOption option = (AppOption)this[InstallFoldersSectionName, "TemplateFolder"]; option.Value = value; }
        }

        #endregion IslGeneratorTemplateFolder Property

        #region IslGeneratorPaletteFolder Property

        public string IslGeneratorPaletteFolder
        {
            get { AppOption option = (AppOption)this[InstallFoldersSectionName, "PaletteFolder"]; return option.GetValueAsString(); }
            set { AppOption option = (AppOption)this[InstallFoldersSectionName, "PaletteFolder"]; option.Value = value; }
        }

        #endregion IslGeneratorPaletteFolder Property

        #region IslGeneratorLibraryFolder Property

        public string IslGeneratorLibraryFolder
        {
            get { AppOption option = (AppOption)this[InstallFoldersSectionName, "LibraryFolder"]; return option.GetValueAsString(); }
            set { AppOption option = (AppOption)this[InstallFoldersSectionName, "LibraryFolder"]; option.Value = value; }
        }

        #endregion IslGeneratorLibraryFolder Property

        #endregion Properties

        #region SplitterSettings
        public bool Splitter_ShowCollapseButtons
        {
            get { AppOption option = (AppOption)this["SplitterCanvas", "ShowCollapseButtons"]; return option.GetValueAsBool(); }
            set { this["SplitterCanvas", "ShowCollapseButtons"].Value = value; }
        }

        public int Splitter_Extent
        {
            // GetValueAsInt accepts an int or parseable text and otherwise returns the default 6.
            get { AppOption option = (AppOption)this["SplitterCanvas", "Extent"]; return option.GetValueAsInt(); }
            set { this["SplitterCanvas", "Extent"].Value = value; }
        }
        #endregion // SplitterSettings:

        #region Base Class overrides

        public override void Load()
        {
            // The cache is cleared after the base load so the next RecentFiles read rebuilds the
            // list from the reloaded string; without it the old list would survive a reload.
            base.Load();
            this.recentFiles = null;
        }
        
        public override void Save()
        {
            // Runs first so the joined RecentFiles string reflects the pruned, trimmed list before
            // the base save.
            this.VerifyRecentFiles();
            base.Save();
        }

        #endregion Base Class overrides
    }
}
