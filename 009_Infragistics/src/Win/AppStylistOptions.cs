namespace Infragistics.Win
{
    using System;
    using System.IO;
    using System.Text;
    using System.Collections;
    using System.Windows.Forms;
    using System.Security.Principal;
    using System.Drawing.Design;
    using System.Drawing;
    using Microsoft.Win32;

    using Infragistics.Win.Printing;
    using Infragistics.Win.UltraWinCarousel;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinExplorerBar;
	using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinMaskedEdit;
	using Infragistics.Win.UltraWinListView;
	using Infragistics.Win.UltraWinOfficeNavBar;
    using Infragistics.Win.UltraWinPrintPreviewDialog;
    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Win.UltraWinStatusBar;
	using Infragistics.Win.UltraWinTabbedMdi;
    using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinTabs;
    
    /// <summary>
    /// Keeps the AppStylist preferences under Software\Infragistics\AppStylist. Every option is
    /// registered once in the constructor with its section, key and default value. The typed
    /// properties below read and write those registered entries, so a property whose section or key
    /// has no Add call has nothing to read.
    /// </summary>
    internal class AppStylistOptions : AppOptions
	{
		private ArrayList recentFiles;

		// Since those directories might not exist when the user reinstalls
		// the products (they might have switched user account names hence the registry does 
		// not exist), store the initial default separately and override the value of the
		// options with those defaults if the directories don't exist.
		//
		private string defaultIslGeneratorTemplateFolder;
		private string defaultIslGeneratorPaletteFolder;
		private string defaultIslGeneratorLibraryFolder;
		/// <summary>
		/// The placeholders are, in order, the CLR string, the product major version, the product
		/// minor version and the value name. For example, CLR "4", version 5.3 and
		/// "AppStylingTemplateDir" give
		/// Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x\Version5.3\AppStylingTemplateDir.
		/// </summary>
		private string islGeneratorRegKeyTemplate = @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR{0}x\Version{1}.{2}\{3}";

		/// <summary>
		/// This field initializer runs before the base constructor, so the version-based section
		/// names can already use it while the constructor registers options.
		/// </summary>
		private Version productVersion = new Version( System.Windows.Forms.Application.ProductVersion );

		private string installFoldersSectionName;
		private string recentFilesSectionName;

		/// <summary>
		/// The order of the Add calls does not matter to the getters, because each entry is found
		/// by its section and key. Renaming a section or key string here moves the value to a new
		/// registry location, and any value saved under the old name is no longer read.
		/// </summary>
		public AppStylistOptions( ) : base( @"Software\Infragistics\AppStylist" )
		{
			// Recent Files
			//
			this.Add( this.RecentFilesSectionName, "MaxRecentFiles", 8 );
			// The list is stored as one string with ';' between paths. An empty string stands for
			// an empty list.
			this.Add( this.RecentFilesSectionName, "RecentFiles", string.Empty );

            // A null section stores the value directly under the application key, with no subkey.
            this.Add(null, "ShowSplashScreen", true );

            this.Add(null, "RoleSelectionToolTipsEnabled", true);

            // 'New Style Sets' settings
            this.Add("NewStyleSets", "PromptToTurnOffThemes", true);
            this.Add("NewStyleSets", "TurnOffThemes", true);

            // Setting aside Default leaves the choice open, instead of forcing it on or off.
            this.Add(null, "PreviewChunkVisibleInRoleEditor", DefaultableBoolean.Default);
            this.Add(null, "Office2007ColorScheme", Office2007ColorScheme.Blue);

			#region ISL Generator Install Folders
			// ISL Generator Install Folders
			//
			this.Add( this.InstallFoldersSectionName, "TemplateFolder", this.DefaultIslGeneratorTemplateFolder );
			this.Add( this.InstallFoldersSectionName, "PaletteFolder", this.DefaultIslGeneratorPaletteFolder );
			this.Add( this.InstallFoldersSectionName, "LibraryFolder", this.DefaultIslGeneratorLibraryFolder );
			#endregion // ISL Generator Install Folders

			#region Canvas Defaults
			#region Grid

			this.Add( "GridCanvas", "View", "Flat" );
            this.Add("GridCanvas", "ShowEmptyRows", false);
            this.Add("GridCanvas", "ShowErrors", false);
            this.Add("GridCanvas", "ShowGroupByBox", true);
            this.Add("GridCanvas", "ShowFixedHeaders", false);
            this.Add("GridCanvas", "ShowRowPrompts", false);
            this.Add("GridCanvas", "ShowColScrollRegion", false);
            this.Add("GridCanvas", "ShowRowScrollRegion", false);
            this.Add("GridCanvas", "AllowFiltering", true);
            // The getters for enum options take their type from the default value's runtime type.
            // The default passed here must therefore be of the same enum type the matching
            // property returns.
            this.Add("GridCanvas", "FilterType", FilterUIType.HeaderIcons);
            this.Add("GridCanvas", "AllowSummaries", false);
            this.Add("GridCanvas", "SummaryType", SummaryDisplayAreas.Top);
            this.Add("GridCanvas", "ShowSummaryIcon", false);
            this.Add("GridCanvas", "AllowAddRow", true);
            this.Add("GridCanvas", "AddRowType", AllowAddNew.Yes);
            this.Add("GridCanvas", "ShowAddNewBox", true);
            this.Add("GridCanvas", "StretchColumnsToFill", true);
            this.Add("GridCanvas", "HeaderCheckBoxVisibility", Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility.Default);
            this.Add("GridCanvas", "UseFilterProvider", true);
            this.Add("GridCanvas", "ShowGroupHeader", false);
            this.Add("GridCanvas", "ShowNoDataSourceEmptyMessage", false);
            this.Add("GridCanvas", "ShowNoRowsInDataSourceEmptyMessage", false);
            this.Add("GridCanvas", "ShowNoVisibleRowsEmptyMessage", false);

			#endregion // Grid

			#region Navigation

			this.Add( "NavigationCanvas", "ExplorerBarStyle", UltraExplorerBarStyle.Default );
			this.Add( "NavigationCanvas", "ListViewStyle", UltraListViewStyle.Details );
			this.Add( "NavigationCanvas", "TreeViewStyle", Infragistics.Win.UltraWinTree.ViewStyle.Default );
			this.Add( "NavigationCanvas", "OfficeNavBarDisplayStyle", Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle.ImageAndText );

			#endregion // Navigation

			#region Ribbon
			
			// "Ribbon"
			// 
			this.Add(   "RibbonCanvas",
						"FileMenuStyle",
						FileMenuStyle.ApplicationMenu );

			#endregion // Ribbon

			#region Tab
			
			// "Tab"
			// 
			this.Add(   "TabCanvas",
						"TabStyle",
						UltraTabControlStyle.Default );

			// "Tab"
			// 
			this.Add(   "TabCanvas",
						"TabCloseButtonLocation",
						Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Default );

			// "Tab"
			// 
			this.Add(   "TabCanvas",
						"TabCloseButtonVisibility",
						Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Default );
			#endregion // Tab

			#region Splitter
			#region Splitter_ShowCollapseButtons

			this.Add( "SplitterCanvas", "ShowCollapseButtons", false );

			#endregion // Splitter_ShowCollapseButtons

			#region Splitter_Extent

			this.Add( "SplitterCanvas", "Extent", 6 );

			#endregion // Splitter_Extent
			#endregion // Splitter

			#region Messages

			#region Messages_MessageBoxStyle

			this.Add( "MessagesCanvas", "Messages_MessageBoxStyle", Infragistics.Win.UltraMessageBox.MessageBoxStyle.Default );

			#endregion // Messages_MessageBoxStyle

			#region Messages_Show___

			this.Add( "MessagesCanvas", "Messages_ShowHeader", true );
			this.Add( "MessagesCanvas", "Messages_ShowIcon", true );
			this.Add( "MessagesCanvas", "Messages_ShowFooter", true );

			#endregion // Messages_Show___

			#endregion // Messages
			#region Carousel
			#region Carousel_ScaleItems

			this.Add( "CarouselCanvas", "ScaleItems", true );

			#endregion // Carousel_ScaleItems

			#region Carousel_FadeItems

			this.Add( "CarouselCanvas", "FadeItems", true );

			#endregion // Carousel_FadeItems

			#region Carousel_ItemSlots

			this.Add( "CarouselCanvas", "ItemSlots", 7 );

			#endregion // Carousel_ItemSlots

			#region Carousel_ItemSize

			this.Add( "CarouselCanvas", "ItemSize", 64 );

			#endregion // Carousel_ItemSize

			#region Carousel_ScrollButtons

			// The enum type of this default is the type GetValueAsEnum() uses when the stored
			// value has to be parsed.
			this.Add( "CarouselCanvas", "ScrollButtons", (CarouselScrollButtonTypes)7 );

			#endregion // Carousel_ScrollButtons

			#region Carousel_ScrollButtonsAlignment

			this.Add( "CarouselCanvas", "ScrollButtonsAlignment", ContentAlignment.BottomRight );

			#endregion // Carousel_ScrollButtonsAlignment

			#region Carousel_ScrollingOrientation

			this.Add( "CarouselCanvas", "ScrollingOrientation", System.Windows.Forms.Orientation.Horizontal );

			#endregion // Carousel_ScrollingOrientation

			#region Carousel_SelectionType

			this.Add( "CarouselCanvas", "SelectionType", Infragistics.Win.UltraWinCarousel.SelectionType.Default );

			#endregion // Carousel_SelectionType
			#endregion // Carousel

            #region Dock

            this.Add("DockCanvas", "CloseButtonLocation", Infragistics.Win.UltraWinDock.CloseButtonLocation.Default);

            #endregion // Dock

			#endregion // Canvas Defaults
		}

		#region AddRecentFile

		/// <summary>
		/// Puts fileName at the front of the list. Any later entry that matches it, ignoring case,
		/// is then removed, so a reopened file moves to the top instead of appearing twice. Finally
		/// the list is checked, trimmed and written back to the option.
		/// </summary>
		internal void AddRecentFile( string fileName )
		{
			this.RecentFiles.Insert( 0, fileName );

			// The loop stops at index 1 so that the entry just inserted at 0 is kept. It runs
			// backwards so that RemoveAt does not shift entries that have not been checked yet.
			for ( int i = this.RecentFiles.Count - 1; 1 <= i; i-- )
			{
				if ( 0 == string.Compare( fileName, (string) this.RecentFiles[ i ], true ) )
					this.RecentFiles.RemoveAt( i );
			}

			// This also drops fileName itself if it does not exist on disk.
			this.VerifyRecentFiles();
		}

		#endregion // AddRecentFile

		#region GetIslGeneratorFolder

		/// <summary>
		/// Reads the default (unnamed) value of a per-version key under HKEY_CLASSES_ROOT. Returns
		/// an empty string if the key is missing or cannot be read. Returns null if the key exists
		/// but its default value is not a string.
		/// </summary>
		private string GetIslGeneratorFolder( string key )
		{
			// Use dynamic major/minor version since we don't want to hard-code
			// the version in the code.
			// 
			string islGeneratorRegKey = string.Format( islGeneratorRegKeyTemplate, this.CLR, this.productVersion.Major, this.productVersion.Minor, key );
			// Registry access errors are swallowed, so a missing install only leads to an empty
			// default folder.
			try
			{
				RegistryKey regKey = Registry.ClassesRoot.OpenSubKey( islGeneratorRegKey );
				if ( null != regKey )
					return regKey.GetValue( null ) as string;
			}
			catch ( Exception ) { }
			return string.Empty;
		}

		#endregion // GetIslGeneratorFolder

		#region VerifyRecentFiles

		/// <summary>
		/// Removes entries whose file no longer exists and trims the list to MaxRecentFiles. Then
		/// it writes the list back to the option as a ';'-joined string. The option only reaches
		/// the registry when Save runs.
		/// </summary>
		internal void VerifyRecentFiles( )
		{
			// The loop runs backwards because entries are removed while it goes.
			for ( int i = this.RecentFiles.Count - 1; 0 <= i; i-- )
			{
				FileInfo recentFileInfo = null;
				string file = (string) this.RecentFiles[ i ];

				// An empty entry, such as the single one that comes from splitting an empty stored
				// string, fails this check and is removed here.
				if ( !File.Exists( file ) )
				{
					this.RecentFiles.RemoveAt( i );
					continue;
				}

				// FileInfo can throw for a malformed path. Such an entry is treated as missing.
				try { recentFileInfo = new FileInfo( file ); } catch { }

				if ( null == recentFileInfo || !recentFileInfo.Exists )
					this.RecentFiles.RemoveAt( i );
			}

			// Entries are dropped from the end, which holds the oldest files. For example, with
			// MaxRecentFiles 8 and 10 existing files, the last 2 go.
			while ( this.RecentFiles.Count > this.MaxRecentFiles )
				this.RecentFiles.RemoveAt( this.RecentFiles.Count - 1 );

			StringBuilder sb = new StringBuilder( );

			foreach( string s in this.RecentFiles )
			{
				if ( 0 != sb.Length )
					sb.Append( ";" );
				sb.Append( s );
			}

			// The list is joined with ';'. A list of "a" and "b" becomes "a;b", and an empty list
			// becomes an empty string.
			this[ this.RecentFilesSectionName, "RecentFiles" ].Value = sb.ToString( );
		}

		#endregion // VerifyRecentFiles

		#region Properties

		#region CLR

		/// <summary>
		/// Fills the CLR placeholder of the install-folder key template.
		/// </summary>
		private string CLR
		{
			get
			{
				return "4";
			}
		}

		#endregion CLR

		#region DefaultIslGeneratorTemplateFolder
		
		/// <summary>
		/// Computed once on first use. An empty string is a valid cached result, so a missing
		/// install key is not read again.
		/// </summary>
		private string DefaultIslGeneratorTemplateFolder
		{
			get
			{
				if ( null == this.defaultIslGeneratorTemplateFolder )
					this.defaultIslGeneratorTemplateFolder = this.GetIslGeneratorFolder( "AppStylingTemplateDir" );

				return this.defaultIslGeneratorTemplateFolder;
			}
		}

		#endregion DefaultIslGeneratorTemplateFolder

		#region DefaultIslGeneratorPaletteFolder
		
		/// <summary>
		/// Same lazy caching as the template folder, for the palette key.
		/// </summary>
		private string DefaultIslGeneratorPaletteFolder
		{
			get
			{
				if ( null == this.defaultIslGeneratorPaletteFolder )
				{
					if ( null == this.defaultIslGeneratorPaletteFolder )
						this.defaultIslGeneratorPaletteFolder = this.GetIslGeneratorFolder( "AppStylingPaletteDir" );
				}

				return this.defaultIslGeneratorPaletteFolder;
			}
		}

		#endregion DefaultIslGeneratorPaletteFolder

		#region DefaultIslGeneratorLibraryFolder
		
		/// <summary>
		/// Same lazy caching as the template folder, for the library key.
		/// </summary>
		private string DefaultIslGeneratorLibraryFolder
		{
			get
			{
				if ( null == this.defaultIslGeneratorLibraryFolder )
					this.defaultIslGeneratorLibraryFolder = this.GetIslGeneratorFolder( "AppStylingLibraryDir" );

				return this.defaultIslGeneratorLibraryFolder;
			}
		}

		#endregion DefaultIslGeneratorLibraryFolder

		#region InstallFoldersSectionName

		/// <summary>
		/// Gives a per-version section. Version 5.3 gives "InstallFolders5.3", so folder choices
		/// saved by one version are not read by another.
		/// </summary>
		private string InstallFoldersSectionName
		{
			get
			{
				if ( null == this.installFoldersSectionName )
					this.installFoldersSectionName = string.Format( "InstallFolders{0}.{1}", this.productVersion.Major, this.productVersion.Minor );

				return this.installFoldersSectionName;
			}
		}						

		#endregion // InstallFoldersSectionName

		#region RecentFilesSectionName

		/// <summary>
		/// Gives a per-version section. Version 5.3 gives "RecentFiles5.3".
		/// </summary>
		internal string RecentFilesSectionName
		{
			get
			{
				if ( null == this.recentFilesSectionName )
					this.recentFilesSectionName = string.Format( "RecentFiles{0}.{1}", this.productVersion.Major, this.productVersion.Minor );

				return this.recentFilesSectionName;
			}
		}						

		#endregion // RecentFilesSectionName

		#region Canvas Defaults
		#region Grid
		
		#region MaxRecentFiles

		/// <summary>
		/// Cached accesor to the number of recent files to allow to be saved. 
		/// Setting the property updates the property in this class and also the registry.
		/// </summary>
		public int MaxRecentFiles
		{
			// The cast needs the stored value to be a boxed int. The registered default 8 is an
			// int.
			get { return (int)this[ this.RecentFilesSectionName, "MaxRecentFiles" ].ValueResolved ;}
			set {  this[ this.RecentFilesSectionName, "MaxRecentFiles" ].Value = value; }
		}
		#endregion //MaxRecentFiles

		#region Grid_View
		/// <summary>
		/// Cached accesor to the View property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public string Grid_View
		{
			// ValueResolved falls back to the default "Flat" when the stored value is null or
			// empty.
			get { return this[ "GridCanvas", "View" ].ValueResolved.ToString() ;}
			set {  this[ "GridCanvas", "View" ].Value = value; }
		}
		#endregion //Grid_View
		
		#region Grid_ShowEmptyRows
		/// <summary>
		/// Cached accesor to the ShowEmptyRows property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowEmptyRows
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowEmptyRows" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				this[ "GridCanvas", "ShowEmptyRows" ].Value = value; 
			}
		}
		#endregion //Grid_ShowEmptyRows

		#region Grid_ShowErrors
		/// <summary>
		/// Cached accesor to the ShowErrors property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowErrors
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowErrors" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowErrors" ].Value = value; 
			}
		}
		#endregion //Grid_ShowErrors

		#region Grid_ShowGroupByBox
		/// <summary>
		/// Cached accesor to the ShowGroupByBox property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowGroupByBox
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowGroupByBox" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowGroupByBox" ].Value = value; 
			}
		}
		#endregion //Grid_ShowGroupByBox

		#region Grid_ShowFixedHeaders
		/// <summary>
		/// Cached accesor to the ShowFixedHeaders property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowFixedHeaders
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowFixedHeaders" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowFixedHeaders" ].Value = value; 
			}
		}
		#endregion //Grid_ShowFixedHeaders

		#region Grid_ShowRowPrompts
		/// <summary>
		/// Cached accesor to the ShowRowPrompts property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowRowPrompts
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowRowPrompts" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowRowPrompts" ].Value = value; 
			}
		}
		#endregion //Grid_ShowRowPrompts

		#region Grid_ShowColScrollRegion
		/// <summary>
		/// Cached accesor to the ShowColScrollRegion property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowColScrollRegion
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowColScrollRegion" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowColScrollRegion" ].Value = value; 
			}
		}
		#endregion //Grid_ShowColScrollRegion

		#region Grid_ShowRowScrollRegion
		/// <summary>
		/// Cached accesor to the ShowRowScrollRegion property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowRowScrollRegion
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowRowScrollRegion" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowRowScrollRegion" ].Value = value; 
			}
		}
		#endregion //Grid_ShowRowScrollRegion

		#region Grid_AllowFiltering
		/// <summary>
		/// Cached accesor to the AllowFiltering property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_AllowFiltering
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "AllowFiltering" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "AllowFiltering" ].Value = value; 
			}
		}
		#endregion //Grid_AllowFiltering

		#region Grid_FilterType
		/// <summary>
		/// Cached accesor to the FilterType property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public FilterUIType Grid_FilterType
		{
			// Stored values may come back as a string or an int. GetValueAsEnum parses them into
			// the default's enum type.
			get{ return (FilterUIType)this[ "GridCanvas", "FilterType" ].GetValueAsEnum(); }
			set { this[ "GridCanvas", "FilterType"].Value = value; }
		}
		#endregion //Grid_FilterType

		#region Grid_AllowSummaries
		/// <summary>
		/// Cached accesor to the AllowSummaries property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_AllowSummaries
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "AllowSummaries" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "AllowSummaries" ].Value = value; 
			}
		}
		#endregion //Grid_AllowSummaries

		#region Grid_SummaryType
		/// <summary>
		/// Cached accesor to the SummaryType property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public SummaryDisplayAreas Grid_SummaryType
		{
			get{ return (SummaryDisplayAreas)this[ "GridCanvas", "SummaryType" ].GetValueAsEnum(); }
			set { this[ "GridCanvas", "SummaryType"].Value = value; }
		}
		#endregion //Grid_SummaryType

		#region Grid_ShowSummaryIcon
		/// <summary>
		/// Cached accesor to the ShowSummaryIcon property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowSummaryIcon
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowSummaryIcon" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowSummaryIcon" ].Value = value; 
			}
		}
		#endregion //Grid_ShowSummaryIcon

		#region Grid_AllowAddRow
		/// <summary>
		/// Cached accesor to the AllowAddRow property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_AllowAddRow
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "AllowAddRow" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "AllowAddRow" ].Value = value; 
			}
		}
		#endregion //Grid_AllowAddRow

		#region Grid_AddRowType
		/// <summary>
		/// Cached accesor to the AddRowType property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public AllowAddNew Grid_AddRowType
		{
			get{ return (AllowAddNew)this[ "GridCanvas", "AddRowType" ].GetValueAsEnum(); }
			set { this[ "GridCanvas", "AddRowType"].Value = value; }
		}
		#endregion //Grid_AddRowType

		#region Grid_ShowAddNewBox
		/// <summary>
		/// Cached accesor to the ShowAddNewBox property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_ShowAddNewBox
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "ShowAddNewBox" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "ShowAddNewBox" ].Value = value; 
			}
		}
		#endregion //Grid_ShowAddNewBox

		#region Grid_StretchColumnsToFill
		/// <summary>
		/// Cached accesor to the StretchColumnsToFill property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_StretchColumnsToFill
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "StretchColumnsToFill" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "StretchColumnsToFill" ].Value = value; 
			}
		}
		#endregion //Grid_StretchColumnsToFill

		#region Grid_HeaderCheckBoxVisibility
		/// <summary>
		/// Cached accesor to the HeaderCheckBoxVisibility property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility Grid_HeaderCheckBoxVisibility
		{
			get{ return (Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility)this[ "GridCanvas", "HeaderCheckBoxVisibility" ].GetValueAsEnum(); }
			set { this[ "GridCanvas", "HeaderCheckBoxVisibility"].Value = value; }
		}
		#endregion //Grid_HeaderCheckBoxVisibility

        #region Grid_ShowGroupHeader
        /// <summary>
        /// Cached accesor to the ShowGroupHeader property of the GridCanvas. 
        /// Setting the property updates the property in this class and also the registry
        /// </summary>
        public bool Grid_ShowGroupHeader
        {
            get { return this["GridCanvas", "ShowGroupHeader"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowGroupHeader"].Value = value; }
        }
        #endregion //Grid_ShowGroupHeader

        #region ShowNoDataSourceEmptyMessage
        /// <summary>
        /// Cached accesor to the ShowNoDataSourceEmptyMessage property of the GridCanvas. 
        /// Setting the property updates the property in this class and also the registry
        /// </summary>
        public bool Grid_ShowNoDataSourceEmptyMessage
        {
            get { return this["GridCanvas", "ShowNoDataSourceEmptyMessage"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowNoDataSourceEmptyMessage"].Value = value; }
        }
        #endregion //ShowNoDataSourceEmptyMessage

        #region ShowNoRowsInDataSourceEmptyMessage
        /// <summary>
        /// Cached accesor to the ShowNoRowsInDataSourceEmptyMessage property of the GridCanvas. 
        /// Setting the property updates the property in this class and also the registry
        /// </summary>
        public bool Grid_ShowNoRowsInDataSourceEmptyMessage
        {
            get { return this["GridCanvas", "ShowNoRowsInDataSourceEmptyMessage"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowNoRowsInDataSourceEmptyMessage"].Value = value; }
        }
        #endregion //ShowNoRowsInDataSourceEmptyMessage

        #region ShowNoVisibleRowsEmptyMessage
        /// <summary>
        /// Cached accesor to the ShowNoVisibleRowsEmptyMessage property of the GridCanvas. 
        /// Setting the property updates the property in this class and also the registry
        /// </summary>
        public bool Grid_ShowNoVisibleRowsEmptyMessage
        {
            get { return this["GridCanvas", "ShowNoVisibleRowsEmptyMessage"].GetValueAsBool(); }
            set { this["GridCanvas", "ShowNoVisibleRowsEmptyMessage"].Value = value; }
        }
        #endregion //ShowNoVisibleRowsEmptyMessage

		#region Grid_UseFilterProvider
		/// <summary>
		/// Cached accesor to the UseFilterProvider property of the GridCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public bool Grid_UseFilterProvider
		{
			get
			{ 
				AppOption ao = this[ "GridCanvas", "UseFilterProvider" ];
				return ao.GetValueAsBool();
			}
			set
			{ 
				 this[ "GridCanvas", "UseFilterProvider" ].Value = value; 
			}
		}
		#endregion //Grid_UseFilterProvider
		
		#endregion //Grid
		#region Navigation

		#region ExplorerBarStyle
		/// <summary>
		/// Cached accesor to the ExplorerBarStyle property of the NavigationCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public UltraExplorerBarStyle ExplorerBarStyle
		{
			get{ return (UltraExplorerBarStyle)this[ "NavigationCanvas", "ExplorerBarStyle" ].GetValueAsEnum(); }
			set { this[ "NavigationCanvas", "ExplorerBarStyle"].Value = value; }
		}
		#endregion //ExplorerBarStyle

		#region ListViewStyle
		/// <summary>
		/// Cached accesor to the ListViewStyle property of the NavigationCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public UltraListViewStyle ListViewStyle
		{
			get{ return (UltraListViewStyle)this[ "NavigationCanvas", "ListViewStyle" ].GetValueAsEnum(); }
			set { this[ "NavigationCanvas", "ListViewStyle"].Value = value; }
		}
		#endregion //ListViewStyle

		#region OfficeNavBarDisplayStyle
		/// <summary>
		/// Cached accesor to the OfficeNavBarDisplayStyle property of the NavigationCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle OfficeNavBarDisplayStyle
		{
			get{ return (Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle)this[ "NavigationCanvas", "OfficeNavBarDisplayStyle" ].GetValueAsEnum(); }
			set { this[ "NavigationCanvas", "OfficeNavBarDisplayStyle"].Value = value; }
		}
		#endregion //OfficeNavBarDisplayStyle

		#region TreeViewStyle
		/// <summary>
		/// Cached accesor to the TreeViewStyle property of the NavigationCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public Infragistics.Win.UltraWinTree.ViewStyle TreeViewStyle
		{
			get{ return (Infragistics.Win.UltraWinTree.ViewStyle)this[ "NavigationCanvas", "TreeViewStyle" ].GetValueAsEnum(); }
			set { this[ "NavigationCanvas", "TreeViewStyle"].Value = value; }
		}
		#endregion //TreeViewStyle

		#endregion // Navigation

		#region Ribbon

		#region RibbonFileMenuStyle
		/// <summary>
		/// Cached accesor to the RibbonFileMenuStyle property of the RibbonCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public FileMenuStyle RibbonFileMenuStyle
		{
			get{ return (FileMenuStyle)this[ "RibbonCanvas", "FileMenuStyle" ].GetValueAsEnum(); }
			set { this[ "RibbonCanvas", "FileMenuStyle"].Value = value; }
		}
		#endregion //RibbonFileMenuStyle

		#endregion // Ribbon

		#region Tabs

		#region TabCloseButtonLocation
		/// <summary>
		/// Cached accesor to the TabCloseButtonLocation property of the TabCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public TabCloseButtonLocation TabCloseButtonLocation
		{
			get
            {
                return (TabCloseButtonLocation)this["TabCanvas", "TabCloseButtonLocation"].GetValueAsEnum();
			}
			set 
            {
                this["TabCanvas", "TabCloseButtonLocation"].Value = value;
			}
		}
		#endregion //TabCloseButtonLocation

		#region TabCloseButtonVisibility
		/// <summary>
		/// Cached accesor to the TabCloseButtonVisibility property of the TabCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public TabCloseButtonVisibility TabCloseButtonVisibility
		{
			get
			{
                return (TabCloseButtonVisibility)this["TabCanvas", "TabCloseButtonVisibility"].GetValueAsEnum();
			}
			set 
            {
                this["TabCanvas", "TabCloseButtonVisibility"].Value = value;
			}
		}
		#endregion //TabCloseButtonVisibility

		#region TabStyle
		/// <summary>
		/// Cached accessor to the TabStyle propert of the TabCanvas. 
		/// Setting the property updates the property in this class and also the registry
		/// </summary>
		public UltraTabControlStyle TabStyle
		{
			get
            {
                return (UltraTabControlStyle)this["TabCanvas", "TabStyle"].GetValueAsEnum();
			}
			set 
            {
                this["TabCanvas", "TabStyle"].Value = value;
			}
		}
		#endregion //TabStyle
		
		#endregion // Tabs

		#region RecentFiles

		/// <summary>
		/// Cached accesor to the recent files list. The list is read from the 
		/// RecentFiles option the first time it is accessed.
		/// </summary>
		public ArrayList RecentFiles
		{
			// Built lazily from the stored ';'-joined string and then changed in place. Load
			// clears it so that it is built again from freshly loaded values.
			get
			{ 
				if( this.recentFiles == null )
				{
					this.recentFiles = new ArrayList( );

					// This reads Value, not ValueResolved, so it depends on the option having been
					// loaded or set to a string. Only the registered default is an empty string.
					string s = (string)this[this.RecentFilesSectionName, "RecentFiles"].Value;

					// Splitting keeps empty pieces, so an empty string gives one empty entry.
					// VerifyRecentFiles removes it later.
					string[] files = s.Split( new char[] {';'} );
					foreach(string file in files) this.recentFiles.Add( file );
				}

				return this.recentFiles;
			}
		}
		#endregion //RecentFiles

		#region ShowSplashScreen
		/// <summary>
		/// Cached accessor to the ShowSplashScreen option.
		/// </summary>
		public bool ShowSplashScreen
		{
			get
            {
                AppOption ao = this[null, "ShowSplashScreen"];
				return ao.GetValueAsBool();
			}
			set
			{
                AppOption ao = this[null, "ShowSplashScreen"];
				ao.Value = value;
			}
		}
		#endregion //ShowSplashScreen

        #region RoleSelectionToolTipsEnabled
        /// <summary>
        /// Cached accessor to the RoleSelectionToolTipsEnabled option.
        /// </summary>
        public bool RoleSelectionToolTipsEnabled
        {
            get
            {
                AppOption ao = this[null, "RoleSelectionToolTipsEnabled"];
                return ao.GetValueAsBool();
            }
            set
            {
                AppOption ao = this[null, "RoleSelectionToolTipsEnabled"];
                ao.Value = value;
            }
        }
        #endregion //RoleSelectionToolTipsEnabled

        #region PromptToTurnOffThemesOnNewStyleSets

        /// <summary>
        /// Cached accessor for the PromptToTurnOffThemes option.
        /// </summary>
        public bool PromptToTurnOffThemesOnNewStyleSets
        {
            get
            {
                AppOption ao = this["NewStyleSets", "PromptToTurnOffThemes"];
                return ao.GetValueAsBool();
            }
            set
            {
                AppOption ao = this["NewStyleSets", "PromptToTurnOffThemes"];
                ao.Value = value;
            }
        }
        #endregion // PromptToTurnOffThemesOnNewStyleSets

        #region TurnOffThemesOnNewStyleSets

        /// <summary>
        /// Cached accessor for the TurnOffThemes option.
        /// </summary>
        public bool TurnOffThemesOnNewStyleSets
        {
            get
            {
                AppOption ao = this["NewStyleSets", "TurnOffThemes"];
                return ao.GetValueAsBool();
            }
            set
            {
                AppOption ao = this["NewStyleSets", "TurnOffThemes"];
                ao.Value = value;
            }
        }

        #endregion // TurnOffThemesOnNewStyleSets

        #region PreviewChunkVisibleInRoleEditor

        public DefaultableBoolean PreviewChunkVisibleInRoleEditor
        {
            get
            {
                AppOption ao = this[null, "PreviewChunkVisibleInRoleEditor"];
                return (DefaultableBoolean)ao.GetValueAsEnum();
            }
            set
            {
                AppOption ao = this[null, "PreviewChunkVisibleInRoleEditor"];
                ao.Value = value;
            }

        }

        #endregion // PreviewChunkVisibleInRoleEditor

        #region Office2007_ColorScheme
        /// <summary>
        /// Cached accesor to the Office2007 Color Scheme property. 
        /// Setting the property updates the property in this class and also the registry
        /// </summary>
        public Office2007ColorScheme Office2007_ColorScheme
        {
            get
            {
                // The enum type is passed explicitly, so the stored value is parsed as
                // Office2007ColorScheme whatever the default's type is.
                return (Office2007ColorScheme)this[null, "Office2007ColorScheme"].GetValueAsEnum(typeof(Office2007ColorScheme));
            }
            set
            {
                this[null, "Office2007ColorScheme"].Value = value;
            }
        }
        #endregion //Office2007_ColorScheme

		#region ISL Generator Install Folders

		#region IslGeneratorTemplateFolder

		/// <summary>
		/// A stored folder that no longer exists falls back to the default read from the
		/// installation. An empty stored value is returned as it is, without that check.
		/// </summary>
		public string IslGeneratorTemplateFolder
		{
			get
			{
				// Since those directories might not exist when the user reinstalls
				// the products, fall back to the initial defaults if the directory doesn't exist.
				//
				AppOption ao = this[ this.InstallFoldersSectionName, "TemplateFolder" ];
				string folder = ao.GetValueAsString( );
				if ( !string.IsNullOrEmpty( folder ) )
				{
					// DirectoryInfo.Exists returns false instead of throwing when the folder
					// cannot be reached.
					DirectoryInfo fileInfo = new DirectoryInfo( folder );
					if ( !fileInfo.Exists )
						return this.DefaultIslGeneratorTemplateFolder;
				}
				return folder;
			}
			set
			{
				AppOption ao = this[ this.InstallFoldersSectionName, "TemplateFolder" ];
				ao.Value = value;
			}
		}
		#endregion // IslGeneratorTemplateFolder

		#region IslGeneratorPaletteFolder

		/// <summary>
		/// Same fallback rule as IslGeneratorTemplateFolder, for the palette folder.
		/// </summary>
		public string IslGeneratorPaletteFolder
		{
			get
			{
				// Since those directories might not exist when the user reinstalls
				// the products, fall back to the initial defaults if the directory doesn't exist.
				//
				AppOption ao = this[ this.InstallFoldersSectionName, "PaletteFolder" ];
				string folder = ao.GetValueAsString( );
				if ( !string.IsNullOrEmpty( folder ) )
				{
					DirectoryInfo fileInfo = new DirectoryInfo( folder );
					if ( !fileInfo.Exists )
						return this.DefaultIslGeneratorPaletteFolder;
				}
				return folder;
			}
			set
			{
				AppOption ao = this[ this.InstallFoldersSectionName, "PaletteFolder" ];
				ao.Value = value;
			}
		}
		#endregion // IslGeneratorPaletteFolder

		#region IslGeneratorLibraryFolder

		/// <summary>
		/// Same fallback rule as IslGeneratorTemplateFolder, for the library folder.
		/// </summary>
		public string IslGeneratorLibraryFolder
		{
			get
			{
				// Since those directories might not exist when the user reinstalls
				// the products, fall back to the initial defaults if the directory doesn't exist.
				//
				AppOption ao = this[ this.InstallFoldersSectionName, "LibraryFolder" ];
				string folder = ao.GetValueAsString( );
				if ( !string.IsNullOrEmpty( folder ) )
				{
					DirectoryInfo fileInfo = new DirectoryInfo( folder );
					if ( !fileInfo.Exists )
						return this.DefaultIslGeneratorLibraryFolder;
				}
				return folder;
			}
			set
			{
				AppOption ao = this[ this.InstallFoldersSectionName, "LibraryFolder" ];
				ao.Value = value;
			}
		}
		#endregion // IslGeneratorLibraryFolder

		#endregion // ISL Generator Install Folders

		#region SplitterBar

		#region Splitter_ShowCollapseButtons
		/// <summary>
		/// Accesor to whether collapse buttons are visible on splitter bars. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public bool Splitter_ShowCollapseButtons
		{
			get
			{
				AppOption ao = this[ "SplitterCanvas", "ShowCollapseButtons" ];
				return ao.GetValueAsBool();
			}
			set
			{
				this[ "SplitterCanvas", "ShowCollapseButtons" ].Value = value;
			}
		}
		#endregion //Splitter_ShowCollapseButtons

		#region Splitter_Extent
		/// <summary>
		/// Accesor to the splitter bar extent. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public int Splitter_Extent
		{
			get
			{
				AppOption ao = this[ "SplitterCanvas", "Extent" ];
				// A stored value that is not an int falls back to the registered default, 6.
				return ao.GetValueAsInt();
			}
			set
			{
				this[ "SplitterCanvas", "Extent" ].Value = value;
			}
		}
		#endregion //Splitter_Extent

		#endregion //SplitterBar

		#region Messages

		#region Messages_MessageBoxStyle

		public Infragistics.Win.UltraMessageBox.MessageBoxStyle Messages_MessageBoxStyle
		{
			get
			{
				return (Infragistics.Win.UltraMessageBox.MessageBoxStyle)this[ "MessagesCanvas", "Messages_MessageBoxStyle" ].GetValueAsEnum( );
			}
			set
			{
				this[ "MessagesCanvas", "Messages_MessageBoxStyle"].Value = value;
			}
		}

		#endregion // Messages_MessageBoxStyle

		#region Messages_Show___

		public bool Messages_ShowIcon
		{
			get
			{
				return this[ "MessagesCanvas", "Messages_ShowIcon" ].GetValueAsBool( );
			}
			set
			{
				this[ "MessagesCanvas", "Messages_ShowIcon" ].Value = value;
			}
		}


		public bool Messages_ShowHeader
		{
			get
			{
				return this[ "MessagesCanvas", "Messages_ShowHeader" ].GetValueAsBool( );
			}
			set
			{
				this[ "MessagesCanvas", "Messages_ShowHeader" ].Value = value;
			}
		}


		public bool Messages_ShowFooter
		{
			get
			{
				return this[ "MessagesCanvas", "Messages_ShowFooter" ].GetValueAsBool( );
			}
			set
			{
				this[ "MessagesCanvas", "Messages_ShowFooter" ].Value = value;
			}
		}

		#endregion // Messages_Show___

		#endregion // Messages

		#region Carousel

		#region Carousel_ScaleItems
		/// <summary>
		/// Accesor to Carousel.ScaleItems. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public bool Carousel_ScaleItems
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "ScaleItems" ];
				return ao.GetValueAsBool();
			}
			set
			{
				this[ "CarouselCanvas", "ScaleItems" ].Value = value;
			}
		}
		#endregion //Carousel_ScaleItems

		#region Carousel_FadeItems
		/// <summary>
		/// Accesor to Carousel.FadeItems. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public bool Carousel_FadeItems
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "FadeItems" ];
				return ao.GetValueAsBool();
			}
			set
			{
				this[ "CarouselCanvas", "FadeItems" ].Value = value;
			}
		}
		#endregion //Carousel_FadeItems

		#region Carousel_ItemSlots
		/// <summary>
		/// Accesor to Carousel.ItemSlots. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public int Carousel_ItemSlots
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "ItemSlots" ];
				// A stored value that is not an int falls back to the registered default, 7.
				return ao.GetValueAsInt();
			}
			set
			{
				this[ "CarouselCanvas", "ItemSlots" ].Value = value;
			}
		}
		#endregion //Carousel_ItemSlots

		#region Carousel_ItemSize
		/// <summary>
		/// Accesor to Carousel.ItemSize. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public int Carousel_ItemSize
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "ItemSize" ];
				// A stored value that is not an int falls back to the registered default, 64.
				return ao.GetValueAsInt();
			}
			set
			{
				this[ "CarouselCanvas", "ItemSize" ].Value = value;
			}
		}
		#endregion //Carousel_ItemSize

		#region Carousel_ScrollButtons
		/// <summary>
		/// Accesor to Carousel.ScrollButtons. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public CarouselScrollButtonTypes Carousel_ScrollButtons
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "ScrollButtons" ];
				return (CarouselScrollButtonTypes)ao.GetValueAsEnum();
			}
			set
			{
				this[ "CarouselCanvas", "ScrollButtons" ].Value = value;
			}
		}
		#endregion //Carousel_ScrollButtons

		#region Carousel_ScrollButtonsAlignment
		/// <summary>
		/// Accesor to Carousel.ScrollButtonsAlignment. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public ContentAlignment Carousel_ScrollButtonsAlignment
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "ScrollButtonsAlignment" ];
				return (ContentAlignment)ao.GetValueAsEnum();
			}
			set
			{
				this[ "CarouselCanvas", "ScrollButtonsAlignment" ].Value = value;
			}
		}
		#endregion //Carousel_ScrollButtonsAlignment

		#region Carousel_ScrollingOrientation
		/// <summary>
		/// Accesor to Carousel.ScrollingOrientation. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public System.Windows.Forms.Orientation Carousel_ScrollingOrientation
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "ScrollingOrientation" ];
				return (System.Windows.Forms.Orientation)ao.GetValueAsEnum();
			}
			set
			{
				this[ "CarouselCanvas", "ScrollingOrientation" ].Value = value;
			}
		}
		#endregion //Carousel_ScrollingOrientation

		#region Carousel_SelectionType
		/// <summary>
		/// Accesor to Carousel.SelectionType. 
		/// Setting the property updates the property on the value in the registry.
		/// </summary>
		public Infragistics.Win.UltraWinCarousel.SelectionType Carousel_SelectionType
		{
			get
			{
				AppOption ao = this[ "CarouselCanvas", "SelectionType" ];
				return (Infragistics.Win.UltraWinCarousel.SelectionType)ao.GetValueAsEnum();
			}
			set
			{
				this[ "CarouselCanvas", "SelectionType" ].Value = value;
			}
		}
		#endregion //Carousel_SelectionType

		#endregion //Carousel

        #region Dock

        #region DockCloseButtonLocation

        public Infragistics.Win.UltraWinDock.CloseButtonLocation DockCloseButtonLocation
        {
            get
            {
                return (Infragistics.Win.UltraWinDock.CloseButtonLocation)this["DockCanvas", "CloseButtonLocation"].GetValueAsEnum();
            }
            set
            {
                this["DockCanvas", "CloseButtonLocation"].Value = value;
            }
        }
        #endregion //DockCloseButtonLocation

        #endregion //Dock

		#endregion // Canvas Defaults
		#endregion // Properties

		#region Generic Options Methods
		#region Load
		/// <summary>
		/// Loads the registry settings into the object.
		/// </summary>
		public override void Load( )
		{
			// base.Load replaces the option values, so the cached list has to be discarded to
			// match them.
			base.Load();

			// The recent files list is read again from the loaded options when next needed.
			//
			this.recentFiles = null;			
		}
		#endregion //Load

		#region Save

		public override void Save( )
		{	
			// This runs first so that the trimmed, existing-only list is the one written by
			// base.Save.
			this.VerifyRecentFiles( );

			base.Save();
		}

		#endregion //Save
		#endregion //Generic Options Methods
	}
}
