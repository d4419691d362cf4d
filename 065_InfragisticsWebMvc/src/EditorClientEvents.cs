using System;
using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of Editor
    /// </summary>
    [Obsolete("It's recommended to use a control-specific class such as TextEditorClientEvents, NumericEditorClientEvents or DateEditorClientEvents for more acurate event listing.")]
    public class EditorClientEvents : TextEditorClientEvents
    { }
}
