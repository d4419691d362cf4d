namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
    /// <summary>
    /// The part manager of the agile signature part of the macro project.
    /// </summary>
    internal abstract class VbaProjectSignatureAgilePartManager : PartManagerBase
    {
    }
}
