/*
 * Renders the pie chart element and then appends an empty legend table right after it, using the
 * legend model's ID and HTML attributes. RoleName and Resource return the role and resource names
 * for the base renderer.
 */
#region Using Statements
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

#endregion

namespace Infragistics.Web.Mvc.Mobile
	{
	/// <summary>
	/// Renderer for the <c>PieChartModel</c> control.
	/// </summary>
	public class PieChartRenderer : MobileRendererBase
	{
		#region Members

		private HtmlHelper _helper;
		private PieChartModel _model;

		#endregion // Members

		#region Overrides

		#region Constructors

		public PieChartRenderer() {}
		public PieChartRenderer( HtmlHelper helper, PieChartModel model ) : base( helper, model )
		{
			_helper = helper;
			_model = model;
		}

		#endregion // Constructors

		protected override string RoleName
		{
			get
			{
				return "igpiechart";
			}
		}

		protected override void AfterRenderedElement( StringBuilder builder )
		{
			base.AfterRenderedElement( builder );

			// This is used to render the legend next to the chart
			builder.Append( RenderLegend( _model.Legend.ID ) );
		}

		private string RenderLegend( string id )
		{
			var result = new TagBuilder( "table" );
			// The id is merged first, and MergeAttributes does not replace keys that already
			// exist, so any "id" entry in the legend's HtmlAttributes is ignored.
			result.MergeAttribute( "id", id );
			result.MergeAttributes( _model.Legend.HtmlAttributes );

			return result.ToString( TagRenderMode.Normal );
		}

		public override string Resource
		{
			get
			{
				return "igPieChart";
			}
		}
		#endregion // Overrides

	}
	}
