using System.IO;
using Infragistics.Documents.Core;
using Infragistics.Documents.Excel.Serialization.Excel2007;
using Infragistics.Documents.Excel.Serialization.Excel2007.XLSX.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Xunit;

namespace Core.Tests
{
	public class DocumentsExcelVbaSignatureTests
	{
		/// <summary>
		/// All three signature part managers must round-trip the same bytes unchanged.
		/// </summary>
		public static TheoryData<string> Managers()
		{
			return new TheoryData<string> { "Standard", "V3", "Agile" };
		}

		private static PartManagerBase Manager(string name)
		{
			switch (name)
			{
				case "V3": return ObjectModelVbaProjectSignatureV3PartManager.Instance;
				case "Agile": return ObjectModelVbaProjectSignatureAgilePartManager.Instance;
				// Any other name falls back to the standard manager, and "Standard" reaches it
				// this way.
				default: return ObjectModelVbaProjectSignaturePartManager.Instance;
			}
		}

		[Theory]
		[MemberData(nameof(Managers))]
		public void SignaturePartIsLoadedAndSavedBackByteForByte(string name)
		{
			// The payload mixes zero, 0xFF and line-break bytes, so any text handling or newline
			// conversion would break the byte-for-byte comparison.
			byte[] stored = { 0x30, 0x82, 0x00, 0xFF, 0x0D, 0x0A, 0x1A, 0x00 };
			var documentManager = new ObjectModelExcelDocumentManager();
			PartManagerBase manager = Manager(name);

			object loaded = documentManager.LoadPart("/xl/vbaProjectSignature.bin", manager, new MemoryStream(stored));
			Assert.Equal(stored, Assert.IsType<BinaryData>(loaded).Buffer);

			var saved = new MemoryStream();
			// SavePart writes back what LoadPart stored under the same part path, so both calls
			// must use the same path.
			documentManager.SavePart("/xl/vbaProjectSignature.bin", manager, saved);
			Assert.Equal(stored, saved.ToArray());
		}

		[Fact]
		public void EmptyPartGivesEmptyDataAndAnUnloadedPartWritesNothing()
		{
			var documentManager = new ObjectModelExcelDocumentManager();
			var manager = ObjectModelVbaProjectSignaturePartManager.Instance;

			object loaded = documentManager.LoadPart("/xl/empty.bin", manager, new MemoryStream());
			Assert.Empty(((BinaryData)loaded).Buffer);

			// The stream already holds three bytes, and since nothing was loaded for this path,
			// SavePart must leave them as they are.
			var saved = new MemoryStream(new byte[] { 1, 2, 3 });
			documentManager.SavePart("/xl/never-loaded.bin", manager, saved);
			Assert.Equal(new byte[] { 1, 2, 3 }, saved.ToArray());
		}
	}
}
