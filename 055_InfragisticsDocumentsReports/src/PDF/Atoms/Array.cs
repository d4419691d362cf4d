using System.Collections.Generic;

namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A PDF array: its items in brackets, separated by spaces.
    /// </summary>
    internal class Array : IAtom
    {
        private readonly List<IAtom> _items = new List<IAtom>();

        public Array( params IAtom[] items )
        {
            _items.AddRange( items );
        }

        public void Add( IAtom item )
        {
            _items.Add( item );
        }

        public void Write( Writer writer )
        {
            writer.Write( "[" );
            // A space goes only between items, so an empty array writes "[]" and a single item
            // gets no padding inside the brackets.
            for ( int i = 0; i < _items.Count; i++ )
            {
                if ( i > 0 )
                    writer.Write( " " );
                _items[i].Write( writer );
            }
            writer.Write( "]" );
        }
    }
}
