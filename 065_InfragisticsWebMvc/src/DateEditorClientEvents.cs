using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of date editor
    /// </summary>
    public class DateEditorClientEvents : BaseTextEditorClientEvents
    {
    }


}
