using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// HtmlRenderer for CategoryChart
	/// </summary>
	public class CategoryChartRenderer:RendererBase
	{

		/// <summary>
		/// This stays null when the parameterless constructor is used. Resource and Render both
		/// dereference it, so only the two-argument constructor leaves the renderer usable.
		/// </summary>
		private CategoryChartModel _model = null;

		private HtmlHelper _helper;

		

		
		/// <summary>
		/// Initializes a new instance of the CategoryChartRenderer class.
		/// </summary>
		public CategoryChartRenderer()
		 : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CategoryChartRenderer class.
		/// </summary>
		/// <param name="helper">The html helper.</param>
		/// <param name="model">The CategoryChart model.</param>
		public CategoryChartRenderer(HtmlHelper helper, CategoryChartModel model)
		 : base(helper, model)
		{
			// The helper is kept for GenerateSequentialID in Render.
			_helper = helper;
			
			_model = model;
		}
		/// <summary>
		/// Returns the resource names the control depends upon
		/// </summary>
		public override string Resource
		{
			get
			{
				string resources = "igCategoryChart";
				// The legend script dependency is added only when a Legend model is set. For
				// example, with a legend the result is "igCategoryChart,igChartLegend".
				if (_model.Legend != null)
					resources += ",igChartLegend";

				return resources;
			}
		}
		 
		/// <summary>	
		/// Renders the control 	
		/// </summary>
		/// <param name="useExistingElement">The existing element option</param>
		public string Render(bool useExistingElement = false)
		{
			// Generate ID if needed
			if (string.IsNullOrEmpty(_model.ID))
			{
				// The generated ID is written back into the model, so later renders and the script
				// selector below use the same value.
				_model.ID = _helper.GenerateSequentialID( "CategoryChart");
			}

			// String for Html
			StringBuilder stringBuilder = new StringBuilder();
            // Create the target element and assign the id to it.
			if (!useExistingElement)
			{
				var divTag = new TagBuilder("div");
				// The id is merged first. MergeAttributes does not replace existing attributes by
				// default, so an "id" in HtmlAttributes does not override the model ID.
				divTag.MergeAttribute("id", _model.ID);
				divTag.MergeAttributes(_model.HtmlAttributes);

				stringBuilder.Append(divTag.ToString(TagRenderMode.Normal));
			}

			// With useExistingElement set, no div is emitted. The script then targets an element
			// with this ID that must already be on the page.
			stringBuilder.Append("\r\n");
			stringBuilder.Append(@"<script type=""text/javascript"">");
			stringBuilder.Append(StartString());
            // create the IG Control

			stringBuilder.Append(@"$('#");
			stringBuilder.Append(_model.ID);
			// The jQuery selector uses the model ID, so it must match the id attribute set on the
			// div above.
			stringBuilder.Append(@"').igCategoryChart(");

			// Create configuration json
			stringBuilder.Append(_model.ToJson());

			// The serialized model is the only argument passed to the widget initializer.
			stringBuilder.Append(@");");
			stringBuilder.Append(EndString());
			stringBuilder.Append(@"</script>");

			return stringBuilder.ToString();
		}

	}
}
