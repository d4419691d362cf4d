/*
 * Renders a MapModel as an optional div with the model's id and HTML attributes, followed by a
 * script that calls igMap on that id with the model's JSON, placed between the base class's
 * StartString and EndString output.
 */
namespace Infragistics.Web.Mvc
{
	using System.Web.Mvc;
	using System.Text;

	public class MapRenderer : RendererBase
	{
		#region private variables
		private HtmlHelper _helper;
		private MapModel _model;
		#endregion private variables


		#region constructors

		public MapRenderer() { }

		public MapRenderer(HtmlHelper helper, MapModel model) : base(helper, model)
		{
			this._helper = helper;
			this._model = model;
		}

		#endregion constructors


		#region public methods

		public string Render(bool useExistingElement = false)
		{
			// A null or empty id is replaced by a generated one and saved on the model, which
			// keeps the div id and the '#id' selector identical.
			if (string.IsNullOrEmpty(_model.ID))
				_model.ID = _helper.GenerateSequentialID("Map");

			StringBuilder sb = new StringBuilder();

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

			sb.Append("$('#");
			sb.Append(_model.ID);
			sb.Append("').igMap(");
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
			get { return "igMap"; }
		}

		#endregion overrides

	}
}
