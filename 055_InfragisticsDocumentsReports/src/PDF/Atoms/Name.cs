namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A PDF name, written with its leading slash, e.g. /Type.
    /// </summary>
    internal class Name : IAtom
    {
        private readonly string _value;

        public Name( string value )
        {
            _value = value;
        }

        public void Write( Writer writer )
        {
            writer.Write( "/" + _value );
        }
    }
}
