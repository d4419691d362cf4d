/*
 * Thirteen internal button actions; None is zero, so it is the default value.
 */
namespace Infragistics.Win.Ink
{
    internal enum CommandButtonAction
    {
        None,
        Undo,
        Redo,
        Cut,
        Copy,
        Paste,
        Commit,
        Cancel,
        InkMode,
        KeyboardMode,
        Send,
        Numbers,
        Symbols,
    }
}
