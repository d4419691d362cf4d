/*
 * A Windows Forms dialog for editing the properties of a WebHtmlEditor. It lays out option panels
 * such as general, format, toolbar, skin, text window, tabstrip, progress, down-level and
 * languages, and each panel has a button, list boxes, combo boxes and up-down controls. The
 * constructor runs InitializeComponent first, then keeps the editor it is given, builds a working
 * editor from its Clone, builds a separate saved editor, and records which panel to open. It also
 * caches the Apply and Undo captions. Dispose releases the designer component container before
 * handing off to the base form.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public partial class PropertyBuilderForm : System.Windows.Forms.Form
	{
		#region Private members

		/// <summary>
		/// Control references for the dialog. The code here never assigns them, so they stay null
		/// until InitializeComponent sets them. Of these, only cmdApply and menuButtonUndo are read
		/// here, in the constructor.
		/// </summary>
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelGeneral;
		private System.Windows.Forms.Panel panelToolbar;
		private System.Windows.Forms.Panel panelSkin;
		/// <summary>
		/// The button text of cmdApply is read once in the constructor and becomes strApply. An
		/// empty caption is replaced there with a fixed fallback.
		/// </summary>
		private System.Windows.Forms.Button cmdApply;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblBar;
		private System.Windows.Forms.Label lblToolbarItem;
		private System.Windows.Forms.Label lblProperties;
		private System.Windows.Forms.Button cmdAddToolbarItem;
		private System.Windows.Forms.Button cmdRemoveToolBarItem;
		private System.Windows.Forms.Button cmdToolbarItemUp;
		private System.Windows.Forms.Button cmdToolbarItemDown;
		/// <summary>
		/// Two image lists are declared, sized by name for 20x20 and 100x22 images. Neither is
		/// filled in the code here.
		/// </summary>
		private System.Windows.Forms.ImageList imageList20x20;
		/// <summary>
		/// A context menu meant to offer toolbar item kinds through the menu items declared below.
		/// Nothing here wires it to cmdAddToolbarItem.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmenuAddToolbarItem;
		private System.Windows.Forms.ListBox lstSkins;
		private System.Windows.Forms.Label lblSelectSkin;
		private System.Windows.Forms.PictureBox picSkins;
		/// <summary>
		/// Container that the designer fills with non-control components such as image lists. It
		/// can stay null when nothing needs it, which is why Dispose checks it before use.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelFormat;
		private System.Windows.Forms.Label lblFormatObjects;
		private System.Windows.Forms.Label lblFormatForecolor;
		private System.Windows.Forms.Label lblFormatBackcolor;
		private System.Windows.Forms.Label lblFormatColor;
		private System.Windows.Forms.TreeView tvwFormatObjects;
		private System.Windows.Forms.Label lblFormatBorderWidth;
		private System.Windows.Forms.Button cmdFormatBorderColor;
		private System.Windows.Forms.ComboBox cboFormatBorderColor;
		private System.Windows.Forms.ComboBox cboFormatBorderStyle;
		private System.Windows.Forms.Label lblFormatBorderColor;
		private System.Windows.Forms.Label lblFormatBorderStyle;
		private System.Windows.Forms.CheckBox chkFormatFontOverline;
		private System.Windows.Forms.CheckBox chkFormatFontStrikeout;
		private System.Windows.Forms.CheckBox chkFormatFontUnderline;
		private System.Windows.Forms.CheckBox chkFormatFontItalic;
		private System.Windows.Forms.CheckBox chkFormatFontBold;
		private System.Windows.Forms.ComboBox cboFormatFontsize;
		private System.Windows.Forms.ComboBox cboFormatFontname;
		private System.Windows.Forms.Label lblFormatFontSize;
		private System.Windows.Forms.Label lblFormatFontname;
		private System.Windows.Forms.Button cmdFormatBackcolor;
		private System.Windows.Forms.Button cmdFormatForecolor;
		private System.Windows.Forms.ComboBox cboFormatBackcolor;
		private System.Windows.Forms.ComboBox cboFormatForecolor;
		private System.Windows.Forms.Label lblFormatColorLine;
		private System.Windows.Forms.Label lblFormatFontLine;
		private System.Windows.Forms.Label lblFormatFont;
		private System.Windows.Forms.Label lblFormatBorderLine;
		private System.Windows.Forms.Label lblFormatBorder;
		private System.Windows.Forms.Label lblFormatSpecialLine;
		private System.Windows.Forms.NumericUpDown updownFormatBorderWidth;
		private System.Windows.Forms.ComboBox cboFormatCursor;
		private System.Windows.Forms.Button cmdFormatSpecialColor2;
		private System.Windows.Forms.Button cmdFormatSpecialColor1;
		private System.Windows.Forms.ComboBox cboFormatSpecialColor2;
		private System.Windows.Forms.ComboBox cboFormatSpecialColor1;
		private System.Windows.Forms.Label lblFormatSpecialColor2;
		private System.Windows.Forms.Label lblFormatSpecialColor1;
		private System.Windows.Forms.Label lblFormatSpecial;
		private System.Windows.Forms.Panel panelTextWindow;
		private System.Windows.Forms.CheckBox chkTWShowWindowBorder;
		private System.Windows.Forms.CheckBox chkTWTransparent;
		private System.Windows.Forms.TextBox txtTWBackgroundImageName;
		private System.Windows.Forms.Label lblTWBackgroundImageName;
		private System.Windows.Forms.Button cmdTWBackgroundImageName;
		private System.Windows.Forms.CheckBox chkTWUseLineBreak;
		private System.Windows.Forms.TextBox txtTWText;
		private System.Windows.Forms.OpenFileDialog openDlg;
		private System.Windows.Forms.Panel panelTabstrip;
		private System.Windows.Forms.Label lblTabMode;
		private System.Windows.Forms.Label lblTabHtmlImage;
		private System.Windows.Forms.TextBox txtTabHtmlImage;
		private System.Windows.Forms.Label lblTabHtmlLine;
		private System.Windows.Forms.Label lblTabHtml;
		private System.Windows.Forms.Button cmdTabHtmlImage;
		private System.Windows.Forms.Label lblTabHtmlText;
		private System.Windows.Forms.TextBox txtTabHtmlText;
		private System.Windows.Forms.Label lblTabDesignImage;
		private System.Windows.Forms.TextBox txtTabDesignImage;
		private System.Windows.Forms.Label lblTabDesignLine;
		private System.Windows.Forms.Label lblTabDesign;
		private System.Windows.Forms.Label lblTabModeLine;
		private System.Windows.Forms.Button cmdTabDesignImage;
		private System.Windows.Forms.Label lblTabDesignText;
		private System.Windows.Forms.TextBox txtTabDesignText;
		private System.Windows.Forms.Panel panelDownLevel;
		private System.Windows.Forms.RadioButton radioDLLabel;
		private System.Windows.Forms.Label lblDLMode;
		private System.Windows.Forms.RadioButton radioDLTextbox;
		private System.Windows.Forms.TextBox txtDLText;
		private System.Windows.Forms.Label lblDLTextLine;
		private System.Windows.Forms.Label lblDLText;
		private System.Windows.Forms.Label lblDLModeLine;
		private System.Windows.Forms.NumericUpDown updownDLRows;
		private System.Windows.Forms.Label lblDLTextArea;
		private System.Windows.Forms.Label lblTextAreaLine;
		private System.Windows.Forms.Label lblDLRows;
		private System.Windows.Forms.Label lblDLColumns;
		private System.Windows.Forms.NumericUpDown updownDLColumns;
		private System.Windows.Forms.Label lblGeneralAppearance;
		private System.Windows.Forms.Label lblFormatpx;
		private System.Windows.Forms.Label lblGeneralBehavior;
		private System.Windows.Forms.Label lblGeneralFontLists;
		private System.Windows.Forms.Label lblGeneralDirectories;
		private System.Windows.Forms.Label lblGeneralButtonMode;
		private System.Windows.Forms.ComboBox cboGeneralButtonMode;
		private System.Windows.Forms.CheckBox chkGeneralFocus;
		private System.Windows.Forms.CheckBox chkGeneralReadOnly;
		private System.Windows.Forms.Label lblGeneralColorPalette;
		private System.Windows.Forms.ComboBox cboGeneralColorPalette;
		private System.Windows.Forms.ComboBox cboGeneralRightClick;
		private System.Windows.Forms.Label lblGeneralRightClick;
		private System.Windows.Forms.Label lblGeneralFileUpload;
		private System.Windows.Forms.Label lblGeneralImages;
		private System.Windows.Forms.Label lblGeneralScriptFile;
		private System.Windows.Forms.TextBox txtGeneralImages;
		private System.Windows.Forms.ListBox lstGeneralListOptions;
		private System.Windows.Forms.ListBox lstGeneralFontLists;
		private System.Windows.Forms.Label lblGeneralAppearanceLine;
		private System.Windows.Forms.Label lblGeneralBehaviorLine;
		private System.Windows.Forms.Label lblGeneralAppearanceFontListsLine;
		private System.Windows.Forms.Label lblGeneralDirectoriesLine;
		private System.Windows.Forms.Button cmdGeneralImages;
		private System.Windows.Forms.Button cmdGeneralEditList;
		private System.Windows.Forms.Panel panelProgress;
		private System.Windows.Forms.Label lblProgText;
		private System.Windows.Forms.Label lblGeneralms;
		private System.Windows.Forms.TextBox txtProgText;
		private System.Windows.Forms.NumericUpDown updownProgTimeout;
		private System.Windows.Forms.Label lblProgTimeout;
		private System.Windows.Forms.CheckBox chkProgEnabled;
		private System.Windows.Forms.TextBox txtGeneralScripts;
		private System.Windows.Forms.TextBox txtGeneralUploads;
		private System.Windows.Forms.Button cmdGeneralUploads;
		private System.Windows.Forms.Button cmdGeneralScripts;
		/// <summary>
		/// Menu items for the add-toolbar-item menu. menuButtonUndo matters to the constructor: its
		/// Text becomes strUndo, with "Undo" used when that text is empty.
		/// </summary>
		private System.Windows.Forms.MenuItem menuButton;
		private System.Windows.Forms.MenuItem menuSeparator;
		private System.Windows.Forms.MenuItem menuRowSeparator;
		private System.Windows.Forms.MenuItem menuButtonBold;
		private System.Windows.Forms.MenuItem menuButtonItalic;
		private System.Windows.Forms.MenuItem menuButtonUnderline;
		private System.Windows.Forms.MenuItem menuButtonStrikethrough;
		private System.Windows.Forms.MenuItem menuButtonSpellCheck;
		private System.Windows.Forms.MenuItem menuButtonJustify;
		private System.Windows.Forms.MenuItem menuButtonCenterJustify;
		private System.Windows.Forms.MenuItem menuButtonLeftJustify;
		private System.Windows.Forms.MenuItem menuButtonRightJustify;
		private System.Windows.Forms.MenuItem menuButtonCopy;
		private System.Windows.Forms.MenuItem menuButtonCut;
		private System.Windows.Forms.MenuItem menuButtonPaste;
		private System.Windows.Forms.MenuItem menuButtonIndent;
		private System.Windows.Forms.MenuItem menuButtonOutdent;
		private System.Windows.Forms.MenuItem menuButtonInsertLink;
		private System.Windows.Forms.MenuItem menuButtonRemoveLink;
		private System.Windows.Forms.MenuItem menuButtonOrderedList;
		private System.Windows.Forms.MenuItem menuButtonUnorderedList;
		private System.Windows.Forms.MenuItem menuButtonPreview;
		private System.Windows.Forms.MenuItem menuButtonPrint;
		private System.Windows.Forms.MenuItem menuButtonRedo;
		private System.Windows.Forms.MenuItem menuButtonUndo;
		private System.Windows.Forms.MenuItem menuButtonSave;
		private System.Windows.Forms.MenuItem menuButtonSubscript;
		private System.Windows.Forms.MenuItem menuButtonSuperscript;
		private System.Windows.Forms.MenuItem menuDropDown;
		private System.Windows.Forms.MenuItem menuCustomItem;
		private System.Windows.Forms.MenuItem menuButtonInsertRule;
		private System.Windows.Forms.MenuItem menuButtonInsertBookmark;
		private System.Windows.Forms.MenuItem menuButtonFindReplace;
		private System.Windows.Forms.MenuItem menuButtonSpecialCharacter;
		private System.Windows.Forms.MenuItem menuButtonFontColor;
		private System.Windows.Forms.MenuItem menuButtonFontHighlight;
		private System.Windows.Forms.MenuItem menuDropDownFontName;
		private System.Windows.Forms.MenuItem menuDropDownFontSize;
		private System.Windows.Forms.MenuItem menuDropDownFontStyle;
		private System.Windows.Forms.MenuItem menuDropDownFontFormatting;
		private System.Windows.Forms.MenuItem menuDropDownInsert;
		private System.Windows.Forms.MenuItem menuCustomText;
		private System.Windows.Forms.MenuItem menuCustomButton;
		private System.Windows.Forms.MenuItem menuCustomDialogButton;
		private System.Windows.Forms.MenuItem menuCustomDropDown;
		private System.Windows.Forms.MenuItem menuCustomImage;
		private System.Windows.Forms.MenuItem menuButtonInsertTable;
		private System.Windows.Forms.MenuItem menuCustomMenuButton;
		private System.Windows.Forms.MenuItem menuButtonInsertImage;
		private System.Windows.Forms.MenuItem menuButtonOpenFile;
		private System.Windows.Forms.MenuItem menuSep1;
		private System.Windows.Forms.MenuItem menuSep2;
		private System.Windows.Forms.MenuItem menuSep3;
		private System.Windows.Forms.MenuItem menuSep4;
		private System.Windows.Forms.MenuItem menuSep6;
		private System.Windows.Forms.MenuItem menuSep7;
		private System.Windows.Forms.MenuItem menuSep5;
		/// <summary>
		/// A PropertyGrid shows and edits the public properties of whatever object is assigned to
		/// its SelectedObject. Nothing here assigns one.
		/// </summary>
		private System.Windows.Forms.PropertyGrid propToolBarItem;
		private System.Windows.Forms.MenuItem menuSeparatorSingle;
		private System.Windows.Forms.MenuItem menuSeparatorDouble;
		private System.Windows.Forms.MenuItem menuSeparatorNoBars;
		private System.Windows.Forms.MenuItem menuButtonToggleBorders;
		private System.Windows.Forms.Button cmdGeneral;
		private System.Windows.Forms.ImageList imageList100x22;
		private System.Windows.Forms.Button cmdFormat;
		private System.Windows.Forms.Button cmdToolbar;
		private System.Windows.Forms.Button cmdTextWindow;
		private System.Windows.Forms.Button cmdTabstrip;
		private System.Windows.Forms.Button cmdProgressBar;
		private System.Windows.Forms.Button cmdSkin;
		private System.Windows.Forms.Button cmdDownLevel;
		private System.Windows.Forms.Button cmdSkinSave;
		private System.Windows.Forms.Button cmdSkinLoad;
		private System.Windows.Forms.Button cmdSkinDirectory;
		private System.Windows.Forms.TextBox txtSkinPreview;
		private System.Windows.Forms.TextBox txtSkinName;
		private System.Windows.Forms.Label lblSkinDirectory;
		private System.Windows.Forms.Label lblSkinPreview;
		private System.Windows.Forms.Label lblSkinName;
		private System.Windows.Forms.Label lblSkinSave;
		private System.Windows.Forms.Label lblSkinLine;
		private System.Windows.Forms.Label lblSkinSaveLine;
		private System.Windows.Forms.TextBox txtSkinDirectory;
		private System.Windows.Forms.RadioButton radioTabHtml;
		private System.Windows.Forms.RadioButton radioTabDesign;
		private System.Windows.Forms.Label lblSkinBottomMargin;
		private System.Windows.Forms.Label lblSkinTopMargin;
		private System.Windows.Forms.Label lblSkinMargins;
		private System.Windows.Forms.NumericUpDown updownSkinTopMargin;
		private System.Windows.Forms.NumericUpDown updownSkinBottomMargin;
		private System.Windows.Forms.Label lblSkinMarginsLine;
		private System.Windows.Forms.Label lblTWWindowText;
		private System.Windows.Forms.Label lblGeneralBackgroundImage;
		private System.Windows.Forms.TextBox txtGeneralBackgroundImage;
		private System.Windows.Forms.NumericUpDown updownFormatWidth;
		private System.Windows.Forms.Label lblFormatWidthpx;
		private System.Windows.Forms.Label lblFormatWidth;
		private System.Windows.Forms.NumericUpDown updownFormatHeight;
		private System.Windows.Forms.Label lblFormatHeightpx;
		private System.Windows.Forms.Label lblFormatHeight;
		private System.Windows.Forms.MenuItem menuRowSeparatorLine;
		private System.Windows.Forms.MenuItem menuRowSeparatorNoLine;
		private System.Windows.Forms.Button cmdSkinRefresh;
		private System.Windows.Forms.MenuItem menuButtonHelp;
		private System.Windows.Forms.NumericUpDown updownFormatImageWidth;
		private System.Windows.Forms.Label lblFormatpx2;
		private System.Windows.Forms.Label lblFormatImageWidth;
		private System.Windows.Forms.NumericUpDown updownFormatImageHeight;
		private System.Windows.Forms.Label lblFormatpx3;
		private System.Windows.Forms.Label lblFormatImageHeight;
		private System.Windows.Forms.Button cmdGeneralBackgroundImage;
		private System.Windows.Forms.MenuItem menuButtonTogglePositioning;
		private System.Windows.Forms.MenuItem menuButtonBringForward;
		private System.Windows.Forms.MenuItem menuButtonSendBackward;
		private System.Windows.Forms.MenuItem menuButtonInsertWindowsMedia;
		private System.Windows.Forms.MenuItem menuButtonPasteHtml;
		private System.Windows.Forms.MenuItem menuButtonCleanWord;
		private System.Windows.Forms.MenuItem menuButtonUploadFile;
		private System.Windows.Forms.MenuItem menuButtonInsertFlash;
		private System.Windows.Forms.MenuItem menuButtonZoom;
		private System.Windows.Forms.MenuItem menuSep8;
		private System.Windows.Forms.Button cmdLanguages;
		/// <summary>
		/// A ListView with a single declared column header. No items are added in the code shown.
		/// </summary>
		private System.Windows.Forms.ListView lvwToolbarItems;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Panel panelLanguagesWarning;
		private System.Windows.Forms.Label lblLanguagesWarning;
		private System.Windows.Forms.PictureBox picWarning;
		private System.Windows.Forms.TextBox txtLanguagesCustom;
		private System.Windows.Forms.Label lblLanguagesCustomFile;
		private System.Windows.Forms.Button cmdLanguagesCustom;
		private System.Windows.Forms.TextBox txtLanguagesGreeting;
		private System.Windows.Forms.Label lblLanguagesLine;
		private System.Windows.Forms.ListBox lstLanguages;
		private System.Windows.Forms.Label lblSelectLanguage;
		private System.Windows.Forms.Panel panelLanguages;
		private System.Windows.Forms.MenuItem menuButtonWordCount;

		/// <summary>
		/// The editor passed to the constructor, kept as given. Its ID builds the window title, and
		/// its Clone result becomes htmlBoxWorking.
		/// </summary>
		private WebHtmlEditor htmlBoxComponent;

		/// <summary>
		/// Caption text for the Apply button. After the constructor it is never empty: it holds
		/// cmdApply.Text or, when that is empty, "Apply".
		/// </summary>
		private string strApply;
		/// <summary>
		/// Caption text for the Undo menu item. After the constructor it holds menuButtonUndo.Text,
		/// or "Undo" when that text is empty.
		/// </summary>
		private string strUndo;

		/// <summary>
		/// A ResourceManager looks up culture-specific strings and objects by name. The constructor
		/// does not assign this field, so it is null until something else sets it.
		/// </summary>
		private System.Resources.ResourceManager resource;

		/// <summary>
		/// The constructor does not create this Hashtable, so it is null until assigned. A
		/// Hashtable allows each key only once, and adding a duplicate key throws.
		/// </summary>
		private System.Collections.Hashtable menuTypes;

		/// <summary>
		/// The panel name passed to the constructor, stored unchanged. Null or any other string is
		/// accepted without a check.
		/// </summary>
		private string startPanel;

		private bool m_doNOTLocalize = false;

		/// <summary>
		/// Holds the object returned by htmlBoxComponent.Clone(). It is set once in the
		/// constructor, right after htmlBoxComponent.
		/// </summary>
		private WebHtmlEditor htmlBoxWorking;
		/// <summary>
		/// A new editor built with the default constructor, so none of its settings come from
		/// htmlBoxComponent.
		/// </summary>
		private WebHtmlEditor htmlBoxSaved;
		/// <summary>
		/// An Image reference that the constructor does not assign. It starts as null.
		/// </summary>
		private System.Drawing.Image noPreviewImage;
		/// <summary>
		/// No initializer, so it starts at the bool default of false.
		/// </summary>
		private bool switchingFormatObjects;
		/// <summary>
		/// Starts false. It is declared next to the skins collection below.
		/// </summary>
		private bool skinsLoaded = false;
		/// <summary>
		/// Created at field initialization, so it is never null when the constructor body runs. A
		/// default NameValueCollection compares keys without regard to case and can hold several
		/// values under one key. Get joins those values with commas, for example "a,b" after adding
		/// "a" and "b" under the same key.
		/// </summary>
		private System.Collections.Specialized.NameValueCollection skins = new System.Collections.Specialized.NameValueCollection();

#endregion

		/// <summary>
		/// Prepares the dialog for one editor. InitializeComponent runs first, because the caption
		/// reads further down use cmdApply and menuButtonUndo, which this constructor never assigns
		/// itself. The component is then stored, cloned and used for the title, and an empty saved
		/// editor is created. Finally the start panel is recorded and both captions get non-empty
		/// values.
		/// </summary>
		public PropertyBuilderForm(WebHtmlEditor component, string startPanel)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			htmlBoxComponent = component;
			// Calls Clone on the component, so a null component throws a NullReferenceException
			// here. That happens before the title or any other state below is set.
			htmlBoxWorking = htmlBoxComponent.Clone();
			// The title is the component's ID plus " Properties". For example, ID "WebHtmlEditor1"
			// gives "WebHtmlEditor1 Properties". A null ID yields just " Properties", because C#
			// string concatenation treats null as empty.
			this.Text = htmlBoxComponent.ID + " Properties";
			htmlBoxSaved = new WebHtmlEditor();
			// The parameter has the same name as the field, so "this." is needed. Without it the
			// line would assign the parameter to itself and leave the field null.
			this.startPanel = startPanel;

			// Caches the Apply caption. The fallback below makes sure strApply is never an empty
			// string when the button has no text.
			strApply = cmdApply.Text;
			if (strApply.Length == 0)
				strApply = "Apply";

			// Same pattern for the Undo caption. If menuButtonUndo.Text is "" the field becomes
			// "Undo", and otherwise the menu item's text is kept as is.
			strUndo = menuButtonUndo.Text;
			if (strUndo.Length == 0)
				strUndo = "Undo";

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when Dispose() is called explicitly and false from the finalizer.
			// Managed objects such as the component container are touched only in the first case.
			if( disposing )
			{
				// components may be null when the designer created no non-control components, so
				// the check avoids a NullReferenceException.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both the disposing and finalizer paths, letting the base Form release the
			// window handle and its child controls.
			base.Dispose( disposing );
		}

	}
}
