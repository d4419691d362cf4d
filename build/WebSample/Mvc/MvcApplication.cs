// The MVC example site's start: routes under ~/Mvc/ and the view engine that finds the example
// views in ~/Mvc/Views/ (the site's WebForms pages keep their own paths).
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Infragistics.WebSample.Mvc
{
	public class MvcApplication : HttpApplication
	{
		protected void Application_Start()
		{
			ViewEngines.Engines.Clear();
			ViewEngines.Engines.Add(new WebFormViewEngine
			{
				ViewLocationFormats = new[] { "~/Mvc/Views/{1}/{0}.aspx" },
				PartialViewLocationFormats = new[] { "~/Mvc/Views/{1}/{0}.ascx" },
				MasterLocationFormats = new string[0]
			});

			// The routes start with ~/Mvc, the folder that holds this site's files; without this
			// the folder's existence would keep the requests from the routes.
			RouteTable.Routes.RouteExistingFiles = true;
			RouteTable.Routes.MapRoute("Mvc", "Mvc/{controller}/{action}/{id}",
				new { controller = "Samples", action = "Editors", id = UrlParameter.Optional });
		}
	}
}
