namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Configuration passed to $.ig.loader; apart from ID, every property is stored by key through
	/// the ModelBase helpers.
	/// </summary>
	public class LoaderModel : ModelBase
	{

		#region constructors

		public LoaderModel()
		{
		}

		#endregion constructors



		/// <summary>
		/// A unique id used to identify the Loader.
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// The path that contains all scripts for widgets. The default value is "js".
		/// </summary>
		/// 
		public string ScriptPath
		{
			get
			{
				// The default is only returned; it is not stored under "scriptPath".
				string path = GetString("scriptPath");

				// Only null falls back to "js"; an empty string set by the caller is returned as
				// it is.
				if (path == null)
					path = "js";

				return path;
			}
			set { SetString("scriptPath", value); }
		}


		/// <summary>
		/// The path that contains all css themes. The default value is "css".
		/// </summary>
		/// 
		public string CssPath
		{
			get
			{
				string path = GetString("cssPath");

				// Same rule as ScriptPath: null yields "css", and an empty string is kept.
				if (path == null)
					path = "css";

				return path;
			}
			set { SetString("cssPath", value); }
		}

		/// <summary>
		/// The widget names from the “Infragistics.Web.Mvc” namespace.
		/// </summary>
		/// 
		public string Resources
		{
			get { return GetString("resources"); }
			set { SetString("resources", value); }
		}

		/// <summary>
		/// The theme name.
		/// </summary>
		/// 
		public string Theme
		{
			get { return GetString("theme"); }
			set { SetString("theme", value); }
		}

		/// <summary>
		/// The locale setting for the page.
		/// </summary>
		/// 
		public string Locale
		{
			get { return GetString("locale"); }
			set { SetString("locale", value); }
		}

		/// <summary>
		/// The path that contains all locale files.
		/// </summary>
		/// 
		public string LocalePath
		{
			get { return GetString("localePath"); }
			set { SetString("localePath", value); }
		}

		/// <summary>
		/// Flag indicating whether the Loader will try to detect the locale of the current OS and use it as locale setting.
		/// </summary>
		public bool AutoDetectLocale
		{
			get
			{
				bool? val = GetBool("autoDetectLocale");

				// An unset (null) value and a stored false both read as false.
				if (val == true)
					return true;

				return false;
			}
			set { SetBool("autoDetectLocale", value); }
		}

		/// <summary>
		/// Gets or sets a string defining regional options for all widgets
		/// </summary>
		/// 
		public string Regional
		{
			get { return GetString("regional"); }
			set { SetString("regional", value); }
		}
	}
}
