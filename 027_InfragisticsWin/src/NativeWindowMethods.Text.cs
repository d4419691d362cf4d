namespace Infragistics.Win
{
    using System.Windows.Forms;

    /// <summary>
    /// The window text call the formula builder makes: a control's text, read through WinForms
    /// (the same text its selection positions count in).
    /// </summary>
    internal partial class NativeWindowMethods
    {
        internal static string GetText( Control control )
        {
            return null != control ? control.Text ?? string.Empty : string.Empty;
        }
    }
}
