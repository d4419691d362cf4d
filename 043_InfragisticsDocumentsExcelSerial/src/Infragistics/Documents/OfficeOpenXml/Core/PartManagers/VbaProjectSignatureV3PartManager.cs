namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
    /// <summary>
    /// The part manager of the version-3 signature part of the macro project.
    /// </summary>
    internal abstract class VbaProjectSignatureV3PartManager : PartManagerBase
    {
    }
}
