using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Return HTML representation of the RadialMenu control
	/// </summary>
	public class RadialMenuRenderer : RendererBase
	{
		private HtmlHelper _helper;
		private RadialMenuModel _model;

		private string _resource = "igRadialMenu";

		/// <summary>
		/// Gets the JQuery UI Widget name
		/// </summary>
		/// <value>
		/// The resource.
		/// </value>
		public override string Resource
		{
			get { return this._resource; }
		}

		public RadialMenuRenderer() {
		}

		/// <summary>
		/// Construct instance of the RadialMenu Renderer provider
		/// </summary>
		/// <param name="helper">Helper used to render</param>
		/// <param name="model">RadialMenu model to be rendered</param>
		public RadialMenuRenderer(HtmlHelper helper, RadialMenuModel model) : base(helper, model)
		{
			this._helper = helper;
			this._model = model;
		}

		/// <summary>
		/// Return the Javascript to build the control on the desired element
		/// </summary>
		/// <param name="useExistingElement">Specifies whether or not a new HTML element should be created to initialize the control on</param>
		/// <returns>String Javascript representation</returns>
		public String Render(bool useExistingElement = false)
		{
			// An ID is generated and written back to the model when empty. This keeps the host
			// element and the selector below in agreement, and later reads of the model see the
			// same ID.
			if (String.IsNullOrEmpty(this._model.ID))
			{
				this._model.ID = HelperExtensions.GenerateSequentialID(this._helper, "RadialMenu");
			}

			StringBuilder builder = new StringBuilder();

			// With useExistingElement the page must already hold an element with this ID, because
			// only the script is emitted.
			if (!useExistingElement)
			{
				TagBuilder tag = new TagBuilder("div");
				tag.MergeAttribute("id", this._model.ID);
				// The id is merged first and MergeAttributes keeps existing keys, so an "id" entry
				// in HtmlAttributes does not override it.
				tag.MergeAttributes(this._model.HtmlAttributes);
				builder.Append(tag.ToString(TagRenderMode.Normal));
			}

			builder.Append("\r\n");

			builder.Append(@"<script type=""text/javascript"">");
			builder.Append(this.StartString());
			builder.Append(@"$('#");
			builder.Append(this._model.ID);
			builder.Append(@"').igRadialMenu(");
			builder.Append(this._model.ToJson());
			builder.Append(@");");
			builder.Append(this.EndString());
			builder.Append("</script>");

			return builder.ToString();
		}
	}
}
