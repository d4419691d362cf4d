using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.Reports.PDF;
using Infragistics.Documents.Reports.PDF.Atoms;
using Infragistics.Documents.Reports.Report.Section;

namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// A report document: its sections, laid out on pages and published as a PDF file.
    /// </summary>
    public class Report
    {
        private readonly List<Section.Section> _sections = new List<Section.Section>();

        public ReportInfo Info { get; } = new ReportInfo();

        public ISection AddSection()
        {
            Section.Section section = new Section.Section();
            _sections.Add( section );
            return section;
        }

        /// <summary>
        /// Lays out every section and writes the pages to the stream in the given format.
        /// </summary>
        public void Publish( System.IO.Stream stream, FileFormat format )
        {
            // Any format other than PDF throws before anything is written to the stream.
            if ( format != FileFormat.PDF )
                throw new NotSupportedException( "Reports are published as PDF only." );

            List<PageCanvas> pages = new List<PageCanvas>();
            // Every section appends to the one list, so pages follow section order.
            foreach ( Section.Section section in _sections )
                section.Layout( pages );

            PdfDocument document = new PdfDocument();
            Dictionary pagesDictionary = new Dictionary();
            PDF.Atoms.Array kids = new PDF.Atoms.Array();
            pagesDictionary["Type"] = new Name( "Pages" );
            // Kids holds this same array, which gets its page references in the loop below and is
            // written only when the document is.
            pagesDictionary["Kids"] = kids;
            pagesDictionary["Count"] = new Number( pages.Count );
            // The page tree is added first so each page can name it as Parent.
            PDF.Object pagesObject = document.Add( new PDF.Object( pagesDictionary ) );

            Dictionary catalog = new Dictionary();
            catalog["Type"] = new Name( "Catalog" );
            catalog["Pages"] = new Reference( pagesObject );
            PDF.Object root = document.Add( new PDF.Object( catalog ) );

            // The four Helvetica faces: F1 regular, F2 bold, F3 oblique, F4 bold oblique.
            string[] faces = { "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique" };
            PDF.Object[] fontObjects = new PDF.Object[faces.Length];
            // Each font face is added once and shared by every page.
            for ( int i = 0; i < faces.Length; i++ )
            {
                Dictionary font = new Dictionary();
                font["Type"] = new Name( "Font" );
                font["Subtype"] = new Name( "Type1" );
                font["BaseFont"] = new Name( faces[i] );
                font["Encoding"] = new Name( "WinAnsiEncoding" );
                fontObjects[i] = document.Add( new PDF.Object( font ) );
            }

            Dictionary<Graphics.Image, PDF.Object> images = new Dictionary<Graphics.Image, PDF.Object>();
            foreach ( PageCanvas canvas in pages )
            {
                Dictionary fonts = new Dictionary();
                // Every page lists all four faces as F1 to F4, whether it uses them or not.
                for ( int i = 0; i < fontObjects.Length; i++ )
                    fonts["F" + ( i + 1 )] = new Reference( fontObjects[i] );
                Dictionary xObjects = new Dictionary();
                // Im names count from 1 in each canvas's own image order, so Im1 can be a
                // different image on another page. The image object itself is shared.
                for ( int i = 0; i < canvas.Images.Count; i++ )
                    xObjects["Im" + ( i + 1 )] = new Reference( ImageObject( document, images, canvas.Images[i] ) );
                Dictionary resources = new Dictionary();
                resources["Font"] = fonts;
                resources["XObject"] = xObjects;

                byte[] content = new byte[canvas.Content.Length];
                // Each character becomes one byte by its low eight bits, so the content carries
                // over unchanged only while it holds characters up to 255.
                for ( int i = 0; i < content.Length; i++ )
                    content[i] = (byte) canvas.Content[i];
                PDF.Object contents = document.Add( new PDF.Object( new PDF.Atoms.Stream( new Dictionary(), content ) ) );

                Dictionary page = new Dictionary();
                page["Type"] = new Name( "Page" );
                page["Parent"] = new Reference( pagesObject );
                // The media box runs from the origin to the canvas width and height.
                page["MediaBox"] = new PDF.Atoms.Array( new Number( 0 ), new Number( 0 ), new Number( canvas.Width ), new Number( canvas.Height ) );
                page["Resources"] = resources;
                page["Contents"] = new Reference( contents );
                if ( canvas.Links.Count > 0 )
                {
                    PDF.Atoms.Array annots = new PDF.Atoms.Array();
                    foreach ( KeyValuePair<float[], string> link in canvas.Links )
                    {
                        Dictionary action = new Dictionary();
                        action["S"] = new Name( "URI" );
                        action["URI"] = new Literal( link.Value );
                        Dictionary annot = new Dictionary();
                        annot["Type"] = new Name( "Annot" );
                        annot["Subtype"] = new Name( "Link" );
                        // Each link's key holds the four numbers of its rectangle.
                        annot["Rect"] = new PDF.Atoms.Array( new Number( link.Key[0] ), new Number( link.Key[1] ), new Number( link.Key[2] ), new Number( link.Key[3] ) );
                        // A border of width 0 draws no frame around the link.
                        annot["Border"] = new PDF.Atoms.Array( new Number( 0 ), new Number( 0 ), new Number( 0 ) );
                        annot["A"] = action;
                        annots.Add( annot );
                    }
                    page["Annots"] = annots;
                }
                // Pages join Kids in canvas order, which is the order readers show them in.
                kids.Add( new Reference( document.Add( new PDF.Object( page ) ) ) );
            }

            Dictionary info = new Dictionary();
            // A null title or author is left out of the info dictionary.
            if ( Info.Title != null )
                info["Title"] = new Literal( Info.Title );
            if ( Info.Author != null )
                info["Author"] = new Literal( Info.Author );
            // An unset creation date (MinValue) leaves CreationDate out. Otherwise it is "D:" and
            // 14 digits from year to second, with no time zone.
            if ( Info.Created != DateTime.MinValue )
                info["CreationDate"] = new Literal( "D:" + Info.Created.ToString( "yyyyMMddHHmmss" ) );
            PDF.Object infoObject = document.Add( new PDF.Object( info ) );

            document.Write( new Writer( stream ), root, infoObject );
        }

        /// <summary>
        /// The image XObject of an image, written once however many pages show it.
        /// </summary>
        private static PDF.Object ImageObject( PdfDocument document, Dictionary<Graphics.Image, PDF.Object> images, Graphics.Image image )
        {
            PDF.Object imageObject;
            // The cache is keyed by the image object, so an image shown on many pages is written
            // once.
            if ( !images.TryGetValue( image, out imageObject ) )
            {
                Dictionary dictionary = new Dictionary();
                dictionary["Type"] = new Name( "XObject" );
                dictionary["Subtype"] = new Name( "Image" );
                dictionary["Width"] = new Number( image.Width );
                dictionary["Height"] = new Number( image.Height );
                dictionary["ColorSpace"] = new Name( "DeviceRGB" );
                // Eight bits per component in RGB means Pixels holds three bytes a pixel: a 10 ×
                // 10 image takes 300 bytes.
                dictionary["BitsPerComponent"] = new Number( 8 );
                imageObject = document.Add( new PDF.Object( new PDF.Atoms.Stream( dictionary, image.Pixels ) ) );
                images.Add( image, imageObject );
            }
            return imageObject;
        }
    }
}
