using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A control that takes its text through an input mask: the mask is parsed into sections of
	/// display characters (see <see cref="SectionsCollection"/>), drawn by the
	/// <see cref="MaskedEditUIElement"/> and edited with the keyboard and the mouse.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Infragistics.Win.Ink.UltraLicense( "UltraMaskedEdit" )]
	public class UltraMaskedEdit : UltraControlBase
	{
		#region Member Variables

		private UltraLicense license;
		private MaskedEditUIElement mainElement;
		private string inputMask = null;
		private SectionsCollection sections;
		private ParsedMask parsedMask;
		private char promptChar = '_';
		private char padChar = ' ';
		private MaskMode displayMode = MaskMode.IncludeLiterals;
		private int padding = 0;
		private int fixedFarAdjustment = 0;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Color selectedTextBackColor = SystemColors.Highlight;
		private Color selectedTextForeColor = SystemColors.HighlightText;
		private bool insertMode = true;

		// The caret is at selectionStart; the pivot is the other end of a selection made with Shift.
		private int selectionStart = 0;
		private int selectionLength = 0;
		private int pivot = 0;

		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder maskLiteralsAppearanceHolder;
		private AppearanceHolder promptCharacterAppearanceHolder;
		private KeyActionMappings keyActionMappings;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a masked edit control.
		/// </summary>
		public UltraMaskedEdit()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraMaskedEdit ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// We get this when serializing; the license stays null.
			}

			this.SetStyle( ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.BackColor = SystemColors.Window;
			this.mainElement = new MaskedEditUIElement( this );
		}

		#endregion // Constructor

		#region Mask and content

		/// <summary>
		/// The input mask (see <see cref="MaskParser"/> for its characters). Setting it parses the
		/// mask into new sections and applies the current text to them.
		/// </summary>
		[DefaultValue( null )]
		public string InputMask
		{
			get { return this.inputMask; }
			set
			{
				if ( value == this.inputMask )
					return;

				string text = null != this.parsedMask ? this.parsedMask.GetContent( MaskMode.Raw, this.promptChar, this.padChar ) : null;

				if ( null == value || 0 == value.Length )
				{
					this.sections = null;
					this.parsedMask = null;
				}
				else
				{
					SectionsCollection newSections;
					MaskParser.ParseMask( value, out newSections, null, this );
					this.sections = newSections;
					this.parsedMask = new ParsedMask( newSections );
					if ( null != text && text.Length > 0 )
						this.ApplyText( text );
				}

				this.inputMask = value;
				this.selectionStart = this.selectionLength = this.pivot = 0;
				this.DirtyElements( );
			}
		}

		/// <summary>The sections the input mask was parsed into; null without a mask.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SectionsCollection Sections
		{
			get { return this.sections; }
		}

		/// <summary>The text in the <see cref="DisplayMode"/>; setting it fills the mask from the string.</summary>
		public override string Text
		{
			get
			{
				if ( null == this.parsedMask )
					return base.Text;

				return this.parsedMask.GetContent( this.displayMode, this.promptChar, this.padChar );
			}
			set
			{
				if ( null == this.parsedMask )
				{
					base.Text = value;
					return;
				}

				this.ApplyText( null != value ? value : string.Empty );
				this.DirtyElements( );
				this.OnTextChanged( EventArgs.Empty );
			}
		}

		private void ApplyText( string text )
		{
			int matched;
			this.parsedMask.SetContent( text, this.promptChar, this.padChar, out matched );
		}

		/// <summary>The character shown in an empty place while editing.</summary>
		[DefaultValue( '_' )]
		public char PromptChar
		{
			get { return this.promptChar; }
			set
			{
				if ( value != this.promptChar )
				{
					this.promptChar = value;
					this.DirtyElements( );
				}
			}
		}

		/// <summary>The character an empty place takes in the padded mask mode.</summary>
		[DefaultValue( ' ' )]
		public char PadChar
		{
			get { return this.padChar; }
			set
			{
				if ( value != this.padChar )
				{
					this.padChar = value;
					this.DirtyElements( );
				}
			}
		}

		/// <summary>How the text is shown when the control is not being edited.</summary>
		[DefaultValue( MaskMode.IncludeLiterals )]
		public MaskMode DisplayMode
		{
			get { return this.displayMode; }
			set
			{
				if ( value != this.displayMode )
				{
					this.displayMode = value;
					this.DirtyElements( );
				}
			}
		}

		/// <summary>True while the control has the focus: then literals and prompts are shown.</summary>
		[Browsable( false )]
		public bool IsInEditMode
		{
			get { return this.Focused; }
		}

		private CultureInfo Culture
		{
			get
			{
				return null != this.sections && null != this.sections.CultureInfo ? this.sections.CultureInfo : CultureInfo.CurrentCulture;
			}
		}

		/// <summary>
		/// The culture's decimal ('.') or thousands (',') separator; '\0' for another character or
		/// when the culture has none.
		/// </summary>
		internal static char GetNumericSeparator( char separator, CultureInfo cultureInfo )
		{
			NumberFormatInfo format = ( null != cultureInfo ? cultureInfo : CultureInfo.CurrentCulture ).NumberFormat;
			string s = null;
			if ( '.' == separator )
				s = format.NumberDecimalSeparator;
			else if ( ',' == separator )
				s = format.NumberGroupSeparator;

			return null != s && s.Length > 0 ? s[0] : '\0';
		}

		internal char DecimalSeperatorChar
		{
			get
			{
				char ch = GetNumericSeparator( '.', this.Culture );
				return '\0' != ch ? ch : '.';
			}
		}

		internal char CommaChar
		{
			get
			{
				char ch = GetNumericSeparator( ',', this.Culture );
				return '\0' != ch ? ch : ',';
			}
		}

		#endregion // Mask and content

		#region Display characters

		// The display characters of all sections in order; the caret and the selection index them.
		private int DisplayCharCount
		{
			get { return null != this.parsedMask ? this.parsedMask.GetDisplayCharCount( ) : 0; }
		}

		private DisplayCharBase GetDisplayChar( int index )
		{
			if ( index < 0 || index >= this.DisplayCharCount )
				return null;

			return this.parsedMask.GetDisplayCharFromIndex( index );
		}

		// The first editable character at or after (forward) / before (backward) the index.
		private int FindEditableChar( int index, bool forward )
		{
			int count = this.DisplayCharCount;
			for ( int i = index; i >= 0 && i < count; i += forward ? 1 : -1 )
			{
				if ( this.GetDisplayChar( i ).IsEditable )
					return i;
			}

			return -1;
		}

		#endregion // Display characters

		#region Measuring

		/// <summary>
		/// The places of the section's shown characters (those whose display character is not
		/// null), left to right from 0, each as wide as its character (and separator) in the
		/// section's font.
		/// </summary>
		internal Rectangle[] GetCharSizes( SectionBase section )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			section.ResolveAppearance( ref appData, ref flags );
			Font font = this.Font;
			Font tmpFont = appData.CreateFont( font );
			if ( null != tmpFont )
				font = tmpFont;

			System.Collections.Generic.List<Rectangle> rects = new System.Collections.Generic.List<Rectangle>( );
			using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			using ( StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone( ) )
			{
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

				int x = 0;
				for ( int i = 0; i < section.DisplayChars.Count; i++ )
				{
					DisplayCharBase displayChar = section.DisplayChars[i];
					char ch = displayChar.GetDisplayChar( );
					if ( '\0' == ch )
						continue;

					Size size = Size.Ceiling( g.MeasureString( new string( ch, 1 ), font, PointF.Empty, format ) );
					int height = Math.Max( size.Height, font.Height );

					if ( displayChar.DrawComma )
					{
						Size drawStringSize, layoutSize;
						int commaWidth;
						section.CalculateDrawStringCommaSize( g, displayChar, out drawStringSize, out layoutSize, out commaWidth );
						size.Width += commaWidth;
					}

					rects.Add( new Rectangle( x, 0, size.Width, height ) );
					x += size.Width;
				}
			}

			if ( null != tmpFont )
				tmpFont.Dispose( );

			return rects.ToArray( );
		}

		/// <summary>
		/// Called before the sections are measured. The sizes are measured anew on every layout
		/// from the characters shown now, so a section that was empty (zero wide) outside edit
		/// mode takes its width again; the elements are laid out again when the edit mode changes.
		/// </summary>
		internal void CorrectSectionsZeroWidth( )
		{
		}

		#endregion // Measuring

		#region Appearances

		/// <summary>The appearances of the control, its sections and characters.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( this );

				return this.appearances;
			}
		}

		private AppearanceHolder CreateHolder( )
		{
			AppearanceHolder holder = new AppearanceHolder( );
			holder.Collection = this.Appearances;
			holder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnAppearanceChanged );
			return holder;
		}

		private void OnAppearanceChanged( PropChangeInfo info )
		{
			this.DirtyElements( );
		}

		/// <summary>The appearance of the control.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
					this.appearanceHolder = this.CreateHolder( );
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder )
					this.appearanceHolder = this.CreateHolder( );
				this.appearanceHolder.Appearance = value;
				this.DirtyElements( );
			}
		}

		/// <summary>True when an Appearance was made.</summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>The appearance of the literal characters of the mask.</summary>
		public AppearanceBase MaskLiteralsAppearance
		{
			get
			{
				if ( null == this.maskLiteralsAppearanceHolder )
					this.maskLiteralsAppearanceHolder = this.CreateHolder( );
				return this.maskLiteralsAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.maskLiteralsAppearanceHolder )
					this.maskLiteralsAppearanceHolder = this.CreateHolder( );
				this.maskLiteralsAppearanceHolder.Appearance = value;
				this.DirtyElements( );
			}
		}

		/// <summary>True when a MaskLiteralsAppearance was made.</summary>
		[Browsable( false )]
		public bool HasMaskLiteralsAppearance
		{
			get { return null != this.maskLiteralsAppearanceHolder && this.maskLiteralsAppearanceHolder.HasAppearance; }
		}

		/// <summary>The appearance of the prompt characters (the empty places).</summary>
		public AppearanceBase PromptCharacterAppearance
		{
			get
			{
				if ( null == this.promptCharacterAppearanceHolder )
					this.promptCharacterAppearanceHolder = this.CreateHolder( );
				return this.promptCharacterAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.promptCharacterAppearanceHolder )
					this.promptCharacterAppearanceHolder = this.CreateHolder( );
				this.promptCharacterAppearanceHolder.Appearance = value;
				this.DirtyElements( );
			}
		}

		/// <summary>True when a PromptCharacterAppearance was made.</summary>
		[Browsable( false )]
		public bool HasPromptCharacterAppearance
		{
			get { return null != this.promptCharacterAppearanceHolder && this.promptCharacterAppearanceHolder.HasAppearance; }
		}

		/// <summary>The back color of selected characters.</summary>
		public Color SelectedTextBackColor
		{
			get { return this.selectedTextBackColor; }
			set { this.selectedTextBackColor = value; this.DirtyElements( ); }
		}

		/// <summary>The color of selected characters.</summary>
		public Color SelectedTextForeColor
		{
			get { return this.selectedTextForeColor; }
			set { this.selectedTextForeColor = value; this.DirtyElements( ); }
		}

		/// <summary>
		/// Resolves the requested properties from the control's Appearance, then from the
		/// control's colors.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				AppearanceData.MergeAppearance( ref appData, this.Appearance.Data, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = this.Enabled ? this.BackColor : SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>The border style; Default is resolved to Inset.</summary>
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( value != this.borderStyle )
				{
					this.borderStyle = value;
					this.DirtyElements( );
				}
			}
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return UIElementBorderStyle.Default == this.borderStyle ? UIElementBorderStyle.Inset : this.borderStyle; }
		}

		/// <summary>The space in pixels between the border and the text.</summary>
		[DefaultValue( 0 )]
		public new int Padding
		{
			get { return this.padding; }
			set
			{
				if ( value != this.padding )
				{
					this.padding = value;
					this.DirtyElements( );
				}
			}
		}

		// A fixed horizontal offset of the edit area; when 0 the text alignment places it.
		internal int FixedFarAdjustment
		{
			get { return this.fixedFarAdjustment; }
			set { this.fixedFarAdjustment = value; }
		}

		#endregion // Appearances

		#region Elements

		/// <summary>The main element of the control.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.mainElement; }
		}

		/// <summary>The main element of the control.</summary>
		[Browsable( false )]
		public MaskedEditUIElement UIElement
		{
			get { return this.mainElement; }
		}

		private void DirtyElements( )
		{
			if ( null != this.mainElement )
				this.mainElement.DirtyChildElements( );
			this.Invalidate( );
		}

		/// <summary>The edit mode shows other characters: the elements are laid out again.</summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );
			this.DirtyElements( );
		}

		/// <summary>The edit mode shows other characters: the elements are laid out again.</summary>
		protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
			this.DirtyElements( );
		}

		#endregion // Elements

		#region Selection

		/// <summary>The index of the caret (the first selected character) among the display characters.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectionStart
		{
			get { return this.selectionStart; }
			set
			{
				this.selectionStart = Math.Max( 0, Math.Min( value, this.DisplayCharCount ) );
				this.selectionLength = Math.Min( this.selectionLength, this.DisplayCharCount - this.selectionStart );
				this.pivot = this.selectionStart;
				this.DirtyElements( );
			}
		}

		/// <summary>The number of selected characters.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectionLength
		{
			get { return this.selectionLength; }
			set
			{
				this.selectionLength = Math.Max( 0, Math.Min( value, this.DisplayCharCount - this.selectionStart ) );
				this.DirtyElements( );
			}
		}

		/// <summary>Selects all the characters.</summary>
		public void SelectAll( )
		{
			this.pivot = 0;
			this.selectionStart = 0;
			this.selectionLength = this.DisplayCharCount;
			this.DirtyElements( );
		}

		// Puts the caret at the index; with extend the selection runs from the pivot to it.
		private void MoveCaret( int index, bool extend )
		{
			index = Math.Max( 0, Math.Min( index, this.DisplayCharCount ) );
			if ( extend )
			{
				this.selectionStart = Math.Min( index, this.pivot );
				this.selectionLength = Math.Abs( index - this.pivot );
			}
			else
			{
				this.selectionStart = index;
				this.selectionLength = 0;
			}

			this.DirtyElements( );
		}

		// The caret end of the selection (the end away from the pivot).
		private int Caret
		{
			get { return this.selectionStart < this.pivot ? this.selectionStart : this.selectionStart + this.selectionLength; }
		}

		// The index of the character place at the point: before the character when left of its middle.
		private int IndexFromPoint( Point point )
		{
			UIElement element = this.mainElement.ElementFromPoint( point );
			DisplayCharUIElement charElement = element as DisplayCharUIElement;
			if ( null != charElement )
			{
				int index = charElement.DisplayChar.OverallIndexInEdit;
				Rectangle rect = charElement.Rect;
				return point.X > rect.Left + rect.Width / 2 ? index + 1 : index;
			}

			// Left of the first character or right of the last.
			UIElement editArea = this.mainElement.GetDescendant( typeof( EditAreaUIElement ) );
			if ( null != editArea && point.X < editArea.Rect.Left )
				return 0;
			return this.DisplayCharCount;
		}

		internal void MouseDownHandled( Point point )
		{
			int index = this.IndexFromPoint( point );
			this.pivot = index;
			this.MoveCaret( index, false );
		}

		internal void MouseMoveHandled( Point point )
		{
			this.MoveCaret( this.IndexFromPoint( point ), true );
		}

		internal void MouseUpHandled( Point point )
		{
			this.MoveCaret( this.IndexFromPoint( point ), true );
		}

		internal void OnMaskInputContextMenu( Point point )
		{
			if ( null != this.ContextMenuStrip )
			{
				this.ContextMenuStrip.Show( this, point );
				return;
			}

			ContextMenu menu = null != this.ContextMenu ? this.ContextMenu : new ContextMenu( new MenuItem[] {
				new MenuItem( "Cut", delegate { this.PerformAction( MaskedEditAction.Cut, false, false ); } ),
				new MenuItem( "Copy", delegate { this.PerformAction( MaskedEditAction.Copy, false, false ); } ),
				new MenuItem( "Paste", delegate { this.PerformAction( MaskedEditAction.Paste, false, false ); } ),
				new MenuItem( "Delete", delegate { this.PerformAction( MaskedEditAction.Delete, false, false ); } ),
				new MenuItem( "-" ),
				new MenuItem( "Select All", delegate { this.SelectAll( ); } ) } );
			menu.Show( this, point );
		}

		#endregion // Selection

		#region Keyboard

		/// <summary>The key mappings of the masked edit actions.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new KeyActionMappings( );
				return this.keyActionMappings;
			}
		}

		/// <summary>The state of the caret and the selection that the key mappings are matched against.</summary>
		[Browsable( false )]
		public MaskedEditState CurrentState
		{
			get
			{
				int count = this.DisplayCharCount;
				if ( 0 == count )
					return MaskedEditState.UnInitialized;

				MaskedEditState state = 0;
				int caret = this.Caret;

				if ( this.selectionLength > 0 )
					state |= MaskedEditState.Selected;
				if ( 0 == caret )
					state |= MaskedEditState.FirstCharacter;

				DisplayCharBase displayChar = this.GetDisplayChar( caret );
				if ( null == displayChar )
				{
					state |= MaskedEditState.AfterLastCharacter;
					displayChar = this.GetDisplayChar( count - 1 );
				}
				else
				{
					state |= MaskedEditState.Character;
					if ( count - 1 == caret )
						state |= MaskedEditState.LastCharacter;
					if ( displayChar == displayChar.Section.FirstDisplayChar )
						state |= MaskedEditState.FirstCharacterInSection;
					if ( displayChar == displayChar.Section.LastDisplayChar )
						state |= MaskedEditState.LastCharacterInSection;
				}

				// The section places count the edit sections (literals are passed over).
				SectionBase section = displayChar.Section;
				if ( null == section.PrevEditSection )
					state |= MaskedEditState.FirstSection | MaskedEditState.FirstEditSection;
				if ( null == section.NextEditSection )
					state |= MaskedEditState.LastSection | MaskedEditState.LastEditSection;

				return state;
			}
		}

		/// <summary>Arrows, Home and End move the caret, so they are input keys of the control.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Home:
				case Keys.End:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Types the character into the mask at the caret (replacing a selection): in the next
		/// editable place that takes it, skipping literals; a typed literal moves past it.
		/// </summary>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );

			if ( e.Handled || char.IsControl( e.KeyChar ) || null == this.parsedMask )
				return;

			e.Handled = true;

			if ( this.selectionLength > 0 )
				this.EraseSelection( );

			if ( this.TypeChar( e.KeyChar ) )
				this.OnTextChanged( EventArgs.Empty );
		}

		private bool TypeChar( char c )
		{
			int count = this.DisplayCharCount;
			for ( int i = this.selectionStart; i < count; i++ )
			{
				DisplayCharBase displayChar = this.GetDisplayChar( i );

				if ( !displayChar.IsEditable )
				{
					// Typing the literal itself moves past it.
					if ( displayChar.Char == c )
					{
						this.MoveCaret( i + 1, false );
						this.pivot = this.selectionStart;
						return false;
					}
					continue;
				}

				EditSectionBase section = (EditSectionBase)displayChar.Section;
				int index = displayChar.Index;

				// A number section fills from the right: the digits move left as one is typed.
				NumberSection numberSection = section as NumberSection;
				bool typed = null != numberSection
					? numberSection.TypeCharRight( section.DisplayChars.Count - 1, c )
					: ( this.insertMode && !displayChar.IsEmpty ? section.TypeCharRight( index, c ) : section.InsertCharAt( index, c ) );

				if ( !typed )
				{
					// The character does not go here (or the section is full): it is tried in the
					// next section, as ParsedMask.SetContent does with a string.
					if ( null != section.NextEditSection )
					{
						i = section.LastDisplayChar.OverallIndexInEdit;
						continue;
					}

					return false;
				}

				int next = null != numberSection ? section.LastDisplayChar.OverallIndexInEdit : i + 1;
				this.MoveCaret( next, false );
				this.pivot = this.selectionStart;
				return true;
			}

			return false;
		}

		// Empties the editable characters of the selection and puts the caret at its start.
		private void EraseSelection( )
		{
			for ( int i = this.selectionStart; i < this.selectionStart + this.selectionLength; i++ )
			{
				DisplayCharBase displayChar = this.GetDisplayChar( i );
				if ( null != displayChar && displayChar.IsEditable )
					displayChar.Char = '\0';
			}

			this.MoveCaret( this.selectionStart, false );
			this.pivot = this.selectionStart;
		}

		/// <summary>Runs a masked edit action (from the key mappings or called directly); true when it ran.</summary>
		public bool PerformAction( MaskedEditAction action, bool shift, bool control )
		{
			int count = this.DisplayCharCount;
			int caret = this.Caret;
			DisplayCharBase displayChar = this.GetDisplayChar( Math.Min( caret, count - 1 ) );

			switch ( action )
			{
				case MaskedEditAction.NextCharacter:
					this.MoveCaret( caret + 1, shift );
					return true;
				case MaskedEditAction.PrevCharacter:
					this.MoveCaret( caret - 1, shift );
					return true;
				case MaskedEditAction.FirstCharacter:
					this.MoveCaret( 0, shift );
					return true;
				case MaskedEditAction.AfterLastCharacter:
					this.MoveCaret( count, shift );
					return true;
				case MaskedEditAction.NextSection:
				case MaskedEditAction.PrevSection:
				{
					if ( null == displayChar )
						return false;
					EditSectionBase section = MaskedEditAction.NextSection == action
						? displayChar.Section.NextEditSection : displayChar.Section.PrevEditSection;
					if ( null == section )
						return false;
					this.MoveCaret( section.FirstDisplayChar.OverallIndexInEdit, shift );
					return true;
				}
				case MaskedEditAction.SetPivot:
					this.pivot = caret;
					return true;
				case MaskedEditAction.SelectSection:
				{
					if ( null == displayChar )
						return false;
					SectionBase section = displayChar.Section;
					this.pivot = section.FirstDisplayChar.OverallIndexInEdit;
					this.MoveCaret( section.LastDisplayChar.OverallIndexInEdit + 1, true );
					return true;
				}
				case MaskedEditAction.Delete:
				case MaskedEditAction.Backspace:
				{
					if ( 0 == this.selectionLength )
					{
						int index = MaskedEditAction.Delete == action ? caret : caret - 1;
						if ( index < 0 || index >= count )
							return false;
						this.pivot = index;
						this.MoveCaret( index + 1, true );
					}
					this.EraseSelection( );
					this.OnTextChanged( EventArgs.Empty );
					return true;
				}
				case MaskedEditAction.Copy:
				case MaskedEditAction.Cut:
				{
					if ( 0 == this.selectionLength )
						return false;
					System.Text.StringBuilder sb = new System.Text.StringBuilder( );
					for ( int i = this.selectionStart; i < this.selectionStart + this.selectionLength; i++ )
					{
						char ch = this.GetDisplayChar( i ).GetDisplayString( MaskMode.IncludeLiterals );
						if ( '\0' != ch )
							sb.Append( ch );
					}
					if ( sb.Length > 0 )
						Clipboard.SetText( sb.ToString( ) );
					if ( MaskedEditAction.Cut == action )
					{
						this.EraseSelection( );
						this.OnTextChanged( EventArgs.Empty );
					}
					return true;
				}
				case MaskedEditAction.Paste:
				{
					string text = Clipboard.GetText( );
					if ( null == text || 0 == text.Length )
						return false;
					if ( this.selectionLength > 0 )
						this.EraseSelection( );
					foreach ( char ch in text )
						this.TypeChar( ch );
					this.OnTextChanged( EventArgs.Empty );
					return true;
				}
				case MaskedEditAction.ToggleInsertionMode:
					this.insertMode = !this.insertMode;
					return true;
				case MaskedEditAction.UpKeyAction:
				case MaskedEditAction.DownKeyAction:
				{
					NumberSection section = null != displayChar ? displayChar.Section as NumberSection : null;
					if ( null == section )
						return false;
					bool changed = MaskedEditAction.UpKeyAction == action ? section.increaseValue( ) : section.decreaseValue( );
					if ( changed )
					{
						this.DirtyElements( );
						this.OnTextChanged( EventArgs.Empty );
					}
					return changed;
				}
				case MaskedEditAction.NextControl:
				case MaskedEditAction.PrevControl:
					return this.SetFocusToNextControl( MaskedEditAction.NextControl == action );
			}

			return false;
		}

		#endregion // Keyboard
	}
}
