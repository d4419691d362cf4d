namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
    /// <summary>
    /// The part manager of the standard signature part of the macro project.
    /// </summary>
    internal abstract class VbaProjectSignaturePartManager : PartManagerBase
    {
    }
}
