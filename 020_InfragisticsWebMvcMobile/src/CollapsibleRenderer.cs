/*
 * Renders the opening markup of a collapsible block. BeginRender falls back to InputName when no
 * ID is set, renders the element, strips its closing div so nested content can follow, writes the
 * result to Writer when one exists, and returns it. BeforeRenderingElement sets an h2 holding the
 * HTML-encoded header text as the inner HTML. When InputName is set, AfterRenderedElement appends
 * a script and a hidden input of that name, so a form post carries the last collapse or expand
 * state.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	internal class CollapsibleRenderer: ContentRenderer
	{
		private CollapsibleModel _collapsible;

		public CollapsibleRenderer(HtmlHelper helper, CollapsibleModel model)
			:base(helper, model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			_collapsible = model;
		}

		/// <summary>Gets the name of the resource.</summary>
		/// <value>The name of the resource.</value>
		public override string Resource
		{
			get { return string.Empty; }
		}

		public override string BeginRender()
		{
			string id = _collapsible.ID;

			if (string.IsNullOrEmpty(id))
			{
				// The ID must be set before Render, because the script in AfterRenderedElement
				// finds the element by _collapsible.ID.
				id = _collapsible.InputName;

				if (!string.IsNullOrEmpty(id))
					_collapsible.ID = id;
			}

			string html = Render(TagRenderMode.Normal);
			html = html.ReplaceLast("</div>", ""); // remove end div

            if (Writer != null) 
                Writer.Write(html);

            return html;
		}

		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);

			tag.InnerHtml = "<h2>" + HttpUtility.HtmlEncode(_collapsible.HeaderText) + "</h2>";

		}

		protected override void AfterRenderedElement(StringBuilder builder)
		{
			base.AfterRenderedElement(builder);

			string name = _collapsible.InputName;
			// Without an InputName, neither the script nor the hidden field is emitted.
			if (string.IsNullOrEmpty(name)) return;
			
			StringBuilder script = new StringBuilder();
			script.Append("<script type=\"text/javascript\">$(function(){");
			script.Append("setTimeout(function(){var w=$(document.getElementById('" + HttpUtility.JavaScriptStringEncode(_collapsible.ID) + "'));");
			// The _xx flag on the element stops the handlers from being bound twice. On each
			// collapse or expand event, every input with this name gets the event type as its
			// value.
			script.Append("if(!w[0]||w[0]._xx)return;w[0]._xx=1;w.bind({'collapse expand':function(e){$('input').filter(function(){return this.name==='" + HttpUtility.JavaScriptStringEncode(name) + "';}).val(''+e.type);}});},500);");
			script.Append("});</script>");

			TagBuilder hidden = new TagBuilder("input");
			hidden.MergeAttribute("type", "hidden");
			hidden.MergeAttribute("name", name);
			// Only an explicit Collapsed of false gives "expand"; null or true gives "collapse".
			hidden.MergeAttribute("value", (_collapsible.Collapsed.HasValue && !_collapsible.Collapsed.Value ? "expand" : "collapse"));

			builder.Append(script.ToString() + hidden.ToString(TagRenderMode.SelfClosing));
		}

		/// <summary>Gets the name of the role attribute.</summary>
		/// <value>The name of the role.</value>
		protected override string RoleName
		{
			get { return "collapsible"; }
		}

	}
}
