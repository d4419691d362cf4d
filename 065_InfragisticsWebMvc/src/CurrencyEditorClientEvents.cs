using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of currency editor
    /// </summary>
    public class CurrencyEditorClientEvents : NumericEditorClientEvents
    { }



}
