using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a dialog or page category
	/// </summary>
	public class PageModel : ContentModel
	{
		
		private string _selector;

		/// <summary>
		/// Creates a new instance of the PageModel class
		/// </summary>
		public PageModel()
		{
		}

		/// <summary>
		/// Creates a new instance of the PageModel class
		/// </summary>
		/// <param name="context">The context</param>
		public PageModel(ViewContext context)
			:base(context)
		{
		}

		/// <summary>
		/// Gets or sets the ID of the page
		/// </summary>
		public string ID
		{
			// ID is a plain property kept outside the store, so it is not written through the
			// store's keys. It is the model's ID that the renderer writes on the element.
			get { return base.ID; }
			set { base.ID = value; }
		}

		/// <summary>
		/// Gets or sets the Url of the page
		/// </summary>
		public string Url
		{
			get { return GetString("url"); }
			set { SetString("url", value); }
		}

		/// <summary>
		/// Gets or sets the "back" button text that will be automatically rendered
		/// if <see cref="AddBackButton"/> is "true"
		/// </summary>
		public string BackButtonText
		{
			// The back button text is used only when AddBackButton is true.
			get { return GetString("backBtnText"); }
			set { SetString("backBtnText", value); }
		}

		/// <summary>
		/// Gets or sets whether a "back" header button is automatically created for you that has a link back to the previous page.
		/// </summary>
		public bool? AddBackButton
		{
			// Null leaves the back button choice to the client default.
			get { return GetBool("addBackBtn"); }
			set { SetBool("addBackBtn", value); }
		}

		/// <summary>
		/// Gets or sets the theme that should be used on the automatically-generated back button markup. 
		/// </summary>
		public string BackButtonTheme
		{
			get { return GetString("backBtnTheme"); }
			set { SetString("backBtnTheme", value); }
		}

		/// <summary>
		/// Gets or sets the text that should be used on the automatically-generated close button on dialogs. 
		/// </summary>
		public string CloseButtonText
		{
			get { return GetString("closeBtnText"); }
			set { SetString("closeBtnText", value); }
		}

		/// <summary>
		/// Gets or sets whether you want to allow your document to be cached in the DOM
		/// </summary>
		public bool? DomCache
		{
			get { return GetBool("domCache"); }
			set { SetBool("domCache", value); }
		}

		/// <summary>
		/// Gets or sets the theme that should be used on the automatically-generated overlay markup
		/// </summary>
		public string OverlayTheme
		{
			get { return GetString("overlayTheme"); }
			set { SetString("overlayTheme", value); }
		}

		/// <summary>
		/// Gets or sets the page title.
		/// </summary>
		/// <remarks>This setting is strongly recommended when rendering ListViews</remarks>
		public string Title
		{
			get { return GetString("title"); }
			set { SetString("title", value); }
		}

		/// <summary>
		/// Gets or sets whether any navigation that is set to this page will
		/// ignore existing history and be set to this page on top of the existing DOM history
		/// </summary>
		public bool? Dialog
		{ 
			// Null leaves the dialog choice unset; only true or false is written.
			get { return GetBool("dialog"); }
			set { SetBool("dialog", value); }
		}

		#region Overrides

		/// <summary>
		/// Gets or sets the selector used for css styling
		/// </summary>
		public override string Selector
		{
			get
			{
				// An empty selector falls back to the page role.
				if (string.IsNullOrEmpty(_selector))
					_selector = ":jqmData(role='page')";
				
				return _selector;
			}
			set
			{
				_selector = value;
			}
		}

		/// <summary>
		/// Gets the widget's name to be rendered as the components ID prefix
		/// </summary>
		public override string IdName
		{
			get
			{
				return "Page";
			}
		}
		#endregion
	}
}
