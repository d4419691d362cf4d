using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	internal class PageRenderer : ContentRenderer
	{
		private PageModel _page;

		public PageRenderer(HtmlHelper helper, PageModel model)
			:base(helper, model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			_page = model;
		}

		/// <summary>Gets the name of the resource.</summary>
		/// <value>The name of the resource.</value>
		public override string Resource
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the name of the role attribute
		/// </summary>
		protected override string RoleName
		{
			get
			{
				// The role is "page", and since Resource is empty there are no extra resources to
				// load.
				return "page";
			}
		}
	}
}
