/*
 * Features implementing this render their templates into a given ul TagBuilder.
 */
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    #region using

    #endregion // using

    public interface ITemplateFeature
	{
		void RenderTemplates(TagBuilder ul);
	}
}
