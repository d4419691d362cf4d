/*
 * Turns a SchedulerModel into HTML: an optional container div, then a script block that calls
 * igScheduler on the element with the model's ID, passing the model's JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	internal class SchedulerRenderer : RendererBase
	{
		private HtmlHelper _helper;

		public SchedulerRenderer(HtmlHelper helper, SchedulerModel model)
		{
			
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			this._helper = helper;

			this.Model = model;
		}

		public Infragistics.Web.Mvc.SchedulerModel Model
		{
			get;
			set;
		}

		public string Render(bool useExistingElement = false)
		{
			// The ID must exist before the div and the selector are built, since both use it. A
			// generated ID is written back to the model, so later renders reuse it.
			if (String.IsNullOrEmpty(this.Model.ID))
			{
				this.Model.ID = Infragistics.Web.Mvc.HelperExtensions.GenerateSequentialID(this._helper, "Scheduler");
			}

			StringBuilder result = new StringBuilder();
			
			// With useExistingElement true no div is emitted, so the page must already contain an
			// element with that ID.
			if (!useExistingElement)
			{
				TagBuilder tb = new TagBuilder("div");
				// The id goes in first, and MergeAttributes does not replace existing keys by
				// default, so an id in HtmlAttributes is ignored.
				tb.MergeAttribute("id", this.Model.ID);
				tb.MergeAttributes(this.Model.HtmlAttributes);
				result.Append(tb.ToString(TagRenderMode.Normal));
			}
			
			result.Append("\r\n");
			result.Append("<script type=\"text/javascript\">");
			result.Append(this.StartString());
			// For ID cal this yields $('#cal').igScheduler( followed by the model's JSON and );.
			result.Append("$('#");
			result.Append(Model.ID);
			result.Append("').igScheduler(");
			result.Append(this.Model.ToJson());
			result.Append(");");
			result.Append(this.EndString());
			result.Append("</script>");

			return result.ToString();
		}

		public override string Resource
		{
			get { return "igScheduler"; }
		}
	}
}
