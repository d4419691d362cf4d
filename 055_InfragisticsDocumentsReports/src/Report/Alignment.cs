namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// Where content sits in the room it is given. Near is left or top, Far is right or bottom.
    /// </summary>
    public enum Alignment
    {
        Near,
        Center,
        Far,
        Left,
        Right,
        Top,
        Middle,
        Bottom,
        Justify
    }

    internal static class AlignmentOffset
    {
        /// <summary>
        /// The offset of content in the room left over around it: none for near alignments, half
        /// for centered ones, all of it for far ones.
        /// </summary>
        internal static float Of( Alignment alignment, float room )
        {
            switch ( alignment )
            {
                case Alignment.Center:
                case Alignment.Middle:
                    return room / 2;
                case Alignment.Far:
                case Alignment.Right:
                case Alignment.Bottom:
                    return room;
                default:
                    return 0;
            }
        }
    }
}
