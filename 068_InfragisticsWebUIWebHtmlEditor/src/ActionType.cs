namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// The action of an editor item (button, drop-down, menu item, dialog). The item-type and
	/// button-type enums take their numbers from here, because items store their action and
	/// restore their type by casting (Toolbar.LoadViewState, ToolbarButton.Type ...). Custom
	/// items are 101 and up (HtmlBoxMenu.DialogID).
	/// </summary>
	public enum ActionType
	{
		/// <summary>No action.</summary>
		None = 0,
		/// <summary>Bold</summary>
		Bold = 1,
		/// <summary>BookmarkDialog</summary>
		BookmarkDialog = 2,
		/// <summary>Break</summary>
		Break = 3,
		/// <summary>BringForward</summary>
		BringForward = 4,
		/// <summary>CellProperties</summary>
		CellProperties = 5,
		/// <summary>ChangeView</summary>
		ChangeView = 6,
		/// <summary>CleanWord</summary>
		CleanWord = 7,
		/// <summary>Copy</summary>
		Copy = 8,
		/// <summary>Cut</summary>
		Cut = 9,
		/// <summary>DecreaseColspan</summary>
		DecreaseColspan = 10,
		/// <summary>DecreaseRowspan</summary>
		DecreaseRowspan = 11,
		/// <summary>DeleteColumn</summary>
		DeleteColumn = 12,
		/// <summary>DeleteRow</summary>
		DeleteRow = 13,
		/// <summary>DoubleSeparator</summary>
		DoubleSeparator = 14,
		/// <summary>FindDialog</summary>
		FindDialog = 15,
		/// <summary>FindReplace</summary>
		FindReplace = 16,
		/// <summary>FontColor</summary>
		FontColor = 17,
		/// <summary>FontFormatting</summary>
		FontFormatting = 18,
		/// <summary>FontHighlight</summary>
		FontHighlight = 19,
		/// <summary>FontName</summary>
		FontName = 20,
		/// <summary>FontSize</summary>
		FontSize = 21,
		/// <summary>FontStyle</summary>
		FontStyle = 22,
		/// <summary>Greeting</summary>
		Greeting = 23,
		/// <summary>Help</summary>
		Help = 24,
		/// <summary>IncreaseColspan</summary>
		IncreaseColspan = 25,
		/// <summary>IncreaseRowspan</summary>
		IncreaseRowspan = 26,
		/// <summary>Indent</summary>
		Indent = 27,
		/// <summary>Insert</summary>
		Insert = 28,
		/// <summary>InsertBookmark</summary>
		InsertBookmark = 29,
		/// <summary>InsertColumnLeft</summary>
		InsertColumnLeft = 30,
		/// <summary>InsertColumnRight</summary>
		InsertColumnRight = 31,
		/// <summary>InsertFlash</summary>
		InsertFlash = 32,
		/// <summary>InsertImage</summary>
		InsertImage = 33,
		/// <summary>InsertLink</summary>
		InsertLink = 34,
		/// <summary>InsertRowAbove</summary>
		InsertRowAbove = 35,
		/// <summary>InsertRowBelow</summary>
		InsertRowBelow = 36,
		/// <summary>InsertRule</summary>
		InsertRule = 37,
		/// <summary>InsertTable</summary>
		InsertTable = 38,
		/// <summary>InsertWindowsMedia</summary>
		InsertWindowsMedia = 39,
		/// <summary>Italic</summary>
		Italic = 40,
		/// <summary>JustifyCenter</summary>
		JustifyCenter = 41,
		/// <summary>JustifyFull</summary>
		JustifyFull = 42,
		/// <summary>JustifyLeft</summary>
		JustifyLeft = 43,
		/// <summary>JustifyRight</summary>
		JustifyRight = 44,
		/// <summary>Open</summary>
		Open = 45,
		/// <summary>OrderedList</summary>
		OrderedList = 46,
		/// <summary>Outdent</summary>
		Outdent = 47,
		/// <summary>Paste</summary>
		Paste = 48,
		/// <summary>PasteHtml</summary>
		PasteHtml = 49,
		/// <summary>Preview</summary>
		Preview = 50,
		/// <summary>Print</summary>
		Print = 51,
		/// <summary>Redo</summary>
		Redo = 52,
		/// <summary>RemoveLink</summary>
		RemoveLink = 53,
		/// <summary>ReplaceAllDialog</summary>
		ReplaceAllDialog = 54,
		/// <summary>ReplaceDialog</summary>
		ReplaceDialog = 55,
		/// <summary>RightClick</summary>
		RightClick = 56,
		/// <summary>RowSeparator</summary>
		RowSeparator = 57,
		/// <summary>RuleDialog</summary>
		RuleDialog = 58,
		/// <summary>Save</summary>
		Save = 59,
		/// <summary>SendBackward</summary>
		SendBackward = 60,
		/// <summary>Separator</summary>
		Separator = 61,
		/// <summary>Signature</summary>
		Signature = 62,
		/// <summary>Space</summary>
		Space = 63,
		/// <summary>SpecialCharacter</summary>
		SpecialCharacter = 64,
		/// <summary>SpellCheck</summary>
		SpellCheck = 65,
		/// <summary>Strikethrough</summary>
		Strikethrough = 66,
		/// <summary>Subscript</summary>
		Subscript = 67,
		/// <summary>Superscript</summary>
		Superscript = 68,
		/// <summary>Tab</summary>
		Tab = 69,
		/// <summary>TableProperties</summary>
		TableProperties = 70,
		/// <summary>ToggleBorders</summary>
		ToggleBorders = 71,
		/// <summary>TogglePositioning</summary>
		TogglePositioning = 72,
		/// <summary>Underline</summary>
		Underline = 73,
		/// <summary>Undo</summary>
		Undo = 74,
		/// <summary>UnorderedList</summary>
		UnorderedList = 75,
		/// <summary>Upload</summary>
		Upload = 76,
		/// <summary>WordCount</summary>
		WordCount = 77,
		/// <summary>Zoom</summary>
		Zoom = 78,
		/// <summary>Zoom100</summary>
		Zoom100 = 79,
		/// <summary>Zoom200</summary>
		Zoom200 = 80,
		/// <summary>Zoom25</summary>
		Zoom25 = 81,
		/// <summary>Zoom300</summary>
		Zoom300 = 82,
		/// <summary>Zoom400</summary>
		Zoom400 = 83,
		/// <summary>Zoom50</summary>
		Zoom50 = 84,
		/// <summary>Zoom500</summary>
		Zoom500 = 85,
		/// <summary>Zoom600</summary>
		Zoom600 = 86,
		/// <summary>Zoom75</summary>
		Zoom75 = 87,
		/// <summary>CustomButton</summary>
		CustomButton = 101,
		/// <summary>CustomDialogButton</summary>
		CustomDialogButton = 102,
		/// <summary>CustomDropDown</summary>
		CustomDropDown = 103,
		/// <summary>CustomImage</summary>
		CustomImage = 104,
		/// <summary>CustomMenuButton</summary>
		CustomMenuButton = 105,
		/// <summary>CustomText</summary>
		CustomText = 106,
	}

	/// <summary>The kinds of items a Toolbar creates (Toolbar.CreateItem, Toolbar.Layout).</summary>
	public enum ToolbarItemType
	{
		/// <summary>Bold</summary>
		Bold = (int)ActionType.Bold,
		/// <summary>Break</summary>
		Break = (int)ActionType.Break,
		/// <summary>BringForward</summary>
		BringForward = (int)ActionType.BringForward,
		/// <summary>CleanWord</summary>
		CleanWord = (int)ActionType.CleanWord,
		/// <summary>Copy</summary>
		Copy = (int)ActionType.Copy,
		/// <summary>CustomButton</summary>
		CustomButton = (int)ActionType.CustomButton,
		/// <summary>CustomDialogButton</summary>
		CustomDialogButton = (int)ActionType.CustomDialogButton,
		/// <summary>CustomDropDown</summary>
		CustomDropDown = (int)ActionType.CustomDropDown,
		/// <summary>CustomImage</summary>
		CustomImage = (int)ActionType.CustomImage,
		/// <summary>CustomMenuButton</summary>
		CustomMenuButton = (int)ActionType.CustomMenuButton,
		/// <summary>CustomText</summary>
		CustomText = (int)ActionType.CustomText,
		/// <summary>Cut</summary>
		Cut = (int)ActionType.Cut,
		/// <summary>DoubleSeparator</summary>
		DoubleSeparator = (int)ActionType.DoubleSeparator,
		/// <summary>FindReplace</summary>
		FindReplace = (int)ActionType.FindReplace,
		/// <summary>FontColor</summary>
		FontColor = (int)ActionType.FontColor,
		/// <summary>FontFormatting</summary>
		FontFormatting = (int)ActionType.FontFormatting,
		/// <summary>FontHighlight</summary>
		FontHighlight = (int)ActionType.FontHighlight,
		/// <summary>FontName</summary>
		FontName = (int)ActionType.FontName,
		/// <summary>FontSize</summary>
		FontSize = (int)ActionType.FontSize,
		/// <summary>FontStyle</summary>
		FontStyle = (int)ActionType.FontStyle,
		/// <summary>Help</summary>
		Help = (int)ActionType.Help,
		/// <summary>Indent</summary>
		Indent = (int)ActionType.Indent,
		/// <summary>Insert</summary>
		Insert = (int)ActionType.Insert,
		/// <summary>InsertBookmark</summary>
		InsertBookmark = (int)ActionType.InsertBookmark,
		/// <summary>InsertFlash</summary>
		InsertFlash = (int)ActionType.InsertFlash,
		/// <summary>InsertImage</summary>
		InsertImage = (int)ActionType.InsertImage,
		/// <summary>InsertLink</summary>
		InsertLink = (int)ActionType.InsertLink,
		/// <summary>InsertRule</summary>
		InsertRule = (int)ActionType.InsertRule,
		/// <summary>InsertTable</summary>
		InsertTable = (int)ActionType.InsertTable,
		/// <summary>InsertWindowsMedia</summary>
		InsertWindowsMedia = (int)ActionType.InsertWindowsMedia,
		/// <summary>Italic</summary>
		Italic = (int)ActionType.Italic,
		/// <summary>JustifyCenter</summary>
		JustifyCenter = (int)ActionType.JustifyCenter,
		/// <summary>JustifyFull</summary>
		JustifyFull = (int)ActionType.JustifyFull,
		/// <summary>JustifyLeft</summary>
		JustifyLeft = (int)ActionType.JustifyLeft,
		/// <summary>JustifyRight</summary>
		JustifyRight = (int)ActionType.JustifyRight,
		/// <summary>Open</summary>
		Open = (int)ActionType.Open,
		/// <summary>OrderedList</summary>
		OrderedList = (int)ActionType.OrderedList,
		/// <summary>Outdent</summary>
		Outdent = (int)ActionType.Outdent,
		/// <summary>Paste</summary>
		Paste = (int)ActionType.Paste,
		/// <summary>PasteHtml</summary>
		PasteHtml = (int)ActionType.PasteHtml,
		/// <summary>Preview</summary>
		Preview = (int)ActionType.Preview,
		/// <summary>Print</summary>
		Print = (int)ActionType.Print,
		/// <summary>Redo</summary>
		Redo = (int)ActionType.Redo,
		/// <summary>RemoveLink</summary>
		RemoveLink = (int)ActionType.RemoveLink,
		/// <summary>RowSeparator</summary>
		RowSeparator = (int)ActionType.RowSeparator,
		/// <summary>Save</summary>
		Save = (int)ActionType.Save,
		/// <summary>SendBackward</summary>
		SendBackward = (int)ActionType.SendBackward,
		/// <summary>Separator</summary>
		Separator = (int)ActionType.Separator,
		/// <summary>Space</summary>
		Space = (int)ActionType.Space,
		/// <summary>SpecialCharacter</summary>
		SpecialCharacter = (int)ActionType.SpecialCharacter,
		/// <summary>SpellCheck</summary>
		SpellCheck = (int)ActionType.SpellCheck,
		/// <summary>Strikethrough</summary>
		Strikethrough = (int)ActionType.Strikethrough,
		/// <summary>Subscript</summary>
		Subscript = (int)ActionType.Subscript,
		/// <summary>Superscript</summary>
		Superscript = (int)ActionType.Superscript,
		/// <summary>Tab</summary>
		Tab = (int)ActionType.Tab,
		/// <summary>ToggleBorders</summary>
		ToggleBorders = (int)ActionType.ToggleBorders,
		/// <summary>TogglePositioning</summary>
		TogglePositioning = (int)ActionType.TogglePositioning,
		/// <summary>Underline</summary>
		Underline = (int)ActionType.Underline,
		/// <summary>Undo</summary>
		Undo = (int)ActionType.Undo,
		/// <summary>UnorderedList</summary>
		UnorderedList = (int)ActionType.UnorderedList,
		/// <summary>Upload</summary>
		Upload = (int)ActionType.Upload,
		/// <summary>WordCount</summary>
		WordCount = (int)ActionType.WordCount,
		/// <summary>Zoom</summary>
		Zoom = (int)ActionType.Zoom,
	}

	/// <summary>The kinds of ToolbarButton.</summary>
	public enum ToolbarButtonType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>Bold</summary>
		Bold = (int)ActionType.Bold,
		/// <summary>BringForward</summary>
		BringForward = (int)ActionType.BringForward,
		/// <summary>CleanWord</summary>
		CleanWord = (int)ActionType.CleanWord,
		/// <summary>Copy</summary>
		Copy = (int)ActionType.Copy,
		/// <summary>Cut</summary>
		Cut = (int)ActionType.Cut,
		/// <summary>Indent</summary>
		Indent = (int)ActionType.Indent,
		/// <summary>InsertLink</summary>
		InsertLink = (int)ActionType.InsertLink,
		/// <summary>Italic</summary>
		Italic = (int)ActionType.Italic,
		/// <summary>JustifyCenter</summary>
		JustifyCenter = (int)ActionType.JustifyCenter,
		/// <summary>JustifyFull</summary>
		JustifyFull = (int)ActionType.JustifyFull,
		/// <summary>JustifyLeft</summary>
		JustifyLeft = (int)ActionType.JustifyLeft,
		/// <summary>JustifyRight</summary>
		JustifyRight = (int)ActionType.JustifyRight,
		/// <summary>OrderedList</summary>
		OrderedList = (int)ActionType.OrderedList,
		/// <summary>Outdent</summary>
		Outdent = (int)ActionType.Outdent,
		/// <summary>Paste</summary>
		Paste = (int)ActionType.Paste,
		/// <summary>PasteHtml</summary>
		PasteHtml = (int)ActionType.PasteHtml,
		/// <summary>Preview</summary>
		Preview = (int)ActionType.Preview,
		/// <summary>Print</summary>
		Print = (int)ActionType.Print,
		/// <summary>Redo</summary>
		Redo = (int)ActionType.Redo,
		/// <summary>RemoveLink</summary>
		RemoveLink = (int)ActionType.RemoveLink,
		/// <summary>Save</summary>
		Save = (int)ActionType.Save,
		/// <summary>SendBackward</summary>
		SendBackward = (int)ActionType.SendBackward,
		/// <summary>SpellCheck</summary>
		SpellCheck = (int)ActionType.SpellCheck,
		/// <summary>Strikethrough</summary>
		Strikethrough = (int)ActionType.Strikethrough,
		/// <summary>Subscript</summary>
		Subscript = (int)ActionType.Subscript,
		/// <summary>Superscript</summary>
		Superscript = (int)ActionType.Superscript,
		/// <summary>ToggleBorders</summary>
		ToggleBorders = (int)ActionType.ToggleBorders,
		/// <summary>TogglePositioning</summary>
		TogglePositioning = (int)ActionType.TogglePositioning,
		/// <summary>Underline</summary>
		Underline = (int)ActionType.Underline,
		/// <summary>Undo</summary>
		Undo = (int)ActionType.Undo,
		/// <summary>UnorderedList</summary>
		UnorderedList = (int)ActionType.UnorderedList,
		/// <summary>WordCount</summary>
		WordCount = (int)ActionType.WordCount,
		/// <summary>Custom</summary>
		Custom = (int)ActionType.CustomButton,
	}

	/// <summary>The kinds of ToolbarDialogButton.</summary>
	public enum ToolbarDialogButtonType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>FindReplace</summary>
		FindReplace = (int)ActionType.FindReplace,
		/// <summary>FontColor</summary>
		FontColor = (int)ActionType.FontColor,
		/// <summary>FontHighlight</summary>
		FontHighlight = (int)ActionType.FontHighlight,
		/// <summary>Help</summary>
		Help = (int)ActionType.Help,
		/// <summary>InsertBookmark</summary>
		InsertBookmark = (int)ActionType.InsertBookmark,
		/// <summary>InsertRule</summary>
		InsertRule = (int)ActionType.InsertRule,
		/// <summary>SpecialCharacter</summary>
		SpecialCharacter = (int)ActionType.SpecialCharacter,
		/// <summary>Custom</summary>
		Custom = (int)ActionType.CustomDialogButton,
	}

	/// <summary>The kinds of ToolbarDropDown.</summary>
	public enum ToolbarDropDownType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>FontFormatting</summary>
		FontFormatting = (int)ActionType.FontFormatting,
		/// <summary>FontName</summary>
		FontName = (int)ActionType.FontName,
		/// <summary>FontSize</summary>
		FontSize = (int)ActionType.FontSize,
		/// <summary>FontStyle</summary>
		FontStyle = (int)ActionType.FontStyle,
		/// <summary>Insert</summary>
		Insert = (int)ActionType.Insert,
		/// <summary>Custom</summary>
		Custom = (int)ActionType.CustomDropDown,
	}

	/// <summary>The kinds of ToolbarMenuButton.</summary>
	public enum ToolbarMenuButtonType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>InsertTable</summary>
		InsertTable = (int)ActionType.InsertTable,
		/// <summary>Zoom</summary>
		Zoom = (int)ActionType.Zoom,
		/// <summary>Custom</summary>
		Custom = (int)ActionType.CustomMenuButton,
	}

	/// <summary>The kinds of ToolbarUploadButton.</summary>
	public enum ToolbarUploadButtonType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>InsertFlash</summary>
		InsertFlash = (int)ActionType.InsertFlash,
		/// <summary>InsertImage</summary>
		InsertImage = (int)ActionType.InsertImage,
		/// <summary>InsertWindowsMedia</summary>
		InsertWindowsMedia = (int)ActionType.InsertWindowsMedia,
		/// <summary>Open</summary>
		Open = (int)ActionType.Open,
		/// <summary>Upload</summary>
		Upload = (int)ActionType.Upload,
	}

	/// <summary>The kinds of ToolbarImage.</summary>
	public enum ToolbarImageType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>DoubleSeparator</summary>
		DoubleSeparator = (int)ActionType.DoubleSeparator,
		/// <summary>RowSeparator</summary>
		RowSeparator = (int)ActionType.RowSeparator,
		/// <summary>Separator</summary>
		Separator = (int)ActionType.Separator,
		/// <summary>Custom</summary>
		Custom = (int)ActionType.CustomImage,
	}

	/// <summary>The kinds of ToolbarText.</summary>
	public enum ToolbarTextType
	{
		/// <summary>Not set.</summary>
		NotSet = (int)ActionType.None,
		/// <summary>Break</summary>
		Break = (int)ActionType.Break,
		/// <summary>Space</summary>
		Space = (int)ActionType.Space,
		/// <summary>Tab</summary>
		Tab = (int)ActionType.Tab,
		/// <summary>Custom</summary>
		Custom = (int)ActionType.CustomText,
	}

}
