using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of mask editor
    /// </summary>
    public class MaskEditorClientEvents : BaseTextEditorClientEvents
    {
    }

}
