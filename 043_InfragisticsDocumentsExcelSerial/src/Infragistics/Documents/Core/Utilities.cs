using System.IO;

namespace Infragistics.Documents.Core
{
    internal static class Utilities
    {
        /// <summary>
        /// Reads the stream from its current position to its end into one array.
        /// </summary>
        public static byte[] StreamToArray(Stream stream)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
