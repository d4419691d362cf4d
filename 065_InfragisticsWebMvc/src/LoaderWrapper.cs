namespace Infragistics.Web.Mvc
{
	using System;
	using System.Web.Mvc;

	/// <summary>
	/// This is ScriptLoader wrapper
	/// </summary>
	public class LoaderWrapper
	{
		#region private variables

		private HtmlHelper _helper;

		#endregion private variables


		#region properties

		/// <summary>
		/// Public, unlike the model in LayoutManagerWrapper, so callers can also set model
		/// properties directly.
		/// </summary>
		public LoaderModel Model { get; set; }

		#endregion properties


		#region constructors

		public LoaderWrapper(HtmlHelper helper)
		{
			_helper = helper;
			Model = new LoaderModel();
		}

		#endregion constructors



		/// <summary>
		/// A unique id used to identify the Loader.
		/// </summary>
		public LoaderWrapper ID(string id)
		{
			Model.ID = id;
			return this;
		}

		/// <summary>
		/// The path that contains all scripts for widgets. The default value is "js".
		/// </summary>
		/// 
		public LoaderWrapper ScriptPath(string scriptPath)
		{
			Model.ScriptPath = scriptPath;
			return this;
		}


		/// <summary>
		/// The path that contains all css themes. The default value is "css".
		/// </summary>
		/// 
		public LoaderWrapper CssPath(string cssPath)
		{
			Model.CssPath = cssPath;
			return this;
		}

		/// <summary>
		/// A list of widget names.
		/// </summary>
		public LoaderWrapper Resources(string resources)
		{
			Model.Resources = resources;

			// Each comma-separated name is requested on its own, e.g. "igMap,igLayoutManager"
			// gives two calls. Pieces are not trimmed, so "igMap, igGrid" requests " igGrid". A
			// null argument is stored in the model before Split throws.
			var splits = resources.Split(new char[] { ',' });
			foreach (var split in splits)
			{
				RendererBase.RequestResource(split);
			}

			return this;
		}

		/// <summary>
		/// The theme name.
		/// </summary>
		/// 
		public LoaderWrapper Theme(string theme)
		{
			Model.Theme = theme;
			return this;
		}

		/// <summary>
		/// The locale setting for the page.
		/// </summary>
		/// 
		public LoaderWrapper Locale(string locale)
		{
			Model.Locale = locale;
			return this;
		}

		/// <summary>
		/// The path that contains all locale files.
		/// </summary>
		/// 
		public LoaderWrapper LocalePath(string localePath)
		{
			Model.LocalePath = localePath;
			return this;
		}

		/// <summary>
		/// Flag indicating whether the Loader will try to detect the locale of the current OS 
		/// and use it as locale setting.
		/// </summary>
		public LoaderWrapper AutoDetectLocale(bool autoDetectLocale)
		{
			Model.AutoDetectLocale = autoDetectLocale;
			return this;
		}

		/// <summary>
		/// Gets or sets a string defining regional options for all widgets
		/// </summary>
		/// 
		public LoaderWrapper Regional(string regional)
		{
			Model.Regional = regional;
			return this;
		}


		#region Rendering

		public MvcHtmlString Render()
		{
			var renderer = new LoaderRenderer(this._helper, Model);
			return MvcHtmlString.Create(renderer.Render());
		}
		#endregion

	}
}
