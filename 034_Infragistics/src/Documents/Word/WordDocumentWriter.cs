using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using V = DocumentFormat.OpenXml.Vml;

namespace Infragistics.Documents.Word
{
	/// <summary>
	/// Writes a Word (.docx) document front to back: StartDocument, paragraphs of text runs,
	/// hyperlinks, pictures and shapes, EndDocument, Close. The package is written with
	/// DocumentFormat.OpenXml.
	/// </summary>
	public class WordDocumentWriter : IDisposable
	{
		/// <summary>
		/// 12700 EMUs per point, which is 914400 per inch divided by 72.
		/// </summary>
		private const long EmusPerPoint = 12700;

		private readonly Stream stream;
		private readonly bool ownsStream;
		private WordprocessingDocument document;
		private W.Body body;
		private W.Paragraph paragraph;
		private ParagraphProperties currentParagraphProperties;
		private WordDocumentWriterState state;
		private uint drawingId;

		private WordDocumentWriter( Stream stream, bool ownsStream )
		{
			this.stream = stream;
			this.ownsStream = ownsStream;
			this.Unit = UnitOfMeasurement.Point;
			this.NewLineType = NewLineType.Break;
		}

		/// <summary>A writer that writes the document to the file (created or overwritten).</summary>
		public static WordDocumentWriter Create( string fileName )
		{
			// FileMode.Create overwrites an existing file. This writer owns the stream and
			// disposes it on Close.
			return new WordDocumentWriter( new FileStream( fileName, FileMode.Create, FileAccess.ReadWrite ), true );
		}

		/// <summary>A writer that writes the document to the stream, which stays open after Close.</summary>
		public static WordDocumentWriter Create( Stream stream )
		{
			return new WordDocumentWriter( stream, false );
		}

		/// <summary>What is open.</summary>
		public WordDocumentWriterState WriterState
		{
			get { return this.state; }
		}

		/// <summary>The unit of sizes and offsets given to the writer.</summary>
		public UnitOfMeasurement Unit { get; set; }

		/// <summary>What a line feed in the text of a run becomes.</summary>
		public NewLineType NewLineType { get; set; }

		/// <summary>Converts a length between units.</summary>
		public static float ConvertUnits( float value, UnitOfMeasurement from, UnitOfMeasurement to )
		{
			// Converts through points. Example: 1 inch to centimeters is 1 * 72 / (72 / 2.54) =
			// 2.54.
			return value * PointsPer( from ) / PointsPer( to );
		}

		private static float PointsPer( UnitOfMeasurement unit )
		{
			switch ( unit )
			{
				case UnitOfMeasurement.Inch:
					return 72f;
				case UnitOfMeasurement.Centimeter:
					return 72f / 2.54f;
				case UnitOfMeasurement.Millimeter:
					return 72f / 25.4f;
				case UnitOfMeasurement.Twip:
					// A twip is a twentieth of a point. Point, and any other value, count as 1.
					return 1f / 20f;
				default:
					return 1f;
			}
		}

		private long ToEmus( float value )
		{
			// Rounded to the nearest EMU. Example: with Unit Inch, 1 gives 72 points, which is
			// 914400 EMUs.
			return (long)Math.Round( ConvertUnits( value, this.Unit, UnitOfMeasurement.Point ) * EmusPerPoint );
		}

		/// <summary>A font with nothing set.</summary>
		public Font CreateFont()
		{
			return new Font();
		}

		/// <summary>An anchored picture of the image.</summary>
		public AnchoredPicture CreateAnchoredPicture( Image image )
		{
			return new AnchoredPicture( image );
		}

		#region Document and paragraphs

		/// <summary>Starts the document's main part.</summary>
		public void StartDocument()
		{
			// Must run before any paragraph or run is added, because the body and main part are
			// created here.
			this.document = WordprocessingDocument.Create( this.stream, WordprocessingDocumentType.Document );
			MainDocumentPart mainPart = this.document.AddMainDocumentPart();
			this.body = new W.Body();
			mainPart.Document = new W.Document( this.body );
			this.state = WordDocumentWriterState.StartedDocument;
		}

		/// <summary>Ends the document (ending an open paragraph).</summary>
		public void EndDocument()
		{
			// An open paragraph is ended first, so the section properties are always the body's
			// last child.
			if ( ( this.state & WordDocumentWriterState.StartedParagraph ) != 0 )
				this.EndParagraph();

			this.body.AppendChild( new W.SectionProperties() );
			this.state = WordDocumentWriterState.None;
		}

		/// <summary>Starts a paragraph with default properties.</summary>
		public void StartParagraph()
		{
			this.StartParagraph( null );
		}

