using System;
using System.Configuration;
using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Url helpers for the script files and images the web controls write into their pages.
	/// </summary>
	public sealed class ClientScript
	{
		/// <summary>The appSettings key of web.config that names the controls' script directory.</summary>
		public const string JavaScriptDirectoryKey = "Infragistics.WebUI.JavaScriptDirectory";

		private ClientScript()
		{
		}

		/// <summary>
		/// Resolves an application-relative url ("~/...") against the application of the control;
		/// any other url is returned as it is.
		/// </summary>
		public static string ResolveUrl(string url, Control control)
		{
			if (url == null || url.Length == 0 || url[0] != '~')
				return url;
			if (control != null)
			{
				try
				{
					return control.ResolveUrl(url);
				}
				catch (Exception)
				{
				}
			}
			string app = System.Web.HttpRuntime.AppDomainAppVirtualPath;
			if (app == null)
				app = "/";
			return app.TrimEnd('/') + url.Substring(1);
		}

		/// <summary>The script directory named in web.config's appSettings, or null.</summary>
		public static string GetJavaScriptDirectoryFromConfig()
		{
			try
			{
				return ConfigurationManager.AppSettings[JavaScriptDirectoryKey];
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The url of a script file: a directory set in web.config takes the place of the
		/// directory part of <paramref name="fileName"/>; the result is resolved for the control.
		/// </summary>
		public static string ResolveJavaScriptFileName(string fileName, Control control)
		{
			string dir = GetJavaScriptDirectoryFromConfig();
			if (dir != null && dir.Length > 0)
			{
				int slash = fileName.LastIndexOf('/');
				fileName = dir.TrimEnd('/') + "/" + (slash >= 0 ? fileName.Substring(slash + 1) : fileName);
			}
			return ResolveUrl(fileName, control);
		}
	}
}
