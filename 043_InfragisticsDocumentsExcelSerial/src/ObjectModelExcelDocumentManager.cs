using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.Excel.Serialization.Excel2007
{
    /// <summary>
    /// The document manager of a workbook's package.
    /// </summary>
    internal class ObjectModelExcelDocumentManager : DocumentManager
    {
    }
}
