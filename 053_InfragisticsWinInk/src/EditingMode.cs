/*
 * Two internal editing modes; FreeForm is zero, so it is the default.
 */
namespace Infragistics.Win.Ink
{
    internal enum EditingMode
    {
        FreeForm,
        Boxed,
    }
}
