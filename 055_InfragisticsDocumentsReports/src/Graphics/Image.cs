using System.Drawing;

namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// An image of the report, read from a file: its size in pixels and its pixels as RGB bytes
    /// (transparent pixels over white).
    /// </summary>
    public class Image
    {
        public Image( string fileName )
        {
            using ( Bitmap bitmap = new Bitmap( fileName ) )
            {
                Width = bitmap.Width;
                Height = bitmap.Height;
                Pixels = new byte[Width * Height * 3];
                int i = 0;
                for ( int y = 0; y < Height; y++ )
                {
                    for ( int x = 0; x < Width; x++ )
                    {
                        Color c = bitmap.GetPixel( x, y );
                        Pixels[i++] = (byte) ( ( c.R * c.A + 255 * ( 255 - c.A ) ) / 255 );
                        Pixels[i++] = (byte) ( ( c.G * c.A + 255 * ( 255 - c.A ) ) / 255 );
                        Pixels[i++] = (byte) ( ( c.B * c.A + 255 * ( 255 - c.A ) ) / 255 );
                    }
                }
            }
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        internal byte[] Pixels { get; private set; }
    }
}
