namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// The filter an image's pixels are stored with in the published file.
    /// </summary>
    public class ImageCompressor
    {
        internal ImageCompressor( string filter )
        {
            Filter = filter;
        }

        /// <summary>
        /// The name of the PDF filter.
        /// </summary>
        internal string Filter { get; private set; }
    }

    /// <summary>
    /// The image compressors a report offers.
    /// </summary>
    public static class ImageCompressors
    {
        public static readonly ImageCompressor Flate = new ImageCompressor( "FlateDecode" );

        public static readonly ImageCompressor JPEG = new ImageCompressor( "DCTDecode" );
    }
}
