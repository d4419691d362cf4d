namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>The kind of file an HtmlBoxUpload dialog works with; stored in state by its number.</summary>
	public enum UploadMode
	{
		/// <summary>Not set (the Mode getter reports Image for it).</summary>
		NotSet = 0,
		/// <summary>Upload only, no file browser.</summary>
		None = 1,
		/// <summary>Images.</summary>
		Image = 2,
		/// <summary>Html files to open.</summary>
		File = 3,
		/// <summary>Flash movies.</summary>
		Flash = 4,
		/// <summary>Windows Media files.</summary>
		WindowsMedia = 5,
		/// <summary>Any file, upload only.</summary>
		Upload = 6,
	}

	/// <summary>The built-in content of an HtmlBoxDialog.</summary>
	public enum InternalDialogType
	{
		/// <summary>No built-in content.</summary>
		NotSet = 0,
		/// <summary>Plain text (help, custom dialogs).</summary>
		Text,
		/// <summary>Find and replace.</summary>
		FindReplace,
		/// <summary>Insert a horizontal rule.</summary>
		InsertRule,
		/// <summary>Insert a bookmark.</summary>
		InsertBookmark,
		/// <summary>The special character picker.</summary>
		SpecialCharacterPicker,
		/// <summary>Insert a table.</summary>
		InsertTable,
		/// <summary>Table properties.</summary>
		ModifyTable,
		/// <summary>Cell properties.</summary>
		CellProperties,
	}

	/// <summary>How an HtmlBoxDialog is shown.</summary>
	public enum DialogType
	{
		/// <summary>A layer inside the page.</summary>
		InternalWindow = 0,
		/// <summary>A layer inside the page, with a title bar.</summary>
		InternalWindowWithTitlebar,
		/// <summary>A pop-up window.</summary>
		PopupWindow,
	}

	/// <summary>The table actions that are named apart from ActionType.</summary>
	public enum TableActionType
	{
		/// <summary>Change the properties of a table.</summary>
		ModifyTable = 0,
	}

	/// <summary>Which state of a button an image url is made for.</summary>
	internal enum ImgState
	{
		normal,
		normalJS,
		over,
		down,
		_over,
		_down,
	}

	/// <summary>The Section 508 tooltip kinds; the values index Shared's tooltip formats.</summary>
	internal class TooltipSuffixes
	{
		internal const int Textbox = Shared.ForInput;
		internal const int Button = Shared.ForButton;
		internal const int Checkbox = Shared.ForCheckBox;
		internal const int Combobox = Shared.ForDropDown;
		internal const int RadioGroup = Shared.ForRadio;
	}

	/// <summary>Which built-in styles the editor applies where none are set.</summary>
	public enum UseDefaultStyles
	{
		/// <summary>No default styles.</summary>
		None = 0,
		/// <summary>Default borders and colors.</summary>
		Borders = 1,
		/// <summary>Default borders, colors and background images.</summary>
		BackgroundImages = 3,
	}

	/// <summary>How toolbar buttons are drawn.</summary>
	public enum ButtonMode
	{
		/// <summary>One image.</summary>
		Image = 0,
		/// <summary>A normal and a pressed image.</summary>
		TwoStateImage,
		/// <summary>Normal, pressed and hover images.</summary>
		ThreeStateImage,
		/// <summary>Html input buttons.</summary>
		HTML,
	}

	/// <summary>The view the editor starts in.</summary>
	public enum StartupMode
	{
		/// <summary>The design view.</summary>
		DesignView = 0,
		/// <summary>The design view (another name of DesignView).</summary>
		Design = DesignView,
		/// <summary>The html source view.</summary>
		HTML = 1,
	}

	/// <summary>What a browser without the editor's script is given.</summary>
	public enum DownlevelMode
	{
		/// <summary>A text area to edit the html in.</summary>
		TextArea = 0,
		/// <summary>A read-only label with the html.</summary>
		Label,
	}

	/// <summary>What a right click in the text window shows.</summary>
	public enum RightClickBehavior
	{
		/// <summary>The editor's own menu.</summary>
		HtmlBoxMenu = 0,
		/// <summary>The browser's menu.</summary>
		WindowsMenu,
		/// <summary>No menu.</summary>
		Nothing,
	}

	/// <summary>The size of the color palette of the font color and highlight buttons.</summary>
	public enum ColorPaletteSize
	{
		/// <summary>Small.</summary>
		Small = 0,
		/// <summary>Average.</summary>
		Average,
		/// <summary>Large.</summary>
		Large,
		/// <summary>Very large.</summary>
		VeryLarge,
		/// <summary>Extended.</summary>
		Extended,
	}

	/// <summary>The built-in languages of the editor's strings (Localization/NAME.xml).</summary>
	public enum LocalizationType
	{
		/// <summary>English.</summary>
		English = 0,
	}

	/// <summary>The kind of browser the request came from.</summary>
	public enum BrowserType
	{
		/// <summary>A browser the editor's script does not run in.</summary>
		Downlevel = 0,
		/// <summary>Internet Explorer.</summary>
		InternetExplorer = 1,
		/// <summary>Internet Explorer (short name).</summary>
		IE = InternetExplorer,
		/// <summary>A Mozilla-compatible browser.</summary>
		CompatibleMozilla = 2,
	}
}
