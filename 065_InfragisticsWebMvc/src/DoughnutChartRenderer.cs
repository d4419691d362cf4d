using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc {
	/// <summary>
	/// Renders the DoughnutChart .
	/// </summary>
	public class DoughnutChartRenderer : RendererBase
	{
		private HtmlHelper _helper;
		private DoughnutChartModel _model;

		/// <summary>
		/// Initializes a new instance of the <see cref="DoughnutChartRenderer"/> class.
		/// </summary>
		public DoughnutChartRenderer()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DoughnutChartRenderer"/> class.
		/// </summary>
		/// <param name="helper">Helper.</param>
		/// <param name="model">Model.</param>
		public DoughnutChartRenderer(HtmlHelper helper, DoughnutChartModel model)
			: base(helper, model)
		{
			// This helper is needed to generate an ID when the model has none.
			this._helper = helper;
			this._model = model;
		}

		/// <summary>
		/// Renders the DoughnutChart View.
		/// </summary>
		/// <param name="useExistingElement">Parameter indicating whether the engine should add a div element to which the chart widget will be attached.</param>
		/// <returns>
		/// System.String containing the rendered output.
		/// </returns>
		public string Render(bool useExistingElement = false)
		{
			// The script below selects by '#' + ID, so an ID must exist. The generated ID is
			// written back to the model, so a later render reuses it.
			if (string.IsNullOrEmpty(this._model.ID))
			{
				this._model.ID = this._helper.GenerateSequentialID("DoughnutChart");
			}

			StringBuilder sb = new StringBuilder();

			// With useExistingElement true, no div is written, so an element with this ID must
			// already be in the page.
			if (!useExistingElement)
			{
				TagBuilder chart = new TagBuilder("div");

				// The id is set before HtmlAttributes are merged. TagBuilder does not replace
				// existing attributes by default, so an "id" in HtmlAttributes does not override
				// the model's ID.
				chart.MergeAttribute("id", this._model.ID);
				chart.MergeAttributes(this._model.HtmlAttributes);
				sb.Append(chart.ToString(TagRenderMode.Normal));
			}

			sb.Append("\r\n");

			sb.Append("<script type=\"text/javascript\">");
			sb.Append(this.StartString());
			// The ID goes into the selector without escaping.
			sb.Append("$('#");
			sb.Append(this._model.ID);
			sb.Append("').igDoughnutChart(");
			sb.Append(this._model.ToJson());
			sb.Append(");");
			sb.Append(this.EndString());
			sb.Append("</script>");

			return sb.ToString();
		}

		/// <summary>
		/// Gets a list of scripts needed for this chart.
		/// </summary>
		public override string Resource
		{
			get
			{
				// A comma-separated list of resources, for example "igDoughnutChart,igChartLegend"
				// when any series has a legend.
				string result = "igDoughnutChart";

				//check to see if any of the series have legends
				bool hasLegends = false;
				// With no series, only the chart resource is listed.
				if (this._model.Series != null)
				{
					foreach (RingSeriesBaseModel s in this._model.Series)
					{
						if (s.Legend != null)
						{
							hasLegends = true;
							// One legend is enough to need the legend script, so the scan stops at
							// the first one.
							break;
						}
					}
				}
				if (hasLegends)
				{
					result += "," + "igChartLegend";
				}

				return result;
			}
		}
	}

}
