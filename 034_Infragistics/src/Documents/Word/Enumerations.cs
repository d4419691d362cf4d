namespace Infragistics.Documents.Word
{
	/// <summary>What the writer has open.</summary>
	[System.Flags]
	public enum WordDocumentWriterState
	{
		/// <summary>Nothing open.</summary>
		None = 0,
		/// <summary>StartDocument was called and EndDocument not yet.</summary>
		StartedDocument = 1,
		/// <summary>A paragraph is open.</summary>
		StartedParagraph = 2,
	}

	/// <summary>How a new line is written.</summary>
	public enum NewLineType
	{
		/// <summary>A line break within the paragraph.</summary>
		Break,
		/// <summary>The paragraph ends and a new one with the same properties starts.</summary>
		EndParagraph,
	}

	/// <summary>The unit the writer's sizes and offsets are given in.</summary>
	public enum UnitOfMeasurement
	{
		/// <summary>1/72 inch.</summary>
		Point,
		/// <summary>An inch.</summary>
		Inch,
		/// <summary>A centimetre.</summary>
		Centimeter,
		/// <summary>A millimetre.</summary>
		Millimeter,
		/// <summary>1/20 point.</summary>
		Twip,
	}

	/// <summary>The horizontal alignment of a paragraph.</summary>
	public enum ParagraphAlignment
	{
		/// <summary>Left aligned.</summary>
		Left,
		/// <summary>Centred.</summary>
		Center,
		/// <summary>Right aligned.</summary>
		Right,
		/// <summary>Justified.</summary>
		Justify,
	}

	/// <summary>The underline of a run.</summary>
	public enum Underline
	{
		/// <summary>No underline.</summary>
		None,
		/// <summary>A single line.</summary>
		Single,
		/// <summary>A double line.</summary>
		Double,
	}

	/// <summary>The strike-through of a run.</summary>
	public enum StrikeThrough
	{
		/// <summary>Not set: the run keeps the paragraph's.</summary>
		Default,
		/// <summary>No strike-through.</summary>
		None,
		/// <summary>A single line.</summary>
		Single,
		/// <summary>A double line.</summary>
		Double,
	}

	/// <summary>Superscript or subscript text.</summary>
	public enum FontVerticalAlignment
	{
		/// <summary>On the baseline.</summary>
		Baseline,
		/// <summary>Raised and smaller.</summary>
		Superscript,
		/// <summary>Lowered and smaller.</summary>
		Subscript,
	}

	/// <summary>The kind of a VML shape.</summary>
	public enum ShapeType
	{
		/// <summary>A straight line.</summary>
		Line,
		/// <summary>A rectangle.</summary>
		Rectangle,
	}

	/// <summary>What an anchored picture's horizontal offset is measured from.</summary>
	public enum AnchorRelativeHorizontalPosition
	{
		/// <summary>The left page margin.</summary>
		Margin,
		/// <summary>The page edge.</summary>
		Page,
		/// <summary>The column.</summary>
		Column,
		/// <summary>The right margin.</summary>
		RightMargin,
	}
}
