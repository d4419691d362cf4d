namespace Infragistics.WebUI.WebHtmlEditor {
	using System;
	using System.Globalization;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Reflection;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;
	using System.Drawing;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Toolbar button that opens an upload dialog.
	/// </summary>
	[ToolboxItem(false)]
	public class ToolbarUploadButton : BaseToolbarButton	{
		private HtmlBoxUpload _Upload;

		/// <summary>
		/// Constructor for ToolbarUploadButton
		/// </summary>
		public ToolbarUploadButton() : base() {
			this._Upload = new HtmlBoxUpload();
			InitControl();
		}

		/// <summary>
		/// Constructor for ToolbarUploadButton
		/// </summary>
		/// <param name="type">The Toolbar Upload Button type</param>
		public ToolbarUploadButton(ToolbarUploadButtonType type) : base() {
			this._Upload = new HtmlBoxUpload();
			this.Act = (ActionType)type;
			InitControl();
		}

		/// <summary>
		/// Get the Toolbar Upload Button Type
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Type</b> property is used to retreive the type of button. The value will be one of the ToolbarUloadButtonType enum values.</p>
		/// </remarks>
		[DefaultValue(ToolbarUploadButtonType.NotSet)]
		[NotifyParentProperty(true)]
		public ToolbarUploadButtonType Type {
			get {
				return (ToolbarUploadButtonType)this.Act;
			}
			set {
				this.Act = (ActionType)value;
				// Changing the type resets the action, then fills in size and filter defaults for
				// the new mode without overwriting values already set.
				this.DoButtonInit(false);
				this.DoUploadInit(false);
			}
		}

		/// <summary>
		/// The Upload Control instance belonging to this button
		/// </summary>
		[LocalizedDescription("LD_ToolbarUploadButton_P_Upload")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HtmlBoxUpload Upload {
			get { 
				// Child creation runs DoUploadInit(true), so the first read of this property
				// applies the mode defaults before the instance is returned.
				this.EnsureChildControls();
				return this._Upload; 
			}
		}

		// Override to ensure child controls are created if needed
		//
		/// <summary>
		/// The Controls collection for this element.
		/// </summary>
		public override ControlCollection Controls {
            get {
				// Ensure child controls are created if we need them.
				//
				this.EnsureChildControls();

				return base.Controls; 
			}
		}

		/// <summary>
		/// Render the control to the output stream
		/// </summary>
		/// <param name="writer">The HtmlTextWriter output stream</param>
		override protected void Render(HtmlTextWriter writer)	{
			base.AddAttributesToRender( writer );

			this.InternalRenderContents( writer );
		}

		internal void InternalRenderContents( HtmlTextWriter writer )
		{
			WebHtmlEditor e = this.OwnerEditor;
			// Without an owner editor nothing at all is written, not even the outer tag.
			if (e == null)
				return;

			writer.RenderBeginTag( this.TagKey );
			
			// The action name is computed once and shared by the HTML-mode and image-mode
			// branches.
			string nameForAct = e.ActToString(this);

			if (e.ButtonMode == ButtonMode.HTML)
				this.RenderHTMLButton( writer, e, nameForAct );
			else
			{
				// The src attribute is left off while the owner's progress bar is displayed at run
				// time. The designer always gets the image.
				if ( !e.ProgressBar.Display || e.IsDesignMode)
					writer.AddAttribute(HtmlTextWriterAttribute.Src, e.ImageUrl( this.ImageName, this, ImgState.normal, this.FileType ));

				if (e.Section508Compliant)
					writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.GetToolTipStr());

				if (base.ImageHeightMerged > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Height, base.ImageHeightMerged.ToString(CultureInfo.InvariantCulture));
				if (base.ImageWidthMerged > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Width, base.ImageWidthMerged.ToString(CultureInfo.InvariantCulture));
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ImageID);

				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				this.WriteScript(writer, e, nameForAct, false);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}

			writer.RenderEndTag();
		}

		/// <summary>
		/// Called when the control is loaded.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		override protected void OnLoad(EventArgs e) {
			WebHtmlEditor owner = this.OwnerEditor;
			if (owner!=null) {
				// In design mode the Page is not reassigned and child controls are not forced into
				// existence here.
				if (owner.IsDesignMode)
					return;
			
				// make sure Page property is setup correctly.
				this.Page = owner.Page;
			}

			// We need to ensure the default child controls are created so
			// the user can change properties on those child controls in the
			// designer, for example.
			//
			this.EnsureChildControls();

			base.OnLoad(e);

			// This runs after base.OnLoad and after the child controls exist, so the upload
			// control is linked to this button's string form.
			this._Upload.ParentButtonID = this.ToString();
		}

		private void InitControl() {
			this.DoButtonInit(true);
		}

		private void DoButtonInit(bool initialLoad) {
			switch (this.Type) {
				case ToolbarUploadButtonType.InsertWindowsMedia:
					this.InitInsertWindowsMedia();
					break;
				case ToolbarUploadButtonType.InsertFlash:
					this.InitInsertFlash();
					break;
				case ToolbarUploadButtonType.InsertImage:
					this.InitInsertImage();
					break;
				case ToolbarUploadButtonType.Open:
					this.InitOpenFile();
					break;
				case ToolbarUploadButtonType.Upload:
					this.InitUploadFile();
					break;
				default:
					this.InitNotSet();
					break;
			}
			// The upload control's CSS class is always cleared after the action is set, whatever
			// the type.
			this.Upload.CssClass = "";
		}

		private void DoUploadInit(bool initialLoad) {
			switch (this.Type) {
				case ToolbarUploadButtonType.InsertWindowsMedia:
					this.InitInsertWindowsMediaUpload(initialLoad);
					break;
				case ToolbarUploadButtonType.InsertFlash:
					this.InitInsertFlashUpload(initialLoad);
					break;
				case ToolbarUploadButtonType.InsertImage:
					this.InitInsertImageUpload(initialLoad);
					break;
				case ToolbarUploadButtonType.Open:
					this.InitOpenFileUpload(initialLoad);
					break;
				case ToolbarUploadButtonType.Upload:
					this.InitUploadFileUpload(initialLoad);
					break;
				default:
					this.InitNotSetUpload();
					break;
			}
		}

		/// <summary>
		/// On the first load the mode's defaults overwrite the size and filter. On later type
		/// changes they fill only values that are still empty, so sizes or filters a user already
		/// set survive. An empty filter argument never replaces the current filter.
		/// </summary>
		private void SetUploadProperties(bool initialLoad, int width, int height, string filter)	{
			if (initialLoad)	{
				this._Upload.Width = new Unit(width);
				this._Upload.Height = new Unit(height);
				if (filter != "")
					this._Upload.Filter = filter;
			}
			else {
				if (this._Upload.Width == Unit.Empty)
					this._Upload.Width = new Unit(width);
				if (this._Upload.Height == Unit.Empty)
					this._Upload.Height = new Unit(height);
				if (this._Upload.Filter == "" && filter != "")
					this._Upload.Filter = filter;
			}
		}

		private void InitInsertWindowsMedia() {
			this.Act = ActionType.InsertWindowsMedia;
		}

		private void InitInsertWindowsMediaUpload(bool initialLoad) {
			this._Upload.Mode = UploadMode.WindowsMedia;
			this.SetUploadProperties(initialLoad, 500, 400, "*.asf,*.wma,*.wmv,*.wm,*.avi,*.mpg,*.mpeg,*.m1v,*.mp2,*.mp3,*.mpa,*.mpe,*.mpv2,*.m3u,*.mid,*.midi,*.rmi,*.aif,*.aifc,*.aiff,*.au,*.snd,*.wav,*.cda,*.ivf");
		}

		private void InitInsertFlash() {
			this.Act = ActionType.InsertFlash;
		}

		private void InitInsertFlashUpload(bool initialLoad) {
			this._Upload.Mode = UploadMode.Flash;
			this.SetUploadProperties(initialLoad, 500, 440, "*.swf");
		}

		private void InitInsertImage() {
			this.Act = ActionType.InsertImage;
		}

		private void InitInsertImageUpload(bool initialLoad) {
			this._Upload.Mode = UploadMode.Image;
			this.SetUploadProperties(initialLoad, 500, 420, "");
		}

		private void InitOpenFile() {
			this.Act = ActionType.Open;
		}

		private void InitOpenFileUpload(bool initialLoad) {
			this._Upload.Mode = UploadMode.File;
			this.SetUploadProperties(initialLoad, 500, 350, "*.htm,*.html,*.asp,*.aspx");
		}

		private void InitUploadFile() {
			this.Act = ActionType.Upload;
		}

		private void InitUploadFileUpload(bool initialLoad) {
			this._Upload.Mode = UploadMode.Upload;
			this.SetUploadProperties(initialLoad, 350, 315, "*.*");
		}

		private void InitNotSet() {
			this.Act = ActionType.None;
		}

		private void InitNotSetUpload() {
		}

		/// <summary>
		/// Creates the child controls of this button, which is the upload control.
		/// </summary>
		protected override void CreateChildControls()
		{
			// The collection is cleared before the upload control is added, so repeated creation
			// never leaves two copies of it. DoUploadInit runs with initialLoad true, so the
			// mode's default size and filter overwrite the current ones here.
			this.Controls.Clear();
			DoUploadInit(true);
			this.Controls.Add(this._Upload);
		}
		
		/// <summary>
		/// Creates a copy of the current Toolbar Upload Button object.
		/// </summary>
		/// <returns>Returns a unique copy of the current object.</returns>
		public ToolbarUploadButton Clone() {
			// The default constructor sets up a NotSet button. Type is assigned first so the new
			// button's action and upload defaults exist before the copied properties replace them.
			ToolbarUploadButton button = new ToolbarUploadButton();
			button.Type = this.Type;
			button.CopyProps(this);
			button.Upload.CopyProps(this.Upload);
			button.Upload.AllowDownwardBrowsing = this.Upload.AllowDownwardBrowsing;
			// An empty caption is not copied, so the clone keeps its own default caption.
			if (this.Upload.Caption.Length > 0)
				button.Upload.Caption = this.Upload.Caption;
			button.Upload.DirectoryImageName = this.Upload.DirectoryImageName;
			button.Upload.ExternalFile = this.Upload.ExternalFile;
			button.Upload.FileImageName = this.Upload.FileImageName;
			button.Upload.FileTypeMustMatchFilter = this.Upload.FileTypeMustMatchFilter;
			button.Upload.Filter = this.Upload.Filter;
			button.Upload.InitialDirectory = this.Upload.InitialDirectory;
			button.Upload.MaxFileSize = this.Upload.MaxFileSize;
			button.Upload.Mode = this.Upload.Mode;
			button.Upload.TitlebarBackColor = this.Upload.TitlebarBackColor;
			button.Upload.TitlebarFontName = this.Upload.TitlebarFontName;
			button.Upload.TitlebarFontSize = this.Upload.TitlebarFontSize;
			button.Upload.TitlebarForeColor = this.Upload.TitlebarForeColor;
			button.Upload.UploadEnabled = this.Upload.UploadEnabled;
			button.Upload.AllowDelete = this.Upload.AllowDelete;
			button.Upload.UseRelativePaths = this.Upload.UseRelativePaths;
			// Strings are copied only when they would be serialized, so default strings are not
			// shared between clone and source.
			if(this.Upload.ShouldSerializeStrings())
			{
				button.Upload.Strings = this.Upload.Strings;
			}
			return button;
		}

		internal override string SaveItemViewState(string act, int index)
		{
			if (this._Upload == null)
				return base.SaveItemViewState(act, index);

			// Twenty fields separated by the 0x04 character. The base state comes first, then the
			// eighteen upload settings, so the order here must match the indexes read back in
			// LoadItemViewState.
			string format = "{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}{1}{8}{1}{9}{1}{10}{1}{11}{1}{12}{1}{13}{1}{14}{1}{15}{1}{16}{1}{17}{1}{18}{1}{19}";

			// Any setting still equal to its default is written as an empty string to keep the
			// state short. Booleans are written as "1" only when they differ from their default,
			// so an empty field always means "leave the default".
			return string.Format( CultureInfo.InvariantCulture, format,
				base.SaveItemViewState(act, index), '\x0004', this._Upload.TitlebarFontName, this._Upload.Caption, this._Upload.ExternalFile, this._Upload.InitialDirectory,
				this._Upload.FileImageName.Equals("file.gif") ? string.Empty : this._Upload.FileImageName,
				this._Upload.DirectoryImageName.Equals("folder.gif") ? string.Empty : this._Upload.DirectoryImageName,
				this._Upload.ChangeDirectoryUpImageName.Equals("cdup.gif") ? string.Empty : this._Upload.ChangeDirectoryUpImageName,
				this._Upload.Filter.Equals("*.gif,*.jpg,*.bmp") ? string.Empty : this._Upload.Filter,
				this._Upload.MaxFileSize == 10485760 ? string.Empty : this._Upload.MaxFileSize.ToString(CultureInfo.InvariantCulture),
				this._Upload.Mode == UploadMode.NotSet ? string.Empty : ((int)this._Upload.Mode).ToString(CultureInfo.InvariantCulture),
				this._Upload.AllowDownwardBrowsing ? string.Empty : "1",
				this._Upload.AllowDelete ? "1" : string.Empty,
				this._Upload.UseRelativePaths ? "1" : string.Empty,
				this._Upload.UploadEnabled ? string.Empty : "1",
				this._Upload.FileTypeMustMatchFilter ? string.Empty : "1",
				this._Upload.TitlebarForeColor.IsEmpty ? string.Empty : this._Upload.TitlebarForeColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				this._Upload.TitlebarBackColor.IsEmpty ? string.Empty : this._Upload.TitlebarBackColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				this._Upload.TitlebarFontSize.IsEmpty ? string.Empty : this._Upload.TitlebarFontSize.ToString(CultureInfo.InvariantCulture));
		}

		internal override void LoadItemViewState(string[] flags)
		{
			base.LoadItemViewState(flags);

			// Fields 0 to 26 belong to the base button state and the upload settings follow at 27
			// to 44. A shorter array carries no upload settings, so the upload control keeps its
			// defaults.
			if (flags.Length < 45)
				return;

			this._Upload.TitlebarFontName = flags[27];
			this._Upload.Caption = flags[28];
			this._Upload.ExternalFile = flags[29];
			this._Upload.InitialDirectory = flags[30];

			// An empty field means the default was in effect when the state was saved, so nothing
			// is assigned and the control's own default stands.
			if (flags[31].Length > 0)
			{
				this._Upload.FileImageName = flags[31];
			}

			if (flags[32].Length > 0)
			{
				this._Upload.DirectoryImageName = flags[32];
			}

			if (flags[33].Length > 0)
			{
				this._Upload.ChangeDirectoryUpImageName = flags[33];
			}

			if (flags[34].Length > 0)
			{
				this._Upload.Filter = flags[34];
			}

			if (flags[35].Length > 0)
			{
				// The number was written with the invariant culture, so it is parsed the same way.
				// A value that is not an integer throws here.
				this._Upload.MaxFileSize = int.Parse(flags[35], CultureInfo.InvariantCulture);
			}

			if (flags[36].Length > 0)
			{
				// The enum is stored as its integer value, so reordering UploadMode members would
				// change what saved state loads as.
				this._Upload.Mode = (UploadMode)int.Parse(flags[36], CultureInfo.InvariantCulture);
			}

			if (flags[37].Length > 0)
			{
				// A set flag always means the non-default value. AllowDownwardBrowsing,
				// UploadEnabled and FileTypeMustMatchFilter default to true, so the flag turns
				// them off.
				this._Upload.AllowDownwardBrowsing = false;
			}

			if (flags[38].Length > 0)
			{
				// AllowDelete and UseRelativePaths are the reverse case: the flag turns them on.
				this._Upload.AllowDelete = true;
			}

			if (flags[39].Length > 0)
			{
				this._Upload.UseRelativePaths = true;
			}

			if (flags[40].Length > 0)
			{
				this._Upload.UploadEnabled = false;
			}

			if (flags[41].Length > 0)
			{
				this._Upload.FileTypeMustMatchFilter = false;
			}

			if (flags[42].Length > 0)
			{
				// Colors round-trip through ToArgb and FromArgb, so a named color comes back as a
				// plain ARGB value.
				this._Upload.TitlebarForeColor = Color.FromArgb(int.Parse(flags[42], CultureInfo.InvariantCulture));
			}

			if (flags[43].Length > 0)
			{
				this._Upload.TitlebarBackColor = Color.FromArgb(int.Parse(flags[43], CultureInfo.InvariantCulture));
			}

			if (flags[44].Length > 0)
			{
				this._Upload.TitlebarFontSize = FontUnit.Parse(flags[44], CultureInfo.InvariantCulture);
			}
		}
	}
	public class StringArrayListConverter : TypeConverter
	{
		/// <summary>
		/// Creates a new instance of the StringArrayListConverter
		/// </summary>
		public StringArrayListConverter()
		{
		}

		/// <summary>
		/// Determines if the object supports conversion from a source Type
		/// </summary>
		/// <param name="context">The type descriptor context</param>
		/// <param name="sourceType">The source Type</param>
		/// <returns>True if the object can be converted from the source Type</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			// only convert string objects
			if(sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Determines if the object supports conversions to a destination type
		/// </summary>
		/// <param name="context">The type descriptor context</param>
		/// <param name="destinationType">The target converion type</param>
		/// <returns>True if the object can be converted to the target type</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			// only supports conversions to a string and instance descriptor
			if(destinationType == typeof(string) || destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts a value into a StringArrayList
		/// </summary>
		/// <param name="context">The type descriptor context</param>
		/// <param name="culture">The culture information</param>
		/// <param name="value">The value being converted</param>
		/// <returns>The StringArrayList representing the converted value</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			// if conversion is coming from a null value, return a default StringArrayList instance
			if(value == null)
			{
				return new StringArrayList();
			}

			// if converting a string back into an StringArrayList
			if(value is string)
			{
				string strValue = (string)value;

				// if conversion is coming from an empty string, return a default StringArrayList instance
				if(strValue.Length == 0)
				{
					return new StringArrayList();
				}

				StringArrayList returnValue = new StringArrayList();
				// The whole string is handed to the List property, so any splitting into items is
				// done by StringArrayList.
				returnValue.List = (string)value;
				return returnValue;
			}

			// delegate unknown conversions back to the base class
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts a value from a StringArrayList into another type
		/// </summary>
		/// <param name="context">The type descriptor context</param>
		/// <param name="culture">The culture information</param>
		/// <param name="value">The object to convert</param>
		/// <param name="destinationType">The type to convert to</param>
		/// <returns>The converted value</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// the value should be a StringArrayList
			if(value != null && !(value is StringArrayList))
			{
				// Null passes this check and is handled separately for each destination type.
				throw new ArgumentException("Invalid StringArrayList", "value");
			}

			// if converting to a string
			if(destinationType == typeof(string))
			{
				// if the stringValue is null, return an empty string
				if(value == null)
				{
					return string.Empty;
				}

				StringArrayList temp = (StringArrayList)value;
				return temp.List;
			}
			// if converting back to an instance descriptor
			else if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				if(value == null)
				{
					return null;
				}

				MemberInfo memberInfo = null;
				object[] args = null;

				StringArrayList strList = (StringArrayList)value;

				// if the StringArrayList is empty, return an InstanceDescriptor for the
				// default constructor
				if(strList.Count == 0)
				{
					// An empty list is serialized as a call to the parameterless constructor. A
					// non-empty list uses the string constructor with the List text, so both
					// constructors must exist or null is returned.
					memberInfo = typeof(StringArrayList).GetConstructor(new Type[0]);
				}
				else
				{
					Type[] constTypes = new Type[] { typeof(string) };
					memberInfo = typeof(StringArrayList).GetConstructor(constTypes);
					args = new object[] { strList.List };
				}

				// if we have a valid constructor, return an accurate InstanceDescriptor
				if(memberInfo != null)
				{
					return new InstanceDescriptor(memberInfo, args);
				}

				return null;
			}

			// let the base object handle the rest of the conversions
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	/// <summary>
	/// A StringValueCollection type converter that takes care of maintaining specific properties
	/// for a string array that have been temporarily modified within the designer at design time
	/// </summary>
	public class StringValueCollectionConverter : TypeConverter
	{
		public StringValueCollectionConverter() : base()
		{
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			// only convert string objects
			if(sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			// only supports conversions to a string and instance descriptor
			if(destinationType == typeof(string) || destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			// if conversion is coming from a null value, return a default StringValueCollection instance
			if(value == null)
			{
				return new StringValueCollection();
			}

			// if converting a string back into a StringValueCollection
			if(value is string)
			{
				string strValue = (string)value;

				// if conversion is coming from an empty string, return a default StringValueCollection instance
				if(strValue.Length == 0)
				{
					return new StringValueCollection();
				}

				StringValueCollection returnValue = new StringValueCollection();
				// Parsing of the text is left to the List setter of StringValueCollection.
				returnValue.List = strValue;
				return returnValue;
			}

			// delegate unknown conversions back to the base class
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// the value should be a StringValueCollection
			if(value != null && !(value is StringValueCollection))
			{
				throw new ArgumentException("Invalid StringValueCollection", "value");
			}

			// if converting to a string
			if(destinationType == typeof(string))
			{
				// if the stringValue is null, return an empty string
				if(value == null)
				{
					return string.Empty;
				}

				StringValueCollection temp = (StringValueCollection)value;
				return temp.List;
			}
			// if converting back to an instance descriptor
			else if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				if(value == null)
				{
					return null;
				}

				MemberInfo memberInfo = null;
				object[] args = null;

				StringValueCollection strRange = (StringValueCollection)value;

				// if the collection is empty, return an InstanceDescriptor for the
				// default constructor
				if(strRange.Count == 0)
				{
					// This follows the same rule as StringArrayListConverter: empty uses the
					// parameterless constructor, otherwise the string constructor with the List
					// text.
					memberInfo = typeof(StringValueCollection).GetConstructor(new Type[0]);
				}
				else
				{
					Type[] constTypes = new Type[] { typeof(string) };
					memberInfo = typeof(StringValueCollection).GetConstructor(constTypes);
					args = new object[] { strRange.List };
				}

				// if we have a valid constructor, return an accurate InstanceDescriptor
				if(memberInfo != null)
				{
					return new InstanceDescriptor(memberInfo, args);
				}

				return null;
			}

			// let the base object handle the rest of the conversions
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.Reflection;
	using System.Collections;
	using System.Globalization;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using Infragistics.Shared;

	/// <summary>
	/// This attribute is being added to classes to control the license checking performed when a code element is created in the designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
	{
		#region Static Variables

		private static readonly UltraProductInfoBase[] products;

		#endregion Static Variables

		#region Static Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraLicenseAttribute"/> instance.
		/// </summary>
		static UltraLicenseAttribute( )
		{
			Version productVersion = new Version( ProductVersion.Version );
			byte major = (byte)productVersion.Major;
			byte minor = (byte)productVersion.Minor;

			// The major and minor version parts are combined into a two-digit code that is
			// appended to each two-digit product prefix. For example, a result of 5 is formatted
			// as "05", giving "9105".
			int productCodeNumber = ( ( major * 3 ) + minor - 19 );
			string productCode = productCodeNumber.ToString( "00" );

            ProductType productType = ProductHelper.ProductType;

			// Each product appears twice, once for each CLR registry path, and each entry has its
			// own GUID. The same array is returned to every caller.
			products = new UltraProductInfoBase[] 
				{
					new UltraProductInfo( "NetAdvantage Enterprise" , @"Infragistics\NetAdvantage\CLR1x", "91" + productCode, new Guid( "{59498524-BF64-427E-AD92-D00FEBB0BD9B}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage Enterprise" , @"Infragistics\NetAdvantage\CLR2x", "91" + productCode, new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage for .Net Platform" , @"Infragistics\NetAdvantage\Net\CLR1x", "92" + productCode, new Guid( "{89F69E68-BB6E-443A-83B8-F156E92DE48E}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage for .Net Platform" , @"Infragistics\NetAdvantage\Net\CLR2x", "92" + productCode, new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage for .Net (Full)" , @"Infragistics\NetAdvantage\Net\Full\CLR1x", "93" + productCode, new Guid( "{5DCCC87E-2C89-4F10-941F-C8A793C9E39E}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage for .Net (Full)" , @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + productCode, new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage for ASP.NET" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR1x", "94" + productCode, new Guid( "{98043980-9B21-402D-BC3C-BF30A86DEA31}" ), true, productType, major, minor ),
					new UltraProductInfo( "NetAdvantage for ASP.NET" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "94" + productCode, new Guid( "{97A06D93-5B3B-47F6-9574-8E468CD26A79}" ), true, productType, major, minor )
				};		
		}

		#endregion Static Constructor

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraLicenseAttribute"/> instance.
		/// </summary>
		/// <param name="componentName">Name of the component to which this license information applies.</param>
		internal UltraLicenseAttribute( string componentName )
            : base( componentName )
		{
		}
		#endregion Constructor

		#region Base Class Overrides

		#region LicensedWithProducts

		/// <summary>
		/// Returns an array <see cref="UltraProductInfoBase"/> structures detailing the products with which this component is licensed.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{
				return products;
			}
		}

		#endregion LicensedWithProducts

		#endregion Base Class Overrides
	}
}
namespace Infragistics.WebUI.WebHtmlEditor{
	using System;
	using System.IO;
	using System.Collections;
	using Microsoft.Win32;
	using System.Globalization;
	using System.DirectoryServices;

	/// <summary>
	/// Summary description for VirtualDirectory.
	/// </summary>
	public class VirtualDirectoryInfo {
		/// <summary>
		/// Reads the virtual directories and their physcial directory paths 
		/// from the registry or Directory Services.
		/// </summary>
		/// <returns>An ArrayList of PathData objects representing the valid paths.</returns>
		public static ArrayList GetVirtualDirectories() {
			ArrayList Result = new ArrayList();
			
			// Directory Services is tried first. If anything in that walk throws, the registry is
			// read instead, but entries added before the failure remain in the result.
			try {
				// try to get the directories from the Directory Services.
				GetVirtualDirectories(null, Result, true);
			} catch (Exception ) {
				// if we get an exception try to get the directories from the registry.
				GetVirtualDirectories(Result);
			}
			
			return Result;
		}

		/// <summary>
		/// Gets the directories from the registry.
		/// </summary>
		/// <param name="Result"></param>
		private static void GetVirtualDirectories(ArrayList Result) {
			RegistryKey directories = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters\Virtual Roots");
			if (directories == null)
				return;
			
			// Each registry value name is the virtual name and its data is the physical path.
			foreach (string ValueName in directories.GetValueNames())
				Result.Add(new PathData(directories.GetValue(ValueName).ToString(), ValueName));
		}

		/// <summary>
		/// Gets the directories from the Directory Services.
		/// </summary>
		/// <param name="Root">The directory entry to base the searching from. If this value is null
		/// then this is the first call to this method.</param>
		/// <param name="Result">The array list containing result PathDatas.</param>
		/// <param name="Recursive">True, if this is a recursive call.</param>
		private static void GetVirtualDirectories(DirectoryEntry Root, ArrayList Result, bool Recursive) {
			if (Root == null) {
				// The walk starts at the first IIS web site's root, and the root itself becomes
				// the first result entry.
				Root = new DirectoryEntry("IIS://localhost/W3svc/1/root");
				Result.Add(new PathData(Root));
			}
			
			Root.RefreshCache();

			// Plain web directories are only descended into, and only when Recursive is true.
			// Virtual directories are added but not descended into.
			foreach (DirectoryEntry ChildDirectory in Root.Children) {
				if (ChildDirectory.SchemaClassName == "IIsWebDirectory")
					if (Recursive)
						GetVirtualDirectories(ChildDirectory, Result, Recursive);
				if (ChildDirectory.SchemaClassName == "IIsWebVirtualDir")
					Result.Add(new PathData(ChildDirectory));
			}

			// Each entry closes itself after its children are processed, including the root
			// created here.
			Root.Close();
		}

		/// <summary>
		/// Gets the relative path between two paths.
		/// </summary>
		/// <param name="relativeTo">A file to determine a relative path to.</param>
		/// <param name="path">The path to the resource the relative path is based on.</param>
		/// <returns></returns>
		public static string GetRelativePath(string relativeTo, string path) {
			string curRelativePath = "";
			
			// if we're below the root path, we're done
			if (path.StartsWith(relativeTo)) {
				curRelativePath = path.Substring(relativeTo.Length);
				
				if (curRelativePath.StartsWith(@"\"))
					curRelativePath = curRelativePath.Substring(1, curRelativePath.Length - 1);
			} else {
				// check to see if on the same drive
				try {
					// The first three characters, such as "C:\", identify the drive. Different
					// drives, or a string shorter than three characters, give an empty result.
					if (relativeTo.Substring(0, 3).ToLower(CultureInfo.InvariantCulture) != path.Substring(0, 3).ToLower(CultureInfo.InvariantCulture))
						// formatted to make insertion into img src tag
						return "";
				} catch {
					// formatted to make insertion into img src tag
					return "";
				}

				// first move up to the appropriate directory of relativeTo
				int intPos = relativeTo.IndexOf(@"\");
				// A trailing backslash lets the last folder of path be compared as a whole segment
				// in the loop below.
				path = path + @"\";

				// move downwards until any common parts are removed
				while ((intPos > -1) && (path.Length > intPos) && relativeTo.Substring(0, intPos + 1).ToLower(CultureInfo.InvariantCulture) ==
					path.Substring(0, intPos + 1).ToLower(CultureInfo.InvariantCulture)) {
					relativeTo = relativeTo.Remove(0, intPos + 1);
					path = path.Remove(0, intPos + 1);
					intPos = relativeTo.IndexOf(@"\");
				}
				
				string[] arrStrings = relativeTo.Split(new char[] {'\\'});

				foreach (string curString in arrStrings)
					if (curString.Length > 0)
						curRelativePath = curRelativePath + "..\\";

				// The backslash added above is removed before the remainder is appended. For
				// example, "C:\a\b" and "C:\a\c" give "..\c".
				if (path.EndsWith(@"\"))
					path = path.Remove(path.Length - 1, 1);

				curRelativePath = curRelativePath + path;
			}

			return curRelativePath;
		}

		/// <summary>
		/// Gets the local path associated with the specified virtual path.
		/// </summary>
		/// <param name="RemotePath"></param>
		/// <returns></returns>
		public static string GetLocalPath(string RemotePath) {
			// The lookup matches whole virtual names without regard to case. An unknown name gives
			// an empty string.
			foreach (PathData data in GetVirtualDirectories())
				if (RemotePath.ToLower(CultureInfo.InvariantCulture) == data.Name.ToLower(CultureInfo.InvariantCulture))
					return data.LocalPath;
			
			return "";
		}

		/// <summary>
		/// Converts local path information to its equivielent relative html path.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string ConvertPhysicalToVirtualPath(string path) {
			string LocalPath = "";
			ArrayList Directories = GetVirtualDirectories();
			
			// Trailing segments are peeled off one at a time until the remaining prefix equals a
			// virtual name. The peeled segments are kept with forward slashes and appended to that
			// name.
			while (path.IndexOf(@"\") > -1) {
				foreach (PathData data in Directories)
					if (path.ToLower(CultureInfo.InvariantCulture) == data.LocalPath.ToLower(CultureInfo.InvariantCulture))
						return data.Name + LocalPath;
				
				LocalPath = path.Substring(path.LastIndexOf(@"\"), path.Length - path.LastIndexOf(@"\")) + LocalPath;
				LocalPath = LocalPath.Replace(@"\", @"/");
				path = path.Substring(0, path.LastIndexOf(@"\"));
			}

			// If no prefix matches before the path runs out of backslashes, the site root "/" is
			// returned.
			return "/";
		}

		/// <summary>
		/// Converts virtual path information to its equivielent physical path.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string ConvertVirtualToPhysicalPath(string path) {
			// A path with no slash after its first character is treated as a bare virtual name,
			// such as "/images".
			if (path.Substring(1).IndexOf("/") == -1) {
				foreach (PathData data in GetVirtualDirectories())
					if (path.ToLower(CultureInfo.InvariantCulture) == data.Name.ToLower(CultureInfo.InvariantCulture))
						return data.LocalPath;
			} else {
				// Otherwise the first segment is looked up as a virtual directory and the rest of
				// the path is appended with backslashes. For example, "/images/a/b.gif" becomes
				// the local path of "/images" followed by "\a\b.gif".
				path = path.Substring(1);
				string CurrentName = path.Substring(0, path.IndexOf("/"));
				string CurrentPath = path.Substring(path.IndexOf("/"), path.Length - path.IndexOf("/"));

				foreach (PathData data in GetVirtualDirectories())
					if ("/" + CurrentName.ToLower(CultureInfo.InvariantCulture) == data.Name.ToLower(CultureInfo.InvariantCulture))
						return data.LocalPath + CurrentPath.Replace("/", @"\");
				path = "/" + path;
			}

			// When no virtual directory matches, the path is placed under the local path of "/".
			// In the multi-segment case the leading slash stripped above is restored first.
			return GetLocalPath("/") + path.Replace("/", @"\");
		}
	}
}
