/*
 * Two internal font sizes; Small is zero, so it is the default.
 */
namespace Infragistics.Win.Ink
{
    internal enum CommandButtonFontSize
    {
        Small,
        Large,
    }
}
