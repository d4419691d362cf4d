namespace Infragistics.Documents.Excel.Serialization.Excel2007
{

    /// <summary>
    /// Backed by a byte, with values 0 through 5 matching the font family numbers stored in the
    /// workbook style data, so the numbers must not be renumbered or reordered.
    /// </summary>
    internal enum FontFamilyInternal : byte
    {
        /// <summary>
        ///  Unknown.
        /// </summary>
        DontCare = 0x0,
        /// <summary>
        ///  Serif proportional (variable character width).
        /// </summary>
        Roman = 0x1,
        /// <summary>
        ///  Sans-serif proportional (variable character width).
        /// </summary>
        Swiss = 0x2,
        /// <summary>
        ///  Fixed width.
        /// </summary>
        Modern = 0x3,
        /// <summary>
        /// Brush font, monotype font, formal hand, hand-drawn font.
        /// </summary>
        Script = 0x4,
        /// <summary>
        /// Fantasy font (eg. Old English).
        /// </summary>
        Decorative = 0x5
    }
}
