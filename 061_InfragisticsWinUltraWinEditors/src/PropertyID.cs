/*
 * Lists editor properties and sub-objects as enum members. None of them sets an explicit value, so
 * each member's number is its position in the list, counting from zero. Adding a member anywhere
 * but the end changes the numbers of all members after it.
 */
using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Identifies a Property or EditorSubOject quickly without using 
	/// actual string names.
	/// </summary>
	public enum PropertyID
	{
		/// <summary>
		/// Button is 0 and Buttons is 1. Each later member is one more than the member before it.
		/// </summary>
		Button,
		Buttons,
		DisplayStyle,
		AcceptsReturn,
		AcceptsTab,
		AutoSize,
		BorderStyle,
		CharacterCasing,
		HideSelection,
		Lines,
		MaxLength,
		Modified,
		Multiline,
		PasswordChar,
		ReadOnly,
		Scrollbars,
		SelectedText,
		SelectionStart,
		SelectionLength,
		Text,
		WordWrap,
		NullText,

		/// <summary>
		/// ContextMenu comes right after NullText, so it is 22. The blank line above does not
		/// change the numbering.
		/// </summary>
		ContextMenu,
		SelectedItem,
		SelectedIndex,
		ButtonAlignment,
		ButtonStyle,
		ButtonWidth,
		DropDownListAlignment,
		DropDownListWidth,
		DropDownStyle,
		HasMRUList,
		MaxDropDownLines,
		MaxDropDownItems,
		MaxMRUItems,
		SortStyle,
		MRUList,
		ShowFontTypeIndicator,
		ShowFontNamesInFont,
		FontSizeInPoints,
		MinDate,
		MaxDate,
		DateTime,
		MaskInput,
		DataMode,
		DisplayMode,
		ClipMode,
		FormatProvider,
		FormatString,
		DropDownCalendarAlignment,
		DropDownButtonAlignment,
		SpinButtonAlignment,
		DropDownButtonDisplayStyle,
		SpinButtonDisplayStyle,
		Value,
		MinValue,
		MaxValue,
		NumericType,
		Appearance,
		ImageList,
		AlwaysInEditMode,
		ImageTransparentColor,
		AutoComplete,
		Nullable,
		PromptChar,
		CalculatorStyle,
		Format,
		ShowMemoryButtons,
		Visible,
		ShowCustomButtons,
		KeyCode,
		KeyCodeAlternate,
		ValueObject,
		UseMnemonics,
		FocusedIndex,
		CheckedValue,
		TabNavigation,
		CheckState,
		Checked,
		CheckAlign,
		CheckStyle,
		HotTrackingAppearance,
		CheckedAppearance,
		DataFilter,
		GlyphStyle,
		GlyphInfo,
		/// <summary>
		/// CalculatorButtonPropChange is the last member, with value 86. C# allows the comma after
		/// it, and the comma adds no member.
		/// </summary>
		CalculatorButtonPropChange,
		
	}
}