		/// <summary>Starts a paragraph with the given properties (null for the defaults).</summary>
		public void StartParagraph( ParagraphProperties properties )
		{
			// A previous paragraph is not closed here; the new one is simply appended after it in
			// the body.
			this.paragraph = new W.Paragraph();
			this.currentParagraphProperties = properties;

			if ( null != properties && properties.Alignment.HasValue )
			{
				W.JustificationValues justification;
				switch ( properties.Alignment.Value )
				{
					case ParagraphAlignment.Center:
						justification = W.JustificationValues.Center;
						break;
					case ParagraphAlignment.Right:
						justification = W.JustificationValues.Right;
						break;
					case ParagraphAlignment.Justify:
						// Word's "both" is full justification.
						justification = W.JustificationValues.Both;
						break;
					default:
						justification = W.JustificationValues.Left;
						break;
				}

				this.paragraph.AppendChild( new W.ParagraphProperties( new W.Justification() { Val = justification } ) );
			}

			this.body.AppendChild( this.paragraph );
			this.state |= WordDocumentWriterState.StartedParagraph;
		}

		/// <summary>Ends the open paragraph.</summary>
		public void EndParagraph()
		{
			// The paragraph is already in the body, so ending it only drops the reference. Runs
			// need an open paragraph.
			this.paragraph = null;
			this.state &= ~WordDocumentWriterState.StartedParagraph;
		}

		/// <summary>A line break, or the end of the paragraph and the start of one like it.</summary>
		public void AddNewLine( NewLineType newLineType )
		{
			if ( newLineType == NewLineType.Break )
			{
				this.paragraph.AppendChild( new W.Run( new W.Break() ) );
			}
			else
			{
				// The properties are read before EndParagraph, so the new paragraph gets the same
				// alignment.
				ParagraphProperties properties = this.currentParagraphProperties;
				this.EndParagraph();
				this.StartParagraph( properties );
			}
		}

		#endregion Document and paragraphs

		#region Text

		/// <summary>A run of plain text.</summary>
		public void AddTextRun( string text )
		{
			this.AddTextRun( text, null, false );
		}

		/// <summary>A run of text in the font; right-to-left text is marked so.</summary>
		public void AddTextRun( string text, Font font, bool rightToLeft )
		{
			// CRLF becomes LF first, so each line ending gives exactly one new line. A lone CR
			// stays in the text. Null gives one empty run. Example: "a\r\nb\n" gives three runs,
			// "a", "b" and "", with two new lines between them.
			string[] lines = ( text ?? string.Empty ).Replace( "\r\n", "\n" ).Split( '\n' );
			for ( int i = 0; i < lines.Length; i++ )
			{
				if ( i > 0 )
					this.AddNewLine( this.NewLineType );

				W.Run run = this.CreateRun( font, rightToLeft );
				// Preserve keeps leading and trailing spaces, which Word would otherwise drop.
				run.AppendChild( new W.Text( lines[i] ) { Space = SpaceProcessingModeValues.Preserve } );
				this.paragraph.AppendChild( run );
			}
		}

		/// <summary>A hyperlink to the address showing the text in the font, with a tooltip.</summary>
		public void AddHyperlink( string address, string text, Font font, string toolTip )
		{
			W.Hyperlink hyperlink = new W.Hyperlink();
			// An empty address gives a hyperlink with no target. Each call adds its own
			// relationship, even for a repeated address.
			string id = this.AddHyperlinkRelationship( address );
			if ( null != id )
				hyperlink.Id = id;
			if ( !string.IsNullOrEmpty( toolTip ) )
				hyperlink.Tooltip = toolTip;

			W.Run run = this.CreateRun( font, false );
			run.AppendChild( new W.Text( text ?? string.Empty ) { Space = SpaceProcessingModeValues.Preserve } );
			hyperlink.AppendChild( run );
			this.paragraph.AppendChild( hyperlink );
		}

		private string AddHyperlinkRelationship( string address )
		{
			if ( string.IsNullOrEmpty( address ) )
				return null;

			return this.document.MainDocumentPart.AddHyperlinkRelationship( new Uri( address, UriKind.RelativeOrAbsolute ), true ).Id;
		}

