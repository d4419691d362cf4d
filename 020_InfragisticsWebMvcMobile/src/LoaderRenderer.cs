/*
 * Turns a LoaderModel into a single inline script element that calls $.ig.loader with the model's
 * ToJson output as its argument. The constructor rejects a null model so that Render can rely on
 * it.
 */
using System;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    internal class LoaderRenderer
    {
        private LoaderModel _model;
        private HtmlHelper _helper;

        public LoaderRenderer(HtmlHelper helper, LoaderModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            _helper = helper;
            _model = model;
        }

        public string Render()
        {
            var markup = new StringBuilder();
            
            markup.Append("<script type=\"text/javascript\">$.ig.loader(")
                .Append(_model.ToJson())
                .Append(");</script>");

            return markup.ToString();
        }
    }
}
