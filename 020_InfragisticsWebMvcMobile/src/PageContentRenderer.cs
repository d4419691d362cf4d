using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	internal class PageContentRenderer : ContentRenderer
	{
		private PageContentModel _pageContent;

		public PageContentRenderer(HtmlHelper helper, PageContentModel model)
			:base(helper, model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			_pageContent = model;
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
				return "content";
			}
		}

		/// <summary>
		/// Handles the attribute changes that need to occur before rendering the element
		/// </summary>
		/// <param name="tag"></param>
		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);

			// The ui-content class is added as well as the base attributes, so the markup gets its
			// styling before the client enhances it.
			tag.AddCssClass("ui-content");
		}
	}
}
