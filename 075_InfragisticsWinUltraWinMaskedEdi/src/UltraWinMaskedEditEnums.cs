using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{

	/// <summary>
	/// The actions that a user can perform on the masked edit control
	/// </summary>
	public enum MaskedEditAction
	{
		/// <summary>
		/// Moves the cursor or pivot (depending on ExtendSelection) one position forward
		/// </summary>
		NextCharacter                = 1,
					  
		/// <summary>
		/// Moves the cursor or pivot (depending on ExtendSelection) one position backward
		/// </summary>
		PrevCharacter                = 2,
						
		/// <summary>
		/// Moves the cursor (or pivot if extending selection is true) to the first display character
		/// </summary>
		FirstCharacter               = 3,
		
		/// <summary>
		/// Moves the cursor (or pivot if extending selection is true) to the position right after the last display character
		/// </summary>
		AfterLastCharacter           = 4,
		
		/// <summary>
		/// Moves the cursor to the next section
		/// </summary>
		NextSection                  = 5,
		
		/// <summary>
		/// Moves the cursor to the previous section
		/// </summary>
		PrevSection                  = 6,
		
		/// <summary>
		/// Deletes the selection. If no selection exists, simply deletes the character after the cursor
		/// </summary>
		Delete                       = 7,
		
		/// <summary>
		/// Deletes the selection. If no selection exists, simply deletes the character before the cursor
		/// </summary>
		Backspace                    = 8,
		
		/// <summary>
		/// Copies the selected text to the clipboard
		/// </summary>
		Copy                         = 9,
		
		/// <summary>
		/// Cuts the selected text to the clipboard
		/// </summary>
		Cut                          = 10,
		
		/// <summary>
		/// Inserts the text present in the clipboard at the current position of the cursor
		/// </summary>
		Paste                        = 11,
		
		/// <summary>
		/// Toggles the insertion mode between overstrike and insert
		/// </summary>
		ToggleInsertionMode          = 12,	
		
		/// <summary>
		/// Sets the pivot to the current cursor position. This can be used in conjunction with the
		/// key navigaton actions to extend the selection each time a key navigation action is performed
		/// </summary>
		SetPivot                     = 13,
		
		/// <summary>
		/// Selects the section as pointed to by the cursor
		/// </summary>
		SelectSection                = 14,

		/// <summary>
		/// The action associated with UpArrow key (navigates across sections for a single line masked edit)
		/// </summary>
		UpKeyAction					 = 15,

		/// <summary>
		/// The action associated with DownArrow key (navigates across sections for a single line masked edit)
		/// </summary>
		DownKeyAction				 = 16,

		/// <summary>
		/// Moves the focus to the next control in the tab order without changing the selection state
		/// </summary>
		NextControl                  = 17,
		
		/// <summary>
		/// Moves the focus to the previous control in the tab order without changing the selection state
		/// </summary>
		PrevControl                  = 18
	}

	/// <summary>
	/// Enumeration of states
	/// </summary>
	[Flags()]
	public enum MaskedEditState
	{
        /// <summary>
        /// Indicates the cursor is at a character position.
        /// </summary>
        Character						= 0x0001,

		/// <summary>
		/// Indicates that the cursor is at the first first character. This flag is on
		/// if the cursor is at the first character of the first editable section. Please note
		/// that literal characters are <i>not</i> selectable.
		/// </summary>
        FirstCharacter					= 0x0002,

        /// <summary>
        /// Indicates that the cursor is at the last first character. This flag is on
        /// if the cursor is at the first character of the last editable section. Please note
        /// that literal characters are <i>not</i> selectable.
        /// </summary>
        LastCharacter					= 0x0004,

        /// <summary>
        /// Indicates that the cursor is at the first first section. This flag is on
        /// if the cursor is in the first section. This flag is returned only for masks
        /// that have atleast one non-literal character in them. This is because literal
        /// characters are not selectable
        /// </summary>
        FirstSection					= 0x0008,

        /// <summary>
        /// Indicates that the cursor is at the last first section. This flag is on
        /// if the cursor is in the last section. This flag is returned only for masks
        /// that have atleast one non-literal character in them. This is because literal
        /// characters are not selectable
        /// </summary>
        LastSection						= 0x0010,

        /// <summary>
        /// Indicates that the cursor is at the first character of the section. This flag is 
        /// returned only if atleast one character of the section is selectable. For all
        /// other cases this flag is clear.
        /// </summary>
        FirstCharacterInSection			= 0x0020,

        /// <summary>
        /// Indicates that the cursor is at the last character of the section. This flag is 
        /// returned only if atleast one character of the section is selectable. For all
        /// other cases this flag is clear
        /// </summary>
        LastCharacterInSection			= 0x0040,

        /// <summary>
        /// Indicates that the cursor is after the last character
        /// </summary>
        AfterLastCharacter				= 0x0100,

		/// <summary>
		/// Indicates that there is a selection
		/// </summary>
        Selected						= 0x0200,

        /// <summary>
        /// This is used to denote a masked editcontrol that has not been initialized
        /// </summary>
        UnInitialized					= 0x0400,

        /// <summary>
        /// Indicates that the cursor is at the first edit section
        /// </summary>
        FirstEditSection				= 0x0800,

        /// <summary>
        /// Indicates that the cursor is at the last edit section
        /// </summary>
        LastEditSection					= 0x1000
	}

    /// <summary>
    /// Controls whether the display char element for the display char should be displayed
    /// or not regardless of whether it is editable/read-only.
    /// </summary>
    public enum DisplayCharIncludeMethod
    {
        /// <summary>
        /// Default value. For the text mode, always include literals, for any input mode
        /// never include literals. Text mode determines whether the text is readonly or
        /// editable as well as whether PromptChars are included or not.
        /// </summary>
        Default,

        /// <summary>
        /// Regardless of the text mode (editable or readonly) always include the display chars 
        /// with this setting.
        /// </summary>
        Always,

        /// <summary>
        /// Never include the display chars with this setting regardless of the text mode 
        /// (editable/Readonly ).
        /// </summary>
        Never
    }

    /// <summary>
    /// Specifies flags that filter the key input.
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// Draw the text (and possibly later perform filtering on the text) without
        /// modifying the capitalization.
        /// </summary>
        Unchanged,

        /// <summary>
        /// Lower case the text at the time of drawing.
        /// </summary>
        LowerCase,

        /// <summary>
        /// Upper case the text at the time of drawing.
        /// </summary>
        UpperCase
    }

    /// <summary>
    /// Enumeration indicating orientation (or swapping of rows with columns).
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// Display left to right from left to right regardless of the text content.
        /// Similar to HTML's dir=LTR.
        /// </summary>
        LeftToRight,
        

        /// <summary>
        /// Display left to right from right to left regardless of the text content.
        /// Similiar to HTML's dir=RTL.
        /// </summary>
        RightToLeft
        
    }

	#region MaskMode Enum

	/// <summary>
	/// Specifies mask display modes.
	/// </summary>
	public enum MaskMode 
	{
		/// <summary>
		/// Display neither prompt chars nor literals.
		/// </summary>
		Raw = 0,

		/// <summary>
		/// Display literals.
		/// </summary>
		IncludeLiterals = 1,

		/// <summary>
		/// Display prompt chars.
		/// </summary>
		IncludePromptChars = 2,

		/// <summary>
		/// Display prompt chars and literals.
		/// </summary>
		IncludeBoth = 3,

		/// <summary>
		/// Display literals (with padding).
		/// </summary>
		IncludeLiteralsWithPadding = 4,

	}

	#endregion // MaskMode Enum

	#region PropertyIds

	/// <summary>
	/// Enumeration used to identify property in the UltraMaskedEdit and associated classes.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// Identifies Appearance property.
		/// </summary>
		Appearance = 1,

		/// <summary>
		/// Identifies Appearances property.
		/// </summary>
		Appearances = 2,

		/// <summary>
		/// Identifies DisplayChar property.
		/// </summary>
		DisplayChar = 3,

		/// <summary>
		/// Identifies DisplayChars property.
		/// </summary>
		DisplayChars = 4,

		/// <summary>
		/// Identifies Section property.
		/// </summary>
		Section = 5,

		/// <summary>
		/// Identifies Sections property.
		/// </summary>
		Sections = 6,

		/// <summary>
		/// Identifies PadChar property.
		/// </summary>
		PadChar = 7,

		/// <summary>
		/// Identifies PromptChar property.
		/// </summary>
		PromptChar = 8,

		/// <summary>
		/// Identifies AutoSize property.
		/// </summary>
		AutoSize = 9,

		/// <summary>
		/// Identifies InsertMode property.
		/// </summary>
		InsertMode = 10,

		/// <summary>
		/// Identifies InputMask property.
		/// </summary>
		InputMask = 11,

		/// <summary>
		/// Identifies Nullable property.
		/// </summary>
		Nullable = 12,

		/// <summary>
		/// Identifies SelectedTextBackColor property.
		/// </summary>
		SelectedTextBackColor = 13,

		/// <summary>
		/// Identifies SelectedTextForeColor property.
		/// </summary>
		SelectedTextForeColor = 14,

		/// <summary>
		/// Identifies BorderStyle property.
		/// </summary>
		BorderStyle = 15,

		/// <summary>
		/// Identifies ClipMode property.
		/// </summary>
		ClipMode = 16,

		/// <summary>
		/// Identifies DataMode property.
		/// </summary>
		DataMode = 17,

		/// <summary>
		/// Identifies DisplayMode property.
		/// </summary>
		DisplayMode = 18,

		/// <summary>
		/// Identifies EditAs property.
		/// </summary>
		EditAs = 19,

		/// <summary>
		/// Identifies Padding property.
		/// </summary>
		Padding = 20,

		/// <summary>
		/// Identifies Text property.
		/// </summary>
		Text = 21,

		/// <summary>
		/// Identifies Value property.
		/// </summary>
		Value = 22,

		/// <summary>
		/// Identifies SelectedText property.
		/// </summary>
		SelectedText = 23,

		/// <summary>
		/// Identifies SelectionStart property.
		/// </summary>
		SelectionStart = 24,

		/// <summary>
		/// Identifies SelectionLength property.
		/// </summary>
		SelectionLength = 25,

		/// <summary>
		/// Identifies MaskLiteralsAppearance property.
		/// </summary>
		MaskLiteralsAppearance = 26,

		/// <summary>
		/// Identifies PromptCharacterAppearance property.
		/// </summary>
		PromptCharacterAppearance = 27,

		/// <summary>
		/// Identifies DisplayStyle property.
		/// </summary>
		DisplayStyle = 28

	}

	#endregion // PropertyIds

}
