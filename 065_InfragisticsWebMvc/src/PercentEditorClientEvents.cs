using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of percent editor
    /// </summary>
    public class PercentEditorClientEvents : NumericEditorClientEvents
    { }
}
