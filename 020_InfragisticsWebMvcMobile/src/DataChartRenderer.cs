/*
 * Turns a data chart model into mobile markup. After the base renderer writes the chart element,
 * this class appends one div per legend. A legend set on the chart itself takes priority over any
 * legends set on series. The Resource property builds a name that starts with igDataChart and adds
 * one suffix for each family of series types the model uses. Any legend id left null is filled
 * from the helper's sequential id generator, so rendering writes those ids back into the models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// The Renderer object used during the rendering of the mobile extension
	/// </summary>	
	public class DataChartRenderer : MobileRendererBase
	{
		#region Member Variables

		/// <summary>
		/// Typed copies of the constructor arguments, read by AddLegends and Resource; only the
		/// two-argument constructor sets them.
		/// </summary>
		private HtmlHelper _helper;
		private DataChartModel _model;

		#endregion  // Member Variables

		#region Constructor

		#region MobileHelper
		/// <summary>
		/// Creates an instance of the renderer object
		/// </summary>
		public DataChartRenderer() { }
		#endregion // MobileHelper


		#region DataChartRenderer

		/// <summary>
		/// Creates an instance of the DataChartRender class
		/// </summary>
		/// <param name="helper">The Helper</param>
		/// <param name="model">The Model to associate with the Renderer</param>
		public DataChartRenderer(HtmlHelper helper, DataChartModel model)
			: base(helper, model)
		{
			this._model = model;
			this._helper = helper;
		}
		#endregion // MobileHelper
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// Gets the name of the jQuery UI widget that must be created.
		/// </summary>
		protected override string RoleName
		{
			get { return "igdatachart"; }
		}

		protected override void AfterRenderedElement(StringBuilder builder)
		{
			// The base output is written first so that the legend divs follow the chart's element
			// in the builder.
			base.AfterRenderedElement(builder);
			AddLegends(builder);
		}

		private void AddLegends(StringBuilder builder)
		{
			// Holds the ids already written, so a legend shared by several series yields one div.
			// For example, series A and B both using legend "L1" produce a single div.
			List<string> rendered = new List<string>();

			if (this._model.Legend != null)
			{
				if (this._model.Legend.ID == null)
				{
					// The generated id is stored on the model, so a later render reuses it instead
					// of generating a new one.
					this._model.Legend.ID = this._helper.GenerateSequentialID("Legend");
				}
				rendered.Add(this._model.Legend.ID);
				builder.Append(RenderLegend(this._model.Legend.ID, this._model.Legend));
				// When the chart has its own legend, no series legend is rendered.
				return;
			}

			foreach (SeriesModel series in this._model.Series)
			{
				if (series.Legend != null)
				{
					if (series.Legend.ID == null)
					{
						series.Legend.ID = this._helper.GenerateSequentialID("Legend");
					}

					if (!rendered.Contains(series.Legend.ID))
					{
						rendered.Add(series.Legend.ID);
						builder.Append(RenderLegend(series.Legend.ID, series.Legend));
					}
				}
			}
		}

		private string RenderLegend(string id, LegendModel legend)
		{
			TagBuilder builder = new TagBuilder("div");

			// add attributes
			builder.MergeAttribute("id", id);
			// The id is set first; MergeAttributes without the replace flag keeps existing keys,
			// so an "id" entry in HtmlAttributes does not override it.
			builder.MergeAttributes<string, object>(legend.HtmlAttributes);

			// finally render
			return builder.ToString(TagRenderMode.Normal);
		}

		/// <summary>
		/// Gets the value
		/// </summary>
		public override string Resource
		{
			get
			{

				// Suffixes appear in the order their series types first occur. For example, series
				// of type line, column and bubble give "igDataChart.Category.Scatter". A type not
				// listed in the switch adds nothing.
				var resources = new StringBuilder();

				resources.Append("igDataChart");

				foreach (SeriesModel s in this._model.Series)
				{
					switch (s.Type)
					{

						case "area":
						case "splineArea":
						case "bar":
						case "column":
						case "line":
						case "spline":
						case "stepLine":
						case "stepArea":
						case "waterfall":

							// The IndexOf check makes each suffix appear at most once, however
							// many series share the family.
							if (resources.ToString().IndexOf(".Category") == -1)
							{
								resources.Append(".Category");
							}
							break;

						case "rangeArea":
						case "rangeColumn":

							if (resources.ToString().IndexOf(".RangeCategory") == -1)
							{
								resources.Append(".RangeCategory");
							}
							break;

						case "financialPrice":
						case "financial":
						case "typicalPriceIndicator":
						case "absoluteVolumeOscillatorIndicator":
						case "averageTrueRangeIndicator":
						case "accumulationDistributionIndicator":
						case "averageDirectionalIndexIndicator":

							if (resources.ToString().IndexOf(".Financial") == -1)
							{
								resources.Append(".Financial");
							}
							break;

						case "polarLine":
						case "polarArea":
						case "polarSpline":
						case "polarSplineArea":
						case "polarScatter":

							if (resources.ToString().IndexOf(".Polar") == -1)
							{
								resources.Append(".Polar");
							}
							break;

						case "radialColumn":
						case "radialLine":
						case "radialPie":

							if (resources.ToString().IndexOf(".Radial") == -1)
							{
								resources.Append(".Radial");
							}
							break;

						case "scatter":
						case "scatterLine":
						case "scatterSpline":
						case "bubble":

							if (resources.ToString().IndexOf(".Scatter") == -1)
							{
								resources.Append(".Scatter");
							}
							break;

						case "stackedColumn":
						case "stacked100Column":
						case "stackedArea":
						case "stacked100Area":
						case "stackedBar":
						case "stacked100Bar":
						case "stackedLine":
						case "stacked100Line":
						case "stackedSpline":
						case "stacked100Spline":
						case "stackedSplineArea":
						case "stacked100SplineArea":
						case "stackedFragment":

							if (resources.ToString().IndexOf(".Stacked") == -1)
							{
								resources.Append(".Stacked");
							}
							break;
					}
				}

				return resources.ToString();

			}
		}
		#endregion
	}
}
