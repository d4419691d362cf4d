using System.Collections.Generic;

namespace Infragistics.Documents.Reports.PDF
{
    /// <summary>
    /// The PDF document the objects are part of.
    /// </summary>
    internal class PdfDocument
    {
        private readonly List<Object> _objects = new List<Object>();

        /// <summary>
        /// Adds an object to the document; it gets the next identification number.
        /// </summary>
        public Object Add( Object pdfObject )
        {
            _objects.Add( pdfObject );
            pdfObject.Document = this;
            pdfObject.Id = _objects.Count;
            pdfObject.AddNotify();
            return pdfObject;
        }

        /// <summary>
        /// Writes the file: the header, every object, the cross-reference table of their byte
        /// offsets and the trailer naming the catalog (root) and the document information.
        /// </summary>
        public void Write( Writer writer, Object root, Object info )
        {
            writer.Write( "%PDF-1.4\n" );
            long[] offsets = new long[_objects.Count];
            for ( int i = 0; i < _objects.Count; i++ )
            {
                offsets[i] = writer.Position;
                _objects[i].Write( writer );
            }

            long xref = writer.Position;
            writer.Write( "xref\n0 " );
            writer.Write( _objects.Count + 1 );
            writer.Write( "\n0000000000 65535 f \n" );
            foreach ( long offset in offsets )
                writer.Write( offset.ToString( "0000000000" ) + " 00000 n \n" );

            Atoms.Dictionary trailer = new Atoms.Dictionary();
            trailer["Size"] = new Atoms.Number( _objects.Count + 1 );
            trailer["Root"] = new Atoms.Reference( root );
            if ( info != null )
                trailer["Info"] = new Atoms.Reference( info );
            writer.Write( "trailer\n" );
            trailer.Write( writer );
            writer.Write( "\nstartxref\n" + xref + "\n%%EOF\n" );
        }
    }
}
