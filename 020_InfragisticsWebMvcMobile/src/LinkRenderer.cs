using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	internal class LinkRenderer : MobileRendererBase
	{
		private LinkModel _link;

		public LinkRenderer(HtmlHelper helper, LinkModel model)
			: base(helper, model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			_link = model;
		}

		/// <summary>
		/// Overriden. Gets the HTML element tag name.
		/// </summary>
		protected override string TagName
		{
			// The link always renders as an anchor, whatever the button model it is built on would
			// otherwise use.
			get { return "a"; }
		}

		/// <summary>Gets the name of the resource.</summary>
		/// <value>The name of the resource.</value>
		public override string Resource
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Handles the attribute changes that need to occur before rendering the element
		/// </summary>
		/// <param name="tag"></param>
		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);

			// Empty URLs and targets are left off entirely rather than written as empty
			// attributes.
			if (!string.IsNullOrEmpty(_link.NavigateUrl))
				tag.MergeAttribute("href", _link.NavigateUrl);

			if (!string.IsNullOrEmpty(_link.Target))
				tag.MergeAttribute("target", _link.Target);

			// SetInnerText encodes the text, so markup in Text shows as literal characters.
			if (!string.IsNullOrEmpty(_link.Text))
				tag.SetInnerText(_link.Text);
		}

		/// <summary>
		/// Gets the name of the role attribute
		/// </summary>
		protected override string RoleName
		{
			// The empty role name leaves the role out; the model's RenderMode supplies it through
			// the store.
			get { return string.Empty; }
		}
	}
}
