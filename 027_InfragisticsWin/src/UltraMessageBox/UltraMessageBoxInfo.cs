namespace Infragistics.Win.UltraMessageBox
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.FormattedLinkLabel;

	/// <summary>
	/// The settings of one message box: what it shows (caption, header, text, footer, icon,
	/// buttons, help) and where, read by the <see cref="MessageBoxDialog"/>, its control and its
	/// metrics. Settings left at their defaults resolve from the <see cref="Manager"/>, if any.
	/// </summary>
	public class UltraMessageBoxInfo : SubObjectBase
	{
		#region Member Variables

		private MessageBoxStyle style = MessageBoxStyle.Default;
		private IWin32Window owner;
		/// <summary>
		/// The string settings are never null, because every setter turns null into an empty
		/// string. HasHeader and HasFooter rely on this when they read Length.
		/// </summary>
		private string text = string.Empty;
		private string textFormatted = string.Empty;
		private string header = string.Empty;
		private string headerFormatted = string.Empty;
		private string footer = string.Empty;
		private string footerFormatted = string.Empty;
		private string caption = string.Empty;
		private MessageBoxButtons buttons = MessageBoxButtons.OK;
		private MessageBoxIcon icon = MessageBoxIcon.None;
		private MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
		private DefaultableBoolean showHelpButton = DefaultableBoolean.Default;
		private HelpInfo helpInfo;
		private DialogStartPosition startPosition = DialogStartPosition.CenterOwnerForm;
		/// <summary>
		/// This is true once StartPosition has been assigned, even to its default value. From then
		/// on, this setting wins over the manager's.
		/// </summary>
		private bool startPositionSet;
		private Point startLocation = Point.Empty;
		private DefaultableBoolean enableSounds = DefaultableBoolean.Default;
		/// <summary>
		/// -1 means the width is not set here, and the resolved properties then fall back to the
		/// manager.
		/// </summary>
		private int minimumWidth = -1;
		private int maximumWidth = -1;
		private HAlign buttonAlignment = HAlign.Default;

		private ParsedFormattedTextValue textParsed;
		private ParsedFormattedTextValue headerParsed;
		private ParsedFormattedTextValue footerParsed;

		private UltraMessageBoxManager manager;
		private MessageBoxControl messageBoxControl;
		private MessageBoxMetrics metrics;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Creates a message box info with the default settings.
		/// </summary>
		public UltraMessageBoxInfo()
		{
		}

		/// <summary>
		/// Creates a message box info with the given settings.
		/// </summary>
		public UltraMessageBoxInfo( MessageBoxStyle style, IWin32Window owner, string text, string textFormatted,
			string header, string headerFormatted, string footer, string footerFormatted, string caption,
			MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
			DefaultableBoolean showHelpButton, HelpInfo helpInfo )
		{
			this.style = style;
			this.owner = owner;
			// The text settings go through their setters, so null becomes empty and the formatted
			// ones are parsed. The other settings are written straight to the fields.
			this.Text = text;
			this.TextFormatted = textFormatted;
			this.Header = header;
			this.HeaderFormatted = headerFormatted;
			this.Footer = footer;
			this.FooterFormatted = footerFormatted;
			this.Caption = caption;
			this.buttons = buttons;
			this.icon = icon;
			this.defaultButton = defaultButton;
			this.showHelpButton = showHelpButton;
			this.helpInfo = helpInfo;
		}

		#endregion Constructors

		#region Display settings

		/// <summary>The style of the message box.</summary>
		public MessageBoxStyle Style
		{
			get { return this.style; }
			set { if ( this.style != value ) { this.style = value; this.NotifyPropChange( MessageBoxPropertyIds.Style ); } }
		}

		/// <summary>The window that owns the dialog.</summary>
		public IWin32Window Owner
		{
			get { return this.owner; }
			set { if ( this.owner != value ) { this.owner = value; this.NotifyPropChange( MessageBoxPropertyIds.Owner ); } }
		}

		/// <summary>The plain text of the content area.</summary>
		public string Text
		{
			get { return this.text; }
			// Unlike the enum settings, the string setters notify even when the value is
			// unchanged.
			set { this.text = value ?? string.Empty; this.NotifyPropChange( MessageBoxPropertyIds.Text ); }
		}

		/// <summary>The formatted (markup) text of the content area; it is shown in place of <see cref="Text"/>.</summary>
		public string TextFormatted
		{
			get { return this.textFormatted; }
			// An empty value leaves the parsed text null, and HasHeader and HasFooter use that
			// null.
			set { this.textFormatted = value ?? string.Empty; this.textParsed = Parse( this.textFormatted ); this.NotifyPropChange( MessageBoxPropertyIds.TextFormatted ); }
		}

		/// <summary>The plain text of the header area.</summary>
		public string Header
		{
			get { return this.header; }
			set { this.header = value ?? string.Empty; this.NotifyPropChange( MessageBoxPropertyIds.Header ); }
		}

		/// <summary>The formatted text of the header area.</summary>
		public string HeaderFormatted
		{
			get { return this.headerFormatted; }
			set { this.headerFormatted = value ?? string.Empty; this.headerParsed = Parse( this.headerFormatted ); this.NotifyPropChange( MessageBoxPropertyIds.HeaderFormatted ); }
		}

		/// <summary>The plain text of the footer area.</summary>
		public string Footer
		{
			get { return this.footer; }
			set { this.footer = value ?? string.Empty; this.NotifyPropChange( MessageBoxPropertyIds.Footer ); }
		}

		/// <summary>The formatted text of the footer area.</summary>
		public string FooterFormatted
		{
			get { return this.footerFormatted; }
			set { this.footerFormatted = value ?? string.Empty; this.footerParsed = Parse( this.footerFormatted ); this.NotifyPropChange( MessageBoxPropertyIds.FooterFormatted ); }
		}

		/// <summary>The caption of the dialog.</summary>
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value ?? string.Empty; this.NotifyPropChange( MessageBoxPropertyIds.Caption ); }
		}

		/// <summary>The buttons shown.</summary>
		public MessageBoxButtons Buttons
		{
			get { return this.buttons; }
			set { if ( this.buttons != value ) { this.buttons = value; this.NotifyPropChange( MessageBoxPropertyIds.Buttons ); } }
		}

		/// <summary>The icon shown in the content area.</summary>
		public MessageBoxIcon Icon
		{
			get { return this.icon; }
			set { if ( this.icon != value ) { this.icon = value; this.NotifyPropChange( MessageBoxPropertyIds.Icon ); } }
		}

		/// <summary>The button that has the focus first.</summary>
		public MessageBoxDefaultButton DefaultButton
		{
			get { return this.defaultButton; }
			set { if ( this.defaultButton != value ) { this.defaultButton = value; this.NotifyPropChange( MessageBoxPropertyIds.DefaultButton ); } }
		}

		/// <summary>Whether a Help button is shown.</summary>
		public DefaultableBoolean ShowHelpButton
		{
			get { return this.showHelpButton; }
			set { if ( this.showHelpButton != value ) { this.showHelpButton = value; this.NotifyPropChange( MessageBoxPropertyIds.ShowHelpButton ); } }
		}

		/// <summary>The help shown by the Help button.</summary>
		public HelpInfo HelpInfo
		{
			get { return this.helpInfo; }
			set { this.helpInfo = value; }
		}

		/// <summary>Where the dialog opens.</summary>
		public DialogStartPosition StartPosition
		{
			get { return this.startPosition; }
			// Any assignment sets the flag, so setting CenterOwnerForm explicitly still overrides
			// the manager.
			set { this.startPosition = value; this.startPositionSet = true; this.NotifyPropChange( MessageBoxPropertyIds.StartPosition ); }
		}

		/// <summary>The location used with <see cref="DialogStartPosition.Manual"/>.</summary>
		public Point StartLocation
		{
			get { return this.startLocation; }
			// This reports its change under the StartPosition id and does not set the
			// start-position flag.
			set { this.startLocation = value; this.NotifyPropChange( MessageBoxPropertyIds.StartPosition ); }
		}

		/// <summary>Whether the dialog plays the sound of its icon.</summary>
		public DefaultableBoolean EnableSounds
		{
			get { return this.enableSounds; }
			set { if ( this.enableSounds != value ) { this.enableSounds = value; this.NotifyPropChange( MessageBoxPropertyIds.EnableSounds ); } }
		}

		/// <summary>The smallest width of the dialog; -1 for the default.</summary>
		public int MinimumWidth
		{
			get { return this.minimumWidth; }
			set { if ( this.minimumWidth != value ) { this.minimumWidth = value; this.NotifyPropChange( MessageBoxPropertyIds.MinimumWidth ); } }
		}

		/// <summary>The largest width of the dialog; -1 for the default.</summary>
		public int MaximumWidth
		{
			get { return this.maximumWidth; }
			set { if ( this.maximumWidth != value ) { this.maximumWidth = value; this.NotifyPropChange( MessageBoxPropertyIds.MaximumWidth ); } }
		}

		/// <summary>The alignment of the buttons in the button area.</summary>
		public HAlign ButtonAlignment
		{
			get { return this.buttonAlignment; }
			set { if ( this.buttonAlignment != value ) { this.buttonAlignment = value; this.NotifyPropChange( MessageBoxPropertyIds.ButtonAlignment ); } }
		}

		#endregion Display settings

		#region Resolved settings

		internal DialogStartPosition StartPositionResolved
		{
			get
			{
				// Without an explicit assignment, the manager's position is used. Without a
				// manager, the field's initial value CenterOwnerForm is used.
				if ( this.startPositionSet || !this.HasManager )
					return this.startPosition;

				return this.manager.StartPosition;
			}
		}

		internal DefaultableBoolean EnableSoundsResolved
		{
			get
			{
				if ( this.enableSounds != DefaultableBoolean.Default )
					return this.enableSounds;

				if ( this.HasManager && this.manager.EnableSounds != DefaultableBoolean.Default )
					return this.manager.EnableSounds;

				// With neither this box nor the manager deciding, sounds are on.
				return DefaultableBoolean.True;
			}
		}

		internal DefaultableBoolean ShowHelpButtonResolved
		{
			get
			{
				if ( this.showHelpButton != DefaultableBoolean.Default )
					return this.showHelpButton;

				if ( this.HasManager && this.manager.ShowHelpButton != DefaultableBoolean.Default )
					return this.manager.ShowHelpButton;

				// With neither this box nor the manager deciding, no Help button is shown.
				return DefaultableBoolean.False;
			}
		}

		internal int MinimumWidthResolved
		{
			get
			{
				// Any value of 0 or more counts as set, so 0 is an explicit minimum. Only
				// negatives fall back.
				if ( this.minimumWidth >= 0 )
					return this.minimumWidth;

				if ( this.HasManager && this.manager.MinimumWidth >= 0 )
					return this.manager.MinimumWidth;

				return 0;
			}
		}

		internal int MaximumWidthResolved
		{
			get
			{
				// Here 0 counts as not set, like -1. The fallback multiplies before dividing. For
				// example, a working area 1366 wide gives 2732 / 3 = 910.
				if ( this.maximumWidth > 0 )
					return this.maximumWidth;

				if ( this.HasManager && this.manager.MaximumWidth > 0 )
					return this.manager.MaximumWidth;

				// By default the dialog may take up to two thirds of its screen.
				return this.Metrics.DisplayScreen.WorkingArea.Width * 2 / 3;
			}
		}

		internal HAlign ButtonAlignmentResolved
		{
			get
			{
				if ( this.buttonAlignment != HAlign.Default )
					return this.buttonAlignment;

				if ( this.HasManager && this.manager.ButtonAlignment != HAlign.Default )
					return this.manager.ButtonAlignment;

				// With neither this box nor the manager deciding, the buttons align right.
				return HAlign.Right;
			}
		}

		#endregion Resolved settings

		#region Parsed text, areas

		internal ParsedFormattedTextValue TextParsed { get { return this.textParsed; } }
		internal ParsedFormattedTextValue HeaderParsed { get { return this.headerParsed; } }
		internal ParsedFormattedTextValue FooterParsed { get { return this.footerParsed; } }

		internal bool HasHeader
		{
			// A header area exists when there is plain header text or parsed formatted header
			// text.
			get { return this.header.Length > 0 || this.headerParsed != null; }
		}

		internal bool HasFooter
		{
			get { return this.footer.Length > 0 || this.footerParsed != null; }
		}

		private static ParsedFormattedTextValue Parse( string formatted )
		{
			// Empty or null markup produces no parsed value instead of an empty one.
			if ( string.IsNullOrEmpty( formatted ) )
				return null;

			Exception error;
			return ParsedFormattedTextValue.Parse( formatted, ParsedFormattedTextValue.ValueType.FormattedText, out error );
		}

		#endregion Parsed text, areas

		#region Manager, control, metrics

		/// <summary>The manager whose settings this message box uses; null when shown without one.</summary>
		public UltraMessageBoxManager Manager
		{
			get { return this.manager; }
			set { this.manager = value; }
		}

		internal bool HasManager
		{
			get { return this.manager != null; }
		}

		internal MessageBoxControl MessageBoxControl
		{
			get { return this.messageBoxControl; }
			set { this.messageBoxControl = value; }
		}

		internal MessageBoxMetrics Metrics
		{
			get
			{
				// The metrics are created on first use. OnDispose releases them and clears the
				// field, so a later read builds new ones.
				if ( this.metrics == null )
					this.metrics = new MessageBoxMetrics( this );

				return this.metrics;
			}
		}

		#endregion Manager, control, metrics

		#region Appearances

		internal void ResolveHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaults )
		{
			// The manager resolves first. The defaults below only fill properties that are still
			// requested and not yet set, so the manager's values take precedence.
			if ( this.HasManager )
				this.manager.ResolveAreaAppearance( MessageBoxElement.HeaderArea, ref appData, ref flags );

			if ( resolveDefaults )
			{
				SetDefault( ref appData, ref flags, AppearancePropFlags.FontBold, DefaultableBoolean.True );
				// The header and content areas default to window colours, while the button and
				// footer areas default to control colours.
				SetDefaultColors( ref appData, ref flags, SystemColors.Window, SystemColors.WindowText );
			}
		}

		internal void ResolveContentAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaults )
		{
			if ( this.HasManager )
				this.manager.ResolveAreaAppearance( MessageBoxElement.ContentArea, ref appData, ref flags );

			// The icon asked for is the content area's image.
			if ( ( flags & AppearancePropFlags.Image ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// Each resolve makes a new bitmap from the system icon.
				Image iconImage = GetIconImage( this.icon );
				if ( iconImage != null )
				{
					appData.Image = iconImage;
					// Clearing the flag marks the image as resolved, so later steps do not replace
					// it.
					flags &= ~AppearancePropFlags.Image;
				}
			}

			if ( resolveDefaults )
				SetDefaultColors( ref appData, ref flags, SystemColors.Window, SystemColors.WindowText );
		}

		internal void ResolveButtonAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaults )
		{
			if ( this.HasManager )
				this.manager.ResolveAreaAppearance( MessageBoxElement.ButtonArea, ref appData, ref flags );

			if ( resolveDefaults )
				SetDefaultColors( ref appData, ref flags, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveFooterAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaults )
		{
			if ( this.HasManager )
				this.manager.ResolveAreaAppearance( MessageBoxElement.FooterArea, ref appData, ref flags );

			if ( resolveDefaults )
				SetDefaultColors( ref appData, ref flags, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaults )
		{
			this.ResolveButtonAppearance( ref appData, ref flags, resolveDefaults, UIElementButtonState.Normal );
		}

		internal void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaults, UIElementButtonState state )
		{
			if ( this.HasManager )
				this.manager.ResolveButtonAppearance( ref appData, ref flags );

			if ( resolveDefaults )
				SetDefaultColors( ref appData, ref flags, SystemColors.Control, SystemColors.ControlText );
		}

		private static void SetDefault( ref AppearanceData appData, ref AppearancePropFlags flags, AppearancePropFlags flag, DefaultableBoolean value )
		{
			if ( ( flags & flag ) != 0 && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.FontData.Bold = value;
				flags &= ~flag;
			}
		}

		private static void SetDefaultColors( ref AppearanceData appData, ref AppearancePropFlags flags, Color backColor, Color foreColor )
		{
			// A colour is filled only when it is requested and not already set.
			if ( ( flags & AppearancePropFlags.BackColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = backColor;
				flags &= ~AppearancePropFlags.BackColor;
			}

			if ( ( flags & AppearancePropFlags.ForeColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = foreColor;
				flags &= ~AppearancePropFlags.ForeColor;
			}
		}

		private static Image GetIconImage( MessageBoxIcon icon )
		{
			Icon systemIcon;
			switch ( icon )
			{
				case MessageBoxIcon.Hand: systemIcon = SystemIcons.Hand; break;
				case MessageBoxIcon.Question: systemIcon = SystemIcons.Question; break;
				case MessageBoxIcon.Exclamation: systemIcon = SystemIcons.Exclamation; break;
				case MessageBoxIcon.Asterisk: systemIcon = SystemIcons.Asterisk; break;
				// Error and Stop share Hand's value, Warning shares Exclamation's, and Information
				// shares Asterisk's, so they are covered above. None gives no image and leaves the
				// image flag as it was.
				default: return null;
			}

			return systemIcon.ToBitmap();
		}

		#endregion Appearances

		/// <summary>
		/// Releases the metrics.
		/// </summary>
		protected override void OnDispose()
		{
			// The field is cleared, so a later read of Metrics builds new metrics.
			if ( this.metrics != null )
			{
				this.metrics.Dispose();
				this.metrics = null;
			}

			base.OnDispose();
		}
	}
}
