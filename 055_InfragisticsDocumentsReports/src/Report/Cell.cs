using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The content box shared by grid and table cells: its paddings, the alignment of its
    /// contents and the contents stacked in it.
    /// </summary>
    internal abstract class Cell : Element
    {
        internal readonly Contents Contents = new Contents();

        public ContentAlignment Alignment { get; set; } = new ContentAlignment( Reports.Report.Alignment.Left, Reports.Report.Alignment.Top );

        public Paddings Paddings { get; set; } = new Paddings( 0 );

        public IContainer AddContainer( string name )
        {
            Container container = new Container( name );
            Contents.Add( container );
            return container;
        }

        public IText AddText()
        {
            TextElement text = new TextElement();
            Contents.Add( text );
            return text;
        }

        public IImage AddImage( Graphics.Image image )
        {
            ImageElement element = new ImageElement( image );
            Contents.Add( element );
            return element;
        }

        public IRule AddRule()
        {
            RuleElement rule = new RuleElement();
            Contents.Add( rule );
            return rule;
        }

        /// <summary>
        /// A cell always takes the whole width it is offered, whatever its contents measure.
        /// </summary>
        internal override float MeasureWidth( float width )
        {
            return width;
        }

        internal override float MeasureHeight( float width )
        {
            // Contents are measured in the width left after the side paddings, then the top and
            // bottom paddings are added back. For example, width 100 with paddings of 5 all round
            // measures contents at 90 and adds 10.
            return Contents.MeasureHeight( width - Paddings.Left - Paddings.Right ) + Paddings.Top + Paddings.Bottom;
        }

        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            // Contents are placed in the box left after all four paddings and aligned there by
            // Alignment.
            Contents.Draw( canvas, x + Paddings.Left, y + Paddings.Top,
                width - Paddings.Left - Paddings.Right, height - Paddings.Top - Paddings.Bottom, Alignment );
        }
    }
}
