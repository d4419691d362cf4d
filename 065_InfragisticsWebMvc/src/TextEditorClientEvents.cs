using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of text editor
    /// </summary>
    public class TextEditorClientEvents : BaseDropEditorClientEvents
    {
    }
}
