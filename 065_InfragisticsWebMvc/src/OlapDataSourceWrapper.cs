/*
 * Fluent entry point for an OLAP data source. It owns a new OlapDataSourceModel, lets callers set
 * the ID and edit the data source options through a callback, and renders the model through
 * OlapDataSourceRenderer.
 */
using System;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    public class OlapDataSourceWrapper 
	{

		#region Fields
		HtmlHelper _helper;
		#endregion
		#region Constructor

		public OlapDataSourceWrapper(HtmlHelper helper)
		{
			_helper = helper;
            Model = new OlapDataSourceModel();
		}
		#endregion
		#region Methods
		
		public OlapDataSourceWrapper ID(string id)
		{
			Model.ID = id;
			return this;
		}
        
		public OlapDataSourceWrapper DataSourceOptions(Action<DataSourceOptionsWrapper> wrapperAction)
		{
			var wrapper = new DataSourceOptionsWrapper(Model.DataSourceOptions) ;
			wrapperAction(wrapper);
			return this;
		}
		#endregion
		#region Public Properties

		public OlapDataSourceModel Model { get; set; }

		#endregion
		#region Rendering

		public MvcHtmlString Render()
		{
			OlapDataSourceRenderer renderer = new OlapDataSourceRenderer(_helper, Model);
			// Always passes false, so the output includes the hidden input element. MvcHtmlString
			// keeps Razor from HTML-encoding the markup.
			return MvcHtmlString.Create(renderer.Render(false));
		}
		#endregion
	}
}
