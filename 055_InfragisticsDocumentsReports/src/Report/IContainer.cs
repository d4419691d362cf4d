namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// A box that fills the width of its parent and aligns its own contents.
    /// </summary>
    public interface IContainer
    {
        ContentAlignment Alignment { get; }

        IImage AddImage( Graphics.Image image );
    }

    internal class Container : Element, IContainer
    {
        private readonly Contents _contents = new Contents();

        internal Container( string name )
        {
            Name = name;
        }

        internal string Name { get; private set; }

        /// <summary>
        /// A new container always aligns its images left and top.
        /// </summary>
        public ContentAlignment Alignment { get; } = new ContentAlignment( Reports.Report.Alignment.Left, Reports.Report.Alignment.Top );

        public IImage AddImage( Graphics.Image image )
        {
            ImageElement element = new ImageElement( image );
            _contents.Add( element );
            return element;
        }

        internal override float MeasureWidth( float width )
        {
            // A container takes the full offered width and is as high as its contents, with no
            // paddings of its own.
            return width;
        }

        internal override float MeasureHeight( float width )
        {
            return _contents.MeasureHeight( width );
        }

        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            _contents.Draw( canvas, x, y, width, height, Alignment );
        }
    }
}
