/*
 * Builds the markup for an HTML editor: an optional div carrying the model's ID and HTML
 * attributes, then an inline script that calls igHtmlEditor on that element with the model
 * serialized to JSON.
 */
using System;
using System.Web.Mvc;
using System.Text;

namespace Infragistics.Web.Mvc
{
	internal class HtmlEditorRenderer : RendererBase
	{
		private HtmlEditorModel _model;
		private HtmlHelper _helper;

		public HtmlEditorRenderer(HtmlHelper helper, HtmlEditorModel model)
		{
			if (model == null) throw new ArgumentNullException("model");
			_helper = helper;
			this._model = model;
		}

		public string Render(bool useExistingElement = false)
		{
			// A generated ID is stored on the model first, so the div and the script's selector
			// name the same element.
			if (string.IsNullOrEmpty(_model.ID))
			{
				_model.ID = _helper.GenerateSequentialID("HtmlEditor");
			}

			StringBuilder Result = new StringBuilder();
			// When useExistingElement is true, no div is written, and the script targets an
			// element already on the page with this ID.
			if (!useExistingElement)
			{
			    var tag = new TagBuilder("div");
			    tag.MergeAttribute("id", _model.ID);
				tag.MergeAttributes(_model.HtmlAttributes);
				Result.Append(tag.ToString(TagRenderMode.Normal));
			}
			Result.Append("\r\n");
			Result.Append(@"<script type=""text/javascript"">");
			Result.Append(StartString());
			Result.Append("$('#");
			Result.Append(_model.ID);
			Result.Append("').igHtmlEditor(");
			Result.Append(_model.ToJson());
			Result.Append(");");
			Result.Append(EndString());
			Result.Append(@"</script>");
			return Result.ToString();
		}

		public override string Resource
		{
			get { return "igHtmlEditor"; }
		}


	}
}
