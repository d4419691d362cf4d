/*
 * Four internal display styles; DisplayTextOnly is zero, so it is the default.
 */
namespace Infragistics.Win.Ink
{
    internal enum CommandButtonDisplayStyle
    {
        DisplayTextOnly,
        DisplayImageOnly,
        DisplayKeycode,
        DisplayKeycodeEnhanced,
    }
}
