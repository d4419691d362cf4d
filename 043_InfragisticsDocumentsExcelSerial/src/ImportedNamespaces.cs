// The namespaces the part managers in XLSX/PartManagers import. Nothing of them is used by the code in
// the build, so they are declared here without members.

namespace Infragistics.Documents.Core.DataStructures
{
}

namespace Infragistics.Documents.Core.Serialization
{
}

namespace Infragistics.Documents.Excel.Charts
{
}

namespace Infragistics.Documents.Excel.ConditionalFormatting.v2007.Framework
{
}

namespace Infragistics.Documents.Excel.ConditionalFormatting.v2010
{
}

namespace Infragistics.Documents.Excel.ConditionalFormatting
{
}

namespace Infragistics.Documents.Excel.CopyPaste
{
}

namespace Infragistics.Documents.Excel.DataValidation
{
}

namespace Infragistics.Documents.Excel.External
{
}

namespace Infragistics.Documents.Excel.Formatting
{
}

namespace Infragistics.Documents.Excel.FormulaUtilities.ReferenceMemory
{
}

namespace Infragistics.Documents.Excel.Holders
{
}

namespace Infragistics.Documents.Excel.Internal
{
}

namespace Infragistics.Documents.Excel.Outlines.v2010
{
}

namespace Infragistics.Documents.Excel.Outlines
{
}

namespace Infragistics.Documents.Excel.PropertyTables
{
}

namespace Infragistics.Documents.Excel.Serialization.DataModel
{
}

namespace Infragistics.Documents.Excel.Serialization.Excel2007.Common
{
}

namespace Infragistics.Documents.Excel.Serialization.Excel2007.XLSX.ObjectModel
{
}

namespace Infragistics.Documents.Excel.Serialization.OpenXml.Generated.Drawing
{
}

namespace Infragistics.Documents.Excel.Serialization.OpenXml.Generated.PartManagers
{
}

namespace Infragistics.Documents.Excel.Serialization.OpenXml.Generated
{
}

namespace Infragistics.Documents.Excel.Serialization.OpenXml
{
}

namespace Infragistics.Documents.Excel.Tables
{
}

namespace Infragistics.Documents.Excel.VBA
{
}

namespace Infragistics.Documents.Excel.WebQueries
{
}

namespace Infragistics.Documents.Excel.Workbooks.Tables
{
}

namespace Infragistics.Documents.Excel.Worksheets
{
}
