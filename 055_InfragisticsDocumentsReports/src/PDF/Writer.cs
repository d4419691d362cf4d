using System.Globalization;
using System.IO;

namespace Infragistics.Documents.Reports.PDF
{
    /// <summary>
    /// Writes the bytes of a PDF file to a stream. Text is written one byte per character, as PDF
    /// keywords and numbers are plain ASCII.
    /// </summary>
    internal class Writer
    {
        private readonly Stream _stream;

        /// <summary>
        /// The number of bytes written so far: the offset of the next byte in the file.
        /// </summary>
        public long Position { get; private set; }

        public Writer( Stream stream )
        {
            _stream = stream;
        }

        /// <summary>
        /// Writes one byte.
        /// </summary>
        public void Write( byte value )
        {
            _stream.WriteByte( value );
            Position++;
        }

        /// <summary>
        /// Writes the bytes as they are.
        /// </summary>
        public void Write( byte[] value )
        {
            _stream.Write( value, 0, value.Length );
            Position += value.Length;
        }

        /// <summary>
        /// Writes a number in its decimal form.
        /// </summary>
        public void Write( int value )
        {
            Write( value.ToString( CultureInfo.InvariantCulture ) );
        }

        /// <summary>
        /// Writes the characters of the text.
        /// </summary>
        public void Write( string value )
        {
            foreach ( char c in value )
            {
                _stream.WriteByte( (byte) c );
            }
            Position += value.Length;
        }
    }
}
