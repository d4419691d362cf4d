using System.Collections.Generic;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report.Section
{
    /// <summary>
    /// A run of pages of one size and orientation, with an optional header and the tables that
    /// flow over its pages.
    /// </summary>
    public interface ISection
    {
        PageSize PageSize { get; set; }

        PageOrientation PageOrientation { get; set; }

        ContentAlignment PageAlignment { get; }

        Paddings PagePaddings { get; set; }

        Margins PageMargins { get; set; }

        ISectionHeader AddHeader();

        ITable AddTable();

        IText AddText();

        IRule AddRule();
    }

    internal class Section : ISection
    {
        // The tables, texts and rules in the order they were added.
        private readonly List<object> _items = new List<object>();
        private SectionHeader _header;

        public PageSize PageSize { get; set; } = PageSizes.Letter;

        public PageOrientation PageOrientation { get; set; }

        public ContentAlignment PageAlignment { get; } = new ContentAlignment( Alignment.Left, Alignment.Top );

        public Paddings PagePaddings { get; set; } = new Paddings( 0 );

        public Margins PageMargins { get; set; } = new Margins( 36 );

        public ISectionHeader AddHeader()
        {
            _header = new SectionHeader();
            return _header;
        }

        public ITable AddTable()
        {
            Table.Table table = new Table.Table();
            _items.Add( table );
            return table;
        }

        public IText AddText()
        {
            TextElement text = new TextElement();
            _items.Add( text );
            return text;
        }

        public IRule AddRule()
        {
            RuleElement rule = new RuleElement();
            _items.Add( rule );
            return rule;
        }

        /// <summary>
        /// Lays the section out on new pages: the header at the top of the first page (and of
        /// every page when it repeats), then the tables, texts and rules one after the other; a
        /// text or rule that doesn't fit on the rest of the page starts a new page.
        /// </summary>
        internal void Layout( List<PageCanvas> pages )
        {
            bool landscape = PageOrientation == PageOrientation.Landscape;
            float pageWidth = landscape ? PageSize.Height : PageSize.Width;
            float pageHeight = landscape ? PageSize.Width : PageSize.Height;

            int first = pages.Count;
            PageFlow flow = new PageFlow();
            flow.Left = PageMargins.Left + PagePaddings.Left;
            flow.Top = PageMargins.Top + PagePaddings.Top;
            flow.Width = pageWidth - flow.Left - PageMargins.Right - PagePaddings.Right;
            flow.Bottom = pageHeight - PageMargins.Bottom - PagePaddings.Bottom;
            flow.NewPageStarted = () =>
            {
                flow.Canvas = new PageCanvas( pageWidth, pageHeight );
                pages.Add( flow.Canvas );
                flow.Y = flow.Top;
                if ( _header != null && ( pages.Count == first + 1 || _header.Repeat ) )
                {
                    _header.Draw( flow.Canvas, flow.Left, flow.Top, flow.Width );
                    flow.Y += _header.Height;
                }
            };

            flow.NewPage();
            foreach ( object item in _items )
            {
                Table.Table table = item as Table.Table;
                if ( table != null )
                {
                    table.Flow( flow );
                    continue;
                }
                Element element = (Element) item;
                float height = element.MeasureHeight( flow.Width );
                if ( flow.Y + height > flow.Bottom && flow.Y > flow.Top )
                    flow.NewPage();
                element.Draw( flow.Canvas, flow.Left, flow.Y, flow.Width, height );
                flow.Y += height;
            }
        }
    }
}
