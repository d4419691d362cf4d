/*
 * Emits a single script tag that calls $.ig.loader with the LoaderModel's JSON as its only
 * argument; unlike the widget renderers, it produces no element and no id.
 */
namespace Infragistics.Web.Mvc
{
	using System;
	using System.Text;
	using System.Web.Mvc;

	internal class LoaderRenderer
	{
		#region private variables

		private LoaderModel _model;

		private HtmlHelper _helper;

		#endregion private variables


		#region constructors

		public LoaderRenderer(HtmlHelper helper, LoaderModel model)
		{
			// A null model is rejected here because Render calls ToJson on it without a check.
			if (model == null)
				throw new ArgumentNullException("model");

			_helper = helper;
			_model = model;
		}

		#endregion constructors

		#region public methods

		public string Render()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("<script type=\"text/javascript\">$.ig.loader(");
			sb.Append(_model.ToJson());
			sb.Append(");</script>");

			return sb.ToString();
		}

		#endregion public methods
	}
}
