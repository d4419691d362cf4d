namespace Infragistics.Documents.Core
{
    /// <summary>
    /// The bytes of a part that are kept as they were read, without being interpreted.
    /// </summary>
    internal sealed class BinaryData
    {
        private readonly byte[] _buffer;

        public BinaryData(byte[] buffer)
        {
            _buffer = buffer;
        }

        /// <summary>
        /// The bytes.
        /// </summary>
        public byte[] Buffer
        {
            get { return _buffer; }
        }
    }
}