		private W.Run CreateRun( Font font, bool rightToLeft )
		{
			W.Run run = new W.Run();
			// With no font and left-to-right text, the run has no properties element.
			if ( null == font && !rightToLeft )
				return run;

			// Children in the order the schema gives them.
			W.RunProperties props = new W.RunProperties();
			if ( null != font )
			{
				if ( null != font.Name )
					props.AppendChild( new W.RunFonts() { Ascii = font.Name, HighAnsi = font.Name, ComplexScript = font.Name } );
				if ( font.Bold.HasValue )
					props.AppendChild( new W.Bold() { Val = OnOffValue.FromBoolean( font.Bold.Value ) } );
				if ( font.Italic.HasValue )
					props.AppendChild( new W.Italic() { Val = OnOffValue.FromBoolean( font.Italic.Value ) } );
				// None is written as an explicit strike off, so it overrides a strike from a
				// style. Double uses a separate element.
				if ( font.Effects.StrikeThrough == StrikeThrough.Single || font.Effects.StrikeThrough == StrikeThrough.None )
					props.AppendChild( new W.Strike() { Val = OnOffValue.FromBoolean( font.Effects.StrikeThrough == StrikeThrough.Single ) } );
				else if ( font.Effects.StrikeThrough == StrikeThrough.Double )
					props.AppendChild( new W.DoubleStrike() );
				if ( !font.ForeColor.IsEmpty )
					props.AppendChild( new W.Color() { Val = ToHex( font.ForeColor ) } );
				if ( font.Size.HasValue )
					props.AppendChild( new W.FontSize() { Val = ( (int)Math.Round( font.Size.Value * 2 ) ).ToString( CultureInfo.InvariantCulture ) } );
				if ( font.Underline != Underline.None )
					props.AppendChild( new W.Underline() { Val = font.Underline == Underline.Double ? W.UnderlineValues.Double : W.UnderlineValues.Single } );
				// A fully transparent back color gives no shading.
				if ( !font.BackColor.IsEmpty && font.BackColor.A != 0 )
					props.AppendChild( new W.Shading() { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = ToHex( font.BackColor ) } );
				if ( font.Effects.VerticalAlignment != FontVerticalAlignment.Baseline )
					props.AppendChild( new W.VerticalTextAlignment() { Val = font.Effects.VerticalAlignment == FontVerticalAlignment.Superscript ? W.VerticalPositionValues.Superscript : W.VerticalPositionValues.Subscript } );
			}
			if ( rightToLeft )
				props.AppendChild( new W.RightToLeftText() );

			run.AppendChild( props );
			return run;
		}

