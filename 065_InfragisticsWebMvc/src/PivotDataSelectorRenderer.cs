/*
 * Turns a PivotDataSelectorModel into HTML. The output is an optional div with the selector ID and
 * the model's HTML attributes, then a script block that calls igPivotDataSelector on it with the
 * model's JSON. Resource names the script bundles, adding an OLAP data source bundle when XMLA or
 * flat data options are set.
 */
using System;
using System.Web.Mvc;
using System.Text;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    internal class PivotDataSelectorRenderer : RendererBase
	{
		
		#region Fields
        PivotDataSelectorModel _model;
		HtmlHelper _helper;
		#endregion

		public PivotDataSelectorRenderer(HtmlHelper helper, PivotDataSelectorModel model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			_helper = helper;
			_model = model;
		}


		#region Rendering

        public string Render(bool useExistingElement = false)
		{
            if ((string.IsNullOrEmpty(_model.ID)))
			{
                // A generated ID is stored on the model so the div, the script and later reads all
                // use the same value.
                _model.ID = HelperExtensions.GenerateSequentialID(_helper, "PivotDataSelector");
			}
            string id = _model.ID;
            
			StringBuilder sb = new StringBuilder();
			if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("div");
                tag.MergeAttribute("id", id);
                // Merged after the id. MergeAttributes does not replace existing keys by default,
                // so an id in HtmlAttributes cannot override this one.
                tag.MergeAttributes(_model.HtmlAttributes);

                sb.Append(tag.ToString(TagRenderMode.Normal));
            }

            sb.Append("\n");

			sb.Append("<script type=\"text/javascript\">");
            sb.Append(this.StartString());
            sb.Append("$('#");
            // The same escaping as in the data source renderer. For example, grid:1 renders as
            // $('#grid\\:1'), which jQuery reads as #grid\:1, while the div keeps the id grid:1.
            id = id.Replace(".", "\\\\.").Replace("[", "\\\\[").Replace("]", "\\\\]").Replace(":", "\\\\:");
            sb.Append(id);
            sb.Append("').igPivotDataSelector(");
			sb.Append(_model.ToJson());
			sb.Append(");");
            sb.Append(this.EndString());
			sb.Append("</script>");

			return sb.ToString();
        }
		#endregion
		
		public override string Resource 
		{
			// XMLA takes precedence over flat data; with neither set, only the selector bundle is
			// named.
			get 
			{
				if (_model.DataSourceOptions.XmlaOptions.ServerUrl != null)
				{
					return "igPivotDataSelector,igOlapXmlaDataSource";
				}

				if (_model.DataSourceOptions.FlatDataOptions.DataSource != null || _model.DataSourceOptions.FlatDataOptions.DataSourceUrl != null)
				{
					return "igPivotDataSelector,igOlapFlatDataSource";
				}

				return "igPivotDataSelector";
			} 
		}
	}
}
