/*
 * Passes one package part through the object model as uninterpreted bytes. Load copies the entire
 * PartStream into a BinaryData and returns it in a work item that already holds the result. Save
 * accepts that BinaryData as its context and writes the buffer straight back to the stream. The
 * bytes are never parsed or changed, so a loaded part saves back identically. Callers reach the
 * class only through the static Instance.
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
    internal sealed class ObjectModelVbaProjectSignatureV3PartManager : Infragistics.Documents.OfficeOpenXml.Core.PartManagers.VbaProjectSignatureV3PartManager
    {
        /// <summary>
        /// This is the one shared instance; the private constructor prevents any other instance
        /// from being created.
        /// </summary>
        public static readonly ObjectModelVbaProjectSignatureV3PartManager Instance = new ObjectModelVbaProjectSignatureV3PartManager();

        private ObjectModelVbaProjectSignatureV3PartManager()
        {
        }

        /// <summary>
        /// Creates the object model representation of the part.
        /// </summary>
        public override Core.WorkItem<object> Load()
        {
            // Reading happens entirely inside this call, so the work item is returned already
            // complete with the byte array as its result.
            return Core.WorkItem.FromResult<object>(new Core.BinaryData(Core.Utilities.StreamToArray(this.PartStream)));
        }


        public override Core.WorkItem Save(object context)
        {
            // Only a BinaryData context is written. Null or any other type returns early and
            // leaves the part stream untouched.
            Core.BinaryData binaryData = context as Core.BinaryData;
            if (binaryData == null)
                return null;

            // The whole buffer is written from its first byte, which keeps the saved part
            // identical to what Load read.
            this.PartStream.Write(binaryData.Buffer, 0, binaryData.Buffer.Length);
            // The write is synchronous, so there is no pending work item and null is returned, the
            // same as on the skipped path.
            return null;
        }
        public ObjectModelExcelDocumentManager ExcelDocumentManager
        {
            get { return GetExcelDocumentManager(this); }
        }



        private static ObjectModelExcelDocumentManager GetExcelDocumentManager(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.PartManagerBase partManager)
        {
            // A document manager of another type makes this cast throw InvalidCastException, and a
            // null manager yields null.
            return (ObjectModelExcelDocumentManager)partManager.DocumentManager;
        }

    }
}