		/// <summary>
		/// Alpha is dropped. Word takes RRGGBB.
		/// </summary>
		private static string ToHex( Color color )
		{
			return string.Format( CultureInfo.InvariantCulture, "{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B );
		}

		#endregion Text

		#region Pictures and shapes

		/// <summary>The image in the line of text at the given size (in the writer's unit).</summary>
		public void AddInlinePicture( Image image, SizeF size )
		{
			InlinePicture picture = InlinePicture.Create( this, image );
			picture.Size = size;
			this.AddInlinePicture( picture );
		}

		/// <summary>The picture in the line of text.</summary>
		public void AddInlinePicture( InlinePicture picture )
		{
			// The id is pre-incremented, so the first is 1. Inline and anchored pictures share the
			// counter.
			uint id = ++this.drawingId;
			long cx, cy;
			A.Graphic graphic = this.CreateGraphic( picture.Image, picture.Size, id, out cx, out cy );

			DW.Inline inline = new DW.Inline(
				new DW.Extent() { Cx = cx, Cy = cy },
				new DW.EffectExtent() { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
				this.CreateDocProperties( id, picture.Hyperlink.Address ),
				new DW.NonVisualGraphicFrameDrawingProperties( new A.GraphicFrameLocks() { NoChangeAspect = true } ),
				graphic )
			{ DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };

			this.paragraph.AppendChild( new W.Run( new W.Drawing( inline ) ) );
		}

		/// <summary>The picture floated at its offsets, the text wrapping around it.</summary>
		public void AddAnchoredPicture( AnchoredPicture picture )
		{
			uint id = ++this.drawingId;
			long cx, cy;
			A.Graphic graphic = this.CreateGraphic( picture.Image, picture.Size, id, out cx, out cy );

			DW.HorizontalRelativePositionValues relativeFrom;
			switch ( picture.RelativeHorizontalPosition )
			{
				case AnchorRelativeHorizontalPosition.Page:
					relativeFrom = DW.HorizontalRelativePositionValues.Page;
					break;
				case AnchorRelativeHorizontalPosition.Column:
					relativeFrom = DW.HorizontalRelativePositionValues.Column;
					break;
				case AnchorRelativeHorizontalPosition.RightMargin:
					relativeFrom = DW.HorizontalRelativePositionValues.RightMargin;
					break;
				default:
					relativeFrom = DW.HorizontalRelativePositionValues.Margin;
					break;
			}

			// The vertical offset is always measured from the paragraph. The horizontal one
			// defaults to the margin.
			DW.Anchor anchor = new DW.Anchor(
				new DW.SimplePosition() { X = 0L, Y = 0L },
				new DW.HorizontalPosition( new DW.PositionOffset( this.ToEmus( picture.HorizontalOffset ).ToString( CultureInfo.InvariantCulture ) ) ) { RelativeFrom = relativeFrom },
				new DW.VerticalPosition( new DW.PositionOffset( this.ToEmus( picture.VerticalOffset ).ToString( CultureInfo.InvariantCulture ) ) ) { RelativeFrom = DW.VerticalRelativePositionValues.Paragraph },
				new DW.Extent() { Cx = cx, Cy = cy },
				new DW.EffectExtent() { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
				new DW.WrapSquare() { WrapText = DW.WrapTextValues.BothSides },
				this.CreateDocProperties( id, picture.Hyperlink.Address ),
				new DW.NonVisualGraphicFrameDrawingProperties( new A.GraphicFrameLocks() { NoChangeAspect = true } ),
				graphic )
			{
				DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U,
				SimplePos = false, RelativeHeight = id, BehindDoc = false, Locked = false, LayoutInCell = true, AllowOverlap = true
			};

			this.paragraph.AppendChild( new W.Run( new W.Drawing( anchor ) ) );
		}

		/// <summary>The shape in the line of text.</summary>
		public void AddInlineShape( VmlShape shape )
		{
			// VML sizes are written in points, whatever the writer's unit.
			float width = ConvertUnits( shape.Size.Width, this.Unit, UnitOfMeasurement.Point );
			float height = ConvertUnits( shape.Size.Height, this.Unit, UnitOfMeasurement.Point );
			OpenXmlElement vml;
			if ( shape.ShapeType == ShapeType.Line )
				vml = new V.Line() { From = "0,0", To = string.Format( CultureInfo.InvariantCulture, "{0}pt,{1}pt", width, height ) };
			else
				vml = new V.Rectangle() { Style = string.Format( CultureInfo.InvariantCulture, "width:{0}pt;height:{1}pt", width, height ) };

			this.paragraph.AppendChild( new W.Run( new W.Picture( vml ) ) );
		}

		private DW.DocProperties CreateDocProperties( uint id, string address )
		{
			DW.DocProperties docProperties = new DW.DocProperties() { Id = id, Name = "Picture " + id.ToString( CultureInfo.InvariantCulture ) };
			string linkId = this.AddHyperlinkRelationship( address );
			if ( null != linkId )
				docProperties.AppendChild( new A.HyperlinkOnClick() { Id = linkId } );

			return docProperties;
		}

		/// <summary>Stores the image as a PNG part and returns the graphic showing it, with its size in EMUs.</summary>
		private A.Graphic CreateGraphic( Image image, SizeF? size, uint id, out long cx, out long cy )
		{
			MainDocumentPart mainPart = this.document.MainDocumentPart;
			// Every call adds a new PNG part, even for an image already added.
			ImagePart imagePart = mainPart.AddImagePart( ImagePartType.Png );
			using ( MemoryStream ms = new MemoryStream() )
			{
				image.Save( ms, ImageFormat.Png );
				ms.Position = 0;
				imagePart.FeedData( ms );
			}
			string relationshipId = mainPart.GetIdOfPart( imagePart );

			if ( size.HasValue )
			{
				cx = this.ToEmus( size.Value.Width );
				cy = this.ToEmus( size.Value.Height );
			}
			else
			{
				// The image's own size at its resolution.
				cx = (long)Math.Round( image.Width * 72f / image.HorizontalResolution * EmusPerPoint );
				cy = (long)Math.Round( image.Height * 72f / image.VerticalResolution * EmusPerPoint );
			}

			string name = "Picture" + id.ToString( CultureInfo.InvariantCulture ) + ".png";
			return new A.Graphic(
				new A.GraphicData(
					new PIC.Picture(
						new PIC.NonVisualPictureProperties(
							new PIC.NonVisualDrawingProperties() { Id = 0U, Name = name },
							new PIC.NonVisualPictureDrawingProperties() ),
						new PIC.BlipFill(
							new A.Blip() { Embed = relationshipId },
							new A.Stretch( new A.FillRectangle() ) ),
						new PIC.ShapeProperties(
							new A.Transform2D(
								new A.Offset() { X = 0L, Y = 0L },
								new A.Extents() { Cx = cx, Cy = cy } ),
							new A.PresetGeometry( new A.AdjustValueList() ) { Preset = A.ShapeTypeValues.Rectangle } ) )
				) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" } );
		}

		#endregion Pictures and shapes

		#region Close

		/// <summary>Writes the package out; a stream given to Create stays open.</summary>
		public void Close()
		{
			if ( null != this.document )
			{
				// Disposing the document writes the package to the stream. It is set to null so a
				// later Close does not dispose it again.
				this.document.Dispose();
				this.document = null;
			}

			// Only the file stream from Create(string) is disposed here.
			if ( this.ownsStream )
				this.stream.Dispose();
		}

		/// <summary>Closes the writer.</summary>
		public void Dispose()
		{
			this.Close();
		}

		#endregion Close
	}
}
