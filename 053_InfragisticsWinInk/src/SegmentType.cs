/*
 * Two internal segment kinds; Text is zero, so it is the default.
 */
namespace Infragistics.Win.Ink
{
    internal enum SegmentType
    {
        Text,
        Space,
    }
}
