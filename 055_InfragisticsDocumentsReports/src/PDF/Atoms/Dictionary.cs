using System.Collections.Generic;

namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A PDF dictionary: its keys (names) and values in the order they were added.
    /// </summary>
    internal class Dictionary : IAtom
    {
        private readonly List<KeyValuePair<string, IAtom>> _entries = new List<KeyValuePair<string, IAtom>>();

        /// <summary>
        /// Sets a key; a key set again keeps its place and takes the new value.
        /// </summary>
        public IAtom this[ string key ]
        {
            set
            {
                int index = _entries.FindIndex( e => e.Key == key );
                KeyValuePair<string, IAtom> entry = new KeyValuePair<string, IAtom>( key, value );
                if ( index < 0 )
                    _entries.Add( entry );
                else
                    _entries[index] = entry;
            }
        }

        public void Write( Writer writer )
        {
            writer.Write( "<<" );
            foreach ( KeyValuePair<string, IAtom> entry in _entries )
            {
                writer.Write( " /" + entry.Key + " " );
                entry.Value.Write( writer );
            }
            writer.Write( " >>" );
        }
    }
}
