namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// An image placed in the report, one point per pixel.
    /// </summary>
    public interface IImage
    {
    }

    internal class ImageElement : Element, IImage
    {
        private readonly Graphics.Image _image;

        internal ImageElement( Graphics.Image image )
        {
            _image = image;
        }

        internal override float MeasureWidth( float width )
        {
            // The size is the image's own pixel size, one point per pixel, whatever room is
            // offered. Draw ignores the given width and height too.
            return _image.Width;
        }

        internal override float MeasureHeight( float width )
        {
            return _image.Height;
        }

        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            canvas.Image( _image, x, y, _image.Width, _image.Height );
        }
    }
}
