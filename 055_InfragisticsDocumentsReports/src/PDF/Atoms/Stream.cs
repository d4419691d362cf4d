namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A PDF stream: its dictionary, which gets the /Length of the data, then the data between
    /// the stream and endstream keywords.
    /// </summary>
    internal class Stream : IAtom
    {
        private readonly Dictionary _dictionary;
        private readonly byte[] _data;

        public Stream( Dictionary dictionary, byte[] data )
        {
            _dictionary = dictionary;
            _data = data;
        }

        public void Write( Writer writer )
        {
            _dictionary["Length"] = new Number( _data.Length );
            _dictionary.Write( writer );
            writer.Write( "\nstream\n" );
            writer.Write( _data );
            writer.Write( "\nendstream" );
        }
    }
}
