/*
 * Renders a toolbar from a PageCaptionModel. When its FixedOptions mark it as fixed, their
 * attributes are merged onto the tag after the base attributes.
 */
using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	internal class ToolBarRenderer : ContentRenderer
	{
		private PageCaptionModel _container;

		public ToolBarRenderer(HtmlHelper helper, PageCaptionModel model)
			:base(helper, model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			_container = model;
		}

		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);
			// Fixed is true only when the options' "position" key holds "fixed". Otherwise none of
			// the fixed options are emitted.
			if (_container.FixedOptions.Fixed)
				tag.MergeAttributes(_container.FixedOptions.ToHtmlAttributes());
		}
	}
}
