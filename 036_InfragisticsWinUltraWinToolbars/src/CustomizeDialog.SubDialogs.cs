using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	// The customize dialog's sub-dialogs and the controls on its pages: the new tool, rename
	// toolbar, keyboard and rearrange commands dialogs, the description tip and the image picker.

	/// <summary>Helpers the sub-dialogs share: a label, a text box or list and OK/Cancel buttons laid out top down.</summary>
	internal static class SubDialogLayout
	{
		internal static Label AddLabel( Control parent, string text, int top )
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new Point( 8, top );
			parent.Controls.Add( label );
			return label;
		}

		/// <summary>
		/// OK gets no DialogResult, so the form stays open until the OK handler accepts the entry
		/// and closes it; Cancel closes through its DialogResult. The buttons sit against the
		/// current client width, so the caller must set the width first: at width 300, OK lands at
		/// x 130 and Cancel at x 213. The height becomes top + 33, which is the 23-pixel buttons
		/// plus a 10-pixel margin.
		/// </summary>
		internal static void AddButtons( Form form, int top, EventHandler onOK )
		{
			Button ok = new Button();
			ok.Text = SR.GetString( "CustomDlgNewToolBarTBOK" );
			ok.Location = new Point( form.ClientSize.Width - 170, top );
			ok.Size = new Size( 75, 23 );
			ok.Click += onOK;
			Button cancel = new Button();
			cancel.Text = SR.GetString( "CustomDlgNewToolBarCancel" );
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point( form.ClientSize.Width - 87, top );
			cancel.Size = new Size( 75, 23 );
			form.Controls.Add( ok );
			form.Controls.Add( cancel );
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			form.ClientSize = new Size( form.ClientSize.Width, top + 33 );
		}

		/// <summary>
		/// This resets the client size to 300 by 100, so a dialog that needs another size must set
		/// it after this call.
		/// </summary>
		internal static void SetDialogStyle( Form form, string text )
		{
			form.Text = text;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = new Size( 300, 100 );
		}

		/// <summary>Shows the message box the sub-dialogs refuse an entry with.</summary>
		internal static void ShowError( IWin32Window owner, string message, string caption )
		{
			UltraMessageBox.UltraMessageBoxManager.Show( owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
		}
	}

	/// <summary>Makes a new tool of a chosen type with a key and caption in the manager's tools.</summary>
	internal class CustomizeDialogNewTool : AppStyledDialogBase
	{
		private readonly IUltraToolbarsManagerDesignerInfo toolbarsManager;
		private readonly DesignTimeToolbarCustomizerBase customizer;
		private readonly string category;
		private readonly TextBox txtKey = new TextBox();
		private readonly ComboBox coType = new ComboBox();
		private IToolBaseDesignerInfo newTool;

		internal CustomizeDialogNewTool( IUltraToolbarsManagerDesignerInfo toolbarsManager, DesignTimeToolbarCustomizerBase customizer, string category )
		{
			this.toolbarsManager = toolbarsManager;
			this.customizer = customizer;
			this.category = category;

			SubDialogLayout.SetDialogStyle( this, SR.GetString( "CustomizeNewToolTitle" ) );
			SubDialogLayout.AddLabel( this, SR.GetString( "CustomizeNewToolType" ), 10 );
			this.coType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.coType.Items.AddRange( new object[] { "ButtonTool", "PopupMenuTool", "ComboBoxTool", "ListTool" } );
			this.coType.SelectedIndex = 0;
			this.coType.SetBounds( 8, 28, 284, 21 );
			this.Controls.Add( this.coType );
			SubDialogLayout.AddLabel( this, SR.GetString( "CustomizeNewToolKey" ), 56 );
			this.txtKey.SetBounds( 8, 74, 284, 20 );
			this.Controls.Add( this.txtKey );
			SubDialogLayout.AddButtons( this, 104, new EventHandler( this.OnOK ) );
		}

		internal IToolBaseDesignerInfo NewTool
		{
			get { return this.newTool; }
		}

		private void OnOK( object sender, EventArgs e )
		{
			string key = this.txtKey.Text.Trim();
			// An empty key and a key already in the manager's tools are refused with the same
			// message. The key is trimmed first, so a key of only spaces counts as empty.
			if ( key.Length == 0 || this.toolbarsManager.Tools.Exists( key ) )
			{
				SubDialogLayout.ShowError( this, SR.GetString( "CustomizeNewToolKeyInUse", key ), this.Text );
				return;
			}

			IToolBaseDesignerInfo tool;
			// The indexes follow the order of the items added to coType above. The default case
			// covers index 0 and any other value, which gives a ButtonTool.
			switch ( this.coType.SelectedIndex )
			{
				case 1: tool = this.toolbarsManager.CreateNewPopupMenuTool( key ); break;
				case 2: tool = this.toolbarsManager.CreateNewComboBoxTool( key ); break;
				case 3: tool = this.toolbarsManager.CreateNewListTool( key ); break;
				default: tool = this.toolbarsManager.CreateNewButtonTool( key ); break;
			}

			// The new tool's caption starts as its key. The category is set only when one was
			// given.
			tool.SharedProps.Caption = key;
			if ( !string.IsNullOrEmpty( this.category ) )
				tool.SharedProps.Category = this.category;

			// NewTool is set before the customizer is told, and only when the dialog closes with
			// OK; otherwise it stays null.
			this.newTool = tool;
			if ( null != this.customizer )
				this.customizer.OnNewToolAdded( tool );

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	/// <summary>Gives a toolbar a new name; an empty name or one another toolbar has is refused.</summary>
	internal class CustomizeDialogRenameToolbar : AppStyledDialogBase
	{
		private readonly IUltraToolbarsManagerDesignerInfo toolbarsManager;
		private readonly IUltraToolbarDesignerInfo toolbar;
		private readonly TextBox txtName = new TextBox();

		internal CustomizeDialogRenameToolbar( IUltraToolbarsManagerDesignerInfo toolbarsManager, IUltraToolbarDesignerInfo toolbar )
		{
			this.toolbarsManager = toolbarsManager;
			this.toolbar = toolbar;

			SubDialogLayout.SetDialogStyle( this, SR.GetString( "CustomizeRenameToolbarTitle" ) );
			SubDialogLayout.AddLabel( this, SR.GetString( "CustomDlgNewToolBarTBName" ), 10 );
			this.txtName.Name = "txtToolbarName";
			this.txtName.Text = toolbar.Text;
			this.txtName.SetBounds( 8, 28, 284, 20 );
			this.Controls.Add( this.txtName );
			SubDialogLayout.AddButtons( this, 58, new EventHandler( this.OnOK ) );
		}

		private void OnOK( object sender, EventArgs e )
		{
			string name = this.txtName.Text.Trim();
			if ( name.Length == 0 )
			{
				SubDialogLayout.ShowError( this, SR.GetString( "CustomizeToolbarNameEmpty" ), this.Text );
				return;
			}

			// The renamed toolbar is skipped, so keeping its own name, even with other casing, is
			// accepted. Other toolbars block a name through their text or their key, compared in
			// the current culture ignoring case.
			foreach ( IUltraToolbarDesignerInfo other in this.toolbarsManager.Toolbars )
			{
				if ( other == this.toolbar )
					continue;

				if ( string.Equals( other.Text, name, StringComparison.CurrentCultureIgnoreCase ) || string.Equals( other.Key, name, StringComparison.CurrentCultureIgnoreCase ) )
				{
					SubDialogLayout.ShowError( this, SR.GetString( "CustomizeToolbarNameInUse", name ), this.Text );
					return;
				}
			}

			this.toolbar.Text = name;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	/// <summary>
	/// Assigns a shortcut key to a command: the categories and their commands, the shortcut the
	/// chosen command has, and the key combination to give it. A combination the customize
	/// dialog excludes is refused; one another command has is taken from it.
	/// </summary>
	internal class CustomizeDialogKeyboard : AppStyledDialogBase
	{
		private readonly IUltraToolbarsManagerDesignerInfo toolbarsManager;
		private readonly List<Shortcut> excludedShortcuts;
		private readonly ListBox lstCategories = new ListBox();
		private readonly ListBox lstCommands = new ListBox();
		private readonly ComboBox coShortcut = new ComboBox();
		private readonly Label lblCurrent = new Label();

		internal CustomizeDialogKeyboard( IUltraToolbarsManagerDesignerInfo toolbarsManager, bool designMode, List<Shortcut> excludedShortcuts )
		{
			this.toolbarsManager = toolbarsManager;
			// A null list is treated as excluding nothing.
			this.excludedShortcuts = excludedShortcuts ?? new List<Shortcut>();

			SubDialogLayout.SetDialogStyle( this, SR.GetString( "CustomizeKeyboardTitle" ) );
			this.ClientSize = new Size( 420, 100 );
			SubDialogLayout.AddLabel( this, SR.GetString( "CustomizeDialog_CategoriesMidAmp" ), 8 );
			SubDialogLayout.AddLabel( this, SR.GetString( "CustomizeDialog_CommandsEndAmp" ), 8 ).Left = 212;
			this.lstCategories.SetBounds( 8, 26, 196, 150 );
			this.lstCommands.SetBounds( 212, 26, 200, 150 );
			this.lblCurrent.SetBounds( 8, 184, 404, 18 );
			SubDialogLayout.AddLabel( this, SR.GetString( "CustomizeDialog_Shortcut" ), 208 );
			this.coShortcut.DropDownStyle = ComboBoxStyle.DropDownList;
			this.coShortcut.SetBounds( 8, 226, 196, 21 );
			// Every Shortcut value is offered, including None, so assigning None clears a
			// command's shortcut.
			foreach ( Shortcut shortcut in Enum.GetValues( typeof( Shortcut ) ) )
				this.coShortcut.Items.Add( new ShortcutWrapper( shortcut ) );
			Button assign = new Button();
			assign.Text = SR.GetString( "CustomizeKeyboardAssign" );
			assign.SetBounds( 212, 225, 90, 23 );
			assign.Click += delegate { this.AssignShortcut(); };
			this.Controls.AddRange( new Control[] { this.lstCategories, this.lstCommands, this.lblCurrent, this.coShortcut, assign } );
			Button close = new Button();
			close.Text = SR.GetString( "CustomizeDialog_CloseNoAmp" );
			close.DialogResult = DialogResult.Cancel;
			close.SetBounds( 337, 258, 75, 23 );
			this.Controls.Add( close );
			this.CancelButton = close;
			this.ClientSize = new Size( 420, 290 );

			// The handlers are attached before the first category is selected, so that selection
			// loads its commands and the current shortcut.
			this.lstCategories.SelectedIndexChanged += delegate { this.LoadCommands(); };
			this.lstCommands.SelectedIndexChanged += delegate { this.ShowCurrentShortcut(); };
			DesignerUtilities.LoadCategoriesIntoControl( toolbarsManager, this.lstCategories, true, true );
			if ( this.lstCategories.Items.Count > 0 )
				this.lstCategories.SelectedIndex = 0;
		}

		private IToolBaseDesignerInfo SelectedCommand
		{
			get
			{
				ToolWrapper wrapper = this.lstCommands.SelectedItem as ToolWrapper;
				return null != wrapper ? wrapper.Tool : null;
			}
		}

		private void LoadCommands()
		{
			this.lstCommands.Items.Clear();
			CategoryWrapper category = this.lstCategories.SelectedItem as CategoryWrapper;
			if ( null != category )
				DesignerUtilities.LoadToolsList( this.toolbarsManager, this.lstCommands, category, false );
			// Setting no selection raises no SelectedIndexChanged, so the label and shortcut box
			// are reset here to show no command's shortcut.
			if ( this.lstCommands.Items.Count > 0 )
				this.lstCommands.SelectedIndex = 0;
			else
				this.ShowCurrentShortcut();
		}

		private void ShowCurrentShortcut()
		{
			IToolBaseDesignerInfo tool = this.SelectedCommand;
			Shortcut shortcut = null != tool ? tool.SharedProps.Shortcut : Shortcut.None;
			this.lblCurrent.Text = SR.GetString( "CustomizeKeyboardCurrentKeys", ShortcutWrapper.GetText( shortcut ) );
			// There is no break, so the last matching entry wins. When no entry matches, the box
			// keeps its earlier choice.
			for ( int i = 0; i < this.coShortcut.Items.Count; i++ )
			{
				if ( ( (ShortcutWrapper)this.coShortcut.Items[ i ] ).Shortcut == shortcut )
					this.coShortcut.SelectedIndex = i;
			}
		}

		/// <summary>Gives the chosen command the chosen shortcut (taking it from any other command); false when it is refused.</summary>
		internal bool AssignShortcut()
		{
			IToolBaseDesignerInfo tool = this.SelectedCommand;
			ShortcutWrapper wrapper = this.coShortcut.SelectedItem as ShortcutWrapper;
			if ( null == tool || null == wrapper )
				return false;

			// None is never refused, even when it is in the excluded list.
			if ( wrapper.Shortcut != Shortcut.None && this.excludedShortcuts.Contains( wrapper.Shortcut ) )
			{
				SubDialogLayout.ShowError( this, SR.GetString( "CustomizeKeyboardShortcutReserved", wrapper ), this.Text );
				return false;
			}

			// Only a real shortcut is taken from other commands; any number of commands may have
			// None.
			if ( wrapper.Shortcut != Shortcut.None )
			{
				foreach ( IToolBaseDesignerInfo other in this.toolbarsManager.Tools )
				{
					if ( other != tool && other.SharedProps.Shortcut == wrapper.Shortcut )
						other.SharedProps.Shortcut = Shortcut.None;
				}
			}

			tool.SharedProps.Shortcut = wrapper.Shortcut;
			this.ShowCurrentShortcut();
			return true;
		}
	}

	/// <summary>Puts the tools of a toolbar or menu in another order, or takes one off it.</summary>
	internal class CustomizeDialogRearrangeCommands : AppStyledDialogBase
	{
		private readonly IUltraToolbarsManagerDesignerInfo toolbarsManager;
		private readonly ComboBox coOwner = new ComboBox();
		private readonly ListBox lstTools = new ListBox();

		internal CustomizeDialogRearrangeCommands( IUltraToolbarsManagerDesignerInfo toolbarsManager, CustomizeDialog dialog )
		{
			this.toolbarsManager = toolbarsManager;

			SubDialogLayout.SetDialogStyle( this, SR.GetString( "CustomizeDialog_RearrangeCommands" ) );
			this.coOwner.DropDownStyle = ComboBoxStyle.DropDownList;
			this.coOwner.SetBounds( 8, 8, 284, 21 );
			this.lstTools.SetBounds( 8, 36, 200, 200 );
			Button up = new Button();
			up.Text = "Move &Up";
			up.SetBounds( 214, 36, 78, 23 );
			up.Click += delegate { this.Move( -1 ); };
			Button down = new Button();
			down.Text = "Move &Down";
			down.SetBounds( 214, 64, 78, 23 );
			down.Click += delegate { this.Move( 1 ); };
			Button delete = new Button();
			delete.Text = SR.GetString( "CustomizeDialog_Delete" );
			delete.SetBounds( 214, 92, 78, 23 );
			delete.Click += delegate { this.DeleteSelected(); };
			this.Controls.AddRange( new Control[] { this.coOwner, this.lstTools, up, down, delete } );
			Button close = new Button();
			close.Text = SR.GetString( "CustomizeDialog_CloseNoAmp" );
			close.DialogResult = DialogResult.Cancel;
			close.SetBounds( 217, 244, 75, 23 );
			this.Controls.Add( close );
			this.CancelButton = close;
			this.ClientSize = new Size( 300, 275 );

			// The owners are the toolbars first, then each popup menu in the manager's tool order.
			foreach ( UltraToolbar toolbar in (IEnumerable)toolbarsManager.Toolbars )
				this.coOwner.Items.Add( new OwnerEntry( toolbar.Text, toolbar.Tools ) );
			foreach ( ToolBase tool in (IEnumerable)toolbarsManager.Tools )
			{
				PopupMenuTool menu = tool as PopupMenuTool;
				if ( null != menu )
					this.coOwner.Items.Add( new OwnerEntry( ( (IToolBaseDesignerInfo)menu ).CaptionResolved, menu.Tools ) );
			}

			// The handler is attached before the first owner is selected, so that selection fills
			// the tool list.
			this.coOwner.SelectedIndexChanged += delegate { this.LoadTools(); };
			if ( this.coOwner.Items.Count > 0 )
				this.coOwner.SelectedIndex = 0;
		}

		private class OwnerEntry
		{
			internal readonly string Text;
			internal readonly ToolsCollection Tools;

			internal OwnerEntry( string text, ToolsCollection tools )
			{
				this.Text = text;
				this.Tools = tools;
			}

			public override string ToString()
			{
				return this.Text;
			}
		}

		private ToolsCollection Tools
		{
			get
			{
				OwnerEntry entry = this.coOwner.SelectedItem as OwnerEntry;
				return null != entry ? entry.Tools : null;
			}
		}

		private void LoadTools()
		{
			this.lstTools.Items.Clear();
			if ( null == this.Tools )
				return;

			foreach ( ToolBase tool in this.Tools )
				this.lstTools.Items.Add( new ToolWrapper( tool ) );
		}

		private void Move( int offset )
		{
			ToolsCollection tools = this.Tools;
			int index = this.lstTools.SelectedIndex;
			int target = index + offset;
			if ( null == tools || index < 0 || target < 0 || target >= tools.Count )
				return;

			// The tool is swapped with its neighbour, and the collection is rebuilt through Clear
			// and AddRange. The range check above makes Up on the first tool and Down on the last
			// do nothing; for example, index 0 with offset -1 gives target -1.
			ToolBase[] ordered = new ToolBase[ tools.Count ];
			for ( int i = 0; i < ordered.Length; i++ )
				ordered[ i ] = tools[ i ];
			ToolBase moved = ordered[ index ];
			ordered[ index ] = ordered[ target ];
			ordered[ target ] = moved;
			tools.Clear();
			tools.AddRange( ordered );
			this.LoadTools();
			// The moved tool is reselected so that repeated clicks keep moving it.
			this.lstTools.SelectedIndex = target;
		}

		private void DeleteSelected()
		{
			ToolsCollection tools = this.Tools;
			int index = this.lstTools.SelectedIndex;
			if ( null == tools || index < 0 )
				return;

			// The list index is the collection index, because LoadTools lists every tool in
			// collection order.
			tools.Remove( tools[ index ] );
			this.LoadTools();
		}
	}

	/// <summary>A small borderless window showing a command's caption and description; it closes when it loses the focus or is clicked.</summary>
	internal class DescriptionToolTipDialog : Form
	{
		internal DescriptionToolTipDialog( string caption, string description )
		{
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.BackColor = SystemColors.Info;
			Label text = new Label();
			text.Dock = DockStyle.Fill;
			text.ForeColor = SystemColors.InfoText;
			text.Padding = new Padding( 4 );
			// Without a description, only the caption is shown.
			text.Text = string.IsNullOrEmpty( description ) ? caption : caption + Environment.NewLine + description;
			text.Click += delegate { this.Close(); };
			this.Controls.Add( text );
			Size size = TextRenderer.MeasureText( text.Text, text.Font );
			// The window is the text plus 16 pixels each way, and at least 120 wide. For example,
			// text measuring 200 by 30 gives 216 by 46, and text 50 wide gives width 120.
			this.ClientSize = new Size( Math.Max( 120, size.Width + 16 ), size.Height + 16 );
		}

		/// <summary>
		/// Losing activation closes the window, so clicking anywhere else dismisses it.
		/// </summary>
		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
			this.Close();
		}
	}

	/// <summary>
	/// Picks a tool's image: the images of the manager's image list and "none"; the picked one
	/// shows in the preview and OnImageSelected tells of it.
	/// </summary>
	public class ImageSelectionControl : UserControl
	{
		/// <summary>The handler of <see cref="OnImageSelected"/>.</summary>
		public delegate void OnImageSelectedEventHandler( object sender, EventArgs e );

		/// <summary>Occurs when the user picks an image.</summary>
		public event OnImageSelectedEventHandler OnImageSelected;

		private readonly FlowLayoutPanel images = new FlowLayoutPanel();
		private readonly PictureBox preview = new PictureBox();
		private ImageList imageList;
		private object selectedImage;
		private bool showPreview;

		public ImageSelectionControl()
		{
			this.images.Dock = DockStyle.Fill;
			this.images.AutoScroll = true;
			this.preview.Dock = DockStyle.Right;
			this.preview.Width = 40;
			this.preview.SizeMode = PictureBoxSizeMode.CenterImage;
			this.preview.Visible = false;
			this.Controls.Add( this.images );
			this.Controls.Add( this.preview );
		}

		/// <summary>Whether the picked image is shown beside the choices.</summary>
		public bool ShowPreview
		{
			get { return this.showPreview; }
			set
			{
				this.showPreview = value;
				this.preview.Visible = value;
			}
		}

		/// <summary>The picked image: an index into the image list, an image, or null for none.</summary>
		public object SelectedImage
		{
			get { return this.selectedImage; }
		}

		internal void Initialize( IUltraToolbarsManagerDesignerInfo manager, ImageList imageList, bool smallImages, object image )
		{
			this.imageList = imageList;
			// This sets the choice without raising OnImageSelected; only Select raises it.
			this.selectedImage = image;
			this.images.Controls.Clear();
			// The "none" choice, with a null value, always comes first; image choices carry their
			// image-list index.
			this.AddChoice( null, SR.GetString( "CustomizeImageNone" ) );
			if ( null != imageList )
			{
				for ( int i = 0; i < imageList.Images.Count; i++ )
					this.AddChoice( i, null );
			}

			this.UpdatePreview();
		}

		private void AddChoice( object value, string text )
		{
			Button button = new Button();
			// Image choices have no text and are 26 by 26; the text choice is 60 wide.
			button.Size = null == text ? new Size( 26, 26 ) : new Size( 60, 26 );
			button.Text = text;
			if ( value is int )
				button.Image = this.imageList.Images[ (int)value ];
			button.Tag = value;
			// The Tag is read when the button is clicked, so the chosen value is whatever the
			// button holds at that time.
			button.Click += delegate { this.Select( button.Tag ); };
			this.images.Controls.Add( button );
		}

		/// <summary>Picks the image (an index, an image or null) and tells of it.</summary>
		internal void Select( object value )
		{
			this.selectedImage = value;
			this.UpdatePreview();
			if ( null != this.OnImageSelected )
				this.OnImageSelected( this, EventArgs.Empty );
		}

		private void UpdatePreview()
		{
			Image image = this.selectedImage as Image;
			// An index at or past the image list's count, or having no image list, leaves the
			// preview empty.
			if ( this.selectedImage is int && null != this.imageList && (int)this.selectedImage < this.imageList.Images.Count )
				image = this.imageList.Images[ (int)this.selectedImage ];
			this.preview.Image = image;
		}
	}

	/// <summary>
	/// The customize dialog's view of a tool in its "unique properties" grid: the tool's
	/// properties less those every tool has (declared by ToolBase).
	/// </summary>
	internal class CustomizeToolCustomTypeDescriptorAdapter : CustomTypeDescriptor
	{
		private readonly object component;

		internal CustomizeToolCustomTypeDescriptorAdapter( object component )
			: base( TypeDescriptor.GetProvider( component ).GetTypeDescriptor( component ) )
		{
			this.component = component;
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			return this.Filter( base.GetProperties() );
		}

		public override PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{
			return this.Filter( base.GetProperties( attributes ) );
		}

		public override object GetPropertyOwner( PropertyDescriptor pd )
		{
			// The grid's edits go to the tool itself.
			return this.component;
		}

		private PropertyDescriptorCollection Filter( PropertyDescriptorCollection properties )
		{
			List<PropertyDescriptor> unique = new List<PropertyDescriptor>();
			foreach ( PropertyDescriptor property in properties )
			{
				// Properties declared by ToolBase or by any of its base types are dropped; those
				// declared by derived tool types are kept.
				if ( property.ComponentType != typeof( ToolBase ) && !property.ComponentType.IsAssignableFrom( typeof( ToolBase ) ) )
					unique.Add( property );
			}

			// The filtered collection is made read-only.
			return new PropertyDescriptorCollection( unique.ToArray(), true );
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The customize dialog's popup menu designer page (design time): the manager's popup menus,
	/// and the tools of the chosen one.
	/// </summary>
	internal class PopupMenuDesignerControl : UserControl
	{
		private readonly DesignTimeToolbarCustomizerBase customizer;
		private readonly IUltraToolbarsManagerDesignerInfo toolbarsManager;
		private readonly ListBox lstMenus = new ListBox();
		private readonly ListBox lstTools = new ListBox();

		internal PopupMenuDesignerControl( DesignTimeToolbarCustomizerBase customizer, IUltraToolbarsManagerDesignerInfo toolbarsManager )
		{
			this.customizer = customizer;
			this.toolbarsManager = toolbarsManager;
			this.lstMenus.Dock = DockStyle.Left;
			this.lstMenus.Width = 160;
			this.lstTools.Dock = DockStyle.Fill;
			// The Fill list is added before the Left one. Docking lays out the later-added control
			// first, so the menus take their 160 pixels and the tools fill the rest.
			this.Controls.Add( this.lstTools );
			this.Controls.Add( this.lstMenus );
			this.lstMenus.SelectedIndexChanged += delegate { this.LoadMenuTools(); };
			this.RefreshLists();
		}

		internal void RefreshLists()
		{
			// The chosen menu is remembered by reference before the list is cleared, then
			// reselected if it is still a popup menu. Otherwise the first menu is selected.
			object selected = this.lstMenus.SelectedItem is ToolWrapper ? ( (ToolWrapper)this.lstMenus.SelectedItem ).Tool : null;
			this.lstMenus.Items.Clear();
			foreach ( IToolBaseDesignerInfo tool in this.toolbarsManager.Tools )
			{
				if ( tool is PopupMenuTool )
				{
					int index = this.lstMenus.Items.Add( new ToolWrapper( tool ) );
					if ( tool == selected )
						this.lstMenus.SelectedIndex = index;
				}
			}

			if ( this.lstMenus.SelectedIndex < 0 && this.lstMenus.Items.Count > 0 )
				this.lstMenus.SelectedIndex = 0;
			// The tools are loaded here as well, so the tool list matches the menu chosen above
			// whether or not a selection change was raised. With no menus, this clears the list.
			this.LoadMenuTools();
		}

		private void LoadMenuTools()
		{
			this.lstTools.Items.Clear();
			ToolWrapper wrapper = this.lstMenus.SelectedItem as ToolWrapper;
			PopupMenuTool menu = null != wrapper ? wrapper.Tool as PopupMenuTool : null;
			if ( null == menu )
				return;

			foreach ( ToolBase tool in menu.Tools )
				this.lstTools.Items.Add( new ToolWrapper( tool ) );
		}

		internal void OnNewToolCreated( IToolBaseDesignerInfo tool )
		{
			// Only a new popup menu changes the menu list.
			if ( tool is PopupMenuTool )
				this.RefreshLists();
		}

		internal void OnToolDeleted( IToolBaseDesignerInfo tool )
		{
			// Every deletion refreshes, because the deleted tool may be a menu or one of a menu's
			// tools.
			this.RefreshLists();
		}
	}
}
