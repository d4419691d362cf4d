namespace Infragistics.Documents.Reports.PDF
{
    /// <summary>
    /// An indirect object of a PDF document: content with an identification number.
    /// </summary>
    internal interface IObject
    {
    }
}
