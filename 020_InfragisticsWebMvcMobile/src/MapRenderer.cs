/*
 * Renderer for map models that gives the base renderer its role name and resource name; Render
 * itself is inherited from MobileRendererBase.
 */
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public class MapRenderer : MobileRendererBase
    {
        HtmlHelper _helper;
        MapModel _model;
        public MapRenderer() { }

        public MapRenderer(HtmlHelper helper, MapModel model) : base(helper, model)
        {
			_helper = helper;
        	_model = model;
        }

        protected override string RoleName
        {
			get { return "igmap"; }
		}

		public override string Resource 
		{
			get { return "igMap"; }
		}
	}
}
