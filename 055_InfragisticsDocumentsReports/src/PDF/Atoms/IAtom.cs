namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A piece of PDF content that writes itself out through a <see cref="Writer"/>.
    /// </summary>
    internal interface IAtom
    {
        /// <summary>
        /// Writes the content.
        /// </summary>
        void Write( Writer writer );
    }
}
