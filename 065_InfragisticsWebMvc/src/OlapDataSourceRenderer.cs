/*
 * Turns an OlapDataSourceModel into HTML. The output is an optional hidden input carrying the
 * widget ID, followed by a script block that calls igOlapDataSourceWidget on that element with the
 * model's JSON. Resource names the client script bundles needed, chosen by which data source
 * options are set.
 */
using System;
using System.Web.Mvc;
using System.Text;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    internal class OlapDataSourceRenderer : RendererBase
	{
		
		#region Fields
        OlapDataSourceModel _model;
		HtmlHelper _helper;
		#endregion

		public OlapDataSourceRenderer(HtmlHelper helper, OlapDataSourceModel model)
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
                // A missing or empty ID is generated and written back to the model, so later reads
                // of _model.ID see the same value used in the markup.
                _model.ID = HelperExtensions.GenerateSequentialID(_helper, "OlapDataSource");
			}
            string id = _model.ID;
            
			StringBuilder sb = new StringBuilder();
			if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("input");
                tag.MergeAttribute("id", id);
                tag.MergeAttribute("type", "hidden");

                sb.Append(tag.ToString(TagRenderMode.Normal));
            }

            sb.Append("\n");

			sb.Append("<script type=\"text/javascript\">");
            sb.Append(this.StartString());
            sb.Append("$('#");
            // Escapes jQuery selector characters only after the tag is built, so the element keeps
            // the raw ID. Each C# literal yields two backslashes in the JS source, and they become
            // one at runtime. For example, ID a.b renders as $('#a\\.b'), which jQuery reads as
            // #a\.b.
            id = id.Replace(".", "\\\\.").Replace("[", "\\\\[").Replace("]", "\\\\]").Replace(":", "\\\\:");
            sb.Append(id);
            sb.Append("').igOlapDataSourceWidget(");
			sb.Append(_model.ToJson());
			sb.Append(");");
            sb.Append(this.EndString());
			sb.Append("</script>");

			return sb.ToString();
        }
		#endregion
		
		public override string Resource 
		{
			// XMLA is checked first, so a server URL wins over flat data. With ServerUrl and
			// DataSourceUrl both set, the result is igPivotShared,igOlapXmlaDataSource; with
			// neither set, it is igPivotShared alone.
			get 
			{
				//xmla
				if (_model.DataSourceOptions.XmlaOptions.ServerUrl != null)
				{
					return "igPivotShared,igOlapXmlaDataSource";
				}

				//flat
				if (_model.DataSourceOptions.FlatDataOptions.DataSource != null 
				    || _model.DataSourceOptions.FlatDataOptions.DataSourceUrl != null)
				{
					return "igPivotShared,igOlapFlatDataSource";
				}

				return "igPivotShared";
			} 
		}
	}
}
