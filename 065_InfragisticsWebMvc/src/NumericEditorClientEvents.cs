using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of numeric editor
    /// </summary>
    public class NumericEditorClientEvents : TextEditorClientEvents
    {
    }
}
