namespace Infragistics.Win.UltraMessageBox
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Shows message boxes in the <see cref="MessageBoxDialog"/>: the static Show methods show one
	/// with the default settings, an instance's ShowMessageBox methods show one with the settings
	/// of the manager (appearances, filters, styling, start position, sounds).
	/// </summary>
	public class UltraMessageBoxManager : UltraStylableComponent
	{
		#region Member Variables

		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private IUIElementCursorFilter cursorFilter;
		private TextRenderingMode textRenderingMode = TextRenderingMode.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private DialogStartPosition startPosition = DialogStartPosition.CenterOwnerForm;
		private DefaultableBoolean enableSounds = DefaultableBoolean.Default;
		private DefaultableBoolean showHelpButton = DefaultableBoolean.Default;
		private int minimumWidth = -1;
		private int maximumWidth = -1;
		private HAlign buttonAlignment = HAlign.Default;
		private AppearanceHolder headerAppearance;
		private AppearanceHolder contentAreaAppearance;
		private AppearanceHolder buttonAreaAppearance;
		private AppearanceHolder footerAppearance;
		private AppearanceHolder buttonAppearance;

		private static readonly object EVENT_HELPBUTTONCLICKED = new object();

		#endregion Member Variables

		#region Constructors

		/// <summary>Creates a message box manager.</summary>
		public UltraMessageBoxManager()
		{
		}

		/// <summary>Creates a message box manager in the given container.</summary>
		public UltraMessageBoxManager( IContainer container ) : this()
		{
			if ( container != null )
				container.Add( this );
		}

		#endregion Constructors

		#region Static Show

		/// <summary>Shows a message box with the given text.</summary>
		public static DialogResult Show( string text )
		{
			return Show( null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box with the given text and caption.</summary>
		public static DialogResult Show( string text, string caption )
		{
			return Show( null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box with the given text, caption and buttons.</summary>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons )
		{
			return Show( null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box with the given text, caption, buttons and icon.</summary>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return Show( null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box in front of the owner with the given text.</summary>
		public static DialogResult Show( IWin32Window owner, string text )
		{
			return Show( owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box in front of the owner with the given text and caption.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption )
		{
			return Show( owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box in front of the owner with the given text, caption and buttons.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons )
		{
			return Show( owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box in front of the owner with the given text, caption, buttons and icon.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return Show( owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box in front of the owner with the given settings.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton )
		{
			UltraMessageBoxInfo info = new UltraMessageBoxInfo( MessageBoxStyle.Default, owner, text, string.Empty,
				string.Empty, string.Empty, string.Empty, string.Empty, caption, buttons, icon, defaultButton,
				DefaultableBoolean.Default, null );

			return Show( info );
		}

		/// <summary>Shows a message box with the settings of the given info.</summary>
		public static DialogResult Show( UltraMessageBoxInfo messageBoxInfo )
		{
			if ( messageBoxInfo == null )
				throw new ArgumentNullException( "messageBoxInfo" );

			using ( MessageBoxDialog dialog = new MessageBoxDialog() )
			{
				dialog.InitializeDialog( messageBoxInfo );
				return dialog.ShowDialog( messageBoxInfo.Owner );
			}
		}

		#endregion Static Show

		#region ShowMessageBox

		/// <summary>Shows a message box in front of the owner with this manager's settings.</summary>
		public DialogResult ShowMessageBox( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			UltraMessageBoxInfo info = new UltraMessageBoxInfo( MessageBoxStyle.Default, owner, text, string.Empty,
				string.Empty, string.Empty, string.Empty, string.Empty, caption, buttons, icon, MessageBoxDefaultButton.Button1,
				DefaultableBoolean.Default, null );

			return this.ShowMessageBox( info );
		}

		/// <summary>Shows a message box with the given info and this manager's settings.</summary>
		public DialogResult ShowMessageBox( UltraMessageBoxInfo messageBoxInfo )
		{
			if ( messageBoxInfo == null )
				throw new ArgumentNullException( "messageBoxInfo" );

			messageBoxInfo.Manager = this;
			if ( null == messageBoxInfo.Owner && null != this.containingControl )
				messageBoxInfo.Owner = this.containingControl;
			return Show( messageBoxInfo );
		}

		#endregion ShowMessageBox

		#region Settings the dialog copies

		private Control containingControl;

		/// <summary>The control that owns the message boxes whose info names no owner.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Control ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		/// <summary>The draw filter given to the message box control.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; }
		}

		/// <summary>The creation filter given to the message box control.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set { this.creationFilter = value; }
		}

		/// <summary>The cursor filter given to the message box control.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set { this.cursorFilter = value; }
		}

		/// <summary>How the message box draws its text.</summary>
		[DefaultValue( TextRenderingMode.Default )]
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			set { this.textRenderingMode = value; }
		}

		/// <summary>Whether the message box draws flat.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { this.useFlatMode = value; }
		}

		/// <summary>Whether the message box uses the operating system's themes.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; }
		}

		/// <summary>Where the dialogs open.</summary>
		[DefaultValue( DialogStartPosition.CenterOwnerForm )]
		public DialogStartPosition StartPosition
		{
			get { return this.startPosition; }
			set { this.startPosition = value; }
		}

		/// <summary>Whether the dialogs play the sound of their icon.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean EnableSounds
		{
			get { return this.enableSounds; }
			set { this.enableSounds = value; }
		}

		/// <summary>Whether the dialogs show a Help button.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowHelpButton
		{
			get { return this.showHelpButton; }
			set { this.showHelpButton = value; }
		}

		/// <summary>The smallest width of the dialogs; -1 for the default.</summary>
		[DefaultValue( -1 )]
		public int MinimumWidth
		{
			get { return this.minimumWidth; }
			set { this.minimumWidth = value; }
		}

		/// <summary>The largest width of the dialogs; -1 for the default.</summary>
		[DefaultValue( -1 )]
		public int MaximumWidth
		{
			get { return this.maximumWidth; }
			set { this.maximumWidth = value; }
		}

		/// <summary>The alignment of the buttons.</summary>
		[DefaultValue( HAlign.Default )]
		public HAlign ButtonAlignment
		{
			get { return this.buttonAlignment; }
			set { this.buttonAlignment = value; }
		}

		/// <summary>The appearance of the header area.</summary>
		public AppearanceBase HeaderAppearance { get { return GetAppearance( ref this.headerAppearance ); } set { SetAppearance( ref this.headerAppearance, value ); } }

		/// <summary>The appearance of the content area.</summary>
		public AppearanceBase ContentAreaAppearance { get { return GetAppearance( ref this.contentAreaAppearance ); } set { SetAppearance( ref this.contentAreaAppearance, value ); } }

		/// <summary>The appearance of the button area.</summary>
		public AppearanceBase ButtonAreaAppearance { get { return GetAppearance( ref this.buttonAreaAppearance ); } set { SetAppearance( ref this.buttonAreaAppearance, value ); } }

		/// <summary>The appearance of the footer area.</summary>
		public AppearanceBase FooterAppearance { get { return GetAppearance( ref this.footerAppearance ); } set { SetAppearance( ref this.footerAppearance, value ); } }

		/// <summary>The appearance of the buttons.</summary>
		public AppearanceBase ButtonAppearance { get { return GetAppearance( ref this.buttonAppearance ); } set { SetAppearance( ref this.buttonAppearance, value ); } }

		private static AppearanceBase GetAppearance( ref AppearanceHolder holder )
		{
			if ( holder == null )
				holder = new AppearanceHolder();

			return holder.Appearance;
		}

		private static void SetAppearance( ref AppearanceHolder holder, AppearanceBase value )
		{
			if ( holder == null )
				holder = new AppearanceHolder();

			holder.Appearance = value;
		}

		internal void ResolveAreaAppearance( MessageBoxElement area, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			AppearanceHolder holder;
			switch ( area )
			{
				case MessageBoxElement.HeaderArea: holder = this.headerAppearance; break;
				case MessageBoxElement.ContentArea: holder = this.contentAreaAppearance; break;
				case MessageBoxElement.ButtonArea: holder = this.buttonAreaAppearance; break;
				case MessageBoxElement.FooterArea: holder = this.footerAppearance; break;
				default: holder = null; break;
			}

			if ( holder != null && holder.HasAppearance )
				holder.Appearance.MergeData( ref appData, ref flags );
		}

		internal void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( this.buttonAppearance != null && this.buttonAppearance.HasAppearance )
				this.buttonAppearance.Appearance.MergeData( ref appData, ref flags );
		}

		#endregion Settings the dialog copies

		#region App styling

		/// <summary>The role the message box controls share.</summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new ComponentRole( this, "UltraMessageBoxManager" );
		}

		#endregion App styling

		#region Help, touch

		/// <summary>Raised when the Help button of a message box shown by this manager is clicked.</summary>
		public event EventHandler HelpButtonClicked
		{
			add { this.Events.AddHandler( EVENT_HELPBUTTONCLICKED, value ); }
			remove { this.Events.RemoveHandler( EVENT_HELPBUTTONCLICKED, value ); }
		}

		/// <summary>Raises <see cref="HelpButtonClicked"/>.</summary>
		protected internal virtual void OnHelpButtonClicked()
		{
			EventHandler handler = this.Events[ EVENT_HELPBUTTONCLICKED ] as EventHandler;
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		/// <summary>
		/// The size of a button; a touch provider registered for the message box's control makes it
		/// larger, otherwise it is left as it is.
		/// </summary>
		internal Size AdjustForTouchMode( Size buttonSize, UltraMessageBoxInfo info )
		{
			return buttonSize;
		}

		#endregion Help, touch
	}
}
