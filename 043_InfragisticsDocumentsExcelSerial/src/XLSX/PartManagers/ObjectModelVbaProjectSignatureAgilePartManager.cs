/*
 * Moves the raw bytes of one package part between the part stream and the object model without
 * parsing them. Load reads all of PartStream into a byte array and returns it, wrapped in a
 * BinaryData, as an already finished work item. Save takes that same kind of BinaryData as its
 * context and writes its buffer back unchanged, so a part that is read in is written out byte for
 * byte. The class is used only through its static Instance.
 */
using Infragistics.Documents;
using Infragistics.Documents.Excel.Serialization;
using Infragistics.Documents.Excel.Serialization.OpenXml;
using Infragistics.Documents.Excel.Serialization.Excel2007.XLSX.ObjectModel;

using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Serialization.DataModel;
using Infragistics.Documents.Excel.Workbooks.Tables;
using Infragistics.Documents.Core.Serialization;
using Infragistics.Documents.Excel.Tables;
using Infragistics.Documents.Excel.ConditionalFormatting;
using Infragistics.Documents.Excel.PropertyTables;
using Infragistics.Documents.Excel.Worksheets;
using System;
using Infragistics.Documents.Excel.Serialization.OpenXml.Generated;
using Infragistics.Documents.Excel.Serialization.OpenXml.Generated.PartManagers;
using Infragistics.Documents.Core;
using Infragistics.Documents.Core.DataStructures;
using Infragistics.Documents.Excel.Formatting;
using Infragistics.Documents.Excel.Serialization.Excel2007.Common;
using Infragistics.Documents.Excel.CopyPaste;
using Infragistics.Documents.Excel.WebQueries;
using Infragistics.Documents.Excel.DataValidation;
using Infragistics.Documents.Excel.FormulaUtilities.ReferenceMemory;
using Infragistics.Documents.Excel.VBA;
using Infragistics.Documents.Excel.Holders;
using Infragistics.Documents.Excel.Internal;
using Infragistics.Documents.Excel.External;
using Infragistics.Documents.Excel.Charts;
using Infragistics.Documents.Excel.Serialization.OpenXml.Generated.Drawing;
using Infragistics.Documents.Excel.Outlines.v2010;
using Infragistics.Documents.Excel.Outlines;
using Infragistics.Documents.Excel.ConditionalFormatting.v2007.Framework;
using Infragistics.Documents.Excel.ConditionalFormatting.v2010;

namespace Infragistics.Documents.Excel.Serialization.Excel2007.XLSX.PartManagers
{
    internal sealed class ObjectModelVbaProjectSignatureAgilePartManager : Infragistics.Documents.OfficeOpenXml.Core.PartManagers.VbaProjectSignatureAgilePartManager
    {
        /// <summary>
        /// Single shared instance; the private constructor below keeps any other instance from
        /// being created.
        /// </summary>
        public static readonly ObjectModelVbaProjectSignatureAgilePartManager Instance = new ObjectModelVbaProjectSignatureAgilePartManager();

        private ObjectModelVbaProjectSignatureAgilePartManager()
        { 
        }

        /// <summary>
        /// Creates the object model representation of the part.
        /// </summary>
        public override Core.WorkItem<object> Load()
        {
            // The whole stream is read here, so the returned work item already holds its result
            // and nothing is left for later.
            return Core.WorkItem.FromResult<object>(new Core.BinaryData(Core.Utilities.StreamToArray(this.PartStream)));
        }


        public override Core.WorkItem Save(object context)
        {
            // A context that is not a BinaryData, including null, is skipped and nothing is
            // written to the part.
            Core.BinaryData binaryData = context as Core.BinaryData;
            if (binaryData == null)
                return null;

            // The entire buffer is written from offset 0, so a BinaryData produced by Load is
            // written back unchanged.
            this.PartStream.Write(binaryData.Buffer, 0, binaryData.Buffer.Length);
            // The write has already finished, so there is no work item to return, just as in the
            // skipped case.
            return null;
        }
        public ObjectModelExcelDocumentManager ExcelDocumentManager
        {
            get { return GetExcelDocumentManager(this); }
        }



        private static ObjectModelExcelDocumentManager GetExcelDocumentManager(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.PartManagerBase partManager)
        {
            // This is a direct cast, so a document manager of another type throws
            // InvalidCastException, while a null one is returned as null.
            return (ObjectModelExcelDocumentManager)partManager.DocumentManager;
        }

    }
}
