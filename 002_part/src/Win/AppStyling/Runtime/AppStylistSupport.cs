using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.AppStylistSupport;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The engine of the style library designer: it holds the library being edited with its file
	/// name and unsaved state, opens, saves and creates libraries, and gives the designer its
	/// controls: the style set list, the role explorer (the roles of the registered components)
	/// and the property editor of the selected role's appearance per state. With
	/// <see cref="AutoRefreshEnabled"/> every change is loaded into the <see cref="StyleManager"/>
	/// at once, so controls showing the application's library show it.
	/// </summary>
	public class AppStylistSupport : Component
	{
		/// <summary>The file filter of style library files.</summary>
		public const string StyleLibraryFilter = "Style libraries (*.isl)|*.isl|All files (*.*)|*.*";

		/// <summary>The file filter of exported resources.</summary>
		public const string ResourcesFilter = "Style resources (*.isr)|*.isr|All files (*.*)|*.*";

		private const string Caption = "AppStylist";
		private const string NotAStyleLibraryMessage = "The file \"{0}\" is not a style library and can't be opened.\n\n{1}";
		private const string NotAResourcesFileMessage = "The file \"{0}\" holds no style resources.\n\n{1}";
		private const string SaveChangesMessage = "The style library \"{0}\" has changes that are not saved. Save them?";
		private const string SaveFailedMessage = "The style library could not be saved to \"{0}\".\n\n{1}";
		private const string UnnamedLibrary = "Unnamed";
		private const string FirstStyleSetName = "Default";
		private const string StyleSetExistsMessage = "The style library already has a style set named \"{0}\".";

		private ApplicationStyleLibrary library;
		private string fileName = string.Empty;
		private bool isDirty;
		private string selectedStyleSetName = string.Empty;
		private string selectedObjectName = string.Empty;
		private bool autoRefreshEnabled = true;
		private string islGeneratorLibraryFolder;
		private string islGeneratorPaletteFolder;
		private string islGeneratorTemplateFolder;
		private IWin32Window owningWindow;
		private string styleManagerLibraryName = string.Empty;

		private StyleSetListDropDown styleSetListDropDown;
		private RoleExplorer roleExplorer;
		private RolePropertyEditor propertyEditor;
		private OfficePropertiesEditor office2007PropertiesEditor;
		private OfficePropertiesEditor office2010PropertiesEditor;
		private OfficePropertiesEditor office2013PropertiesEditor;

		/// <summary>Raised when <see cref="IsDirty"/> changes.</summary>
		public event EventHandler DirtyChanged;
		/// <summary>Raised when <see cref="FileName"/> changes.</summary>
		public event EventHandler FileNameChanged;
		/// <summary>Raised when the selected style set or object changes.</summary>
		public event EventHandler SelectedObjectNameChanged;
		/// <summary>Raised after the library's styles change (an edit, an import, a new or opened library).</summary>
		public event EventHandler StyleChanged;
		/// <summary>Raised when a style set is created.</summary>
		public event NewStyleSetCreatedEventHandler NewStyleSetCreated;
		/// <summary>Raised after a library is opened from a file.</summary>
		public event StyleLibraryOpenedEventHandler StyleLibraryOpened;
		/// <summary>Raised after the library is saved to a file.</summary>
		public event StyleLibrarySavedEventHandler StyleLibrarySaved;

		/// <summary>Creates the engine with no library.</summary>
		public AppStylistSupport()
		{
		}

		/// <summary>Creates the engine and adds it to the container, which disposes it.</summary>
		public AppStylistSupport( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}

		#region Properties

		/// <summary>The library being edited; null before one is created or opened.</summary>
		public ApplicationStyleLibrary StyleLibrary { get { return this.library; } }

		/// <summary>The file of the library; empty for a library never saved.</summary>
		public string FileName
		{
			get { return this.fileName; }
		}

		/// <summary>True when the library has changes that are not saved.</summary>
		public bool IsDirty
		{
			get { return this.isDirty; }
		}

		/// <summary>The style set whose roles the property editor edits.</summary>
		public string SelectedStyleSetName
		{
			get { return this.selectedStyleSetName; }
			set
			{
				value = value ?? string.Empty;
				if ( value == this.selectedStyleSetName )
					return;

				this.selectedStyleSetName = value;
				this.StyleSetListDropDown.SelectStyleSet( value );
				this.PropertyEditor.SelectObject( this.SelectedStyleSet, this.selectedObjectName );
				this.OnSelectedObjectNameChanged();
			}
		}

		/// <summary>The role (or component role) selected in the role explorer, which the property editor edits.</summary>
		public string SelectedObjectName
		{
			get { return this.selectedObjectName; }
			set
			{
				value = value ?? string.Empty;
				if ( value == this.selectedObjectName )
					return;

				this.selectedObjectName = value;
				this.RoleExplorer.SelectObject( value );
				this.PropertyEditor.SelectObject( this.SelectedStyleSet, value );
				this.OnSelectedObjectNameChanged();
			}
		}

		/// <summary>The selected style set; null without a library.</summary>
		public StyleSet SelectedStyleSet
		{
			get { return null != this.library ? this.library.GetStyleSet( this.selectedStyleSetName ) : null; }
		}

		/// <summary>Whether every change is loaded into the StyleManager at once.</summary>
		[DefaultValue( true )]
		public bool AutoRefreshEnabled
		{
			get { return this.autoRefreshEnabled; }
			set
			{
				this.autoRefreshEnabled = value;
				if ( value )
					this.UpdateStyleManager();
			}
		}

		/// <summary>The folder the new style library wizard saves generated libraries in.</summary>
		public string IslGeneratorLibraryFolder
		{
			get { return this.islGeneratorLibraryFolder; }
			set { this.islGeneratorLibraryFolder = value; }
		}

		/// <summary>The folder of the palettes (libraries whose resources recolour a template).</summary>
		public string IslGeneratorPaletteFolder
		{
			get { return this.islGeneratorPaletteFolder; }
			set { this.islGeneratorPaletteFolder = value; }
		}

		/// <summary>The folder of the template libraries new libraries are generated from.</summary>
		public string IslGeneratorTemplateFolder
		{
			get { return this.islGeneratorTemplateFolder; }
			set { this.islGeneratorTemplateFolder = value; }
		}

		/// <summary>The window the engine's dialogs and messages belong to.</summary>
		public IWin32Window OwningWindow
		{
			get { return this.owningWindow; }
			set { this.owningWindow = value; }
		}

		/// <summary>The drop down of the library's style sets.</summary>
		public StyleSetListDropDown StyleSetListDropDown
		{
			get
			{
				if ( null == this.styleSetListDropDown )
					this.styleSetListDropDown = new StyleSetListDropDown( this );
				return this.styleSetListDropDown;
			}
		}

		/// <summary>The tree of the registered components' roles.</summary>
		public RoleExplorer RoleExplorer
		{
			get
			{
				if ( null == this.roleExplorer )
					this.roleExplorer = new RoleExplorer( this );
				return this.roleExplorer;
			}
		}

		/// <summary>The editor of the selected role's appearance per state.</summary>
		public RolePropertyEditor PropertyEditor
		{
			get
			{
				if ( null == this.propertyEditor )
					this.propertyEditor = new RolePropertyEditor( this );
				return this.propertyEditor;
			}
		}

		/// <summary>The editor of the library's Office 2007 settings.</summary>
		public OfficePropertiesEditor Office2007PropertiesEditor
		{
			get
			{
				if ( null == this.office2007PropertiesEditor )
					this.office2007PropertiesEditor = new OfficePropertiesEditor( this, 2007 );
				return this.office2007PropertiesEditor;
			}
		}

		/// <summary>The editor of the library's Office 2010 settings.</summary>
		public OfficePropertiesEditor Office2010PropertiesEditor
		{
			get
			{
				if ( null == this.office2010PropertiesEditor )
					this.office2010PropertiesEditor = new OfficePropertiesEditor( this, 2010 );
				return this.office2010PropertiesEditor;
			}
		}

		/// <summary>The editor of the library's Office 2013 settings.</summary>
		public OfficePropertiesEditor Office2013PropertiesEditor
		{
			get
			{
				if ( null == this.office2013PropertiesEditor )
					this.office2013PropertiesEditor = new OfficePropertiesEditor( this, 2013 );
				return this.office2013PropertiesEditor;
			}
		}

		#endregion Properties

		#region Library commands

		/// <summary>Closes the library (asking to save its changes) and starts a new one with one style set.</summary>
		public void NewStyleLibrary()
		{
			if ( this.PromptToSave() == PromptToSaveResult.Cancel )
				return;

			ApplicationStyleLibrary newLibrary = new ApplicationStyleLibrary();
			newLibrary.AddStyleSet( FirstStyleSetName );
			newLibrary.DefaultStyleSetName = FirstStyleSetName;
			this.SetLibrary( newLibrary, string.Empty, false );
			this.OnNewStyleSetCreated( FirstStyleSetName );
		}

		/// <summary>
		/// Closes the library (asking to save its changes) and opens the file, asking for one
		/// when <paramref name="showFileOpenDialog"/> or none is given; false when nothing was
		/// opened. A file that is not a style library is refused with a message.
		/// </summary>
		public bool OpenStyleLibrary( string fileName, bool showFileOpenDialog )
		{
			if ( this.PromptToSave() == PromptToSaveResult.Cancel )
				return false;

			if ( showFileOpenDialog || string.IsNullOrEmpty( fileName ) )
			{
				fileName = this.GetOpenFileName( StyleLibraryFilter, string.IsNullOrEmpty( fileName ) ? null : Path.GetDirectoryName( fileName ) );
				if ( string.IsNullOrEmpty( fileName ) )
					return false;
			}

			ApplicationStyleLibrary opened;
			try
			{
				opened = ApplicationStyleLibrary.Load( fileName );
			}
			catch ( Exception e )
			{
				if ( !( e is InvalidDataException || e is IOException || e is UnauthorizedAccessException || e is FormatException || e is ArgumentException ) )
					throw;

				this.ShowMessage( string.Format( NotAStyleLibraryMessage, fileName, e.Message ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			this.SetLibrary( opened, Path.GetFullPath( fileName ), false );

			StyleLibraryOpenedEventHandler handler = this.StyleLibraryOpened;
			if ( null != handler )
				handler( this, new StyleLibraryOpenedEventArgs( this.fileName ) );

			return true;
		}

		/// <summary>Saves the library to its file (asking for one when it has none); false when it was not saved.</summary>
		public bool SaveStyleLibrary()
		{
			if ( null == this.library )
				return false;

			if ( this.fileName.Length == 0 )
				return this.SaveStyleLibraryAs();

			return this.SaveTo( this.fileName );
		}

		/// <summary>Asks for a file and saves the library to it, which becomes its file; false when it was not saved.</summary>
		public bool SaveStyleLibraryAs()
		{
			if ( null == this.library )
				return false;

			string newFileName = this.GetSaveFileName( StyleLibraryFilter, this.fileName.Length > 0 ? Path.GetFileName( this.fileName ) : UnnamedLibrary + ".isl" );
			if ( string.IsNullOrEmpty( newFileName ) )
				return false;

			return this.SaveTo( newFileName );
		}

		/// <summary>
		/// When the library has unsaved changes, asks whether to save them (Yes saves, No drops
		/// them, Cancel keeps the library open); says what happened.
		/// </summary>
		public PromptToSaveResult PromptToSave()
		{
			if ( !this.isDirty )
				return PromptToSaveResult.NotDirty;

			string name = this.fileName.Length > 0 ? Path.GetFileName( this.fileName ) : UnnamedLibrary;
			switch ( this.ShowMessage( string.Format( SaveChangesMessage, name ), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ) )
			{
				case DialogResult.Yes:
					return this.SaveStyleLibrary() ? PromptToSaveResult.Saved : PromptToSaveResult.Cancel;
				case DialogResult.No:
					return PromptToSaveResult.Discard;
				default:
					return PromptToSaveResult.Cancel;
			}
		}

		/// <summary>
		/// Loads a copy of the library as it is now into the StyleManager as the application's
		/// library (or under <see cref="StyleManagerLibraryName"/> when one is set).
		/// </summary>
		public void UpdateStyleManager()
		{
			if ( null == this.library )
				return;

			StyleManager.Load( Copy( this.library ), this.styleManagerLibraryName );
		}

		/// <summary>
		/// The name the StyleManager loads the edited library under: empty for the application's
		/// library; a runtime styling editor edits a named one.
		/// </summary>
		internal string StyleManagerLibraryName
		{
			get { return this.styleManagerLibraryName; }
			set { this.styleManagerLibraryName = value ?? string.Empty; }
		}

		/// <summary>Edits the library given (one with no file), with its first style set selected.</summary>
		internal void EditLibrary( ApplicationStyleLibrary library )
		{
			this.SetLibrary( library, string.Empty, false );
		}

		#endregion Library commands

		#region Resources and images

		/// <summary>Asks for a resources file and adds its resources to the library.</summary>
		public void ImportResources()
		{
			if ( null == this.library )
				return;

			string file = this.GetOpenFileName( ResourcesFilter, null );
			if ( !string.IsNullOrEmpty( file ) )
				this.ImportResources( file );
		}

		/// <summary>Adds the resources of the file to the library; a file holding none is refused with a message.</summary>
		private bool ImportResources( string file )
		{
			try
			{
				this.library.ImportResources( file );
			}
			catch ( Exception e )
			{
				if ( !( e is InvalidDataException || e is IOException || e is FormatException || e is ArgumentException ) )
					throw;

				this.ShowMessage( string.Format( NotAResourcesFileMessage, file, e.Message ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			this.OnStyleChanged();
			return true;
		}

		/// <summary>Asks for a file and writes the library's resources to it.</summary>
		public void ExportResources()
		{
			if ( null == this.library )
				return;

			string file = this.GetSaveFileName( ResourcesFilter, UnnamedLibrary + ".isr" );
			if ( !string.IsNullOrEmpty( file ) )
				this.library.ExportResources( file );
		}

		/// <summary>Asks for a folder and writes the images of the library's appearances to it.</summary>
		public void ExportImages()
		{
			if ( null == this.library )
				return;

			string folder = this.GetFolderName();
			if ( !string.IsNullOrEmpty( folder ) )
				this.ExportImages( folder );
		}

		/// <summary>
		/// Writes each image of the library's appearances to the folder as a PNG file named for
		/// where it is used (style set, role, state and property, or resource and property); gives the files' names.
		/// </summary>
		private string[] ExportImages( string folder )
		{
			List<string> files = new List<string>();
			foreach ( KeyValuePair<string, Appearance> resource in this.library.Resources )
				ExportImages( folder, "Resource_" + resource.Key, resource.Value, files );

			foreach ( StyleSet styleSet in this.library.StyleSets )
			{
				foreach ( UIRoleSettings role in styleSet.Roles )
				{
					foreach ( RoleState state in role.States )
						ExportImages( folder, styleSet.Name + "_" + role.Name + "_" + state, role.GetAppearance( state ), files );
				}
			}

			return files.ToArray();
		}

		private static void ExportImages( string folder, string prefix, Appearance appearance, List<string> files )
		{
			Image[] images = { appearance.Image as Image, appearance.ImageBackground, appearance.ImageBackgroundDisabled };
			string[] names = { "Image", "ImageBackground", "ImageBackgroundDisabled" };
			for ( int i = 0; i < images.Length; i++ )
			{
				if ( null == images[ i ] )
					continue;

				string file = Path.Combine( folder, prefix + "_" + names[ i ] + ".png" );
				images[ i ].Save( file, ImageFormat.Png );
				files.Add( file );
			}
		}

		#endregion Resources and images

		#region Generator, wizard and dialogs

		/// <summary>
		/// Starts a new, unsaved library from a template library chosen in the
		/// <see cref="IslGeneratorTemplateFolder"/>, with the resources of a palette library
		/// chosen in the <see cref="IslGeneratorPaletteFolder"/> (none keeps the template's); false when none was made.
		/// </summary>
		public bool GenerateStyleLibrary()
		{
			if ( this.PromptToSave() == PromptToSaveResult.Cancel )
				return false;

			string template = this.GetOpenFileName( StyleLibraryFilter, this.islGeneratorTemplateFolder );
			if ( string.IsNullOrEmpty( template ) )
				return false;

			ApplicationStyleLibrary generated;
			try
			{
				generated = ApplicationStyleLibrary.Load( template );
				string palette = this.GetOpenFileName( StyleLibraryFilter, this.islGeneratorPaletteFolder );
				if ( !string.IsNullOrEmpty( palette ) )
				{
					foreach ( KeyValuePair<string, Appearance> resource in ApplicationStyleLibrary.Load( palette ).Resources )
						generated.Resources[ resource.Key ] = resource.Value;
				}
			}
			catch ( InvalidDataException e )
			{
				this.ShowMessage( string.Format( NotAStyleLibraryMessage, template, e.Message ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			this.islGeneratorTemplateFolder = Path.GetDirectoryName( template );
			this.SetLibrary( generated, string.Empty, true );
			return true;
		}

		/// <summary>Asks for the name of the first style set and starts a new library with it; false when cancelled.</summary>
		public bool ShowNewStyleLibraryWizard()
		{
			if ( this.PromptToSave() == PromptToSaveResult.Cancel )
				return false;

			string name = this.AskForText( "New style library", "Name of the first style set:", FirstStyleSetName );
			if ( string.IsNullOrEmpty( name ) )
				return false;

			ApplicationStyleLibrary newLibrary = new ApplicationStyleLibrary();
			newLibrary.AddStyleSet( name );
			newLibrary.DefaultStyleSetName = name;
			this.SetLibrary( newLibrary, string.Empty, true );
			this.OnNewStyleSetCreated( name );
			return true;
		}

		/// <summary>
		/// Asks for the name of a new style set and adds it to the library, selected for editing;
		/// false when none was added (no library, cancelled, or a name the library already has).
		/// </summary>
		public bool AddStyleSet()
		{
			if ( null == this.library )
				return false;

			string name = this.AskForText( "New style set", "Name of the new style set:", "StyleSet" + ( this.library.StyleSets.Count + 1 ) );
			if ( string.IsNullOrEmpty( name ) )
				return false;

			if ( null != this.library.GetStyleSet( name ) )
			{
				this.ShowMessage( string.Format( StyleSetExistsMessage, name ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			this.library.AddStyleSet( name );
			this.OnNewStyleSetCreated( name );
			this.StyleSetListDropDown.RefreshStyleSets();
			this.SelectedStyleSetName = name;
			this.OnStyleChanged();
			return true;
		}

		/// <summary>Shows the library's author and description for editing.</summary>
		public void ShowLibraryMetaDataDialog()
		{
			if ( null == this.library )
				return;

			LibraryMetaData metaData = new LibraryMetaData( this.library );
			using ( Form form = CreateDialog( "Style library properties" ) )
			{
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.ToolbarVisible = false;
				grid.SelectedObject = metaData;
				form.Controls.Add( grid );
				grid.BringToFront();

				if ( form.ShowDialog( this.owningWindow ) == DialogResult.OK && metaData.ApplyTo( this.library ) )
					this.SetDirty( true );
			}
		}

		/// <summary>Shows the colours the library's appearances use, grouped by the property they colour.</summary>
		public void ShowColorCategoryManagerDialog()
		{
			if ( null == this.library )
				return;

			using ( Form form = CreateDialog( "Colour categories" ) )
			{
				ListBox list = new ListBox();
				list.Dock = DockStyle.Fill;
				foreach ( string line in this.GetColorCategories() )
					list.Items.Add( line );
				form.Controls.Add( list );
				list.BringToFront();
				form.ShowDialog( this.owningWindow );
			}
		}

		/// <summary>The colours of the library's appearances as "property: colour" lines, each once.</summary>
		private string[] GetColorCategories()
		{
			SortedDictionary<string, bool> lines = new SortedDictionary<string, bool>();
			List<Appearance> appearances = new List<Appearance>( this.library.Resources.Values );
			foreach ( StyleSet styleSet in this.library.StyleSets )
				foreach ( UIRoleSettings role in styleSet.Roles )
					foreach ( RoleState state in role.States )
						appearances.Add( role.GetAppearance( state ) );

			foreach ( Appearance appearance in appearances )
			{
				AppearanceData data = appearance.Data;
				Color[] colors = { data.BackColor, data.BackColor2, data.BorderColor, data.ForeColor };
				string[] names = { "BackColor", "BackColor2", "BorderColor", "ForeColor" };
				for ( int i = 0; i < colors.Length; i++ )
				{
					if ( !colors[ i ].IsEmpty )
						lines[ names[ i ] + ": " + ColorTranslator.ToHtml( colors[ i ] ) ] = true;
				}
			}

			return new List<string>( lines.Keys ).ToArray();
		}

		#endregion Generator, wizard and dialogs

		#region Editing

		/// <summary>Marks the library changed, raises <see cref="StyleChanged"/> and, with <see cref="AutoRefreshEnabled"/>, updates the StyleManager.</summary>
		internal void OnStyleChanged()
		{
			this.SetDirty( true );

			if ( this.autoRefreshEnabled )
				this.UpdateStyleManager();

			EventHandler handler = this.StyleChanged;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		#endregion Editing

		#region User interaction (overridable)

		/// <summary>Shows a message of the engine; gives the button chosen.</summary>
		protected virtual DialogResult ShowMessage( string text, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return MessageBox.Show( this.owningWindow, text, Caption, buttons, icon );
		}

		/// <summary>Asks for a file to open; null when cancelled.</summary>
		protected virtual string GetOpenFileName( string filter, string initialDirectory )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Filter = filter;
				if ( !string.IsNullOrEmpty( initialDirectory ) )
					dialog.InitialDirectory = initialDirectory;
				return dialog.ShowDialog( this.owningWindow ) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>Asks for a file to save to; null when cancelled.</summary>
		protected virtual string GetSaveFileName( string filter, string suggestedName )
		{
			using ( SaveFileDialog dialog = new SaveFileDialog() )
			{
				dialog.Filter = filter;
				dialog.FileName = suggestedName;
				return dialog.ShowDialog( this.owningWindow ) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>Asks for a folder; null when cancelled.</summary>
		protected virtual string GetFolderName()
		{
			using ( FolderBrowserDialog dialog = new FolderBrowserDialog() )
				return dialog.ShowDialog( this.owningWindow ) == DialogResult.OK ? dialog.SelectedPath : null;
		}

		/// <summary>Asks for a line of text; null when cancelled.</summary>
		protected virtual string AskForText( string title, string prompt, string text )
		{
			using ( Form form = CreateDialog( title ) )
			{
				form.Height = 130;
				Label label = new Label();
				label.Text = prompt;
				label.Dock = DockStyle.Top;
				TextBox box = new TextBox();
				box.Text = text;
				box.Dock = DockStyle.Top;
				form.Controls.Add( box );
				form.Controls.Add( label );
				return form.ShowDialog( this.owningWindow ) == DialogResult.OK ? box.Text : null;
			}
		}

		#endregion User interaction (overridable)

		#region Private

		private static Form CreateDialog( string title )
		{
			Form form = new Form();
			form.Text = title;
			form.StartPosition = FormStartPosition.CenterParent;
			form.Size = new Size( 360, 300 );
			form.MinimizeBox = form.MaximizeBox = false;

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add( cancel );
			buttons.Controls.Add( ok );
			form.Controls.Add( buttons );
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			return form;
		}

		// A copy through the file format, so later edits don't reach the loaded library.
		private static ApplicationStyleLibrary Copy( ApplicationStyleLibrary source )
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				source.Save( stream );
				stream.Position = 0;
				return ApplicationStyleLibrary.Load( stream );
			}
		}

		private bool SaveTo( string file )
		{
			try
			{
				this.library.Save( file );
			}
			catch ( Exception e )
			{
				if ( !( e is IOException || e is UnauthorizedAccessException ) )
					throw;

				this.ShowMessage( string.Format( SaveFailedMessage, file, e.Message ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			this.SetFileName( Path.GetFullPath( file ) );
			this.SetDirty( false );

			StyleLibrarySavedEventHandler handler = this.StyleLibrarySaved;
			if ( null != handler )
				handler( this, new StyleLibrarySavedEventArgs( this.fileName ) );

			return true;
		}

		private void SetLibrary( ApplicationStyleLibrary newLibrary, string newFileName, bool dirty )
		{
			this.library = newLibrary;
			this.SetFileName( newFileName );
			this.SetDirty( dirty );

			StyleSet first = newLibrary.ResolveStyleSet( null );
			this.selectedStyleSetName = null != first ? first.Name : string.Empty;
			this.selectedObjectName = string.Empty;
			this.StyleSetListDropDown.RefreshStyleSets();
			this.RoleExplorer.RefreshRoles();
			this.PropertyEditor.SelectObject( this.SelectedStyleSet, string.Empty );
			this.Office2007PropertiesEditor.RefreshLibrary();
			this.Office2010PropertiesEditor.RefreshLibrary();
			this.Office2013PropertiesEditor.RefreshLibrary();
			this.OnSelectedObjectNameChanged();

			if ( this.autoRefreshEnabled )
				this.UpdateStyleManager();

			EventHandler handler = this.StyleChanged;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		private void SetFileName( string value )
		{
			if ( value == this.fileName )
				return;

			this.fileName = value;
			EventHandler handler = this.FileNameChanged;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		internal void SetDirty( bool value )
		{
			if ( value == this.isDirty )
				return;

			this.isDirty = value;
			EventHandler handler = this.DirtyChanged;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		private void OnSelectedObjectNameChanged()
		{
			EventHandler handler = this.SelectedObjectNameChanged;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		private void OnNewStyleSetCreated( string name )
		{
			NewStyleSetCreatedEventHandler handler = this.NewStyleSetCreated;
			if ( null == handler )
				return;

			NewStyleSetCreatedEventArgs e = new NewStyleSetCreatedEventArgs( name );
			handler( this, e );

			// A handler that answers no to themes turns them off for the new style set.
			StyleSet styleSet = this.library.GetStyleSet( name );
			if ( !e.UseThemes && null != styleSet )
				styleSet.UseOsThemes = DefaultableBoolean.False;
		}

		/// <summary>Releases the engine's controls.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				Control[] controls = { this.styleSetListDropDown, this.roleExplorer, this.propertyEditor, this.office2007PropertiesEditor, this.office2010PropertiesEditor, this.office2013PropertiesEditor };
				foreach ( Control control in controls )
				{
					if ( null != control )
						control.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion Private

		/// <summary>The library's author and description as the metadata dialog edits them.</summary>
		private class LibraryMetaData
		{
			private string author;
			private string description;

			internal LibraryMetaData( ApplicationStyleLibrary library )
			{
				this.author = library.Author;
				this.description = library.Description;
			}

			/// <summary>Who made the library.</summary>
			public string Author { get { return this.author; } set { this.author = value; } }

			/// <summary>What the library is for.</summary>
			public string Description { get { return this.description; } set { this.description = value; } }

			// Gives the library the edited values; true when something changed.
			internal bool ApplyTo( ApplicationStyleLibrary library )
			{
				bool changed = library.Author != ( this.author ?? string.Empty ) || library.Description != ( this.description ?? string.Empty );
				library.Author = this.author;
				library.Description = this.description;
				return changed;
			}
		}
	}
}
