/*
 * Turns a LayoutManagerModel into markup: an optional div carrying the model's id and HTML
 * attributes, then a script that calls igLayoutManager on that id with the model's JSON, wrapped
 * in the base class's StartString and EndString output.
 */
namespace Infragistics.Web.Mvc 
{
	using System;
	using System.Web.Mvc;
	using System.Text;

	public class LayoutManagerRenderer : RendererBase
	{
		#region private variables
		private HtmlHelper _helper;
		private LayoutManagerModel _model;
		#endregion private variables


		#region constructors

		public LayoutManagerRenderer(HtmlHelper helper, LayoutManagerModel layoutManagerModel)
		{
			if (layoutManagerModel == null)
				throw new ArgumentNullException("layoutManagerModel");

			_helper = helper;
			_model = layoutManagerModel;
		}

		#endregion constructors


		#region public methods
		public string Render(bool useExistingElement = false)
		{
			// A null or empty id gets a generated one, written back to the model so the div and
			// the selector below match.
			if (string.IsNullOrEmpty(_model.ID))
				_model.ID = _helper.GenerateSequentialID("LayoutManager");

			StringBuilder sb = new StringBuilder();

			// With useExistingElement true no div is emitted, so the page must already hold an
			// element with this id.
			if (!useExistingElement)
			{
				TagBuilder dv = new TagBuilder("div");
				dv.MergeAttribute("id", _model.ID);
				dv.MergeAttributes(_model.HtmlAttributes);
				sb.Append(dv.ToString(TagRenderMode.Normal));
			}

			sb.Append("\r\n");

			sb.Append("<script type=\"text/javascript\">");
			sb.Append(this.StartString());

			sb.Append("$('#");sb.Append(_model.ID);sb.Append("').igLayoutManager(");
			sb.Append(_model.ToJson());
			sb.Append(");");

			sb.Append(this.EndString());
			sb.Append("</script>");

			return sb.ToString();
		}

		#endregion


		#region overrides

		public override string Resource
		{
			get { return "igLayoutManager"; }
		}

		#endregion overrides

	}
}
