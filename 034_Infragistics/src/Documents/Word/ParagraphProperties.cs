namespace Infragistics.Documents.Word
{
	/// <summary>The formatting a paragraph is started with.</summary>
	public class ParagraphProperties
	{
		private ParagraphProperties()
		{
		}

		/// <summary>New properties for paragraphs of the given writer.</summary>
		public static ParagraphProperties Create( WordDocumentWriter writer )
		{
			return new ParagraphProperties();
		}

		/// <summary>The alignment, or null for the default (left).</summary>
		public ParagraphAlignment? Alignment { get; set; }
	}
}
