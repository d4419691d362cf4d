/*
 * Declares a feature that renders templates, given a list tag and its selector.
 */
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public interface ITemplateFeature
    {
        object RenderTemplates(TagBuilder ul, string ulSelector);
    }  
}
