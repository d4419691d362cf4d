namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// A horizontal line across the width of its parent, as thick as its pen.
    /// </summary>
    public interface IRule
    {
        Graphics.Pen Pen { get; set; }
    }

    internal class RuleElement : Element, IRule
    {
        public Graphics.Pen Pen { get; set; } = Graphics.Pens.Black;

        internal override float MeasureWidth( float width )
        {
            return width;
        }

        internal override float MeasureHeight( float width )
        {
            return Pen.Width;
        }

        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            canvas.Line( x, y + Pen.Width / 2, x + width, Pen );
        }
    }
}
