namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// An indirect reference to a PDF object, e.g. 7 0 R.
    /// </summary>
    internal class Reference : IAtom
    {
        private readonly Object _target;

        public Reference( Object target )
        {
            _target = target;
        }

        public void Write( Writer writer )
        {
            writer.Write( _target.Id );
            writer.Write( " 0 R" );
        }
    }
}
