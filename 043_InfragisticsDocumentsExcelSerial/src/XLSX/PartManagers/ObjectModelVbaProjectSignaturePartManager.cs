/*
 * Keeps the bytes of one package part opaque: Load reads the full PartStream into an array and
 * hands it over as a BinaryData inside a finished work item, and Save writes a BinaryData context
 * back into the stream untouched. Because neither direction interprets the content, whatever was
 * loaded can be saved again byte for byte. The only instance is the static Instance, and
 * ExcelDocumentManager exposes the owning document manager as its Excel-specific type.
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
    internal sealed class ObjectModelVbaProjectSignaturePartManager : Infragistics.Documents.OfficeOpenXml.Core.PartManagers.VbaProjectSignaturePartManager
    {
        /// <summary>
        /// This is the sole instance, because the constructor is private.
        /// </summary>
        public static readonly ObjectModelVbaProjectSignaturePartManager Instance = new ObjectModelVbaProjectSignaturePartManager();

        private ObjectModelVbaProjectSignaturePartManager()
        {
        }

        /// <summary>
        /// Creates the object model representation of the part.
        /// </summary>
        public override Core.WorkItem<object> Load()
        {
            // The part is read completely before returning, so the work item is created already
            // completed and carries the bytes as its object result.
            return Core.WorkItem.FromResult<object>(new Core.BinaryData(Core.Utilities.StreamToArray(this.PartStream)));
        }


        public override Core.WorkItem Save(object context)
        {
            // The context is expected to be the BinaryData that Load produced. Any other object or
            // null leads to an early return without writing.
            Core.BinaryData binaryData = context as Core.BinaryData;
            if (binaryData == null)
                return null;

            // All of Buffer is written starting at index 0, with no trimming or conversion.
            this.PartStream.Write(binaryData.Buffer, 0, binaryData.Buffer.Length);
            // Null is returned in both paths, because no asynchronous work remains after the
            // synchronous write.
            return null;
        }
        public ObjectModelExcelDocumentManager ExcelDocumentManager
        {
            get { return GetExcelDocumentManager(this); }
        }



        private static ObjectModelExcelDocumentManager GetExcelDocumentManager(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.PartManagerBase partManager)
        {
            // The cast assumes the owning manager is an ObjectModelExcelDocumentManager. Any other
            // type throws InvalidCastException, and null passes through as null.
            return (ObjectModelExcelDocumentManager)partManager.DocumentManager;
        }

    }
}
