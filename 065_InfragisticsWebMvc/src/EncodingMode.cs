using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the encoding mode of the barcode data.
    /// </summary>
    public enum EncodingMode
    {
        /// <summary>
        /// The encoding mode is not defined.
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// Numeric encoding.
        /// </summary>
        Numeric = 0,

        /// <summary>
        /// Alphanumeric encoding.
        /// </summary>
        Alphanumeric = 1,

        /// <summary>
        /// Byte encoding.
        /// </summary>
        Byte = 2,

        /// <summary>
        /// Kanji encoding.
        /// </summary>
        Kanji = 3
    }
}
