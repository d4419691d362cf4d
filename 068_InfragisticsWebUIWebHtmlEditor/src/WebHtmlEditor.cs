using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// The web html editor: a toolbar (buttons, drop-downs, dialog, menu and upload buttons), the
	/// text window, the Design/HTML tab strip and the progress bar, with its dialogs, its
	/// right-click menu and, for browsers its script does not run in, a text area or label. The
	/// text goes to the browser in a hidden field that the client script edits and posts back;
	/// a changed text raises <see cref="TextChanged"/>. A request for an upload dialog
	/// (query "iged_upload" = the upload button's name) is answered with that dialog's page.
	/// </summary>
	[ToolboxData("<{0}:WebHtmlEditor runat=server></{0}:WebHtmlEditor>")]
	[ParseChildren(true)]
	[PersistChildren(false)]
	[DefaultProperty("Text")]
	[LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[Infragistics.WebUI.Shared.UltraLicense("WebHtmlEditor")]
	public partial class WebHtmlEditor : WebControl, INamingContainer, IPostBackDataHandler, IPostBackEventHandler
	{
		#region Fields

		/// <summary>The query key of a request for an upload dialog; its value names the button.</summary>
		internal const string UploadQueryKey = "iged_upload";

		private UltraLicense _license;

		private Toolbar _Toolbar;
		private HtmlBoxTextWindow _TextWindow;
		private HtmlBoxTabStrip _TabStrip;
		private HtmlBoxProgressBar _ProgressBar;
		private DownlevelTextArea _DownlevelTextArea;
		private DownlevelLabel _DownlevelLabel;
		private HtmlBoxMenu _RightClickMenu;

		private ButtonStyle _ButtonStyle;
		private DialogStyle _DialogStyle;
		private MenuStyle _MenuStyle;
		private BaseStyle _DropDownStyle;
		private ClientSideEvents _ClientSideEvents;

		private ArrayList _FontNameList;
		private ArrayList _FontSizeList;
		private StringValueCollection _FontFormattingList;
		private StringValueCollection _FontStyleList;
		private ArrayList _SpecialCharacterList;

		private ArrayList _dialogs = new ArrayList();
		private string _oldText;
		private LocalizationResolver _resolver;
		private string _resolverSource;

		/// <summary>True from OnInit on; the child collections fill their default items only then.</summary>
		internal bool isInit = false;
		/// <summary>The body markup the Mozilla text window hands to the client script.</summary>
		internal string clientText = string.Empty;
		/// <summary>The border colour of buttons when default styles apply.</summary>
		internal Color defButtonBoderColor = Color.FromArgb(0x31, 0x6A, 0xC5);

		private static readonly object EventTextChanged = new object();
		private static readonly object EventToolbarClick = new object();
		private static readonly Dictionary<string, XmlDocument> languages = new Dictionary<string, XmlDocument>();

		#endregion Fields

		#region Constructor

		public WebHtmlEditor()
		{
			try
			{
				// A FileNotFoundException (no licence key saved at run time) is ignored, which
				// leaves the licence null; any other licensing exception propagates.
				this._license = LicenseManager.Validate(typeof(WebHtmlEditor), this) as UltraLicense;
			}
			catch (FileNotFoundException)
			{
			}

			this._Toolbar = new Toolbar(this);
			this._TextWindow = new HtmlBoxTextWindow();
			this._TabStrip = new HtmlBoxTabStrip();
			this._ProgressBar = new HtmlBoxProgressBar("Loading...");
			this._DownlevelTextArea = new DownlevelTextArea();
			// The fixed ID gives the text area a stable UniqueID, which LoadPostData reads when
			// the hidden field is missing.
			this._DownlevelTextArea.ID = "dta";
			this._DownlevelLabel = new DownlevelLabel(string.Empty);
			this._RightClickMenu = new HtmlBoxMenu();
			this._RightClickMenu.ID = "rcm";
			this._RightClickMenu.OwnerObject = this;
			this._RightClickMenu.Act = ActionType.RightClick;

			this._FontNameList = new ArrayList(new string[] { "Arial", "Comic Sans MS", "Courier New", "Georgia", "Tahoma", "Times New Roman", "Verdana" });
			this._FontSizeList = new ArrayList(new string[] { "1", "2", "3", "4", "5", "6", "7" });
			// Items are separated by "&" and written as text=value: "Normal=<p>" is the text
			// Normal with the value <p>.
			this._FontFormattingList = new StringValueCollection("Normal=<p>&Heading 1=<h1>&Heading 2=<h2>&Heading 3=<h3>&Heading 4=<h4>&Heading 5=<h5>&Heading 6=<h6>&Formatted=<pre>&Address=<address>");
			this._FontStyleList = new StringValueCollection("Blue Underline=color:blue;text-decoration:underline&Bold Red=color:red;font-weight:bold&Highlight=background-color:yellow");
			this._SpecialCharacterList = new ArrayList(new string[] {
				"&#169;", "&#174;", "&#8482;", "&#167;", "&#182;", "&#8224;", "&#8225;", "&#8226;", "&#8230;",
				"&#8364;", "&#163;", "&#165;", "&#162;", "&#176;", "&#177;", "&#215;", "&#247;", "&#188;",
				"&#189;", "&#190;", "&#8240;", "&#8734;", "&#8800;", "&#8804;", "&#8805;", "&#8592;",
				"&#8594;", "&#8593;", "&#8595;", "&#171;", "&#187;", "&#191;", "&#161;", "&#946;", "&#181;", "&#960;" });
		}

		#endregion Constructor

		#region Child controls

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public Toolbar Toolbar
		{
			get { return this._Toolbar; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public HtmlBoxTextWindow TextWindow
		{
			get { return this._TextWindow; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public HtmlBoxTabStrip TabStrip
		{
			get { return this._TabStrip; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public HtmlBoxProgressBar ProgressBar
		{
			get { return this._ProgressBar; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public DownlevelTextArea DownlevelTextArea
		{
			get { return this._DownlevelTextArea; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public DownlevelLabel DownlevelLabel
		{
			get { return this._DownlevelLabel; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public HtmlBoxMenu RightClickMenu
		{
			get { return this._RightClickMenu; }
		}

		public override ControlCollection Controls
		{
			get
			{
				this.EnsureChildControls();
				return base.Controls;
			}
		}

		protected override void CreateChildControls()
		{
			// base.Controls skips the override, which would call EnsureChildControls again;
			// clearing first keeps a second run from adding the children twice.
			base.Controls.Clear();
			base.Controls.Add(this._Toolbar);
			base.Controls.Add(this._TextWindow);
			base.Controls.Add(this._TabStrip);
			base.Controls.Add(this._ProgressBar);
			base.Controls.Add(this._DownlevelTextArea);
			base.Controls.Add(this._DownlevelLabel);
			base.Controls.Add(this._RightClickMenu);
		}

		#endregion Child controls

		#region Styles

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public ButtonStyle ButtonStyle
		{
			get
			{
				// A style is made only on first use and tracks view state if the editor already
				// does; SaveViewState skips styles never made.
				if (this._ButtonStyle == null)
					this._ButtonStyle = new ButtonStyle(this.IsTrackingViewState);
				return this._ButtonStyle;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public DialogStyle DialogStyle
		{
			get
			{
				if (this._DialogStyle == null)
					this._DialogStyle = new DialogStyle(this.IsTrackingViewState);
				return this._DialogStyle;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public MenuStyle MenuStyle
		{
			get
			{
				if (this._MenuStyle == null)
					this._MenuStyle = new MenuStyle(this.IsTrackingViewState);
				return this._MenuStyle;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public BaseStyle DropDownStyle
		{
			get
			{
				if (this._DropDownStyle == null)
					this._DropDownStyle = new BaseStyle(this.IsTrackingViewState);
				return this._DropDownStyle;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				// These events live in the editor's own ViewState, so they are not part of the
				// state array in SaveViewState.
				if (this._ClientSideEvents == null)
					this._ClientSideEvents = new ClientSideEvents(this.ViewState);
				return this._ClientSideEvents;
			}
		}

		#endregion Styles

		#region Properties

		/// <summary>The html being edited.</summary>
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public string Text
		{
			get { return this.GetString("Text", string.Empty); }
			set { this.ViewState["Text"] = value; }
		}

		[DefaultValue(ButtonMode.Image)]
		public ButtonMode ButtonMode
		{
			get { return (ButtonMode)this.GetValue("ButtonMode", ButtonMode.Image); }
			set { this.ViewState["ButtonMode"] = value; }
		}

		[DefaultValue(UseDefaultStyles.BackgroundImages)]
		public UseDefaultStyles UseDefaultStyles
		{
			get { return (UseDefaultStyles)this.GetValue("UseDefaultStyles", UseDefaultStyles.BackgroundImages); }
			set { this.ViewState["UseDefaultStyles"] = value; }
		}

		[DefaultValue(StartupMode.DesignView)]
		public StartupMode StartupMode
		{
			get { return (StartupMode)this.GetValue("StartupMode", StartupMode.DesignView); }
			set { this.ViewState["StartupMode"] = value; }
		}

		[DefaultValue(DownlevelMode.TextArea)]
		public DownlevelMode DownlevelMode
		{
			get { return (DownlevelMode)this.GetValue("DownlevelMode", DownlevelMode.TextArea); }
			set { this.ViewState["DownlevelMode"] = value; }
		}

		[DefaultValue(RightClickBehavior.HtmlBoxMenu)]
		public RightClickBehavior RightClickBehavior
		{
			get { return (RightClickBehavior)this.GetValue("RightClickBehavior", RightClickBehavior.HtmlBoxMenu); }
			set { this.ViewState["RightClickBehavior"] = value; }
		}

		[DefaultValue(ColorPaletteSize.Average)]
		public ColorPaletteSize ColorPaletteSize
		{
			get { return (ColorPaletteSize)this.GetValue("ColorPaletteSize", ColorPaletteSize.Average); }
			set { this.ViewState["ColorPaletteSize"] = value; }
		}

		/// <summary>The built-in language of the editor's strings (ignored while <see cref="LocalizationFile"/> is set).</summary>
		[DefaultValue(LocalizationType.English)]
		public LocalizationType LocalizationType
		{
			get { return (LocalizationType)this.GetValue("LocalizationType", LocalizationType.English); }
			set { this.ViewState["LocalizationType"] = value; }
		}

		/// <summary>An XML file of the editor's strings (&lt;root&gt;&lt;data name="KEY"&gt;text&lt;/data&gt;...).</summary>
		[DefaultValue("")]
		public string LocalizationFile
		{
			get { return this.GetString("LocalizationFile", string.Empty); }
			set { this.ViewState["LocalizationFile"] = value; }
		}

		[DefaultValue("~/ig_common/images/htmleditor/")]
		public string ImageDirectory
		{
			get { return this.GetString("ImageDirectory", "~/ig_common/images/htmleditor/"); }
			set { this.ViewState["ImageDirectory"] = value; }
		}

		[DefaultValue("~/ig_common/scripts/")]
		public string JavaScriptDirectory
		{
			get { return this.GetString("JavaScriptDirectory", "~/ig_common/scripts/"); }
			set { this.ViewState["JavaScriptDirectory"] = value; }
		}

		/// <summary>The directory (virtual or physical) the upload dialogs save to and browse.</summary>
		[DefaultValue("")]
		public string UploadedFilesDirectory
		{
			get { return this.GetString("UploadedFilesDirectory", string.Empty); }
			set { this.ViewState["UploadedFilesDirectory"] = value; }
		}

		[DefaultValue("")]
		public string BackgroundImageName
		{
			get { return this.GetString("BackgroundImageName", string.Empty); }
			set { this.ViewState["BackgroundImageName"] = value; }
		}

		[DefaultValue(true)]
		public bool TabStripDisplay
		{
			get { return (bool)this.GetValue("TabStripDisplay", true); }
			set { this.ViewState["TabStripDisplay"] = value; }
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return (bool)this.GetValue("ReadOnly", false); }
			set { this.ViewState["ReadOnly"] = value; }
		}

		/// <summary>Whether Enter writes a &lt;br&gt; instead of a new paragraph.</summary>
		[DefaultValue(false)]
		public bool UseLineBreak
		{
			get { return (bool)this.GetValue("UseLineBreak", false); }
			set { this.ViewState["UseLineBreak"] = value; }
		}

		/// <summary>Whether the text window takes the focus when the page loads.</summary>
		[DefaultValue(false)]
		public new bool Focus
		{
			get { return (bool)this.GetValue("Focus", false); }
			set { this.ViewState["Focus"] = value; }
		}

		[DefaultValue(false)]
		public bool Section508Compliant
		{
			get { return (bool)this.GetValue("Section508Compliant", false); }
			set { this.ViewState["Section508Compliant"] = value; }
		}

		[DefaultValue(0)]
		public int TopMargin
		{
			get { return (int)this.GetValue("TopMargin", 0); }
			set { this.ViewState["TopMargin"] = value; }
		}

		[DefaultValue(0)]
		public int BottomMargin
		{
			get { return (int)this.GetValue("BottomMargin", 0); }
			set { this.ViewState["BottomMargin"] = value; }
		}

		/// <summary>The font names of the FontName drop-down.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ArrayList FontNameList
		{
			get { return this._FontNameList; }
		}

		/// <summary>The sizes of the FontSize drop-down.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ArrayList FontSizeList
		{
			get { return this._FontSizeList; }
		}

		/// <summary>The formats (text=opening tag) of the FontFormatting drop-down.</summary>
		[TypeConverter(typeof(StringValueCollectionConverter))]
		public StringValueCollection FontFormattingList
		{
			get { return this._FontFormattingList; }
		}

		/// <summary>The styles (text=css) of the FontStyle drop-down.</summary>
		[TypeConverter(typeof(StringValueCollectionConverter))]
		public StringValueCollection FontStyleList
		{
			get { return this._FontStyleList; }
		}

		/// <summary>The characters of the special character picker.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ArrayList SpecialCharacterList
		{
			get { return this._SpecialCharacterList; }
		}

		#endregion Properties

		#region Internal state

		/// <summary>True in a designer.</summary>
		internal bool IsDesignMode
		{
			get { return this.DesignMode || (this.Site != null && this.Site.DesignMode); }
		}

		/// <summary>Whether the editor itself is enabled (the tab strip's tabs react to clicks only then).</summary>
		internal bool Enabled0
		{
			get { return base.Enabled; }
		}

		internal bool IsTrackViewStateInternal()
		{
			return this.IsTrackingViewState;
		}

		private HttpRequest Request
		{
			get
			{
				HttpContext context = this.Context;
				if (context == null)
					context = HttpContext.Current;
				if (context == null)
					return null;
				// Reading Request outside a request throws HttpException; null stands for "no
				// request" here.
				try
				{
					return context.Request;
				}
				catch (HttpException)
				{
					return null;
				}
			}
		}

		/// <summary>The browser of the request, told by its user agent.</summary>
		internal BrowserType DetectedBrowserType
		{
			get
			{
				HttpRequest request = this.Request;
				string agent = request == null ? null : request.UserAgent;
				// No request or no user agent counts as Internet Explorer, so the script is still
				// written.
				if (agent == null || agent.Length == 0)
					return BrowserType.InternetExplorer;
				// The IE test comes before the Gecko one because newer IE agents contain both
				// "Trident/" and "like Gecko". The ordinal test is case-sensitive: "msie" does not
				// match.
				if (agent.IndexOf("MSIE", StringComparison.Ordinal) >= 0 || agent.IndexOf("Trident/", StringComparison.Ordinal) >= 0)
					return BrowserType.InternetExplorer;
				if (agent.IndexOf("Gecko", StringComparison.Ordinal) >= 0)
					return BrowserType.CompatibleMozilla;
				return BrowserType.Downlevel;
			}
		}

		/// <summary>Whether the editor's script runs in the browser (always in a designer).</summary>
		internal bool EnabledJS
		{
			get { return this.IsDesignMode || this.DetectedBrowserType != BrowserType.Downlevel; }
		}

		internal bool IsSecureConnection
		{
			get
			{
				HttpRequest request = this.Request;
				return request != null && request.IsSecureConnection;
			}
		}

		/// <summary>The blank page frames start on over https, so the browser raises no mixed-content warning.</summary>
		internal string GetSslStub()
		{
			return Infragistics.WebUI.Shared.Util.ClientScript.ResolveJavaScriptFileName(this.JavaScriptDirectory + "ig_blank.html", this);
		}

		/// <summary>The editor's strings: the LocalizationFile, else the built-in language.</summary>
		internal LocalizationResolver Resolver
		{
			get
			{
				string file = this.LocalizationFile;
				// The key changes when either setting changes, which forces a rebuild: no file and
				// English give "lang:English", a file gives "file:" plus its path.
				string source = file.Length > 0 ? "file:" + file : "lang:" + this.LocalizationType;
				if (this._resolver == null || this._resolverSource != source)
				{
					this._resolverSource = source;
					this._resolver = new LocalizationResolver(file.Length > 0 ? this.LoadLocalizationFile(file) : LoadLanguage(this.LocalizationType));
				}
				return this._resolver;
			}
		}

		private XmlDocument LoadLocalizationFile(string file)
		{
			string path = file;
			// A path that is not an existing file is mapped as a virtual path; if mapping fails,
			// the path is kept as given and Load throws on it.
			if (!File.Exists(path))
			{
				try
				{
					HttpContext context = this.Context != null ? this.Context : HttpContext.Current;
					if (context != null)
						path = context.Server.MapPath(file);
				}
				catch (Exception)
				{
				}
			}
			XmlDocument doc = new XmlDocument();
			// With no resolver, the document does not fetch external DTDs or entities.
			doc.XmlResolver = null;
			doc.Load(path);
			return doc;
		}

		private static XmlDocument LoadLanguage(LocalizationType language)
		{
			string name = language.ToString();
			// The cache is static and shared by all requests, hence the lock. A missing resource
			// is cached as null, so it is not looked up again and null reaches the resolver.
			lock (languages)
			{
				XmlDocument doc;
				if (!languages.TryGetValue(name, out doc))
				{
					using (Stream stream = typeof(WebHtmlEditor).Assembly.GetManifestResourceStream("Infragistics.WebUI.WebHtmlEditor.Localization." + name + ".xml"))
					{
						if (stream != null)
						{
							doc = new XmlDocument();
							doc.XmlResolver = null;
							doc.Load(stream);
						}
					}
					languages[name] = doc;
				}
				return doc;
			}
		}

		internal string GetFontName()
		{
			string name = this.Font.Name;
			return name.Length > 0 ? name : "arial,sans-serif";
		}

		internal string GetFontSize()
		{
			FontUnit size = this.Font.Size;
			return size.IsEmpty ? "10pt" : size.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The url of the arrow image of drop-downs.</summary>
		internal string dropDownImage
		{
			get { return this.ImageUrl("dropdown.gif", null, ImgState.normal, string.Empty); }
		}

		/// <summary>
		/// The url of an image under <see cref="ImageDirectory"/> (a name that is a url of its own
		/// is only resolved). Without a name, a control's image is named after its action in lower
		/// case, with "_over" or "_down" for those states: bold.gif, bold_over.gif ...
		/// </summary>
		internal string ImageUrl(string name, BaseChildControl control, ImgState state, string fileType)
		{
			if (name == null)
				name = string.Empty;
			// Without a name the action names the image: Act Bold in the over state gives
			// "bold_over", then "bold_over.gif" with file type ".gif".
			if (name.Length == 0 && control != null && control.Act != ActionType.None)
			{
				name = control.Act.ToString().ToLower(CultureInfo.InvariantCulture);
				if (state == ImgState.over || state == ImgState._over)
					name += "_over";
				else if (state == ImgState.down || state == ImgState._down)
					name += "_down";
			}
			if (name.Length == 0)
				return string.Empty;
			// The file type is added only to a name without an extension: "bold" becomes
			// "bold.gif", "bold.png" stays.
			if (fileType != null && fileType.Length > 0 && Path.GetExtension(name).Length == 0)
				name += fileType;
			// Names starting with "/" or "~", or holding "://" after the first character, are
			// resolved as they are. Any other name goes under ImageDirectory, with a "/" added if
			// the directory lacks one.
			if (!(name.StartsWith("/") || name.StartsWith("~") || name.IndexOf("://", StringComparison.Ordinal) > 0))
			{
				string dir = this.ImageDirectory;
				if (dir.Length > 0 && !dir.EndsWith("/"))
					dir += "/";
				name = dir + name;
			}
			return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(name, this);
		}

		#endregion Internal state

		#region Client actions

		private string JsString(string s)
		{
			// Backslashes are doubled before quotes are escaped: the other order would double the
			// backslash put before each quote. Example: it's becomes it\'s.
			return s == null ? string.Empty : s.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>The onclick script of an item: iged_act(actName), acting on the editor in focus (as the tab strip and dialogs write it).</summary>
		internal string ActToString(BaseChildControl item)
		{
			// An empty string means no onclick: in a designer, without the script, or for a
			// disabled item.
			if (this.IsDesignMode || !this.EnabledJS || !item.Enabled)
				return string.Empty;
			return string.Format(CultureInfo.InvariantCulture, "iged_act('{0}')", JsString(item.ActName));
		}

		/// <summary>The onclick script of an item that opens a dialog or menu: iged_act(actName, dialogId).</summary>
		internal string ActForDialog(BaseChildControl item, BaseChildControl dialog)
		{
			if (this.IsDesignMode || !this.EnabledJS || !item.Enabled)
				return string.Empty;
			return string.Format(CultureInfo.InvariantCulture, "iged_act('{0}','{1}')", JsString(item.ActName), JsString(dialog == null ? string.Empty : dialog.DialogID));
		}

		/// <summary>The onclick script of a drop-down, which opens its list.</summary>
		internal string ActForDropDown(ToolbarDropDown dropDown)
		{
			return this.ActForDialog(dropDown, dropDown);
		}

		/// <summary>Registers a dialog, menu or drop-down list to be written after the toolbar (once per id).</summary>
		internal void RegDialog(BaseChildControl dialog)
		{
			if (dialog == null)
				return;
			// The same instance is never added twice. A dialog whose non-empty DialogID is already
			// listed replaces the earlier one in its place, so the last one registered is written,
			// at the first one's position.
			for (int i = 0; i < this._dialogs.Count; i++)
			{
				BaseChildControl old = (BaseChildControl)this._dialogs[i];
				if (old == dialog)
					return;
				if (dialog.DialogID.Length > 0 && old.DialogID == dialog.DialogID)
				{
					this._dialogs[i] = dialog;
					return;
				}
			}
			this._dialogs.Add(dialog);
		}

		#endregion Client actions

		#region Events

		/// <summary>Raised on a postback whose text differs from the text sent; Cancel keeps the old text.</summary>
		public event EventHandler<TextChangedEventArgs> TextChanged
		{
			add { this.Events.AddHandler(EventTextChanged, value); }
			remove { this.Events.RemoveHandler(EventTextChanged, value); }
		}

		/// <summary>Raised when a toolbar button that raises a postback (Save) is clicked.</summary>
		public event EventHandler<ToolbarEventArgs> ToolbarClick
		{
			add { this.Events.AddHandler(EventToolbarClick, value); }
			remove { this.Events.RemoveHandler(EventToolbarClick, value); }
		}

		protected virtual void OnTextChanged(TextChangedEventArgs e)
		{
			EventHandler<TextChangedEventArgs> handler = (EventHandler<TextChangedEventArgs>)this.Events[EventTextChanged];
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnToolbarClick(ToolbarEventArgs e)
		{
			EventHandler<ToolbarEventArgs> handler = (EventHandler<ToolbarEventArgs>)this.Events[EventToolbarClick];
			if (handler != null)
				handler(this, e);
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// postDataKey is the UniqueID, which Render uses as the name of the hidden text field.
			string newText = postCollection[postDataKey];
			// A browser without the script posts the downlevel text area instead.
			if (newText == null)
				newText = postCollection[this._DownlevelTextArea.UniqueID];
			// Posted text is ignored while ReadOnly; returning false means no TextChanged is
			// raised.
			if (newText == null || this.ReadOnly)
				return false;
			string oldText = this.Text;
			if (oldText == newText)
				return false;
			// The old text is kept for RaisePostDataChangedEvent, which the page calls only after
			// LoadPostData returned true.
			this._oldText = oldText;
			this.Text = newText;
			return true;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			TextChangedEventArgs e = new TextChangedEventArgs(this._oldText, this.Text);
			this.OnTextChanged(e);
			if (e.Cancel)
				this.Text = this._oldText;
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == null)
				return;
			// Only what comes before the first colon is the action: "Save:x" gives "Save". A text
			// that names no ActionType leaves None, and the item is then searched by key.
			string act = eventArgument;
			int colon = act.IndexOf(':');
			if (colon >= 0)
				act = act.Substring(0, colon);
			ActionType type = ActionType.None;
			try
			{
				type = (ActionType)Enum.Parse(typeof(ActionType), act, false);
			}
			catch (ArgumentException)
			{
			}
			BaseChildControl item = this._Toolbar.FindByKeyOrType(type, act);
			if (item != null)
				this.OnToolbarClick(new ToolbarEventArgs(item));
		}

		#endregion Events

		#region Life cycle

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// isInit must be set before EnsureChildControls, since the child collections add their
			// default items only once it is true.
			this.isInit = true;
			this.EnsureChildControls();
			// Registration makes the page call LoadPostData even when no field named after
			// UniqueID is posted, as with the downlevel text area.
			if (this.Page != null)
				this.Page.RegisterRequiresPostBack(this);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null)
			{
				this.Page.RegisterRequiresPostBack(this);
				// A request for an upload dialog is answered and ended inside RenderUploadDialog.
				if (this.RenderUploadDialog())
					return;
			}
		}

		/// <summary>
		/// Answers a request for an upload dialog of this editor (query iged_upload = the name of
		/// one of its upload buttons) with that dialog's page alone.
		/// </summary>
		private bool RenderUploadDialog()
		{
			HttpRequest request = this.Request;
			if (request == null || this.IsDesignMode)
				return false;
			string name = request.QueryString[UploadQueryKey];
			if (name == null || name.Length == 0)
				return false;
			ToolbarUploadButton button = null;
			foreach (object item in this._Toolbar.Items)
			{
				ToolbarUploadButton b = item as ToolbarUploadButton;
				// A button matches by its ToString value or by its Key.
				if (b != null && (b.ToString() == name || b.Key == name))
				{
					button = b;
					break;
				}
			}
			if (button == null)
				return false;

			HttpResponse response = this.Page.Response;
			// Clear drops anything already buffered, so the response holds the dialog's page
			// alone. Response.End ends the request by throwing ThreadAbortException, so the code
			// after it does not normally run.
			response.Clear();
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			HtmlTextWriter writer = new HtmlTextWriter(sw);
			HtmlBoxUpload upload = button.Upload;
			// The upload dialog is not in the control tree, so it is given the page and its
			// button's id before rendering.
			upload.Page = this.Page;
			upload.ParentButtonID = button.ToString();
			upload.RenderControl(writer);
			writer.Flush();
			response.Write(sw.ToString());
			response.End();
			return true;
		}

		protected override object SaveViewState()
		{
			// The slot order must match LoadViewState: 0 base, 1 buttons, 2 dialogs, 3 menus, 4
			// drop-downs. When every slot is null, null is returned and nothing is saved.
			object[] state = new object[5];
			state[0] = base.SaveViewState();
			state[1] = this._ButtonStyle == null ? null : ((IStateManager)this._ButtonStyle).SaveViewState();
			state[2] = this._DialogStyle == null ? null : ((IStateManager)this._DialogStyle).SaveViewState();
			state[3] = this._MenuStyle == null ? null : ((IStateManager)this._MenuStyle).SaveViewState();
			state[4] = this._DropDownStyle == null ? null : ((IStateManager)this._DropDownStyle).SaveViewState();
			for (int i = 0; i < state.Length; i++)
				if (state[i] != null)
					return state;
			return null;
		}

		protected override void LoadViewState(object savedState)
		{
			// Anything that is not the array goes to the base class as it is.
			object[] state = savedState as object[];
			if (state == null)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state[0]);
			if (state[1] != null)
				((IStateManager)this.ButtonStyle).LoadViewState(state[1]);
			if (state[2] != null)
				((IStateManager)this.DialogStyle).LoadViewState(state[2]);
			if (state[3] != null)
				((IStateManager)this.MenuStyle).LoadViewState(state[3]);
			if (state[4] != null)
				((IStateManager)this.DropDownStyle).LoadViewState(state[4]);
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (this._ButtonStyle != null)
				((IStateManager)this._ButtonStyle).TrackViewState();
			if (this._DialogStyle != null)
				((IStateManager)this._DialogStyle).TrackViewState();
			if (this._MenuStyle != null)
				((IStateManager)this._MenuStyle).TrackViewState();
			if (this._DropDownStyle != null)
				((IStateManager)this._DropDownStyle).TrackViewState();
		}

		#endregion Life cycle

		#region Render

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Table; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			// Each default applies only while its property is unset and UseDefaultStyles is not
			// None. Width 100% and height 300px apply whenever those are empty.
			if (this.BorderStyle == BorderStyle.NotSet && this.UseDefaultStyles != UseDefaultStyles.None)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "solid");
			if (this.BorderWidth.IsEmpty && this.UseDefaultStyles != UseDefaultStyles.None)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "1px");
			if (this.BorderColor.IsEmpty && this.UseDefaultStyles != UseDefaultStyles.None)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, "#7F9DB9");
			if (this.BackColor.IsEmpty && this.UseDefaultStyles != UseDefaultStyles.None)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#ECE9D8");
			if (this.BackgroundImageName.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, "url(" + this.ImageUrl(this.BackgroundImageName, null, ImgState.normal, string.Empty) + ")");
			if (this.Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			if (this.Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "300px");
		}

		/// <summary>
		/// Writes the editor: for a browser without the script the downlevel text area or label;
		/// otherwise the table of toolbar, text window, tab strip and progress bar, the hidden
		/// text field, the dialogs and menus the items registered, and the script.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			this.EnsureChildControls();
			// Set again because Render can run without OnInit, as in a designer.
			this.isInit = true;

			// Without the script only the text area or label is written, with no hidden field, so
			// a post carries the text area's value instead.
			if (!this.EnabledJS)
			{
				if (this.DownlevelMode == DownlevelMode.Label)
				{
					// A label text set by the page is kept; only an empty label shows Text.
					if (this._DownlevelLabel.Text.Length == 0)
						this._DownlevelLabel.Text = this.Text;
					this._DownlevelLabel.RenderControl(writer);
				}
				else
				{
					this._DownlevelTextArea.Text = this.Text;
					this._DownlevelTextArea.RenderControl(writer);
				}
				return;
			}

			this.AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			if (this._Toolbar.Items.Count > 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				this._Toolbar.RenderControl(writer);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The text window's row takes the height the other rows leave.
			writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
			writer.AddStyleAttribute("padding-top", this.TopMargin.ToString(CultureInfo.InvariantCulture) + "px");
			writer.AddStyleAttribute("padding-bottom", this.BottomMargin.ToString(CultureInfo.InvariantCulture) + "px");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			this._TextWindow.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();

			if (this.TabStripDisplay)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				this._TabStrip.RenderControl(writer);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}

			if (this._ProgressBar.Display)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				this._ProgressBar.RenderControl(writer);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}

			writer.RenderEndTag(); // table

			// The text travels in this field; the client script keeps it up to date.
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			// The name ties this field to postDataKey in LoadPostData; the client script finds it
			// by id ClientID + "_t".
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_t");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, this.Text);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			if (!this.IsDesignMode)
			{
				// Items fill this list in their pre-render, so it is complete only after
				// PreRender.
				foreach (BaseChildControl dialog in this._dialogs)
					dialog.RenderControl(writer);
				if (this.RightClickBehavior == RightClickBehavior.HtmlBoxMenu)
					this._RightClickMenu.RenderControl(writer);
				this.RenderScript(writer);
			}
		}

		private void RenderScript(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			writer.AddAttribute(HtmlTextWriterAttribute.Src, Infragistics.WebUI.Shared.Util.ClientScript.ResolveJavaScriptFileName(this.JavaScriptDirectory + "ig_htmleditor.js", this));
			writer.RenderBeginTag(HtmlTextWriterTag.Script);
			writer.RenderEndTag();

			ClientSideEvents cse = this.ClientSideEvents;
			StringBuilder sb = new StringBuilder();
			// Literal braces are doubled for the format string. The output looks like
			// iged_init('ed1',{uniqueId:'ed1',startup:'design',readOnly:false,...,tabs:true.
			// RightClickBehavior and ColorPaletteSize are written as enum names.
			sb.AppendFormat(CultureInfo.InvariantCulture, "iged_init('{0}',{{uniqueId:'{1}',startup:'{2}',readOnly:{3},useBr:{4},focus:{5},rightClick:'{6}',palette:'{7}',tabs:{8}",
				this.ClientID, JsString(this.UniqueID), this.StartupMode == StartupMode.HTML ? "html" : "design",
				this.ReadOnly ? "true" : "false", this.UseLineBreak ? "true" : "false", this.Focus ? "true" : "false",
				this.RightClickBehavior, this.ColorPaletteSize, this.TabStripDisplay ? "true" : "false");
			if (this.clientText.Length > 0)
				sb.AppendFormat(CultureInfo.InvariantCulture, ",body:'{0}'", JsString(this.clientText).Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/"));
			// Name and handler pairs; a handler left empty is not written.
			string[] events = { "Initialize", cse.Initialize, "BeforeAction", cse.BeforeAction, "AfterAction", cse.AfterAction, "KeyDown", cse.KeyDown, "KeyPress", cse.KeyPress, "Focus", cse.Focus, "Blur", cse.Blur };
			for (int i = 0; i < events.Length; i += 2)
				if (events[i + 1].Length > 0)
					sb.AppendFormat(CultureInfo.InvariantCulture, ",{0}:'{1}'", events[i], JsString(events[i + 1]));
			sb.Append("});");

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			writer.RenderBeginTag(HtmlTextWriterTag.Script);
			writer.Write(sb.ToString());
			writer.RenderEndTag();
		}

		#endregion Render

		#region Skins and copies

		/// <summary>Saves the editor's look as the skin NAME.xml in <paramref name="directory"/>.</summary>
		public void SaveSkin(string directory, string name, string previewImage)
		{
			Skin skin = new Skin(this);
			skin.Name = name;
			skin.PreviewImage = previewImage;
			skin.ImageDirectory = this.ImageDirectory;
			// The file is NAME.xml in the directory: "Blue" is saved as Blue.xml.
			skin.SaveSkin(Path.Combine(directory, name + ".xml"));
		}

		/// <summary>Loads a skin file saved by <see cref="SaveSkin"/>.</summary>
		public void LoadSkin(string filePath)
		{
			new Skin(this).LoadSkin(filePath);
		}

		/// <summary>A copy of the editor's settings and toolbar items (the designer edits such a copy).</summary>
		public WebHtmlEditor Clone()
		{
			WebHtmlEditor c = new WebHtmlEditor();
			c.ID = this.ID;
			c.CopyBaseAttributes(this);
			c.ApplyStyle(this.ControlStyle);
			c.Text = this.Text;
			c.ButtonMode = this.ButtonMode;
			c.UseDefaultStyles = this.UseDefaultStyles;
			c.StartupMode = this.StartupMode;
			c.DownlevelMode = this.DownlevelMode;
			c.RightClickBehavior = this.RightClickBehavior;
			c.ColorPaletteSize = this.ColorPaletteSize;
			c.LocalizationFile = this.LocalizationFile;
			c.LocalizationType = this.LocalizationType;
			c.ImageDirectory = this.ImageDirectory;
			c.JavaScriptDirectory = this.JavaScriptDirectory;
			c.UploadedFilesDirectory = this.UploadedFilesDirectory;
			c.BackgroundImageName = this.BackgroundImageName;
			c.TabStripDisplay = this.TabStripDisplay;
			c.ReadOnly = this.ReadOnly;
			c.UseLineBreak = this.UseLineBreak;
			c.Focus = this.Focus;
			c.Section508Compliant = this.Section508Compliant;
			c.TopMargin = this.TopMargin;
			c.BottomMargin = this.BottomMargin;
			c.ButtonStyle.CopyFrom(this.ButtonStyle);
			c.DialogStyle.CopyFrom(this.DialogStyle);
			c.MenuStyle.CopyFrom(this.MenuStyle);
			c.DropDownStyle.CopyFrom(this.DropDownStyle);
			c.TextWindow.CopyProps(this.TextWindow);
			c.TabStrip.CopyProps(this.TabStrip);
			c.ProgressBar.CopyProps(this.ProgressBar);
			// The new editor starts with the constructor's default lists, so each list is cleared
			// before the copy.
			c.FontNameList.Clear();
			c.FontNameList.AddRange(this.FontNameList);
			c.FontSizeList.Clear();
			c.FontSizeList.AddRange(this.FontSizeList);
			c.FontFormattingList.Clear();
			c.FontFormattingList.Add(this.FontFormattingList);
			c.FontStyleList.Clear();
			c.FontStyleList.Add(this.FontStyleList);
			c.SpecialCharacterList.Clear();
			c.SpecialCharacterList.AddRange(this.SpecialCharacterList);
			c.Toolbar.Layout = this.Toolbar.Layout;
			return c;
		}

		#endregion Skins and copies

		#region Helpers

		private string GetString(string key, string def)
		{
			object o = this.ViewState[key];
			// Any stored value that is not a string gives the default.
			return o is string ? (string)o : def;
		}

		private object GetValue(string key, object def)
		{
			object o = this.ViewState[key];
			// A stored value of another type than the default gives the default: a string "5"
			// under TopMargin reads as 0. The default must not be null.
			return o != null && o.GetType() == def.GetType() ? o : def;
		}

		#endregion Helpers
	}
}
