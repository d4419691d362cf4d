/*
 * Renders a complete popup dialog page for browsing a server directory, listing files that match a
 * filter, receiving an uploaded file, deleting files and setting insert options for the chosen
 * Mode. Render opens a multipart form that posts back into the same named window, then runs a
 * fixed sequence: init script, SavePostedFile, RenderPageStart, ResolvePaths, the layout methods,
 * the alert message and the page end. Requests share state through ViewState (RequestedPath and
 * the settings) and through fields filled during rendering: the resolved directory, the user
 * message and the style values RenderPageStart computes for the style helpers. Directories used
 * for listing, upload and deletion must lie within the initial directory.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Security.Permissions;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Collections;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// A dialog control whose settings live mostly in ViewState and whose Render writes a whole
	/// standalone page rather than a fragment. ParseChildren(true) and PersistChildren(false) make
	/// nested markup map to properties such as Strings instead of child controls, and
	/// ToolboxItem(false) keeps it out of the designer toolbox.
	/// </summary>
	[System.Web.UI.ParseChildren(true)]
	[PersistChildrenAttribute(false)]	
	[ToolboxItem(false)]	
	public class HtmlBoxUpload : BaseChildControl
	{
		/// <summary>
		/// Client id of the owning toolbar button, written into the iged_upload_field hidden input
		/// by RenderTableBottom. It is a plain field, not a ViewState entry, so it has to be
		/// assigned on every request that renders the dialog.
		/// </summary>
		private string  _ParentButtonID;

		/// <summary>
		/// Posted file name reduced to its last path segment, recorded only after SaveAs succeeds.
		/// RenderLoadImageScript reads it to preview the new file in Image mode; it stays empty on
		/// requests without an upload.
		/// </summary>
		private string _UploadedFileName="";
		/// <summary>
		/// Physical directory for the current request, set by ResolvePaths. An empty value means
		/// the requested path could not be resolved or fell outside the initial directory, and the
		/// render sequences then show an error instead of the browser. Its value is posted back
		/// through iged_upload_localdir_field, where SavePostedFile reads it.
		/// </summary>
		private string _ResolvedLocalPath="";
		/// <summary>
		/// Alert text collected during the request; later steps overwrite earlier ones, so only the
		/// last message set before RenderUserMessage is shown.
		/// </summary>
		private string _UserMessage="";

		/// <summary>
		/// Caption override kept in a plain field rather than ViewState; GetCaptionStr falls back
		/// to a resource string chosen by the parent button type when it is empty.
		/// </summary>
		private string _Caption="";
		/// <summary>
		/// _Strings holds user overrides for dialog text and stays null until something reads or
		/// sets Strings; _defStrings caches the Mode-specific defaults that GetStr builds on its
		/// first call.
		/// </summary>
		private StringValueCollection _Strings;
		private StringValueCollection _defStrings;

		/// <summary>
		/// Storing UploadMode.None here means the Mode getter's Image fallback is reached only if
		/// the ViewState entry is later removed. With None, Render takes the upload-only layout and
		/// GetDefaultStrings returns an empty collection.
		/// </summary>
		public HtmlBoxUpload()
		{
			this.Mode=UploadMode.None;
		}

		

		/// <summary>
		/// Plain read/write wrapper over _Caption; a non-empty value makes GetCaptionStr skip the
		/// resource lookup.
		/// </summary>
		[DefaultValue("")
		,NotifyParentProperty(true)]
		public string Caption
		{
			get{				
				return this._Caption;
			}
			set{
				this._Caption=value;
			}
		}

		/// <summary>
		/// Returns the dialog title written into the page's title element. A non-empty Caption
		/// wins; otherwise the parent ToolbarUploadButton's Type picks a resource key, so for
		/// example Type InsertImage reads Resolver["InsertImageCaption"]. A parent of another type,
		/// a type with no case below, or a missing resource all yield an empty string.
		/// </summary>
		internal string GetCaptionStr()
		{
			string result=this._Caption;
			if(result.Length>0)
			{
				// Angle brackets in the custom caption are replaced before it is written as raw
				// title text; the resource captions below are returned without this replacement.
				return result.Replace(">","&gt").Replace("<","&lt");
			}
			// The as-cast yields null when there is no parent or the parent is some other control
			// type, which leads to an empty caption.
			ToolbarUploadButton parent= this.Parent as ToolbarUploadButton;
			if(parent==null)
			{
				return string.Empty;
			}
			switch(parent.Type)
			{
				case ToolbarUploadButtonType.InsertWindowsMedia:
					result=this.Resolver["InsertWindowsMediaDialogCaption"];
					break;
				case ToolbarUploadButtonType.InsertFlash:
					result=this.Resolver["InsertFlashDialogCaption"];
					break;
				case ToolbarUploadButtonType.InsertImage:
					result=this.Resolver["InsertImageCaption"];
					break;
				case ToolbarUploadButtonType.Open:
					result=this.Resolver["OpenFileDialogCaption"];
					break;
				case ToolbarUploadButtonType.Upload:
					result=this.Resolver["UploadFileDialogCaption"];
					break;
			}

			// A null resource is turned into an empty string here.
			if(result!=null)
			{
				return result;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// The ViewState-backed settings in this class share one pattern: the getter returns a
		/// hard-coded default while the entry is absent, so the DefaultValue attribute and the
		/// getter fallback must be changed together. When AllowDownwardBrowsing is false,
		/// RenderFileListingCell omits the go-up row and the subdirectory rows, and ResolvePaths
		/// clears the remembered path at the start of each request.
		/// </summary>
		[DefaultValue(true)
		,NotifyParentProperty(true)]		
		public bool AllowDownwardBrowsing
		{
			get
			{
				object o = this.ViewState["AllowDownwardBrowsing"];
				return (o == null ? true : (bool)o);
			}
			set
			{
				this.ViewState["AllowDownwardBrowsing"] = value;
			}
		}

		/// <summary>
		/// Enables the Delete cell on each listed file and is one of the conditions ResolvePaths
		/// requires before removing a file; with the default false no link is drawn and a delete
		/// request only reports that the file cannot be deleted.
		/// </summary>
		[DefaultValue(false)
		,NotifyParentProperty(false)]				
		public bool AllowDelete
		{
			get
			{
				object o = this.ViewState["AllowDelete"];
				return (o == null ? false : (bool)o);
			}
			set
			{
				this.ViewState["AllowDelete"] = value;
			}
		}

		[DefaultValue(false)
		,NotifyParentProperty(false)]		
		public bool UseRelativePaths
		{
			get
			{
				object o = this.ViewState["UseRelativePaths"];
				return (o == null ? false : (bool)o);
			}
			set
			{
				this.ViewState["UseRelativePaths"] = value;
			}
		}

		[DefaultValue("")
		,NotifyParentProperty(true)]
		public string ExternalFile
		{
			get
			{
				object o = this.ViewState["ExternalFile"];
				if (o !=null)
					return (string)o;
				return string.Empty;
			}
			set
			{
				this.ViewState["ExternalFile"] = value;
			}
		}

		/// <summary>
		/// Only gates rendering: when false, RenderFileUploadUI writes its table cell without the
		/// file input and the Upload button.
		/// </summary>
		[DefaultValue(true)
		,NotifyParentProperty(true)]		
		public bool UploadEnabled
		{
			get
			{
				object o = this.ViewState["UploadEnabled"];
				return (o == null ? true : (bool)o);
			}
			set
			{
				this.ViewState["UploadEnabled"] = value;
			}
		}

		/// <summary>
		/// FileImageName, DirectoryImageName and ChangeDirectoryUpImageName are image file names
		/// passed to the owner editor's ImageUrl to build the icon sources for file rows, folder
		/// rows and the go-up row of the listing.
		/// </summary>
		[DefaultValue("file.gif")
		,NotifyParentProperty(true)]		
		public string FileImageName
		{
			get
			{
				object o = this.ViewState["FileImageName"];
				if (o !=null)
					return (string)o;
				return "file.gif";
			}
			set
			{
				this.ViewState["FileImageName"] = value;
			}
		}

		[DefaultValue("folder.gif")
		,NotifyParentProperty(true)]		
		public string DirectoryImageName
		{
			get
			{
				object o = this.ViewState["DirectoryImageName"];
				if (o !=null)
					return (string)o;
				return "folder.gif";
			}
			set
			{
				this.ViewState["DirectoryImageName"] = value;
			}
		}

		[DefaultValue("cdup.gif")
		,NotifyParentProperty(true)]		
		public string ChangeDirectoryUpImageName
		{
			get
			{
				object o = this.ViewState["ChangeDirectoryUpImageName"];
				if (o !=null)
					return (string)o;
				return "cdup.gif";
			}
			set
			{
				this.ViewState["ChangeDirectoryUpImageName"] = value;
			}
		}

		/// <summary>
		/// Root for browsing, uploading and deleting. Through GetInitDirectory an empty value falls
		/// back to the owner editor's UploadedFilesDirectory; the value may be a physical directory
		/// or a virtual path that ResolveRequestedLocalPath maps with Server.MapPath, and
		/// IsInsideInitDirectory rejects any resolved path outside it.
		/// </summary>
		[DefaultValue("")
		,NotifyParentProperty(true)]		
		public string InitialDirectory
		{
			get
			{
				object o = this.ViewState["InitialDirectory"];
				if (o !=null)
					return (string)o;
				return string.Empty;
			}
			set
			{
				this.ViewState["InitialDirectory"] = value;
			}
		}

		/// <summary>
		/// Upper limit compared with HttpPostedFile.ContentLength, which counts bytes. Only a
		/// strictly larger file is rejected: with the default 10485760 a file of exactly 10485760
		/// bytes is saved, while one of 10485761 bytes gets DialogUploadMaxSizeMessage.
		/// </summary>
		[DefaultValue(10485760)
		,NotifyParentProperty(true)]				
		public int MaxFileSize
		{
			get
			{
				object o = this.ViewState["MaxFileSize"];
				if (o !=null)
					return (int)o;
				return 10485760;
			}
			set
			{
				this.ViewState["MaxFileSize"] = value;
			}
		}
		/// <summary>
		/// When true, SavePostedFile rejects a posted file whose extension is not listed in Filter.
		/// Deletion checks the extension against Filter whatever this is set to.
		/// </summary>
		[DefaultValue(true)
		,NotifyParentProperty(true)]				
		public bool FileTypeMustMatchFilter
		{
			get
			{
				object o = this.ViewState["FileTypeMustMatchFilter"];
				return (o == null ? true : (bool)o);
			}
			set
			{
				this.ViewState["FileTypeMustMatchFilter"] = value;
			}
		}

		/// <summary>
		/// Selects the default strings, the render sequence in Render, the option cells, the
		/// heading in RenderUpload and the click handlers on listed files. Because GetStr caches
		/// its defaults on first use, changing Mode afterwards does not change the default text.
		/// </summary>
		[DefaultValue(UploadMode.Image)
		,NotifyParentProperty(true)]		
		public UploadMode Mode
		{
			get
			{
				object o = this.ViewState["Mode"];
				if (o !=null)
					return (UploadMode)o;
				return UploadMode.Image;
			}
			set
			{
				if (this.ViewState["Mode"] !=null)
				{
					// Get the old value first
					UploadMode oldMode = (UploadMode)this.ViewState["Mode"] ;
				}
				this.ViewState["Mode"] = value;
			}
		}


		/// <summary>
		/// Comma-separated list used two ways: GetFileArray turns each entry into a
		/// Directory.GetFiles pattern for the listing, and CheckAcceptableExtension compares only
		/// the text after an entry's last dot with a file's extension. An entry of exactly *.*
		/// accepts every name in the extension check.
		/// </summary>
		[DefaultValue("*.gif,*.jpg,*.bmp")
		,NotifyParentProperty(true)]		
		public string Filter
		{
			get
			{
				object o = this.ViewState["Filter"];
				if (o !=null)
					return (string)o;
				return "*.gif,*.jpg,*.bmp";
			}
			set
			{
				this.ViewState["Filter"] = value;
			}
		}

		/// <summary>
		/// The four titlebar properties are stored in the DialogStyle that CreateControlStyle
		/// builds over this control's ViewState. Their getters test ControlStyleCreated so that
		/// reading never creates the style and an empty value comes back instead; the setters go
		/// through ControlStyle, which creates it. RenderPageStart treats an empty value as unset
		/// and falls back to the editor's DialogStyle, then to a built-in default.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "")
		,LocalizedDescription("LD_HtmlBoxUpload_P_TitlebarForeColor")
		,NotifyParentProperty(true)]		
		public System.Drawing.Color TitlebarForeColor
		{
			get
			{
				if (this.ControlStyleCreated)
					return ((DialogStyle)this.ControlStyle).TitlebarForeColor;
				return Color.Empty;
			}
			set
			{
				((DialogStyle)this.ControlStyle).TitlebarForeColor = value;
			}
		}

		[DefaultValue(typeof(System.Drawing.Color),"")
		,LocalizedDescription("LD_HtmlBoxUpload_P_TitlebarBackColor")
		,NotifyParentProperty(true)]		
		public System.Drawing.Color TitlebarBackColor
		{
			get
			{
				if (this.ControlStyleCreated)
					return ((DialogStyle)this.ControlStyle).TitlebarBackColor;
				return Color.Empty;
			}
			set
			{
				((DialogStyle)this.ControlStyle).TitlebarBackColor = value;
			}
		}

		[DefaultValue("")
		,LocalizedDescription("LD_HtmlBoxUpload_P_TitlebarFontName")
		,NotifyParentProperty(true)]		
		public string TitlebarFontName
		{
			get
			{
				if (this.ControlStyleCreated)
					return ((DialogStyle)this.ControlStyle).TitlebarFontName;
				return string.Empty;
			}
			set
			{
				((DialogStyle)this.ControlStyle).TitlebarFontName = value;
			}
		}

		[DefaultValue(typeof(FontUnit),"")
		,LocalizedDescription("LD_HtmlBoxUpload_P_TitlebarFontSize")
		,NotifyParentProperty(true)]		
		public System.Web.UI.WebControls.FontUnit TitlebarFontSize
		{
			get
			{
				if (this.ControlStyleCreated)
					return ((DialogStyle)this.ControlStyle).TitlebarFontSize;
				return FontUnit.Empty;
			}
			set
			{
				((DialogStyle)this.ControlStyle).TitlebarFontSize = value;
			}
		}
		#region StringsCollection
		/// <summary>
		/// Properties to edit localized resources.
		/// </summary>
		/// <value>
		/// A StringValueCollection object containing text 
		/// keys and their values.
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// This property provides access to Strings values, which is a collection of text 
		/// keys and their values used to localize the display text with values of your 
		/// choice.
		/// </p>
		/// </remarks>
		[TypeConverterAttribute(typeof(StringValueCollectionConverter)),
		EditorAttribute(typeof(StringsCollection),typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Behavior"),
		NotifyParentProperty(true),
		LocalizedDescription("LD_HtmlBoxUpload_P_Strings")]
		public StringValueCollection Strings
		{
			// Created on first read, so callers can add items without assigning a collection; a
			// collection left empty is still reported as nothing to persist by
			// ShouldSerializeStrings.
			get
			{
                if (_Strings == null)
				{
					_Strings = new StringValueCollection();
				}
				return _Strings;
			}
			set
			{
				_Strings = value;
			}
		}

		/// <summary>
		/// Decides if the Strings property should be serialized at design-time.
		/// </summary>
		/// <returns>true if the property should be persisted; false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrings()
		{
			return _Strings != null && _Strings.Count > 0;
		}
		/// <summary>
		/// Resets the local strings for the object to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStrings()
		{
			// Only the overrides are dropped; the defaults already cached in _defStrings by GetStr
			// stay as they were.
			_Strings = null;
		}
	#endregion

	/// <summary>
	/// Path currently browsed, kept in ViewState. It normally holds a web path such as
	/// ~/uploads/sub, and during ResolvePaths it can briefly carry the #GO_UP# or #DELETE# markers
	/// taken from a listing row id.
	/// </summary>
	internal string RequestedPath
	{
		get
		{
			object o = this.ViewState["RequestedPath"];
			if (o !=null)
				return (string)o;
			return "";
		}
		set
		{
			this.ViewState["RequestedPath"] = value;
		}
	}

	internal string ParentButtonID 
	{
		get{return _ParentButtonID;}
		set{_ParentButtonID=value;}
	}
	
	/// <summary>
	/// Lets code in the same assembly start ViewState tracking on this child, so later assignments
	/// to ViewState-backed properties are marked as changed and saved with the control's state.
	/// </summary>
	internal void InternalTrackViewState()
	{
		this.TrackViewState();
	}

	/// <summary>
	/// Builds the default text for the current Mode by reading each key from Resolver. Image, Flash
	/// and WindowsMedia add the keys their option cells read; File and Upload receive the same key
	/// set; UploadMode.None matches no case and yields an empty collection.
	/// </summary>
	private StringValueCollection GetDefaultStrings()
	{
		StringValueCollection result = new StringValueCollection();
		switch(this.Mode)
		{
			// Image mode adds the alignment, alt text, border and size labels read by
			// RenderLeftOptionsCell and RenderRightOptionsCell, but not DialogUploadFileTitle.
			case UploadMode.Image:
				result.Add("DialogUploadAlign", this.Resolver["DialogUploadAlign"]);
				result.Add("DialogUploadAltText", this.Resolver["DialogUploadAltText"]);
				result.Add("DialogUploadBorder", this.Resolver["DialogUploadBorder"]);
				result.Add("DialogUploadBrowseUp", this.Resolver["DialogUploadBrowseUp"]);
				result.Add("DialogUploadClose", this.Resolver["DialogUploadClose"]);
				result.Add("DialogUploadDelete", this.Resolver["DialogUploadDelete"]);
				result.Add("DialogUploadDisabledMessage", this.Resolver["DialogUploadDisabledMessage"]);
				result.Add("DialogUploadErrorMessage", this.Resolver["DialogUploadErrorMessage"]);
				result.Add("DialogUploadCouldNotResolve", this.Resolver["DialogUploadCouldNotResolve"]);
				result.Add("DialogUploadFile", this.Resolver["DialogUploadFile"]);
				result.Add("DialogUploadFiles", this.Resolver["DialogUploadFiles"]);
				result.Add("DialogUploadFileTypeMessage", this.Resolver["DialogUploadFileTypeMessage"]);
				result.Add("DialogUploadImageTitle", this.Resolver["DialogUploadImageTitle"]);
				result.Add("DialogUploadMaxSizeMessage", this.Resolver["DialogUploadMaxSizeMessage"]);
				result.Add("DialogUploadPreview", this.Resolver["DialogUploadPreview"]);
				result.Add("DialogUploadSource", this.Resolver["DialogUploadSource"]);
				result.Add("DialogUploadStep1", this.Resolver["DialogUploadStep1"]);
				result.Add("DialogUploadStep2", this.Resolver["DialogUploadStep2"]);
				result.Add("DialogOK", this.Resolver["DialogOK"]);
				result.Add("DialogCancel", this.Resolver["DialogCancel"]);	
				result.Add("DialogHeight", this.Resolver["DialogHeight"]);
				result.Add("DialogWidth", this.Resolver["DialogWidth"]);
				result.Add("DialogAlign", this.Resolver["DialogAlign"]);
				break;
			// File and Upload modes get identical key lists, both including DialogUploadFileTitle
			// for the RenderUpload heading.
			case UploadMode.File:
				result.Add("DialogUploadBrowseUp", this.Resolver["DialogUploadBrowseUp"]);
				result.Add("DialogUploadClose", this.Resolver["DialogUploadClose"]);
				result.Add("DialogUploadDelete", this.Resolver["DialogUploadDelete"]);
				result.Add("DialogUploadDisabledMessage", this.Resolver["DialogUploadDisabledMessage"]);
				result.Add("DialogUploadErrorMessage", this.Resolver["DialogUploadErrorMessage"]);
				result.Add("DialogUploadCouldNotResolve", this.Resolver["DialogUploadCouldNotResolve"]);
				result.Add("DialogUploadFile", this.Resolver["DialogUploadFile"]);
				result.Add("DialogUploadFiles", this.Resolver["DialogUploadFiles"]);
				result.Add("DialogUploadFileTitle", this.Resolver["DialogUploadFileTitle"]);
				result.Add("DialogUploadFileTypeMessage", this.Resolver["DialogUploadFileTypeMessage"]);
				result.Add("DialogUploadMaxSizeMessage", this.Resolver["DialogUploadMaxSizeMessage"]);
				result.Add("DialogUploadPreview", this.Resolver["DialogUploadPreview"]);
				result.Add("DialogUploadSource", this.Resolver["DialogUploadSource"]);
				result.Add("DialogUploadStep1", this.Resolver["DialogUploadStep1"]);
				result.Add("DialogUploadStep2", this.Resolver["DialogUploadStep2"]);
				result.Add("DialogOK", this.Resolver["DialogOK"]);
				result.Add("DialogCancel", this.Resolver["DialogCancel"]);
				break;
			case UploadMode.Upload:
				result.Add("DialogUploadBrowseUp", this.Resolver["DialogUploadBrowseUp"]);
				result.Add("DialogUploadClose", this.Resolver["DialogUploadClose"]);
				result.Add("DialogUploadDelete", this.Resolver["DialogUploadDelete"]);
				result.Add("DialogUploadDisabledMessage", this.Resolver["DialogUploadDisabledMessage"]);
				result.Add("DialogUploadErrorMessage", this.Resolver["DialogUploadErrorMessage"]);
				result.Add("DialogUploadCouldNotResolve", this.Resolver["DialogUploadCouldNotResolve"]);
				result.Add("DialogUploadFile", this.Resolver["DialogUploadFile"]);
				result.Add("DialogUploadFiles", this.Resolver["DialogUploadFiles"]);
				result.Add("DialogUploadFileTitle", this.Resolver["DialogUploadFileTitle"]);
				result.Add("DialogUploadFileTypeMessage", this.Resolver["DialogUploadFileTypeMessage"]);
				result.Add("DialogUploadMaxSizeMessage", this.Resolver["DialogUploadMaxSizeMessage"]);
				result.Add("DialogUploadPreview", this.Resolver["DialogUploadPreview"]);
				result.Add("DialogUploadSource", this.Resolver["DialogUploadSource"]);
				result.Add("DialogUploadStep1", this.Resolver["DialogUploadStep1"]);
				result.Add("DialogUploadStep2", this.Resolver["DialogUploadStep2"]);
				result.Add("DialogOK", this.Resolver["DialogOK"]);
				result.Add("DialogCancel", this.Resolver["DialogCancel"]);
				break;
			// Flash mode is the only case that adds DialogYes and DialogNo, which label the loop
			// and menu radio buttons in RenderFlashRightOptionsCell.
			case UploadMode.Flash:
				result.Add("DialogUploadAlign", this.Resolver["DialogUploadAlign"]);
				result.Add("DialogUploadAltText", this.Resolver["DialogUploadAltText"]);
				result.Add("DialogUploadBorder", this.Resolver["DialogUploadBorder"]);
				result.Add("DialogUploadBrowseUp", this.Resolver["DialogUploadBrowseUp"]);
				result.Add("DialogUploadClose", this.Resolver["DialogUploadClose"]);
				result.Add("DialogUploadDelete", this.Resolver["DialogUploadDelete"]);
				result.Add("DialogUploadDisabledMessage", this.Resolver["DialogUploadDisabledMessage"]);
				result.Add("DialogUploadErrorMessage", this.Resolver["DialogUploadErrorMessage"]);
				result.Add("DialogUploadCouldNotResolve", this.Resolver["DialogUploadCouldNotResolve"]);
				result.Add("DialogUploadFile", this.Resolver["DialogUploadFile"]);
				result.Add("DialogUploadFiles", this.Resolver["DialogUploadFiles"]);
				result.Add("DialogUploadFileTitle", this.Resolver["DialogUploadFileTitle"]);
				result.Add("DialogUploadFileTypeMessage", this.Resolver["DialogUploadFileTypeMessage"]);
				result.Add("DialogUploadFlashAlign", this.Resolver["DialogUploadFlashAlign"]);
				result.Add("DialogUploadFlashLoop", this.Resolver["DialogUploadFlashLoop"]);
				result.Add("DialogUploadFlashMenu", this.Resolver["DialogUploadFlashMenu"]);
				result.Add("DialogUploadFlashQuality", this.Resolver["DialogUploadFlashQuality"]);
				result.Add("DialogUploadFlashTitle", this.Resolver["DialogUploadFlashTitle"]);
				result.Add("DialogUploadMaxSizeMessage", this.Resolver["DialogUploadMaxSizeMessage"]);
				result.Add("DialogUploadPreview", this.Resolver["DialogUploadPreview"]);
				result.Add("DialogUploadSource", this.Resolver["DialogUploadSource"]);
				result.Add("DialogUploadStep1", this.Resolver["DialogUploadStep1"]);
				result.Add("DialogUploadStep2", this.Resolver["DialogUploadStep2"]);
				result.Add("DialogOK", this.Resolver["DialogOK"]);
				result.Add("DialogCancel", this.Resolver["DialogCancel"]);	
				result.Add("DialogBackgroundColor", this.Resolver["DialogBackgroundColor"]);	
				result.Add("DialogHeight", this.Resolver["DialogHeight"]);
				result.Add("DialogWidth", this.Resolver["DialogWidth"]);					
				result.Add("DialogAlign", this.Resolver["DialogAlign"]);
				result.Add("DialogYes", this.Resolver["DialogYes"]);
				result.Add("DialogNo", this.Resolver["DialogNo"]);
				break;
			// WindowsMedia mode reuses the Flash keys and also adds DialogUploadImageTitle.
			case UploadMode.WindowsMedia:
				result.Add("DialogUploadAlign", this.Resolver["DialogUploadAlign"]);
				result.Add("DialogUploadAltText", this.Resolver["DialogUploadAltText"]);
				result.Add("DialogUploadBorder", this.Resolver["DialogUploadBorder"]);
				result.Add("DialogUploadBrowseUp", this.Resolver["DialogUploadBrowseUp"]);
				result.Add("DialogUploadClose", this.Resolver["DialogUploadClose"]);
				result.Add("DialogUploadDelete", this.Resolver["DialogUploadDelete"]);
				result.Add("DialogUploadDisabledMessage", this.Resolver["DialogUploadDisabledMessage"]);
				result.Add("DialogUploadErrorMessage", this.Resolver["DialogUploadErrorMessage"]);
				result.Add("DialogUploadCouldNotResolve", this.Resolver["DialogUploadCouldNotResolve"]);
				result.Add("DialogUploadFile", this.Resolver["DialogUploadFile"]);
				result.Add("DialogUploadFiles", this.Resolver["DialogUploadFiles"]);
				result.Add("DialogUploadFileTitle", this.Resolver["DialogUploadFileTitle"]);
				result.Add("DialogUploadFileTypeMessage", this.Resolver["DialogUploadFileTypeMessage"]);
				result.Add("DialogUploadFlashAlign", this.Resolver["DialogUploadFlashAlign"]);
				result.Add("DialogUploadFlashLoop", this.Resolver["DialogUploadFlashLoop"]);
				result.Add("DialogUploadFlashMenu", this.Resolver["DialogUploadFlashMenu"]);
				result.Add("DialogUploadFlashQuality", this.Resolver["DialogUploadFlashQuality"]);
				result.Add("DialogUploadFlashTitle", this.Resolver["DialogUploadFlashTitle"]);
				result.Add("DialogUploadImageTitle", this.Resolver["DialogUploadImageTitle"]);
				result.Add("DialogUploadMaxSizeMessage", this.Resolver["DialogUploadMaxSizeMessage"]);
				result.Add("DialogUploadPreview", this.Resolver["DialogUploadPreview"]);
				result.Add("DialogUploadSource", this.Resolver["DialogUploadSource"]);
				result.Add("DialogUploadStep1", this.Resolver["DialogUploadStep1"]);
				result.Add("DialogUploadStep2", this.Resolver["DialogUploadStep2"]);
				result.Add("DialogOK", this.Resolver["DialogOK"]);
				result.Add("DialogCancel", this.Resolver["DialogCancel"]);	
				result.Add("DialogBackgroundColor", this.Resolver["DialogBackgroundColor"]);	
				result.Add("DialogHeight", this.Resolver["DialogHeight"]);
				result.Add("DialogWidth", this.Resolver["DialogWidth"]);
				result.Add("DialogAlign", this.Resolver["DialogAlign"]);
				break;
		}
		
		return result;
	}

	/// <summary>
	/// Returns display text for a key, combining the user overrides with the Mode defaults through
	/// Shared.GetStr. The defaults are built on the first call and cached for the life of the
	/// control, so they reflect the Mode at that moment. The _Strings field is passed rather than
	/// the Strings property, so looking up text never creates an empty override collection.
	/// </summary>
	internal string GetStr(string key)
	{
		if(_defStrings==null)
		{
			_defStrings=GetDefaultStrings();
		}
		return Shared.GetStr(key, this._Strings, _defStrings);
	}

	/// <summary>
	/// Writes the form that every dialog request posts back through, then hands off to one of two
	/// page sequences. Resetting _startWasRendered first lets RenderPageStart emit the page head
	/// exactly once during this Render, whether SavePostedFile or the sequence itself reaches it
	/// first.
	/// </summary>
	protected override void Render(HtmlTextWriter writer)
	{
		_startWasRendered=false;
		// HtmlTextWriter attaches attributes and styles added with AddAttribute or
		// AddStyleAttribute to the next tag begun with RenderBeginTag, so throughout this class
		// each group of Add calls must sit directly before the tag it decorates. The form posts to
		// the current raw URL and targets PWModalWindow, the name RenderPageInitScript gives the
		// dialog window, so the response replaces this same window.
		writer.AddAttribute(HtmlTextWriterAttribute.Name,"form1");
		writer.AddAttribute(HtmlTextWriterAttribute.Id,"form1");
		writer.AddAttribute("action",Page.Request.RawUrl);
		writer.AddAttribute("method","POST");
		writer.AddAttribute("target", "PWModalWindow");

		// Multipart encoding is what lets the file input named UploadedFile arrive in
		// Request.Files for SavePostedFile.
		string enctype = "multipart/form-data";
		writer.AddAttribute("enctype", enctype);

		writer.RenderBeginTag(HtmlTextWriterTag.Form);
	
		// Image, File, Flash and WindowsMedia get the browser with preview and options; any other
		// Mode, including Upload and None, falls to the upload-only layout.
		if (Mode==UploadMode.Image || Mode==UploadMode.File || Mode==UploadMode.Flash || Mode==UploadMode.WindowsMedia)
			this.RenderStandardUpload(writer);
		else
			this.RenderUploadOnly(writer);
	}

		/// <summary>
		/// Order matters: the init script names the window before anything else, SavePostedFile
		/// handles an upload using the posted directory field before ResolvePaths recomputes the
		/// directory, RenderPageStart computes the style fields the layout methods read, and
		/// ResolvePaths sets _ResolvedLocalPath before it is tested. RenderUserMessage runs after
		/// every step that can set _UserMessage, so its alert shows the last message assigned.
		/// </summary>
		private void RenderStandardUpload(HtmlTextWriter writer)
		{
			this.RenderPageInitScript(writer);
			this.SavePostedFile(writer); 
			this.RenderPageStart(writer);
			this.ResolvePaths(writer);
			// An empty resolved path skips the whole browser, so no hidden fields are written on
			// that response.
			if (_ResolvedLocalPath!="")
			{
				this.RenderFileBrowserUI(writer);
				// RenderFileUploadUI leaves its table open and RenderTableBottom adds the
				// hidden-field row to it and closes it, so these two calls must stay paired and in
				// this order.
				this.RenderFileUploadUI(writer);
				this.RenderTableBottom(writer);
				// Only Image mode previews the file just uploaded, or clears the preview when
				// there was none.
				if (this.Mode==UploadMode.Image)				
					this.RenderLoadImageScript(writer);
			}
			else
			{
				// This message replaces any upload message set earlier in the request.
				this._UserMessage=this.GetStr("DialogUploadCouldNotResolve");
			}
			RenderUserMessage(writer);
			this.RenderPageEnd(writer);
			this.RenderPageLoadScript(writer);
		}

		/// <summary>
		/// Same request flow as RenderStandardUpload for any other Mode: a listing without preview
		/// or options, a Close button, and a generic error message when the directory cannot be
		/// resolved.
		/// </summary>
		private void RenderUploadOnly(HtmlTextWriter writer)
		{
			this.RenderPageInitScript(writer);
			this.SavePostedFile(writer); 
			this.RenderPageStart(writer);
			this.ResolvePaths(writer);
			if (_ResolvedLocalPath!="")
			{
				this.RenderUploadFileBrowserUI(writer);
				this.RenderFileUploadUI(writer);
				// The Close row lands inside the table RenderFileUploadUI left open, just before
				// RenderTableBottom adds its hidden-field row and closes that table.
				this.RenderCloseButton(writer);
				this.RenderTableBottom(writer);
				// Mode is never Image on this path, so RenderLoadImageScript always writes the
				// no-argument iged_loadImg call here.
				this.RenderLoadImageScript(writer);
			}
			else
			{
				this._UserMessage=this.GetStr("DialogUploadErrorMessage");
			}
			RenderUserMessage(writer);
			this.RenderPageEnd(writer);
			this.RenderPageLoadScript(writer);
		}

		private void RenderUserMessage(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			
			if (_UserMessage!=null && _UserMessage.Length>0)
			{
				this.WriteScript(writer,"alert('" + _UserMessage.Replace("\\","/").Replace("\"" ," ").Replace("'"," ").Replace("\n"," ").Replace("\t"," ").Replace("\r",  "")   + "');");
			}
		}

		/// <summary>
		/// Image mode with a saved file calls iged_loadImg with the file's URL built by ConvertUrl
		/// from RequestedPath; every other case calls it with no argument.
		/// </summary>
		private void RenderLoadImageScript(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			if (_UploadedFileName!=null && _UploadedFileName.Length>0 && this.Mode==UploadMode.Image )
			{
				// ConvertUrl has already turned backslashes into slashes, and the escaping here
				// keeps the name inside the single-quoted argument: RequestedPath ~/img with file
				// o'k.gif gives ~/img/o\'k.gif.
				string s=this.ConvertUrl(RequestedPath,_UploadedFileName).Replace("\\","\\\\").Replace("'","\\'");
				
				this.WriteScript(writer,"iged_loadImg('" + s + "');");

			}
			else
			{
				// No or cancel submit
				this.WriteScript(writer,"iged_loadImg();");
			}
		}
		
		/// <summary>
		/// Writes one right-aligned row with a button whose click closes the window; the align
		/// attribute attaches to the cell and the rest to the input.
		/// </summary>
		private void RenderCloseButton(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			// Close Button
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.AddAttribute(HtmlTextWriterAttribute.Align,"right");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute("onclick","window.close()");
			
			string text=this.GetStr("DialogUploadClose");
			writer.AddAttribute(HtmlTextWriterAttribute.Value,text);
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");

			writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"80");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"9pt");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"23");

			// With Section508Compliant the button also gets a title built by Shared.GetTooltipFor
			// from its caption; the other render methods follow the same rule for their controls.
			if(editor.Section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Button));
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}


		/// <summary>
		/// Opens a full-width table holding the upload controls and closes only its cell and row;
		/// the table itself is closed by RenderTableBottom, which both callers run after this
		/// method.
		/// </summary>
		private void RenderFileUploadUI(HtmlTextWriter writer)
		{			
			#region Create Main Table

			// Main Table
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border,"0");			
			writer.AddAttribute(HtmlTextWriterAttribute.Width,"100%");					
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			
			// Create a Row
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			
			//Upload 
			if (this.UploadEnabled)
				this.RenderUpload(writer);
			
			// Close Cell
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion
		}

		
		/// <summary>
		/// Builds the main browser table: RenderTableTop opens it with the two title cells, then
		/// rows for the listing and preview, the mode's option cells and the OK/Cancel buttons are
		/// added before this method closes it.
		/// </summary>
		private void RenderFileBrowserUI(HtmlTextWriter writer)
		{
			#region Draw Titlebar
			this.RenderTableTop(writer);		
			#endregion

			#region Create File Section
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			this.RenderFileListingCell(writer, this._ResolvedLocalPath, this.RequestedPath);
			this.RenderPreviewCell(writer);
			writer.RenderEndTag();
			#endregion
			
			#region Create Options Section

			// Each option method writes one cell, and File mode writes two blank cells so the row
			// keeps the two columns the RenderButtons cell spans.
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			if (Mode==UploadMode.Image)
			{
				this.RenderLeftOptionsCell(writer);
				this.RenderRightOptionsCell(writer);
			}
			else if (Mode==UploadMode.Flash)
			{
				this.RenderFlashLeftOptionsCell(writer);
				this.RenderFlashRightOptionsCell(writer);	
			}
			else if (Mode==UploadMode.WindowsMedia)
			{
				this.RenderWindowsMediaLeftOptionsCell(writer);
				this.RenderWindowsMediaRightOptionsCell(writer);	
			}
			else
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.Write("&nbsp;");
				writer.RenderEndTag();				

				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.Write("&nbsp;");
				writer.RenderEndTag();				
			}
			writer.RenderEndTag();

			#endregion

			#region Create Empty Bottom Buttons Section
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// Buttons
			this.RenderButtons(writer);
			writer.RenderEndTag();

			#endregion


			#region Close up main table
			// Closes the table RenderTableTop left open.
			writer.RenderEndTag();
			#endregion
		}

////////////////////////////////////////////////////
/// UPLOAD STUFF
////////////////////////////////////////////////////

		private void RenderUploadFileBrowserUI(HtmlTextWriter writer)
		{
			#region Draw Titlebar
			// Upload-only counterpart of RenderFileBrowserUI: a single title cell from
			// RenderTableTopForUpload and one listing row, after which the table is closed.
			this.RenderTableTopForUpload(writer);		
			#endregion

			#region Create File Section
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			this.RenderFileListingCell(writer, this._ResolvedLocalPath, this.RequestedPath);
			writer.RenderEndTag();

			writer.RenderEndTag();
			#endregion
		}
		
////////////////////////////////////////////////////



		private void ResolvePaths(HtmlTextWriter writer)
		{
			// Init a few things
			string requestedPath = Page.Request.Form["iged_upload_dir_field"];
			// Works out RequestedPath and _ResolvedLocalPath for this request from the posted
			// iged_upload_dir_field value. With downward browsing off, the stored path is cleared
			// first, so a request that posts no path starts again from the initial directory.
			if (!AllowDownwardBrowsing)
			{
				RequestedPath = "";
			}			
			_ResolvedLocalPath =Page.Request.Form["iged_upload_localdir_field"];
			// No posted path keeps the stored RequestedPath, and only an empty one falls back to
			// GetInitDirectory; a posted path replaces the stored one.
			if (requestedPath=="" || requestedPath==null)
			{
				if (RequestedPath=="")
					RequestedPath=this.GetInitDirectory();
			}
			else
			{
				RequestedPath=requestedPath; // we know this is a relative web path
			}
			
			
			// Go-up request: the marker is removed and the last segment cut off at the last slash,
			// or at the last backslash when there is no slash. For example ~/files/sub#GO_UP#
			// becomes ~/files/sub and then ~/files; a path with neither separator is left whole.
			if (RequestedPath.IndexOf("#GO_UP#")!=-1)
			{
				RequestedPath=RequestedPath.Replace("#GO_UP#","");
				int bsLast=RequestedPath.LastIndexOf("/");
				if (bsLast==-1)
					bsLast = RequestedPath.LastIndexOf("\\");	// swap, since path may have been converted

				if (bsLast!=-1)
					RequestedPath=RequestedPath.Substring(0,bsLast);

				// ResolveBrowsedLocalPath empties the result when the parent lies outside the
				// initial directory, which makes the page show its error message instead of the
				// browser.
				_ResolvedLocalPath=ResolveBrowsedLocalPath(RequestedPath);
				
			}
			else if (RequestedPath.IndexOf("#DELETE")!=-1)
			{
				// Delete request built by RenderFileListingCell as path, slash, file name and
				// #DELETE#. The marker is removed, the last slash-separated part is taken as the
				// file name and the rest is joined back with a trailing slash:
				// ~/files/sub/a.gif#DELETE# gives file a.gif and RequestedPath ~/files/sub/.
				RequestedPath=RequestedPath.Replace("#DELETE#","");

				// Chop up path
				string[] parts = RequestedPath.Split('/');
				RequestedPath="";

				// file is assumed to be last
				string fileName = parts[parts.Length-1];
				// Build back up
				for (int i=0; i<parts.Length-1; i++)
				{
					RequestedPath+=parts[i] + "/";					
				}
				// The directory part is resolved and confined like any browsed path; when it falls
				// outside, the result is empty and the delete condition below fails.
				_ResolvedLocalPath=ResolveBrowsedLocalPath(RequestedPath);

				// Now can we find file
				string fullPath = Path.Combine(_ResolvedLocalPath, fileName);				
				// The file is deleted only when deletion is allowed, the name matches the filter,
				// the directory resolved inside the initial directory, the full path is also
				// inside it and the file exists.
				if (this.AllowDelete && this.CheckAcceptableExtension(fileName) && _ResolvedLocalPath.Length > 0 && this.IsInsideInitDirectory(fullPath) && File.Exists(fullPath))
				{					
					// An IO or permission failure during the delete is turned into the alert
					// message instead of ending the request.
					try
					{
						File.Delete(fullPath);
						_UserMessage="File " + fileName + " deleted.";
					}
					catch(Exception ex)
					{
						_UserMessage="Error deleting file. " + ex.Message;
					}
				}
				else
				{
					// Every refused case gets this same message, and _ResolvedLocalPath keeps the
					// directory resolved above so the listing still renders.
					_UserMessage="Unable to delete file. File " + fileName + " cannot be found." ;
					return;
				}
			}
			else
			{
				// Plain navigation: the stored or posted path is resolved and confined to the
				// initial directory.
				_ResolvedLocalPath = ResolveBrowsedLocalPath(RequestedPath);
			}
			
		}

		/// <summary>
		/// On a secure connection, writes a non-breaking space into the preview frame's document;
		/// the try in the script absorbs the failure when no iged_preview frame exists, as in the
		/// upload-only layout.
		/// </summary>
		private void RenderPageLoadScript(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			if(editor.IsSecureConnection)
			{
				this.WriteScript(writer,"try{var d=iged_preview.document;d.open();d.write('&nbsp;');d.close();}catch(i){}");
			}
		}
		/// <summary>
		/// Runs before any markup so the window has its name and, when the editor detects
		/// BrowserType.IE, a global named opener set from window.dialogArguments, which the OK
		/// button handlers in RenderButtons call into.
		/// </summary>
		private void RenderPageInitScript(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			
			// The name must stay equal to the form target in Render, or the post opens a new
			// window instead of reloading this one.
			string script="window.name='PWModalWindow';";
			if(editor.DetectedBrowserType==BrowserType.IE)
			{
				script+="var opener=window.dialogArguments;";
			}

			this.WriteScript(writer,script);
		}

		/// <summary>
		/// Writes text as an inline script wrapped in HTML comment markers. The text is not escaped
		/// here, so callers quote or strip their own values, as RenderUserMessage and
		/// RenderLoadImageScript do.
		/// </summary>
		internal void WriteScript(HtmlTextWriter writer, string text)
		{
			writer.Write("<script type='text/javascript'><!--\r\n");
			writer.Write(text);
			writer.Write("\r\n//--></script>\n");

		}

		/// <summary>
		/// Saves a posted file when the request carries a non-empty Upload field, sent by the
		/// Upload submit button, and at least one file. It first writes the page start; the guard
		/// in RenderPageStart then turns the later call in the render sequence into a no-op. Every
		/// outcome is reported through _UserMessage.
		/// </summary>
		private void SavePostedFile(HtmlTextWriter writer)
		{
			// Get the upload flag
			if (Page.Request.Form["Upload"]!=null	&& 
				Page.Request.Form["Upload"] !=""	&&
				Page.Request.Files.Count>0
				)
			{
				// Try to write in a generous last chance catch all that prevents process from blowing up!
				this.RenderPageStart(writer);
				
				// we really can't count on _ResolvedLocalPath here because of the to-the-click 
				// nature of this function, so do it again
				string dir = Page.Request.Form["iged_upload_localdir_field"];
				// The directory comes from the posted iged_upload_localdir_field. When none was
				// posted the initial directory is resolved; a posted directory outside the initial
				// directory is discarded, which leads to the no-directory message below.
				if (dir=="" || dir==null)
					dir = this.ResolveRequestedLocalPath(GetInitDirectory());
				else if (!this.IsInsideInitDirectory(dir))
					dir = "";

				if (dir!="" && dir!=null)
				{
					try
					{						
						// Request.Files is indexed by the input name UploadedFile; if no file
						// arrived under that name the indexer yields null, the next line throws,
						// and the catch reports an upload error.
						HttpPostedFile file = Page.Request.Files["UploadedFile"];

						// Check if its size is greater then the maximum allowed
						if (file.ContentLength > this.MaxFileSize)
						{
							// An oversized file returns before any path is built, so nothing is
							// written to disk; the page still renders the browser with this
							// message.
							this._UserMessage=this.GetStr("DialogUploadMaxSizeMessage");
							return;
						}

						if (this.FileTypeMustMatchFilter && !this.CheckAcceptableExtension(file.FileName))
						{
							this._UserMessage=this.GetStr("DialogUploadFileTypeMessage");
							return;
						}						
						
						// Save
						dir = Path.Combine(dir, (new FileInfo(file.FileName)).Name);

						// Make sure its unique
						dir = this.GetUniqueFilepath(dir);

						// SaveAs writes to the path made unique by GetUniqueFilepath; the combined
						// path uses only the last segment of the posted name, so any client
						// directory part is dropped.
						file.SaveAs(dir);
						_UploadedFileName =(new FileInfo(file.FileName)).Name;

						// Script to inform and close

						_UserMessage="File " + (new FileInfo(file.FileName)).Name + " successfully uploaded.";
					}
					catch(Exception ex)
					{
						// Script to inform and close
						_UserMessage="Upload Error. " + ex.Message + " Please see the system administrator.";						
					}
				}
				else
				{
					// Reached when the posted directory was outside the initial directory or
					// nothing could be resolved.
					_UserMessage="Upload Error. Cannot save posted file. No directory was requested. Please see system administrator.";
				}
				
				
			}
		}
		
		/// <summary>
		/// The path itself when no file has it yet; otherwise the first free "name(n).ext" beside
		/// it, so an upload never overwrites a file.
		/// </summary>
		private string GetUniqueFilepath(string path)
		{
			if (!File.Exists(path))
				return path;
			string dir = Path.GetDirectoryName(path);
			string name = Path.GetFileNameWithoutExtension(path);
			string ext = Path.GetExtension(path);
			// Counting starts at 1 and stops at the first free name: with a.gif and a(1).gif
			// present the result is a(2).gif. The number is formatted with the invariant culture
			// so the digits do not depend on the server locale.
			for (int i = 1; ; i++)
			{
				string candidate = Path.Combine(dir, name + "(" + i.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")" + ext);
				if (!File.Exists(candidate))
					return candidate;
			}
		}

		/// <summary>
		/// Tests a file name against Filter by extension only. Each entry is split on dots and its
		/// last piece, lower-cased with a leading dot, is compared with the file's lower-cased
		/// extension; with Filter *.gif,*.jpg the name Photo.JPG matches via .jpg. A name without
		/// an extension matches no entry other than *.*.
		/// </summary>
		private bool CheckAcceptableExtension(string filename)
		{
			string[] filters = this.Filter.Split(',');
			FileInfo f = new FileInfo(filename);
			foreach(string s in filters)
			{
				if (s=="*.*")return true;
				string[] sour=s.Split('.');
				if (sour.Length>0)
				{
					if ("." + sour[sour.Length-1].ToLower(System.Globalization.CultureInfo.InvariantCulture) == f.Extension.ToLower(System.Globalization.CultureInfo.InvariantCulture))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lists the file names, without directory, in directory that match any filter entry,
		/// deduplicated and sorted. Each entry is trimmed and normalised into a search pattern and
		/// Directory.GetFiles is called once per entry; a name matched by two entries is added only
		/// once, found by a linear scan of the names collected so far.
		/// </summary>
		private string[] GetFileArray(string directory, string filter)
		{
			string[] filters = filter.Split(',');

			ArrayList files = new ArrayList();

			foreach(string s in filters)
			{
				string fi = s.Trim();
				// A leading dot gets a star and a bare extension gets *., so gif, .gif and *.gif
				// all become *.gif.
				if (fi.StartsWith("."))
					fi = "*" + fi;
				if (fi.IndexOf(".") == -1)
					fi = "*." + fi;

				string[] files2 = Directory.GetFiles(directory, fi);
				foreach(string ss in files2)
				{
					string p = (new FileInfo(ss)).Name;
					bool shouldAdd = true;
					foreach(string existingFile in files)
					{
						if (existingFile==p)
						{
							shouldAdd = false;
							break;
						}
					}
					if (shouldAdd) files.Add(p);
				}
			}

			// ArrayList.Sort uses the default comparer, so the order follows the current culture's
			// string rules rather than ordinal order.
			files.Sort();
			string[] output = new string[files.Count];
			for(int i=0; i<files.Count; i++)
			{
				output[i] = ((string)files[i]);
			}
			return output;
		}


		/// <summary>
		/// Turns a path into an existing physical directory or an empty string. A path that already
		/// names an existing directory is returned unchanged; otherwise it is treated as a virtual
		/// path such as ~/uploads and mapped with Server.MapPath. A mapping that throws or names no
		/// existing directory gives an empty string.
		/// </summary>
		private string ResolveRequestedLocalPath(string path)
		{
			// First try to resolve as an absolute physical path
			if (Directory.Exists(path))
			{
				// The path is returned exactly as given, without normalising, so any comparison of
				// paths relies on the GetFullPath step in IsInsideInitDirectory.
				return path;
			}

			// Try to map as an asp.net, i.e., invoker will have to make sure
			// that this directory exists on his machine. We can spot a missing
			// dir before attempting to upload 
			try
			{
				// Server.MapPath throws for paths it cannot map, such as ones outside the
				// application; the empty catch below turns that into the empty result.
				path = this.Context.Server.MapPath(path);
				if (Directory.Exists(path))
				{
					return path;
				}
			}
			catch{}

			return "";
		}

		/// <summary>
		/// Resolves a browsed path the same way but returns an empty string for any directory
		/// outside the initial directory.
		/// </summary>
		private string ResolveBrowsedLocalPath(string path)
		{
			string resolved = this.ResolveRequestedLocalPath(path);
			return this.IsInsideInitDirectory(resolved) ? resolved : "";
		}

		private bool IsInsideInitDirectory(string localPath)
		{
			if (localPath == null || localPath.Length == 0)
				return false;
			string root = this.ResolveRequestedLocalPath(this.GetInitDirectory());
			if (root.Length == 0)
				return false;
			try
			{
				string full = Path.GetFullPath(localPath).TrimEnd('\\', '/');
				string baseFull = Path.GetFullPath(root).TrimEnd('\\', '/');
				return string.Compare(full, baseFull, StringComparison.OrdinalIgnoreCase) == 0
					|| full.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
			}
			catch
			{
				return false;
			}
		}

		#region RenderUpload

		//Writes the HTML to display the file upload dialogs
		private void RenderUpload(HtmlTextWriter writer)
		{ 
		
			// Writes the upload block: a bordered title row whose text depends on Mode, then a row
			// with a file input named UploadedFile and a submit button named Upload.
			// SavePostedFile depends on both names, the first to find the file and the second as
			// the signal that an upload was submitted.
			WebHtmlEditor editor = this.OwnerEditor;
			if(editor==null)return;


			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			{
				// Upload table
				writer.AddAttribute(HtmlTextWriterAttribute.Bordercolor, "#909090");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				{
					// Title bar
					this.ApplyTitlebarStyle(writer);     

					writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.RenderBeginTag(HtmlTextWriterTag.B);
					// File, Upload and None all fall to the last branch and show
					// DialogUploadFileTitle.
					if (Mode==UploadMode.Image)
					{
						writer.Write(this.GetStr("DialogUploadImageTitle"));
					}
					else if (Mode==UploadMode.Flash)
					{
						writer.Write(this.GetStr("DialogUploadFlashTitle"));
					}
					else if (Mode==UploadMode.WindowsMedia)
					{
						writer.Write(this.GetStr("DialogUploadMediaTitle"));
					}
					else
					{
						writer.Write(this.GetStr("DialogUploadFileTitle"));
					}

					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
				writer.RenderEndTag(); //End of title bar table

				//Upload process
				writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				this.ApplyDefaultTextStyle(writer);

				writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				// Step 1
				writer.Write(this.GetStr("DialogUploadStep1"));
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "23");
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"9pt");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, "UploadedFile");
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
				if(editor.Section508Compliant)
				{
					// This label bypasses GetStr and reads Resolver directly, with an English
					// fallback when the resource is missing or empty.
					string text = this.Resolver["DialogUpload_ChooseFile"];
					if(text==null || text.Length==0)
					{
						text = "Choose file";
					}
					writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				// Step 2
				writer.Write(this.GetStr("DialogUploadStep2"));
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"9pt");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"23");
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, "Upload");
				string uploadButtonText = this.GetStr("DialogUploadFile");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, uploadButtonText);
				if(editor.Section508Compliant)
				{
					writer.AddAttribute("title",  Shared.GetTooltipFor(this, uploadButtonText, TooltipSuffixes.Button)); 
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				writer.RenderEndTag();
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		#endregion


		
		/// <summary>
		/// Writes the OK and Cancel cell spanning both columns of the browser table. It is reached
		/// only from RenderFileBrowserUI, so Mode is Image, File, Flash or WindowsMedia, and the
		/// two browser-specific handlers below therefore serve File mode.
		/// </summary>
		private void RenderButtons(HtmlTextWriter writer)
		{			
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

				writer.AddAttribute(HtmlTextWriterAttribute.Colspan,"2");
				writer.AddAttribute(HtmlTextWriterAttribute.Align,"right");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				
				if (Mode==UploadMode.Image)
				{
					writer.AddAttribute("onclick","iged_insImg()");
				}
				else if (Mode==UploadMode.Flash)
				{
					writer.AddAttribute("onclick","iged_insFlash()");
				}
				else if (Mode==UploadMode.WindowsMedia)
				{
					writer.AddAttribute("onclick","iged_insMedia()");
				}
				else if (editor.DetectedBrowserType==BrowserType.IE)
				{
					// For BrowserType.IE, OK clears the editor in the opener window and inserts
					// the preview frame's body HTML into it before closing.
					writer.AddAttribute("onclick","opener.iged_clearText(),opener.iged_insText(iged_preview.document.body.innerHTML,false,false),window.close()");
				}
				else 
				{
					// Other browsers instead copy the preview frame's src onto the opener's
					// current element.
					writer.AddAttribute("onclick","opener.iged_clearText(),opener.iged_all._cur.src=iged_el('iged_preview').src,window.close()");
				}
			
				string text = this.GetStr("DialogOK");
				writer.AddAttribute(HtmlTextWriterAttribute.Value,text);
				
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"80");
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"9pt");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"23");

				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");
				
				if(editor.Section508Compliant)
				{
					writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Button));
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				#region Spaces
				writer.Write("&nbsp;&nbsp;");
				#endregion

				writer.AddAttribute("onclick","window.close()");
				text = this.GetStr("DialogCancel");
				writer.AddAttribute(HtmlTextWriterAttribute.Value,text);
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");

				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"80");
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"9pt");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"23");

				if(editor.Section508Compliant)
				{
					writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Button));
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			
				writer.RenderEndTag();
		}

		/// <summary>
		/// Writes the Image mode right option cell: source and alt text boxes and a border select,
		/// stacked as rows of a nested table. The input ids imageUrl, imageAltText and imageBorder
		/// are what the label for attributes point to, so each pair must change together.
		/// </summary>
		private void RenderRightOptionsCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if(editor==null)return;



			bool section508Compliant = editor.Section508Compliant;

			// Right Cell of Options Table
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Create Table for Layout
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			this.ApplyDefaultTextStyle(writer);

			#region Source

			//Source
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// With Section508Compliant the caption is wrapped in a label tied to the input id;
			// without it plain text is written.
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "imageUrl");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string text = this.GetStr("DialogUploadSource");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	

			//Value
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_updateImg()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"imageUrl");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"imageUrl");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"40");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

		
			#region Alt Text
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "imageAltText");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogUploadAltText");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_updateImg()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"imageAltText");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"imageAltText");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"40");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Border Width
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "imageBorder");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogUploadBorder");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onchange","iged_updateImg()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"imageBorder");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"imageBorder");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);

			// values and texts are parallel arrays of eleven entries; an option whose resource is
			// missing or empty shows its raw value, such as none or 3.
			string[] values=new string[]{"none","1","2","3","4","5","6","7","8","9","10"};
			string[] texts =new string[]{
				this.Resolver["DialogUpload_BorderNone"],this.Resolver["DialogUpload_Border1"],this.Resolver["DialogUpload_Border2"],
				this.Resolver["DialogUpload_Border3"],this.Resolver["DialogUpload_Border4"],this.Resolver["DialogUpload_Border5"],
				this.Resolver["DialogUpload_Border6"],this.Resolver["DialogUpload_Border7"],this.Resolver["DialogUpload_Border8"],
				this.Resolver["DialogUpload_Border9"],this.Resolver["DialogUpload_Border10"]
										 };

			for(int z = 0; z < values.Length; z++)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value,values[z]);
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				text = texts[z];
				if(text==null || text.Length==0)
				{
					text=values[z];
				}
				writer.Write(text);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>
		/// Writes the Flash mode right option cell: a source box, loop and menu yes/no radio pairs,
		/// and a background colour button, each calling iged_loadFlash or iged_onBackClr.
		/// </summary>
		private void RenderFlashRightOptionsCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if(editor==null)return;

			bool section508Compliant = editor.Section508Compliant;

			// Right Cell of Options Table
			// =========================================================================================	
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Create a table for layout
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				
			this.ApplyDefaultTextStyle(writer);
				
			#region Source
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "flashSource");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string text = this.GetStr("DialogUploadSource");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	
				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");		
			writer.AddAttribute("onblur","iged_loadFlash()");
				
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"flashSource");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"flashSource");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"30");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox)); 
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Loop
				
			this.ApplyDefaultTextStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			string optionLabel = this.GetStr("DialogUploadFlashLoop");
			writer.Write(optionLabel);
			writer.RenderEndTag();				
				
			//Yes
			this.ApplyDefaultTextStyle(writer);				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "radLoop");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string yesText = this.GetStr("DialogYes");
			writer.Write(yesText);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}

			// The yes and no radios share the name radLoop, which makes them one group; no is
			// checked initially.
			writer.AddAttribute("onclick","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"radLoop");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"radLoop");
			writer.AddAttribute(HtmlTextWriterAttribute.Value,"yes");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"radio");				
			if(section508Compliant)
			{
				// The tooltip joins the row label and the option text with a space, so the two
				// radios get different titles.
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, optionLabel + " " + yesText, TooltipSuffixes.RadioGroup));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			
			// Spaces
			writer.Write("&nbsp;&nbsp;&nbsp;");

			//No
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "radLoop");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string noText = this.GetStr("DialogNo");
			writer.Write(noText);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}

			writer.AddAttribute("onclick","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, "radLoop");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, "radLoop");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "no");					
			writer.AddAttribute(HtmlTextWriterAttribute.Checked, "true");					
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, optionLabel + " " + noText, TooltipSuffixes.RadioGroup));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Menu
			this.ApplyDefaultTextStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			optionLabel = this.GetStr("DialogUploadFlashMenu");
			writer.Write(optionLabel);
			writer.RenderEndTag();				
				
			//Yes
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "radMenu");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			yesText = this.GetStr("DialogYes");
			writer.Write(yesText);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}

			writer.AddAttribute("onclick","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, "radMenu");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, "radMenu");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "yes");
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, optionLabel + " " + yesText, TooltipSuffixes.RadioGroup));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			
			// Spaces
			writer.Write("&nbsp;&nbsp;&nbsp;");

			//No
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "radMenu");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			noText = this.GetStr("DialogNo");
			writer.Write(noText);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}

			writer.AddAttribute("onclick","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, "radMenu");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, "radMenu");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "no");					
			writer.AddAttribute(HtmlTextWriterAttribute.Checked, "true");					
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");					
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, optionLabel + " " + noText, TooltipSuffixes.RadioGroup));
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Background Cell
				
			//Background label
			this.ApplyDefaultTextStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			text = this.GetStr("DialogBackgroundColor");
			writer.Write(text);
			writer.RenderEndTag();
				
			//BackgroundColor
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Clicking the background button calls iged_onBackClr; the button starts with a fixed
			// background colour and no caption.
			writer.AddAttribute("onclick","iged_onBackClr()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"backgroundColor");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "11px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"100px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor,"#F0F0F0");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();

			#endregion

			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>
		/// Writes the WindowsMedia left option cell: height and width boxes that call
		/// iged_loadMedia on blur, and an auto-start checkbox.
		/// </summary>
		private void RenderWindowsMediaLeftOptionsCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if(editor==null)return;


			bool section508Compliant = editor.Section508Compliant;
			
			// Left Cell of Options Table
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Create a table for layout
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			this.ApplyDefaultTextStyle(writer);

			#region Height
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "mediaHeight");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string text = this.GetStr("DialogHeight");
			writer.Write(text); 
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_loadMedia()");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,"mediaHeight");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"mediaHeight");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"8");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Width
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "mediaWidth");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogWidth");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_loadMedia()");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,"mediaWidth");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"mediaWidth");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"8");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Auto Start
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "mediaStart");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			// Read from Resolver directly with an English fallback rather than through GetStr.
			text = this.Resolver["DialogUploadMedia_AutoStart"];
			if(text==null || text.Length==0)
			{
				text="Auto Start:";
			}
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
	
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// The checkbox has an id but no name, so the browser does not include it when the form
			// is posted.
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"mediaStart");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"checkbox");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Checkbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}


		/// <summary>
		/// Writes the WindowsMedia right option cell: a source box and an align select filled by
		/// WriteAlignOptions.
		/// </summary>
		private void RenderWindowsMediaRightOptionsCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if(editor==null)return;

			bool section508Compliant = editor.Section508Compliant;

			// Right Cell of Options Table
			// =========================================================================================	
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Create a table for layout
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				
			this.ApplyDefaultTextStyle(writer);
				
			#region Source
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "mediaSource");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string text = this.GetStr("DialogUploadSource");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	
				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");		
			writer.AddAttribute("onblur","iged_loadMedia()");
				
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"mediaSource");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"mediaSource");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"30");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Align
			this.ApplyDefaultTextStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "mediaAlign");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogAlign");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();				
				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onchange","iged_loadMedia()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"mediaAlign");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"mediaAlign");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			this.WriteAlignOptions(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>
		/// Writes the Flash mode left option cell: height and width boxes, an HTML align select, a
		/// Flash-specific align select and a quality select, all calling iged_loadFlash when
		/// changed.
		/// </summary>
		private void RenderFlashLeftOptionsCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			bool section508Compliant = editor.Section508Compliant;
			
			// Left Cell of Options Table
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Create a table for layout
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			this.ApplyDefaultTextStyle(writer);

			#region Height
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "flashHeight");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string text = this.GetStr("DialogHeight");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_loadFlash()");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,"flashHeight");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"flashHeight");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"8");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Width
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "flashWidth");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogWidth");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_loadFlash()");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,"flashWidth");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"flashWidth");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"8");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region HTML Align
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "htmlAlign");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogAlign");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();				
				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onchange","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"htmlAlign");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"htmlAlign");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			this.WriteAlignOptions(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Flash Align
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "flashAlign");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogUploadFlashAlign");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onchange","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"flashAlign");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"flashAlign");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			// Three parallel arrays of ten entries: the short code is the option value, texts2
			// holds the localised label and texts the English fallback. Index 4, for example,
			// posts CT and shows the DialogUpload_AlignFlashCenterTop resource or else Center Top.
			string[] values=new string[]{"none","LT","LC","LB","CT","CC","CB","RT","RC","RB"};
			string[] texts = new string[]
				{
					"None","Left Top","Left Center","Left Bottom","Center Top","Center Center","Center Bottom","Right Top","Right Center","Right Bottom"
				};

			string[] texts2= new string[]{
				this.Resolver["DialogUpload_AlignFlashNone"],this.Resolver["DialogUpload_AlignFlashLeftTop"],this.Resolver["DialogUpload_AlignFlashLeftCenter"],
				this.Resolver["DialogUpload_AlignFlashLeftBottom"],this.Resolver["DialogUpload_AlignFlashCenterTop"],this.Resolver["DialogUpload_AlignFlashCenterCenter"],
				this.Resolver["DialogUpload_AlignFlashCenterBottom"],this.Resolver["DialogUpload_AlignFlashRightTop"],this.Resolver["DialogUpload_AlignFlashRightCenter"],
				this.Resolver["DialogUpload_AlignFlashRightBottom"]
										};

			for(int i = 0; i < values.Length; i++)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value,values[i]);
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				text = texts2[i];
				if(text==null || text.Length==0)
				{
					text=texts[i];
				}
				writer.Write(text);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Quality
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "flashQuality");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogUploadFlashQuality");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onchange","iged_loadFlash()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"flashQuality");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"flashQuality");

			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);

			// Quality labels come from resources and fall back to the raw value, so a missing
			// DialogUpload_FlashQualityLow shows low.
			string[] values2=new string[]{"high","medium","low"};
			string[] texts3=new string[]{
				this.Resolver["DialogUpload_FlashQualityHigh"],this.Resolver["DialogUpload_FlashQualityMedium"],this.Resolver["DialogUpload_FlashQualityLow"]
										};

			for(int z = 0; z < values2.Length; z++)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value,values2[z]);
				writer.RenderBeginTag(HtmlTextWriterTag.Option);

				text = texts3[z];
				if(text==null || text.Length==0)
				{
					text=values2[z];
				}
				writer.Write(text);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>
		/// Writes the Image mode left option cell: height and width boxes, a proportional-size
		/// checkbox and an align select, all calling iged_updateImg; the checkbox passes 2 to it.
		/// </summary>
		private void RenderLeftOptionsCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;

			bool section508Compliant=editor.Section508Compliant;
			   
			// Left Cell of options table
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			//Create a table for structure
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			this.ApplyDefaultTextStyle(writer);

			#region Height
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "imageHeight");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			string text = this.GetStr("DialogHeight");
			writer.Write(text); 
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();	
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_updateImg()");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,"imageHeight");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"imageHeight");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"8");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Width
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "imageWidth");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogWidth");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onblur","iged_updateImg()");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,"imageWidth");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"imageWidth");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"8");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Textbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Proportional
			this.ApplyDefaultTextStyle(writer);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "proportion");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.Resolver["DialogUploadProportional"];
			if(text==null || text.Length==0)
			{
				text	="Proportional size:";
			}
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			
			writer.AddAttribute("onclick","iged_updateImg(2)");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"proportion");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"proportion");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"checkbox");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Checkbox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.RenderEndTag();

			#endregion

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			#region Align

			this.ApplyDefaultTextStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "imageAlign");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			text = this.GetStr("DialogAlign");
			writer.Write(text);
			if(section508Compliant)
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();				
			
			// combobox
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			writer.AddAttribute("onchange","iged_updateImg()");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"imageAlign");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"imageAlign");
			if(section508Compliant)
			{
				writer.AddAttribute("title",  Shared.GetTooltipFor(this, text, TooltipSuffixes.Combobox));
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			this.WriteAlignOptions(writer);
			writer.RenderEndTag();

			writer.RenderEndTag();
			#endregion


			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		

		/// <summary>
		/// Writes the preview column, 60% wide: a bordered 120px scrolling div holding the iframe
		/// iged_preview, which RenderButtons and RenderPageLoadScript address by that id.
		/// </summary>
		private void RenderPreviewCell(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if(editor==null)return;


			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "middle");
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "60%");

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			this.ApplyDefaultTextStyle(writer);
			writer.AddStyleAttribute("border","black 1px solid");
			writer.AddStyleAttribute("overflow","auto");
			writer.AddStyleAttribute("height","120px");

			// files holder
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// files table
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddStyleAttribute("border-collapse","collapse");
			
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			// left cell
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "middle");
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// The frame gets the editor's SSL stub as src on secure connections and always in File
			// mode; otherwise it is written with no src.
			if (editor.IsSecureConnection)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.GetSslStub());
			}
			else
			{
				if(this.Mode == UploadMode.File)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.GetSslStub());
				}
			}
			writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#FFFFFF");
			writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute("frameborder", "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_preview");
			if(editor.Section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Title,"Preview frame");
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag(); // pane
			writer.RenderEndTag(); // pane

			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>
		/// Writes the listing column: an optional go-up row, one row per subdirectory and one per
		/// matching file. Each row's id carries the path its click handler receives, so
		/// ResolvePaths and the client functions depend on the formats built here: path#GO_UP#,
		/// path/name, and path/name#DELETE#.
		/// </summary>
		private void RenderFileListingCell(HtmlTextWriter writer, string LocalPath, string UrlPath)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;	
		
			// we must resolve virtual urls now since they are required to build URLs
			// for actually navigating the file system
			if(UrlPath.Length>0 && UrlPath[0]=='~')
			{				
				// A path beginning with ~ is resolved to an application URL first, because it
				// becomes part of the row ids and file URLs sent to the client.
				UrlPath=Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(UrlPath,this);
			}

			// Left Cell
			writer.AddAttribute(HtmlTextWriterAttribute.Bgcolor, "#FFFFFF");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "40%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// The text style and the width, border, overflow and height styles added next all
			// attach to the files div. In Upload mode the width is Width.Value minus 10, evaluated
			// before the string is appended: a Width of 300px gives 290px.
			this.ApplyDefaultTextStyle(writer);
			
			// Files Holding Div
			if (Mode==UploadMode.Upload)
				writer.AddStyleAttribute("width",this.Width.Value - 10 + "px");
			else
				writer.AddStyleAttribute("width","100%");
			writer.AddStyleAttribute("border","black 1px solid");
			
			writer.AddStyleAttribute("overflow","auto");
			writer.AddStyleAttribute("height","120px");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			// Files Table
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Rules,"all");
			writer.AddAttribute(HtmlTextWriterAttribute.Border,"0");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddStyleAttribute("cursor","pointer");
			writer.AddStyleAttribute("border-collapse","collapse");
			
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			#region Go Up Section

			// Go Up
			if(this.AllowDownwardBrowsing)
			{
				// The go-up row appears only when LocalPath has a parent, which DirectoryInfo
				// reports as null for a drive root, and the browsed path is not the initial
				// directory.
				DirectoryInfo dir = new DirectoryInfo(LocalPath);
				DirectoryInfo parent = dir.Parent;			
			
				// Compare to our root
				string tlp = this.ResolveRequestedLocalPath(UrlPath).Replace("/","").Replace("\\","").ToLower(System.Globalization.CultureInfo.InvariantCulture);
				// Both paths are resolved to local directories, stripped of every slash and
				// backslash and lower-cased, so they compare equal when they differ only in
				// separators or case: C:\Data\Up\ and c:/data/up both become c:dataup.
				string slp = this.ResolveRequestedLocalPath(this.GetInitDirectory()).Replace("/","").Replace("\\","").ToLower(System.Globalization.CultureInfo.InvariantCulture);

				if (parent != null && tlp != slp)
				{
				
					writer.AddAttribute("onclick","iged_postUpload(this.id)");
					// ResolvePaths recognises the #GO_UP# suffix and moves to the parent of
					// UrlPath.
					writer.AddAttribute(HtmlTextWriterAttribute.Id, UrlPath + "#GO_UP#");
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				
					// Left Cell
					writer.AddAttribute(HtmlTextWriterAttribute.Width,"16");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.AddAttribute(HtmlTextWriterAttribute.Src,editor.ImageUrl(this.ChangeDirectoryUpImageName, null, ImgState.normal, string.Empty));
					if(editor.Section508Compliant)
					{			
						string toolText = this.Resolver["DialogUpload_ChangeDirectoryUp"];
						if(toolText==null || toolText.Length==0)
						{
							toolText = "Change directory up";
						}
						writer.AddAttribute(HtmlTextWriterAttribute.Alt,toolText);
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Img);
					writer.RenderEndTag();
					writer.RenderEndTag();

					// Right Cell
					this.ApplyDefaultTextStyle(writer);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.RenderBeginTag(HtmlTextWriterTag.Nobr);
					writer.Write(this.GetStr("DialogUploadBrowseUp"));
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				
				// Directories    
                string[] directories = Directory.GetDirectories(LocalPath);
				// Each subdirectory row's id is the browsed path, a slash and the folder name,
				// which iged_postUpload receives on click.
				foreach(string d in directories)
				{
					writer.AddAttribute("onclick","iged_postUpload(this.id)");
					writer.AddAttribute(HtmlTextWriterAttribute.Id, UrlPath + "/" + (new DirectoryInfo(d)).Name);

					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
		
					// Left row
					writer.AddAttribute(HtmlTextWriterAttribute.Width,"16");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.AddAttribute(HtmlTextWriterAttribute.Src,editor.ImageUrl(this.DirectoryImageName, null, ImgState.normal, string.Empty));
					
					if(editor.Section508Compliant)
					{			
						string toolText = this.Resolver["DialogUpload_Directory"];
						if(toolText==null || toolText.Length==0)
						{
							toolText = "Directory";
						}
						writer.AddAttribute(HtmlTextWriterAttribute.Alt, toolText);
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Img);
					writer.RenderEndTag();
					writer.RenderEndTag();

					//right row
					this.ApplyDefaultTextStyle(writer);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.RenderBeginTag(HtmlTextWriterTag.Nobr);
					string text = (new DirectoryInfo(d)).Name;
					writer.Write(text);
					writer.RenderEndTag();
					writer.RenderEndTag();


					// end of row
					writer.RenderEndTag();
				}
			}
			#endregion

			#region Files

			// Files come from GetFileArray already sorted and deduplicated.
			string[] names = GetFileArray(LocalPath, this.Filter);
			foreach(string s in names)
			{
				// ConvertUrl gives the row id a forward-slash URL with a single slash added only
				// when missing; Upload and None modes attach no click handler to file rows.
				string strNewUrl = this.ConvertUrl(UrlPath, s);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, strNewUrl);
				if (this.Mode==UploadMode.Image )
				{
					writer.AddAttribute("onclick","iged_loadImg(this.id)");
				}
				else if (Mode==UploadMode.File)
				{
					writer.AddAttribute("onclick","iged_loadFile(this.id)");
				}
				else if (Mode==UploadMode.Flash)
				{
					writer.AddAttribute("onclick","iged_loadFlash(this.id)");
				}
				else if (Mode==UploadMode.WindowsMedia)
				{
					writer.AddAttribute("onclick","iged_loadMedia(this.id)");
				}

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
		
				// left row
				writer.AddAttribute(HtmlTextWriterAttribute.Width,"16");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Src,editor.ImageUrl(this.FileImageName, null, ImgState.normal, string.Empty));
					
				if(editor.Section508Compliant)
				{			
					string toolText = this.Resolver["DialogUpload_File"];
					if(toolText==null || toolText.Length==0)
					{
						toolText = "File";
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Alt, toolText);
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
				writer.RenderEndTag();

				//right row
				this.ApplyDefaultTextStyle(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.RenderBeginTag(HtmlTextWriterTag.Nobr);
				// s is already a bare name from GetFileArray, so this yields the same text.
				string text = (new FileInfo(s)).Name;
				writer.Write(text);
				writer.RenderEndTag();
				writer.RenderEndTag();

				// With AllowDelete a third cell shows the localised Delete text; its id is built
				// by plain concatenation rather than ConvertUrl, and ResolvePaths splits it on
				// forward slashes.
				if(this.AllowDelete)
				{
					this.ApplyDefaultTextStyle(writer);
					
					writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "#0000FF");
					writer.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration,"underline");
					writer.AddStyleAttribute("cursor","pointer");
					writer.AddAttribute("onclick", "iged_postUpload(this.id)");
					writer.AddAttribute(HtmlTextWriterAttribute.Id,UrlPath + "/" + s + "#DELETE#");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.RenderBeginTag(HtmlTextWriterTag.Nobr);
					writer.Write(this.GetStr("DialogUploadDelete"));
					writer.RenderEndTag();
					writer.RenderEndTag();
				}

				// end of row
				writer.RenderEndTag();			
			}


			//write table end & div
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion
			}

		/// <summary>
		/// Joins a browsed path and a file name into a URL: backslashes become slashes and a slash
		/// is added only when missing, so files\sub with a.gif gives files/sub/a.gif and ~/img/
		/// with b.png gives ~/img/b.png.
		/// </summary>
		private string ConvertUrl(string strRequestedPath, string s)
		{
			string importUrl =strRequestedPath.Replace("\\","/");
			if (!importUrl.EndsWith("/")) importUrl = importUrl + "/";
			return importUrl + s;
		}

		/// <summary>
		/// Set by RenderPageStart and reset by Render, so the page head is written once per Render.
		/// </summary>
		private bool _startWasRendered = false;
		/// <summary>
		/// Style values computed by RenderPageStart and read by ApplyDefaultTextStyle and
		/// ApplyTitlebarStyle; until RenderPageStart has run they hold empty strings and false, so
		/// it must precede any layout method.
		/// </summary>
		private bool fontBold;
		private bool fontItalic;
		private string fontName = string.Empty;
		private string fontSize = string.Empty;
		private string fontColor = string.Empty;
		private string fontDecoration = string.Empty;
		private string titleFontName = string.Empty;
		private string titleFontSize = string.Empty;
		private string titleForeClr = string.Empty;
		private string titleBackClr = string.Empty;

		/// <summary>
		/// Writes the html, head (title and the upload script include) and opening body tags, and
		/// computes the style fields. Each value is taken from this control, then from the owner
		/// editor's DialogStyle, and a built-in default is used only when no CSS class applies,
		/// except the titlebar values, which always end up with a default.
		/// </summary>
		private void RenderPageStart(HtmlTextWriter writer)
		{
			if (_startWasRendered)
				return;

			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;


			// The guard is set before writing, and only once an owner editor exists; without one
			// nothing is written and a later call tries again.
			_startWasRendered = true;
		
			writer.RenderBeginTag(HtmlTextWriterTag.Html);
			writer.RenderBeginTag(HtmlTextWriterTag.Head);

			writer.RenderBeginTag(HtmlTextWriterTag.Title);
			writer.Write(this.GetCaptionStr());
			writer.RenderEndTag();
			
			string location = Infragistics.WebUI.Shared.Util.ClientScript.GetJavaScriptDirectoryFromConfig();
			// When a script directory is configured or the editor has its own JavaScriptDirectory,
			// the include is the editor's directory plus ig_htmleditor_upload.js resolved by
			// ResolveJavaScriptFileName; otherwise the src is whatever the configuration call
			// returned.
			if (location!=null && location.Length != 0)
			{
				location = Infragistics.WebUI.Shared.Util.ClientScript.ResolveJavaScriptFileName( string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", editor.JavaScriptDirectory, "ig_htmleditor_upload.js"), this.OwnerEditor );
			}
			else if (this.OwnerEditor.JavaScriptDirectory != null && this.OwnerEditor.JavaScriptDirectory.Length != 0)
			{
				location = Infragistics.WebUI.Shared.Util.ClientScript.ResolveJavaScriptFileName( string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", editor.JavaScriptDirectory, "ig_htmleditor_upload.js"), this.OwnerEditor );
			}

			writer.Write("<script type=\"text/javascript\" src=\"{0}\"></script>", location);
			writer.RenderEndTag();
			
			DialogStyle dialogStyle = editor.DialogStyle;

			// The class on the body merges the dialog style's class and this control's: dlg and
			// mine give dlg mine, and either alone is used as is.
			string strClass = this.CssClass;
			if (strClass.Length == 0)
			{
				strClass = dialogStyle.CssClass;
			}
			else if (dialogStyle.CssClass.Length > 0)
			{
				strClass = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", dialogStyle.CssClass, strClass);
			}
			if(strClass.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, strClass);
			}

			// With no class, the built-in colours, font name and size below fill any value still
			// unset; with a class they stay empty.
			bool isStandardCss = strClass.Length == 0;

			// The class and bgcolor attributes added here wait for the body tag begun at the end
			// of this method, so no other tag may be begun in between.
			Color bgColor = this.BackColor;
			if (bgColor.IsEmpty)
				bgColor = dialogStyle.BackColor;
			if (!bgColor.IsEmpty)
				writer.AddAttribute(HtmlTextWriterAttribute.Bgcolor, ColorTranslator.ToHtml(bgColor));
			else if (isStandardCss)
				writer.AddAttribute(HtmlTextWriterAttribute.Bgcolor, "#ECE9D8");
			
			// Text colour follows the same order; fontColor is reset first so a value from an
			// earlier call does not survive when nothing supplies a colour.
			Color foreColor = this.ForeColor;
			if (foreColor.IsEmpty)
				foreColor = dialogStyle.ForeColor;
			this.fontColor = string.Empty;
			if (!foreColor.IsEmpty)
			{
				this.fontColor = ColorTranslator.ToHtml(foreColor);
			}
			else
			{
				if (isStandardCss)
					this.fontColor = "black";
			}

			// Font name falls back from this control to the dialog style, then to sans-serif only
			// when no class is set.
			this.fontName = this.Font.Name;
			if (this.fontName.Length == 0)
			{
				this.fontName = dialogStyle.Font.Name;
				if (this.fontName.Length == 0)
				{
					if (isStandardCss)
						this.fontName = "sans-serif";
				}
			}
			// Font size falls back the same way and, when set, is formatted with the invariant
			// culture so a fractional size keeps a dot decimal separator.
			this.fontSize = string.Empty;
			FontUnit fontSize = this.Font.Size;
			if (fontSize.IsEmpty)
				fontSize = dialogStyle.Font.Size;
			if (!fontSize.IsEmpty)
				this.fontSize = fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
			else if (isStandardCss)
				this.fontSize = "8pt";
			// Bold and italic apply if either the control or the dialog style sets them.
			this.fontBold = this.Font.Bold || dialogStyle.Font.Bold;
			this.fontItalic = this.Font.Italic || dialogStyle.Font.Italic;
			// Decorations accumulate with spaces: underline plus strikeout gives underline
			// line-through, while overline alone gives overline with a leading space.
			this.fontDecoration = string.Empty;
			if (this.Font.Underline || dialogStyle.Font.Underline)
				this.fontDecoration = "underline";
			if (this.Font.Overline || dialogStyle.Font.Overline)
				this.fontDecoration += " overline";
			if (this.Font.Strikeout || dialogStyle.Font.Strikeout)
				this.fontDecoration += " line-through";

			// Titlebar values fall back to fixed defaults whether or not a class is set, so
			// ApplyTitlebarStyle always has values to write.
			bgColor = this.TitlebarBackColor;
			if (bgColor.IsEmpty)
				bgColor = dialogStyle.TitlebarBackColor;
			this.titleBackClr = bgColor.IsEmpty ? "#0055E5" : ColorTranslator.ToHtml(bgColor);

			foreColor = this.TitlebarForeColor;
			if (foreColor.IsEmpty)
				foreColor = dialogStyle.TitlebarForeColor;
			this.titleForeClr = foreColor.IsEmpty ? "white" : ColorTranslator.ToHtml(foreColor);

			fontSize = this.TitlebarFontSize;
			if (fontSize.IsEmpty)
				fontSize = dialogStyle.TitlebarFontSize;
			this.titleFontSize = fontSize.IsEmpty ? "8pt" : fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture);

			this.titleFontName = this.TitlebarFontName;
			if (this.titleFontName.Length == 0)
				this.titleFontName = dialogStyle.TitlebarFontName;
			if (this.titleFontName.Length == 0)
				this.titleFontName = "sans-serif";


			
			
			
			
			// -------------------------------- Render Body tag
			writer.AddAttribute("topmargin","0");
			// Body margin attributes set to zero for browsers that honour them.
			writer.AddAttribute("leftmargin","0");

			writer.RenderBeginTag(HtmlTextWriterTag.Body);
		}
		
		/// <summary>
		/// Adds the hidden-field row to the table RenderFileUploadUI left open, then closes that
		/// table with its third end tag. iged_upload_localdir_field carries _ResolvedLocalPath back
		/// for SavePostedFile; the directory, left and top fields are written empty.
		/// </summary>
		private void RenderTableBottom(HtmlTextWriter writer)
		{
			WebHtmlEditor editor=this.OwnerEditor;
			if(editor==null)return;


			// Holders
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// Hidden button to store dir
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_upload_dir_field");
			// Written without a value; whatever is posted in it is what ResolvePaths reads on the
			// next request as the requested path.
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"iged_upload_dir_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			// Hidden button to store *parent button's* inner & outer HTML 
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_upload_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"iged_upload_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, this.ParentButtonID);
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			
			// Store path on server for posting
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_upload_localdir_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"iged_upload_localdir_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, this._ResolvedLocalPath);
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			// Hidden button for where dialog left is
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_upload_left_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"iged_upload_left_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			// Hidden button for where dialog top is
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_upload_top_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"iged_upload_top_field");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			// Close
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();

		}
		

		/// <summary>
		/// Opens the browser table and writes a row with two bordered title cells, Files and
		/// Preview; the row is closed but the table is left open for RenderFileBrowserUI to fill
		/// and close.
		/// </summary>
		private void RenderTableTop(HtmlTextWriter writer)
		{    
			#region Head Section
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			{
				//Title Bar
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "middle");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Bordercolor, "#909090");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
					writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
					writer.RenderBeginTag(HtmlTextWriterTag.Table);
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					{
						this.ApplyTitlebarStyle(writer);
		  
						writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
						writer.RenderBeginTag(HtmlTextWriterTag.Td);
						writer.RenderBeginTag(HtmlTextWriterTag.B);
						writer.Write(this.GetStr("DialogUploadFiles"));
						writer.RenderEndTag();
						writer.RenderEndTag();
					}
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				writer.RenderEndTag();

				// Preview Bar
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "middle");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Bordercolor, "#909090");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
					writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
					writer.RenderBeginTag(HtmlTextWriterTag.Table);
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					{
						// Preview Bar
						this.ApplyTitlebarStyle(writer);
		  
						writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
						writer.RenderBeginTag(HtmlTextWriterTag.Td);
						writer.RenderBeginTag(HtmlTextWriterTag.B);
						writer.Write(this.GetStr("DialogUploadPreview"));
						writer.RenderEndTag();
						writer.RenderEndTag();
					}
					writer.RenderEndTag();
					writer.RenderEndTag();
				}				
				writer.RenderEndTag(); 

				//Close up inner row
				writer.RenderEndTag();
			}

			#endregion
		}

		/// <summary>
		/// Same as RenderTableTop with only the Files title cell, leaving the table open for
		/// RenderUploadFileBrowserUI.
		/// </summary>
		private void RenderTableTopForUpload(HtmlTextWriter writer)
		{    
			#region Head Section
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			{
				//Title Bar
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "middle");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Bordercolor, "#909090");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
					writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
					writer.RenderBeginTag(HtmlTextWriterTag.Table);
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					{
						this.ApplyTitlebarStyle(writer);
		  
						writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
						writer.RenderBeginTag(HtmlTextWriterTag.Td);
						writer.RenderBeginTag(HtmlTextWriterTag.B);
						writer.Write(this.GetStr("DialogUploadFiles"));
						writer.RenderEndTag();
						writer.RenderEndTag();
					}
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
				writer.RenderEndTag();
			}

			#endregion
		}


		

///////////////////////////////////////////
// Style Helpers
//////////////////////////////////////////
		private void ApplyDefaultTextStyle(HtmlTextWriter writer)
		{
			// Adds the computed body text style to the next tag, skipping any value that is empty
			// or false.
			if (this.fontColor.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, this.fontColor);
			if (this.fontName.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, this.fontName);
			if (this.fontSize.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, this.fontSize);
			if (this.fontBold)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
			if (this.fontItalic)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontStyle, "italic");
			if (this.fontDecoration.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration, this.fontDecoration);
		}

		private void ApplyTitlebarStyle(HtmlTextWriter writer)
		{
				// Unlike the text style, all four titlebar values are added unconditionally.
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, this.titleBackClr);
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, this.titleForeClr);
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, this.titleFontSize);
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, this.titleFontName);
		}

		/// <summary>
		/// Closes the body and html tags opened by RenderPageStart.
		/// </summary>
		private void RenderPageEnd(HtmlTextWriter writer)
		{
			// close out
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// DialogStyle is built over this control's ViewState, so titlebar and other style
			// values are stored in the same state bag as the ViewState-backed properties.
			return new DialogStyle(this.ViewState);
		}

		/// <summary>
		/// Root directory for browsing: InitialDirectory when set, otherwise the owner editor's
		/// UploadedFilesDirectory; with no owner editor it returns the empty InitialDirectory.
		/// </summary>
		private string GetInitDirectory()
		{
			string path = this.InitialDirectory;
			if(path.Length>0 || this.OwnerEditor==null)return path;
			return this.OwnerEditor.UploadedFilesDirectory;
		}
		
		/// <summary>
		/// Fills an align select with ten options shared by the Image, Flash and WindowsMedia
		/// dialogs; a missing or empty resource shows the raw value, such as absmiddle.
		/// </summary>
		private void WriteAlignOptions(HtmlTextWriter writer)
		{
			string[] values1=new string[]{"none","left","right","top","texttop","absmiddle","middle","bottom","baseline","absbottom"};

			string[] values2=new string[]{
				this.Resolver["DialogUpload_AlignNone"],this.Resolver["DialogUpload_AlignLeft"],this.Resolver["DialogUpload_AlignRight"],this.Resolver["DialogUpload_AlignTop"],this.Resolver["DialogUpload_AlignTextTop"],
				this.Resolver["DialogUpload_AlignAbsMiddle"],this.Resolver["DialogUpload_AlignMiddle"],this.Resolver["DialogUpload_AlignBottom"],this.Resolver["DialogUpload_AlignBaseLine"],this.Resolver["DialogUpload_AlignAbsBottom"]
									  };
			
			for(int i = 0; i < values1.Length; i++)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value,values1[i]);
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				string text = values2[i];
				if(text==null || text.Length==0)
				{
					text=values1[i];
				}
				writer.Write(text);
				writer.RenderEndTag();
			}
		}

	}
}
