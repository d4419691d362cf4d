using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using Infragistics.Win.FormattedLinkLabel;
using IGS = Infragistics.Shared;
using Infragistics.Win;
using System.Xml;
using System.ComponentModel;
using ExInfragistics = Infragistics;
using Report = Infragistics.Documents.Reports.Report;

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	/// <summary>
	/// Utilities used by the UltraGridDocumentExporter class.
	/// </summary>
	public static partial class Utilities
	{

		#region Formatted Text Methods



		/// <summary>
		/// Recursive method which is used to process our Formatted object tree using a depth first (Overlapping) node iterator.
		/// In this way, the formatted text can be transformed into HTML so that the echo document can handle the FormattedText.
		/// </summary>
		/// <param name="node">Node that is currently being examined to see if it is an image node, text node, hyperlink, etc.</param>
		/// <param name="context">The context in which we are being asked to use in order to resolve the attributes on the images, hyperlinks, and text.</param>
		/// <param name="size">This is the pixels size we use to scale images by.</param>
		/// <param name="alignment">The propagated alignment property value of the cell or group-by-row currently being processed.</param>
		/// <returns>A string containing the formatted text structure</returns>
		private static string BuildFormattedTextHelper(Infragistics.Win.FormattedLinkLabel.NodeBase node, ref ResolveAppearanceContext context, System.Drawing.Size size, ref Infragistics.Documents.Reports.Report.TextAlignment alignment)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

			var enumerator = node.ChildNodes.GetEnumerator();

			while (enumerator.MoveNext())
			{
				if (enumerator.Current is NodeAnchor)
				{
					NodeAnchor node2 = (NodeAnchor)enumerator.Current;
					string formattedHyperlink = GetFormattedHyperlink(ref node2, ref context, size);
					stringBuilder.Append(formattedHyperlink);

				}
				else if (enumerator.Current is NodeText)
				{
					NodeText text = (NodeText)enumerator.Current;
					string formattedText = GetFormattedText(ref text, ref context);
					stringBuilder.Append(formattedText);
				}
				else if (enumerator.Current is NodeImage)
				{
					NodeImage node2 = (NodeImage)enumerator.Current;
					string formattedImage = GetFormattedImage(ref node2, ref context, size);
					stringBuilder.Append(formattedImage);
				}
				else if (enumerator.Current is NodeSpan)
				{

					NodeBase node2 = (NodeBase)enumerator.Current;
					stringBuilder.Append(BuildFormattedTextHelper(node2, ref context, size, ref alignment));
				}
				else if (enumerator.Current is Infragistics.Win.FormattedLinkLabel.NodeParagraph)
				{

					Infragistics.Win.FormattedLinkLabel.NodeParagraph node2 = (Infragistics.Win.FormattedLinkLabel.NodeParagraph)enumerator.Current;
					// The children are built recursively inside <p>...</p>. Context and alignment
					// are shared by ref, so flag changes made while resolving children carry over
					// to later siblings.
					stringBuilder.AppendFormat("{0}{1}{2}", "<p>", BuildFormattedTextHelper(node2, ref context, size, ref alignment), "</p>");

					// The alignment is set after the paragraph's children are built. In nested
					// paragraphs the outer one overrides the inner, and among siblings the last
					// paragraph wins. Any other LineAlignmentResolved value leaves the alignment
					// unchanged.
					switch (node2.LineAlignmentResolved)
					{
						case LineAlignment.Left:
							alignment = Report.TextAlignment.Left;
							break;
						case LineAlignment.Center:
							alignment = Report.TextAlignment.Center;
							break;
						case LineAlignment.Right:
							alignment = Report.TextAlignment.Right;
							break;
						case LineAlignment.Justify:
							alignment = Report.TextAlignment.Justify;
							break;
					}

				}
				else if (enumerator.Current is NodeBreakLine)
				{

					// The break is emitted unescaped (escapeText false) so "<br />" stays a tag.
					// It is still wrapped in a font tag resolved from the current context.
					NodeText text = new NodeText("<br />");
					string formattedText = GetFormattedText(ref text, ref context, false);
					stringBuilder.Append(formattedText);
				}
				else if (enumerator.Current is NodeInline)
				{

					// Span and inline nodes only contribute their children. Node types not listed
					// here add nothing to the output.
					NodeBase node2 = (NodeBase)enumerator.Current;
					stringBuilder.Append(BuildFormattedTextHelper(node2, ref context, size, ref alignment));
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Helper method which simply grabs the outer XML for a given node, grabs the name of the tag for opening the tag and the name of the tag for
		/// closing the tag so that the SplitContent method can pass opening and closing tags to all child nodes of the parent.
		/// </summary>
		/// <param name="parentNode">The node whose tags will be passed on to all child nodes of the node.</param>
		/// <param name="openParentTags">A reference to a string that contains the opening tags.</param>
		/// <param name="closeParentTags">A reference to a string that contains the closing tags.</param>
		private static void BuildParentTags(XmlNode parentNode, ref string openParentTags, ref string closeParentTags)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < parentNode.Attributes.Count; i++)
			{
				if (i > 0)
					sb.Append(' ');
				// An attribute's OuterXml is the escaped name="value" pair, so values with quotes
				// or ampersands stay well-formed.
				sb.Append(parentNode.Attributes[i].OuterXml);
			}
			// With no attributes this gives "<name >" with a trailing space, which is still
			// well-formed XML. The close tag is prepended, so closes nest in reverse order of
			// opens.
			openParentTags = openParentTags + string.Format("<{0} {1}>", parentNode.Name, sb.ToString());
			closeParentTags = string.Format("</{0}>", parentNode.Name) + closeParentTags;
		}

		/// <summary>
		/// Adds the current content of the string builder to the content list.  If the reset flag is true, it will reset the string builder.
		/// </summary>
		/// <param name="content">The list which will hold the formatted content</param>
		/// <param name="sbCurrentContent">The current content which is stored in a string builder, so that it may be returned to its default (blank) state if the reset flag is true.</param>
		/// <param name="baseSBContent">The default (blank) state of the string builder.</param>
		/// <param name="closeTags">The closing tags stored in a string.  This is used when adding the content to the list.</param>
		/// <param name="resetCurrentContent">A boolean value that states whether or not the current content should be cleared.</param>
		private static void FlushCurrentContent(ref List<String> content, ref StringBuilder sbCurrentContent, String baseSBContent, String closeTags, bool resetCurrentContent)
		{
			// A builder still holding only the opening tags has no content, so nothing is added.
			// An element that produces no loose text therefore yields no empty piece.
			if (sbCurrentContent.Length > baseSBContent.Length)
			{
				String strFormatted = string.Format("{0}{1}", sbCurrentContent.ToString(), closeTags);
				content.Add(strFormatted);

				if (resetCurrentContent)
				{
					// The builder is replaced, not cleared, through the ref parameter. The
					// caller's variable then points at a fresh builder that already starts with
					// the opening tags.
					sbCurrentContent = new StringBuilder(baseSBContent);
				}
			}
		}

		/// <summary>
		/// Returns a string containing an HTML IMG tag with the appropriate SRC, WIDTH, and HEIGHT attributes.
		/// Percentage sizes are resolved against the given size.
		/// </summary>
		/// <param name="imageNode">The image node that we would like to transform into an image tag in order for our report to handle the node.</param>
		/// <param name="context">The resolved appearance rules that we would like to apply to our image.</param>
		/// <param name="size">The scaled image size that we need to use since some images may need to be resized.</param>
		/// <returns>A string containing the HTML IMG tag with the appropriate attributes.</returns>
		private static string GetFormattedImage(ref NodeImage imageNode, ref ResolveAppearanceContext context, System.Drawing.Size size)
		{
			Infragistics.Win.FormattedLinkLabel.StyleInfo info = imageNode.Style;
			// A percentage is resolved against the given size and truncated. For example, width
			// 50% of 200 px gives 100. MeasureFormattedText passes an empty Size, so percentage
			// sizes become 0 while measuring.
			int width = (info.Width.IsPercentage ? (int)(size.Width * (info.Width.Value / 100.0)) : info.Width.Value);
			int height = (info.Height.IsPercentage ? (int)(size.Height * (info.Height.Value / 100.0)) : info.Height.Value);

			string formattedImage = string.Format("<img src=\"{0}\" width=\"{1}\" height=\"{2}\" />", imageNode.ImageURI, width, height);

			return formattedImage;
		}

		/// <summary>
		/// Gets the formatted hyperlink.
		/// </summary>
		/// <param name="anchorNode">The anchor node.</param>
		/// <param name="context">The resolved appearance data for the anchor node.</param>
		/// <param name="size">The size in pixels of the desired image.</param>
		/// <returns>A string containing the HTML anchor tag.</returns>
		private static string GetFormattedHyperlink(ref NodeAnchor anchorNode, ref ResolveAppearanceContext context, System.Drawing.Size size)
		{
			// The flags are ORed into the caller's context and never removed. Every later node
			// resolved with this context also requests them.
			context.flags |= (AppearancePropFlags.TextTrimming | AppearancePropFlags.TextHAlign | AppearancePropFlags.FontData);
			Infragistics.Win.AppearanceData appearanceData = new AppearanceData();
			anchorNode.ResolveAppearance(ref appearanceData, ref context);
			bool isBold = appearanceData.FontData.Bold == Infragistics.Win.DefaultableBoolean.True;
			bool isItalic = appearanceData.FontData.Italic == Infragistics.Win.DefaultableBoolean.True;
			string name = appearanceData.FontData.Name ?? context.BaseFont.Name;
			// A size of zero or less means the node does not set one, so the base font's size is
			// used.
			float sizeInPoints = appearanceData.FontData.SizeInPoints > 0 ? appearanceData.FontData.SizeInPoints : context.BaseFont.SizeInPoints;
			// The owner's color is looked up only when the node resolves to no forecolor.
			// ForeColor then stays in the context flags for later nodes.
			if (appearanceData.ForeColor == Color.Empty)
			{
				context.flags |= AppearancePropFlags.ForeColor;
				context.Owner.ResolveAppearance(ref appearanceData, ref context);
			}

			string formattedFontColor = System.Drawing.ColorTranslator.ToHtml(appearanceData.ForeColor);
			string innerText = GetFormattedHyperlinkText(anchorNode, ref context, size);

			string formattedHTMLLink = string.Format("<a href=\"{0}\"><u>{1}{2}<font color=\"{3}\" size=\"{4}\" name=\"{5}\">{6}</font>{7}{8}</u></a>",
				anchorNode.HRef,
				isBold ? "<b>" : string.Empty,
				isItalic ? "<i>" : string.Empty,
				System.Drawing.ColorTranslator.ToHtml(appearanceData.ForeColor),
				sizeInPoints,
				name,
				innerText,
				isItalic ? "</i>" : string.Empty,
				isBold ? "</b>" : string.Empty);

			return formattedHTMLLink;
		}

		/// <summary>
		/// Gets the formatted text.
		/// </summary>
		/// <param name="textNode">The text node.</param>
		/// <param name="context">The context.</param>
		/// <returns>A string containing the HTML font tag with the text.</returns>
		private static string GetFormattedText(ref NodeText textNode, ref ResolveAppearanceContext context)
		{
			return GetFormattedText(ref textNode, ref context, true);
		}

		/// <summary>
		/// Gets the formatted text.
		/// </summary>
		/// <param name="textNode">The text node.</param>
		/// <param name="context">The context.</param>
		/// <param name="escapeText">True to escape opening tag characters in the text.</param>
		/// <returns>A string containing the HTML font tag with the text.</returns>
		private static string GetFormattedText(ref NodeText textNode, ref ResolveAppearanceContext context, bool escapeText)
		{
			context.flags |= (AppearancePropFlags.TextTrimming | AppearancePropFlags.TextHAlign | AppearancePropFlags.FontData);
			Infragistics.Win.AppearanceData appearanceData = new AppearanceData();
			textNode.ResolveAppearance(ref appearanceData, ref context);
			bool isBold = appearanceData.FontData.Bold == Infragistics.Win.DefaultableBoolean.True;
			bool isItalic = appearanceData.FontData.Italic == Infragistics.Win.DefaultableBoolean.True;
			bool isUnderline = appearanceData.FontData.Underline == Infragistics.Win.DefaultableBoolean.True;
			string name = appearanceData.FontData.Name ?? context.BaseFont.Name;
			float sizeInPoints = appearanceData.FontData.SizeInPoints > 0 ? appearanceData.FontData.SizeInPoints : context.BaseFont.SizeInPoints;
			if (appearanceData.ForeColor == Color.Empty)
			{
				context.flags |= AppearancePropFlags.ForeColor;
				context.Owner.ResolveAppearance(ref appearanceData, ref context);
			}

			string formattedFontColor;
			// ColorTranslator.ToHtml writes a system color as its name. Rebuilding the color from
			// its ARGB value drops the system-color identity, so the output is a #RRGGBB value.
			if (appearanceData.ForeColor.IsSystemColor)
			{
				formattedFontColor = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(appearanceData.ForeColor.ToArgb()));
			}
			else
			{
				formattedFontColor = System.Drawing.ColorTranslator.ToHtml(appearanceData.ForeColor);
			}

			string innerText = textNode.Text;
			if (escapeText)
			{
				// Only '<' is escaped, so cell text cannot open a tag in the produced markup.
				innerText = innerText.Replace("<", "&lt;");
			}

			string formattedText = string.Concat(
				string.Format("<font color=\"{0}\" size=\"{1}\" name=\"{2}\">", formattedFontColor, sizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture), name),
				isBold ? "<b>" : string.Empty,
				isItalic ? "<i>" : string.Empty,
				isUnderline ? "<u>" : string.Empty,
				innerText,
				isUnderline ? "</u>" : string.Empty,
				isItalic ? "</i>" : string.Empty,
				isBold ? "</b>" : string.Empty,
				"</font>");

			return formattedText;
		}

		/// <summary>
		/// Splits the content into a collection of formatted strings.  The goal is to split the content based on HR and P
		/// tags in order to more accurately replicate the look of the formatted text.  The list of strings returned by
		/// this method contain the same tags for all of the content unless the content was split by an HR tag or paragraph tag.
		/// If the content was not split by an HR or P tag, the content is treated as two separate pieces which have the same
		/// opening and closing tags for any parent tags.
		/// 
		/// e.g. If the formatted content contains a paragraph whose opening tag is &lt;p align="right"&gt; and whose closing tag is &lt;/p&gt;,
		/// then separating the paragraph and the text after the paragraph into two separate strings will produce:
		/// 
		/// (&lt;p align="right"&gt;&lt;p&gt;) and (the text after the paraphgraph) respectively.
		/// 
		/// As a result, the text outside of the paragraph will not have the custom alignment that the paragraph tag set.
		/// </summary>
		/// <param name="formattedText">Formatted text which contains opening and closing HTML tags.  For example: &lt;HTML&gt;&lt;/HTML&gt;</param>
		/// <returns>A List of strings which contains scenarios where no &lt;hr&gt; or &lt;P&gt; tags were needed to split the formatted text, or where both 
		/// of those tags were needed to split the text.</returns>
		private static List<string> SplitContent(string formattedText)
		{
			// replace &nbsp; and &edsp; before loading into the XML document as the node count during load is important
			formattedText = System.Text.RegularExpressions.Regex.Replace(formattedText, "&nbsp;|&edsp;", SPACE_REPLACEMENT_CODE);

			string formattedWithTable = string.Format("<root xml:space=\"preserve\">{0}</root>", formattedText);
			// The fragments are wrapped in one root element so that several top-level nodes load
			// as a single XML document. xml:space="preserve" keeps whitespace-only text nodes, so
			// spaces between tags survive the split.
			XmlTextReader xmlText = new XmlTextReader(formattedWithTable, XmlNodeType.Document, null);
			xmlText.DtdProcessing = DtdProcessing.Prohibit;
			XmlDocument xmlDoc = new XmlDocument();
			// Load throws an XmlException for malformed markup, for a DOCTYPE (DTD processing is
			// prohibited) and for any entity XML does not predefine. &nbsp; and &edsp; therefore
			// have to be swapped out before this call, but other HTML entities still make it
			// throw.
			xmlDoc.Load(xmlText);

			return SplitContentHelper(xmlDoc.ChildNodes[0], string.Empty, string.Empty);

		}

		/// <summary>
		/// Helper method used by the main SplitContent method to add parent tags back to the content nodes if content within those
		/// parent tags were separated by an HR or P(aragraph) tag.
		/// </summary>
		/// <param name="node">The child node which is currently being examined.</param>
		/// <param name="openParentTags">A string that contains the opening tags of the current parent tag's parent.</param>
		/// <param name="closeParentTags">A string that contains the closing tags of the current parent tag's parent.</param>
		/// <returns>A list of strings which represents the formatted text including the HR and P tags.</returns>
		private static List<string> SplitContentHelper(XmlNode node, string openParentTags, string closeParentTags)
		{
			List<string> content = new List<string>();
			StringBuilder currentContent = new StringBuilder(openParentTags);
			// This matches an opening tag whose name begins with p or hr, with optional whitespace
			// after the '<'. It is tested against a node's inner XML, so it finds such tags at any
			// depth below that node.
			Regex p = new Regex(@"<\s*p|<\s*hr");

			XmlNodeList nodes = node.ChildNodes;
			for (int i = 0; i < nodes.Count; i++)
			{
				XmlNode currentNode = nodes[i];
				// This runs on every child before its InnerXml or OuterXml is read, so the
				// replacement code is turned back into &nbsp; in the markup that is emitted.
				// Running it again on an already fixed subtree changes nothing.
				FixupReplacementCodes(currentNode);
				if (p.IsMatch(currentNode.InnerXml))
				{
					//store current content
					FlushCurrentContent(ref content, ref currentContent, openParentTags, closeParentTags, true);

					// Copies are needed so this child's tags wrap only its own pieces. Later
					// siblings keep the outer tags unchanged.
					string tempOpenTags = openParentTags;
					string tempCloseTags = closeParentTags;

					// The child's open tag is added inside the outer open tags and its close tag
					// outside the outer close tags. Every piece split out of this child therefore
					// stays fully nested. For example, outer "<b>"/"</b>" with child <font
					// color="red"> gives "<b><font color="red">" and "</font></b>".
					BuildParentTags(currentNode, ref tempOpenTags, ref tempCloseTags);

					// The recursion repeats the split inside this child. Its pieces are appended
					// in document order after the content flushed above.
					content.AddRange(SplitContentHelper(currentNode, tempOpenTags, tempCloseTags));
				}
				else
				{
					String xmlName = currentNode.Name.ToLower();
					if (xmlName == "hr")
					{
						//store current content
						FlushCurrentContent(ref content, ref currentContent, openParentTags, closeParentTags, true);
						// The rule is emitted as the exact literal "<hr/>". The hr's attributes
						// and the outer tags are dropped. Both consumers compare pieces against
						// this exact string.
						content.Add("<hr/>");
					}
					else if (xmlName == "p")
					{
						//store current content
						FlushCurrentContent(ref content, ref currentContent, openParentTags, closeParentTags, true);
						// This branch is reached only when the paragraph holds no nested p or hr.
						// The whole paragraph becomes one piece, wrapped in the outer tags.
						String paragraphString = string.Format("{0}{1}{2}", openParentTags, currentNode.OuterXml, closeParentTags);
						content.Add(paragraphString);
					}
					else
					{
						// Text and inline elements build up until the next p or hr, or until the
						// end, so they stay in a single piece.
						currentContent.Append(currentNode.OuterXml);
					}
				}
			}

			//store remaining content
			FlushCurrentContent(ref content, ref currentContent, openParentTags, closeParentTags, false);
			return content;
		}

		/// <summary>
		/// Replaces the custom space code with the non-breaking space entity if the xmlnode contains text.  This is used to preserve the spaces when Non-breaking
		/// spaces are used in HTML.
		/// </summary>
		/// <param name="xmlNode">The xml node to adjust the space characters in.</param>
		private static void FixupReplacementCodes(XmlNode xmlNode)
		{
			switch (xmlNode.NodeType)
			{
				case XmlNodeType.Text:
					{
						xmlNode.InnerText = xmlNode.InnerText.Replace(SPACE_REPLACEMENT_CODE, "&nbsp;");
						return;
					}
				case XmlNodeType.Element:
					{
						foreach (XmlNode node in xmlNode.ChildNodes)
						{
							FixupReplacementCodes(node);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Set the SPACE_REPLACEMENT_CODE to (SPACE + 5 Padding char) as the default set will generate soft hyphen that was allowing words to be wrapped, where as 
		/// explicitly specifiying &nbsp; in the text editor will NOT wrap text unless the word is not put in a new line explicitly
		/// </summary>
		private static string SPACE_REPLACEMENT_CODE = " " + new string((char)128, 5);

		#endregion

		/// <summary>
		/// Helper method to map report alignments to string alignments
		/// </summary>
		internal static System.Drawing.StringAlignment AlignmentToStringAlignment(Infragistics.Documents.Reports.Report.Alignment alignment)
		{
			switch (alignment)
			{
				case Infragistics.Documents.Reports.Report.Alignment.Center:
				case Infragistics.Documents.Reports.Report.Alignment.Middle:
					{
						return System.Drawing.StringAlignment.Center;
					}
				case Infragistics.Documents.Reports.Report.Alignment.Right:
				case Infragistics.Documents.Reports.Report.Alignment.Bottom:
					{
						return System.Drawing.StringAlignment.Far;
					}
			}
			// Left, Top and any other value map to Near.
			return System.Drawing.StringAlignment.Near;
		}

		/// <summary>
		/// Helper method to map horizontal alignment to Echo enum
		/// </summary>
		/// <param name="hAlign">grid alignment</param>
		/// <returns>report alignment</returns>
		internal static Report.Alignment GetAlignment(HAlign hAlign)
		{
			switch (hAlign)
			{
				case HAlign.Default:
				case HAlign.Left:
					return Report.Alignment.Left;
				case HAlign.Center:
					return Report.Alignment.Center;
				case HAlign.Right:
					return Report.Alignment.Right;
				default:
					return Report.Alignment.Left;
			}
		}

		/// <summary>
		/// Helper method to map vertical alignment to Echo enum
		/// </summary>
		/// <param name="vAlign">grid alignment</param>
		/// <returns>report alignment</returns>
		internal static Report.Alignment GetAlignment(VAlign vAlign)
		{
			switch (vAlign)
			{
				case VAlign.Middle:
					return Report.Alignment.Middle;
				case VAlign.Default:
				case VAlign.Top:
					return Report.Alignment.Top;
				case VAlign.Bottom:
					return Report.Alignment.Bottom;
				// Default maps to Top, but unlisted values map to Middle.
				default:
					return Report.Alignment.Middle;
			}
		}

		internal static void GetAlignment(ContentAlignment contentAlignment, out Report.Alignment hAlign, out Report.Alignment vAlign)
		{
			switch (contentAlignment)
			{
				case ContentAlignment.BottomCenter:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Bottom;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Center;
					break;
				case ContentAlignment.BottomLeft:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Bottom;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Left;
					break;
				case ContentAlignment.BottomRight:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Bottom;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Right;
					break;
				case ContentAlignment.MiddleCenter:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Left;
					break;
				case ContentAlignment.MiddleRight:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Right;
					break;
				case ContentAlignment.TopCenter:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Top;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Center;
					break;
				case ContentAlignment.TopLeft:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Top;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Left;
					break;
				case ContentAlignment.TopRight:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Top;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Right;
					break;
				// Unlisted values are centered on both axes.
				default:
					vAlign = Infragistics.Documents.Reports.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Reports.Report.Alignment.Center;
					break;
			}
		}

		/// <summary>
		/// Convert file format types
		/// </summary>
		/// <param name="fileFormat">The grid export file format.</param>
		/// <returns>The matching report file format.</returns>
		internal static Report.FileFormat GetFileFormat(GridExportFileFormat fileFormat)
		{
			switch (fileFormat)
			{
				case GridExportFileFormat.PDF:
					return Report.FileFormat.PDF;
				case GridExportFileFormat.XPS:
					return Report.FileFormat.XPS;
			}
			
			// Any other format falls back to PDF.
			return Report.FileFormat.PDF;
		}


		/// <summary>
		/// Returns a brush of the style's solid brush color, or of the appData's forecolor for the given enabled state
		/// if the style has no solid brush.
		/// </summary>
		/// <param name="appData">The appearance used to resolve the forecolor.</param>
		/// <param name="drawEnabled">True if the forecolor for the enabled state is used.</param>
		/// <param name="style">The text style whose brush is checked first.</param>
		/// <returns>The brush for the font color.</returns>
		internal static SolidBrush GetFontColorBrush(ref AppearanceData appData, bool drawEnabled, Report.Text.Style style)
		{
			Infragistics.Documents.Reports.Graphics.SolidColorBrush solidBrush = style.Brush as Infragistics.Documents.Reports.Graphics.SolidColorBrush;

			Color color;
			if (solidBrush != null)
			{
				// Only RGB is copied, so the brush is always opaque.
				color = System.Drawing.Color.FromArgb(solidBrush.Color.R, solidBrush.Color.G, solidBrush.Color.B);
			}
			else
			{
				color = appData.GetForeColor(drawEnabled);
			}
			return new SolidBrush(color);
		}

		/// <summary>
		/// Converts an image compressor type to the matching image compressor.
		/// </summary>
		/// <param name="imageCompressorType">The image compressor type.</param>
		/// <returns>The matching image compressor.</returns>
		internal static Infragistics.Documents.Reports.Graphics.ImageCompressor GetImageCompressor(ImageCompressorType imageCompressorType)
		{
			switch (imageCompressorType)
			{
				case ImageCompressorType.Flate:
				    return Infragistics.Documents.Reports.Graphics.ImageCompressors.Flate;
				case ImageCompressorType.JPEG:
                    return Infragistics.Documents.Reports.Graphics.ImageCompressors.JPEG;
			}

            // Any other compressor type falls back to Flate.
            return Infragistics.Documents.Reports.Graphics.ImageCompressors.Flate;
		}

		/// <summary>
		/// Get opaque representation of color
		/// </summary>
		/// <param name="color">The color to make opaque.</param>
		/// <returns>The opaque color.</returns>
		internal static Color GetOpaqueColor(Color color)
		{
			// if color is already empty / opaque, return it
			if (color.A == 0 || color.A == 255 || color.IsEmpty)
				return color;

			// Alpha is dropped rather than blended. For example, ARGB (128, 255, 0, 0) becomes
			// opaque (255, 0, 0). Alpha 0 and 255 are returned unchanged.
			return Color.FromArgb(color.R, color.G, color.B);
		}


		/// <summary>
		/// Get scaled image size to fit the specified max size
		/// </summary>
		/// <param name="originalSize">The original device-independent pixel size</param>
		/// <param name="maxSize">The max device-independent pixel size</param>
		/// <returns>Scaled device-independent pixel size</returns>
		internal static Size GetScaledImageSize(Size originalSize, Size maxSize)
		{
			return GetScaledImageSize(originalSize, maxSize, true, false);
		}

		/// <summary>
		/// Get scaled image size to fit the specified max size
		/// </summary>
		/// <param name="originalSize">The original device-independent pixel size</param>
		/// <param name="maxSize">The max device-independent pixel size</param>
		/// <param name="maintainAspectRatio">True to maintain aspect ratio, false to resize to the full max size</param>
		/// <param name="scaleUp">True to scale up, if necessary, to use the available width</param>
		/// <returns>Scaled device-independent pixel size</returns>
		internal static Size GetScaledImageSize(Size originalSize, Size maxSize, bool maintainAspectRatio, bool scaleUp)
		{
			// Unless scaling up is requested, an image that already fits is returned at its own
			// size.
			if (!scaleUp && originalSize.Width <= maxSize.Width && originalSize.Height <= maxSize.Height)
				return originalSize;

			Size newSize;
			if (maintainAspectRatio)
			{
				// The smaller of the two ratios makes both sides fit, and the result is truncated.
				// For example, 400x200 into 100x100 gives min(0.5, 0.25) = 0.25, so the size is
				// 100x50.
				double ratio = Math.Min((double)maxSize.Height / originalSize.Height, (double)maxSize.Width / originalSize.Width);
				newSize = new Size((int)(originalSize.Width * ratio), (int)(originalSize.Height * ratio));
			}
			else
			{
				newSize = new Size(maxSize.Width, maxSize.Height);
			}
			return newSize;
		}

		/// <summary>
		/// Create scaled image from the specified image to equazl or less than the specified max size
		/// </summary>
		/// <param name="originalImage">The original image.</param>
		/// <param name="maxSize">The max device-independent pixel size</param>
		/// <returns>Scaled image or the original image if it was not necessary to be scaled</returns>
		/// 
		internal static System.Drawing.Image GetScaledImage(System.Drawing.Image originalImage, Size maxSize)
		{
			return GetScaledImage(originalImage, maxSize, true, false);
		}

		/// <summary>
		/// Create scaled image from the specified image to equazl or less than the specified max size
		/// </summary>
		/// <param name="originalImage">The original image.</param>
		/// <param name="maxSize">The max device-independent pixel size</param>
		/// <param name="maintainAspectRatio">True to maintain aspect ratio, false to resize to the full max size</param>
		/// <param name="scaleUp">True to scale up, if necessary, to use the available width</param>
		/// <returns>Scaled image or the original image if it was not necessary to be scaled</returns>
		/// 
		internal static System.Drawing.Image GetScaledImage(System.Drawing.Image originalImage, Size maxSize, bool maintainAspectRatio, bool scaleUp)
		{
			Size scaledSize = GetScaledImageSize(originalImage.Size, maxSize, maintainAspectRatio, scaleUp);
			// When no scaling is needed, the same image instance is returned rather than a copy.
			// Otherwise a new image is created.
			if (originalImage.Size == scaledSize)
				return originalImage;

			Image scaledImage = Infragistics.Win.DrawUtility.CopyImage(originalImage, null, scaledSize);
			return scaledImage;
		}

		/// <summary>
		/// Measures the formatted text that could have a variety of text, images, rules etc in it by adding it to the given section.
		/// </summary>
		/// <param name="formattedText">formattedText which has tags</param>
		/// <param name="width">width in points for wrapping text</param>
		/// <param name="baseFont">The font used when the text does not specify font attributes.</param>
		/// <param name="defaultAppearance">The default appearance used to resolve the text.</param>
		/// <param name="section">An echo document section that can be used to measure the section.</param>
		/// <param name="textSize">The measured size of the text.</param>
		internal static void MeasureFormattedText(String formattedText, float width, System.Drawing.Font baseFont, ref AppearanceData defaultAppearance, Report.Section.ISection section, out Infragistics.Documents.Reports.Graphics.Size textSize)
		{
			ParsedFormattedTextValue.CalcSizeOwner owner = new ParsedFormattedTextValue.CalcSizeOwner(baseFont, ref defaultAppearance, 0, DefaultableBoolean.False, true);
			ResolveAppearanceContext context = new ResolveAppearanceContext(owner, baseFont);

			textSize = new Infragistics.Documents.Reports.Graphics.Size();
			Report.Text.IText previousText = null;
			List<String> list = SplitContent(formattedText);
			for (int i = 0; i < list.Count; i++)
			{
				ParsedFormattedTextValue parsedValue = new ParsedFormattedTextValue(list[i]);
				NodeRoot node = parsedValue.RootNode;

				if (list[i] == "<hr/>")
				{
					var rule = section.AddRule();
					// A rule adds its pen width to the height.
					textSize.Height += rule.Pen.Width;
				}
				else
				{

					Report.Text.IText text;
					// Any piece containing "<p" gets its own text element. Loose pieces that
					// follow share one text element.
					if (list[i].Contains("<p"))
					{
						text = section.AddText();

						// The shared text element holding the preceding loose content is measured
						// once, when a paragraph closes it. Its height is added only then.
						if (previousText != null)
						{
							textSize.Height += previousText.Measure().Height;
						}
						previousText = null;
					}
					else
					{
						if (previousText == null)
						{
							previousText = section.AddText();
						}
						text = previousText;
					}

					// The alignment is reset to Left for every piece. Only a paragraph node inside
					// the piece changes it.
					Report.TextAlignment alignment = Report.TextAlignment.Left;
					string strAltered = BuildFormattedTextHelper(node, ref context, new System.Drawing.Size(), ref alignment);
					text.Alignment = alignment;
					text.AddRichContent(strAltered);
					if (text != previousText)
					{
						textSize.Height += text.Measure().Height;
					}
				}
			}

			// Loose content after the last paragraph or rule is measured here.
			if (previousText != null)
			{
				textSize.Height += previousText.Measure().Height;
			}
		}

		internal static SizeF PixelsToPoints(SizeF sizeInPixels)
		{
			// Width uses the horizontal DPI and height the vertical DPI.
			return new SizeF(Infragistics.Win.DrawUtility.PixelsToPoints(sizeInPixels.Width, true), Infragistics.Win.DrawUtility.PixelsToPoints(sizeInPixels.Height, false));
		}

		internal static Size ConvertToLogicalPixels(Size dpiScaledSize)
		{
			float screenDPI = Infragistics.Win.DrawUtility.ScreenDpi.Width;
			float screenDPIY = Infragistics.Win.DrawUtility.ScreenDpi.Height;

			// Do the conversion only if the current screen DPI is higher than 96
			if (screenDPI <= 96 && screenDPIY <= 96)
				return dpiScaledSize;

			// Both axes are converted when either DPI exceeds 96, and the result is floored with a
			// minimum of 1. For example, 150 px at 144 DPI gives floor(150 * 96 / 144) = 100.
			int width = (int)Math.Floor(dpiScaledSize.Width * 96 / screenDPI);
			int height = (int)Math.Floor(dpiScaledSize.Height * 96 / screenDPIY);
			return new Size(Math.Max(1, width), Math.Max(1, height));
		}

		/// <summary>
		/// Summaries wrap onto their own line by default. They stay on the group-by row only when
		/// shown as summary cells and the leftmost summary starts at or beyond the description's
		/// width.
		/// </summary>
		internal static bool ShouldSummariesBeWrapped(UltraGridGroupByRow row, UltraGridSummaryRow summariesInsideGroupByRow)
		{
			// By default, always assume we need to wrap
			bool shouldWrapSummaries = true;
			UltraGridBand band = row.Band;

			if (null != summariesInsideGroupByRow
				&& GroupBySummaryDisplayStyle.SummaryCells == band.GroupBySummaryDisplayStyleResolved)
			{
				// figure out how far over we'd have to wrap the description
				int leftOfSummaries = band.Summaries.GetLeftOfLeftMostSummary(summariesInsideGroupByRow);

				System.Drawing.Size descriptionSize = row.GetDescriptionSize(true);

				// if they will fit on the same row, use that
				shouldWrapSummaries = (leftOfSummaries < descriptionSize.Width);
			}

			// A row layout with labels shown alongside cell data always forces wrapping.
			if (!shouldWrapSummaries
				&& band.RowLayoutStyle != RowLayoutStyle.None
				&& band.RowLayoutLabelStyle == RowLayoutLabelStyle.WithCellData)
			{
				shouldWrapSummaries = true;
			}

			return shouldWrapSummaries;
		}

		/// <summary>
		/// Helper function that checks if the enum type is decorated with System.FlagsAttribute
		/// </summary>
		/// <param name="enumType">The Type of the enumerator to be checked</param>
		/// <returns>true if the enum is decorated with System.FlagsAttribute, otherwise false</returns>
		private static bool IsEnumFlags(Type enumType)
		{
			object[] enumFlags = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);
			return (enumFlags != null && enumFlags.Length > 0);
		}

		/// <summary>
		/// Throws an InvalidenumException if the specified value is not valid member of the enum.
		/// The type of the exception thrown is in accordance with MSDN documentation:
		/// InvalidEnumArgumentException must be thrown when a method is passed an invalid enum base-type value
		/// </summary>
		/// <param name="enumType">The Type of the enumerator to be validated</param>
		/// <param name="enumVal">The value contained within the enumerator</param>
		internal static void ValidateEnum(Type enumType, object enumVal)
		{
			// A flags enum never throws, whatever value is passed, because combined values are not
			// members.
			if (!Enum.IsDefined(enumType, enumVal) && !IsEnumFlags(enumType))
			{
				throw new System.ComponentModel.InvalidEnumArgumentException(enumType.Name, (int)enumVal, enumType);
			}
		}	

		/// <summary>
		/// Throws an InvalidenumException if the specified value is not valid member of the enum.
		/// The type of the exception thrown is in accordance with MSDN documentation:
		/// InvalidEnumArgumentException must be thrown when a method is passed an invalid enum base-type value
		/// </summary>
		/// <param name="argumentName">Argument name, to be passed to the exception's constructor</param>
		/// <param name="enumType">The Type of the enumerator to be validated</param>
		/// <param name="enumVal">The value contained within the enumerator</param>
		internal static void ValidateEnum(string argumentName, Type enumType, object enumVal)
		{
			if (!Enum.IsDefined(enumType, enumVal) && !IsEnumFlags(enumType))
			{
				throw new System.ComponentModel.InvalidEnumArgumentException(argumentName, (int)enumVal, enumType);
			}
		}

		/// <summary>
		/// Returns true if the ParsedFormattedTextValue constructor can parse the given cell value.
		/// </summary>
		/// <param name="cellValue">The cell value that needs to be tested</param>
		/// <returns>True if the text could be parsed</returns>
		internal static bool IsFormattedTextValid(String cellValue)
		{
			bool retVal = false;

			try
			{
				// The parsed value is discarded. Only whether the constructor throws matters, and
				// any exception counts as invalid.
				ParsedFormattedTextValue parsedValue = new ParsedFormattedTextValue(cellValue);

				retVal = true;
			}
			catch
			{
				//there was a problem parsing the text
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the cell editor.
		/// </summary>
		/// <param name="gridRow">The grid row.</param>
		/// <param name="gridColumn">The grid column.</param>
		/// <returns>The resolved editor, or null.</returns>
		internal static Infragistics.Win.EmbeddableEditorBase GetCellEditor(UltraGridRow gridRow, UltraGridColumn gridColumn)
		{
			// gridRow is null when gridColumn belongs to a header
			if (gridRow == null && gridColumn != null)
			{
				// A null row with a column means a header, so the header's editor is used.
				return gridColumn.Header.EditorResolved;
			}

			// Summary rows, or a missing row or column, give null.
			var editor = gridRow != null && (gridColumn != null) && !(gridRow.IsSummaryRow) ? gridRow.GetEditorResolved(gridColumn) : null;
			return editor;
		}

		/// <summary>
		/// Gets the size of the header.
		/// </summary>
		/// <param name="header">The header.</param>
		/// <returns>The size of the header.</returns>
		internal static Size GetHeaderSize(HeaderBase header)
		{
			Size size;
			// Size comes from the column cell if there is one, else the group, else the band's row
			// cell area.
			if (header.Column != null)
			{
				UltraGridColumn col = header.Column;
				size = new Size(col.CellSizeResolved.Width, col.CellSizeResolved.Height);
			}
			else if (header.Group != null)
			{
				UltraGridGroup group = header.Group;
				size = new Size(group.Width, group.Header.Height);
			}
			else
			{
				UltraGridBand band = header.Band;
				size = new Size(band.GetExtent(BandOrigin.RowCellArea), band.Header.Height);
			}
			return size;
		}

		/// <summary>
		/// Converts formatted text into the rich content markup used by the report.
		/// </summary>
		/// <param name="formattedText">The formatted text which specifies page items and formatting.</param>
		/// <param name="sizeInPixels">The size in pixels that may selectively be used to scale images to parent containers.</param>
		/// <param name="baseFont">The baseline font to use if a given cell does not have font attributes.</param>
		/// <param name="defaultAppearance">The default appearance used to resolve the text.</param>
		/// <returns>The rich content markup.</returns>
		public static string BuildFormattedText(string formattedText, Size sizeInPixels, Font baseFont, ref AppearanceData defaultAppearance)
		{
			// No HR/P splitting happens here. The whole text becomes one markup string, and the
			// paragraph alignment that comes back is ignored.
			ParsedFormattedTextValue parsedValue = new ParsedFormattedTextValue(formattedText);
			ParsedFormattedTextValue.CalcSizeOwner owner = new ParsedFormattedTextValue.CalcSizeOwner(baseFont, ref defaultAppearance, 0, DefaultableBoolean.False, true);
			ResolveAppearanceContext context = new ResolveAppearanceContext(owner, baseFont);

			var node = parsedValue.RootNode;
			Report.TextAlignment alignment = Report.TextAlignment.Left;
			return BuildFormattedTextHelper(node, ref context, sizeInPixels, ref alignment);
		}

		/// <summary>
		/// Adds formatted text as texts and rules to the given grid cell.
		/// </summary>
		/// <param name="formattedText">The formatted text which specifies page items and formatting.</param>
		/// <param name="sizeInPixels">The size in pixels that may selectively be used to scale images to parent containers.</param>
		/// <param name="baseFont">The baseline font to use if a given cell does not have font attributes.</param>
		/// <param name="defaultAppearance">The default appearance used to resolve the text.</param>
		/// <param name="cell">The Echo document&apos;s Grid.IGridCell object used to specify how this text may be rendered.</param>
		public static void BuildFormattedText(string formattedText, Size sizeInPixels, Font baseFont, ref AppearanceData defaultAppearance, ref Report.Grid.IGridCell cell)
		{
			// The wrappers let the grid-cell and table-cell overloads share one routine that adds
			// texts and rules.
			CellWrapper cellWrapper = new GridCellWrapper(cell);
			BuildFormattedText(formattedText, sizeInPixels, baseFont, ref defaultAppearance, ref cellWrapper);
		}

		/// <summary>
		/// Adds formatted text as texts and rules to the given table cell.
		/// </summary>
		/// <param name="formattedText">The formatted text which specifies page items and formatting.</param>
		/// <param name="sizeInPixels">The size in pixels that may selectively be used to scale images to parent containers.</param>
		/// <param name="baseFont">The baseline font to use if a given cell does not have font attributes.</param>
		/// <param name="defaultAppearance">The default appearance used to resolve the text.</param>
		/// <param name="cell">The Echo document&apos;s Table.ITableCell object used to specify how this text may be rendered.</param>
		public static void BuildFormattedText(string formattedText, Size sizeInPixels, Font baseFont, ref AppearanceData defaultAppearance, ref Report.Table.ITableCell cell)
		{
			CellWrapper cellWrapper = new TableCellWrapper(cell);
			BuildFormattedText(formattedText, sizeInPixels, baseFont, ref defaultAppearance, ref cellWrapper);
		}

		/// <summary>
		/// Adds formatted text as texts and rules to the wrapped cell.
		/// </summary>
		/// <param name="formattedText">The formatted text which specifies page items and formatting.</param>
		/// <param name="sizeInPixels">The size in pixels that may selectively be used to scale images to parent containers.</param>
		/// <param name="baseFont">The baseline font to use if a given cell does not have font attributes.</param>
		/// <param name="defaultAppearance">The default appearance used to resolve the text.</param>
		/// <param name="cellWrapper">The wrapped cell the content is added to.</param>
		private static void BuildFormattedText(string formattedText, Size sizeInPixels, Font baseFont, ref AppearanceData defaultAppearance, ref CellWrapper cellWrapper)
		{
			ParsedFormattedTextValue.CalcSizeOwner owner = new ParsedFormattedTextValue.CalcSizeOwner(baseFont, ref defaultAppearance, 0, DefaultableBoolean.False, true);
			ResolveAppearanceContext context = new ResolveAppearanceContext(owner, baseFont);

			Report.Text.IText previousText = null;
			List<String> list = SplitContent(formattedText);
			for (int i = 0; i < list.Count; i++)
			{
				ParsedFormattedTextValue parsedValue = new ParsedFormattedTextValue(list[i]);
				NodeRoot node = parsedValue.RootNode;
				if (list[i] == "<hr/>")
				{
					// Each "<hr/>" piece becomes a rule in the cell. It does not touch the shared
					// text element.
					cellWrapper.AddRule();
				}
				else
				{
					Report.Text.IText text;
					// A paragraph always starts a new text element, and loose content after it
					// starts another.
					if (list[i].Contains("<p"))
					{
						text = cellWrapper.AddText();
						previousText = null;
					}
					else
					{
						if (previousText == null)
						{
							previousText = cellWrapper.AddText();
						}
						text = previousText;
					}

					Report.TextAlignment alignment = Report.TextAlignment.Left;
					string strAltered = BuildFormattedTextHelper(node, ref context, sizeInPixels, ref alignment);
					text.Alignment = alignment;
					text.AddRichContent(strAltered);
				}
			}
		}

		/// <summary>
		/// Converts a pixel value to points.
		/// </summary>
		/// <param name="pixels">The pixels.</param>
		/// <param name="horizontal">True if horizontal else false if vertical.</param>
		/// <returns>A dpi scaled value in points.</returns>
		public static float PixelsToPoints(int pixels, bool horizontal)
		{
			return Infragistics.Win.DrawUtility.PixelsToPoints(pixels, horizontal);
		}

		internal static float PointsToPixels(float points, bool horizontal)
		{
			return Infragistics.Win.DrawUtility.PointsToPixels(points, horizontal);
		}

		/// <summary>
		/// Converts the dpiindependent size to a dpi dependent size that can be used on any device.  This may or may not scale up/down the size depending on the screen's dpi setting.
		/// </summary>
		/// <param name="sizeInPoints">The size in points.</param>
		/// <returns>The size in pixels.</returns>
		internal static Size PointsToPixels(SizeF sizeInPoints)
		{
			// Rounding up keeps the pixel size from being smaller than the size in points.
			return new Size((int)Math.Ceiling(PointsToPixels(sizeInPoints.Width, true)), (int)Math.Ceiling(PointsToPixels(sizeInPoints.Height, false)));
		}

		/// <summary>
		/// This method converts some number of inches to the equivalent value in points.
		/// </summary>
		/// <param name="inches">The inches to convert to points.</param>
		/// <returns>The corresponding value in points.</returns>
		public static float InchesToPoints(float inches)
		{
			// There are 72 points per inch, so 0.5 inch is 36 points.
			return inches * 72f;
		}

		/// <summary>
		/// This method converts some number of points to the equivalent value in inches.
		/// </summary>
		/// <param name="points">The points to convert to inches.</param>
		/// <returns>The corresponding value in inches.</returns>
		public static float PointsToInches(float points)
		{
			return points / 72f;
		}

		/// <summary>
		/// Draws an exported checkbox consistent with the main grid. Can be used on any Echo Canvas object.
		/// </summary>
		/// <param name="canvas">The canvas object used to gather the graphics object to draw the checkbox</param>
		/// <param name="checkState">The CheckState that is used to determine which way to draw the checkbox depending on the CheckState.</param>
		public static void DrawCheckbox(Report.ICanvas canvas, System.Windows.Forms.CheckState checkState)
		{
			// 13 pixels is converted using the horizontal DPI for both sides, so the box is
			// square.
			float size = PixelsToPoints(13, true);
			var bounds = new Infragistics.Documents.Reports.Graphics.Rectangle(0f, 0f, size, size);

			if (checkState == System.Windows.Forms.CheckState.Indeterminate)
			{
				canvas.Pen = Documents.Reports.Graphics.Pens.Black;
				canvas.Brush = Documents.Reports.Graphics.Brushes.LightGray;
				canvas.StartShape(Infragistics.Documents.Reports.Graphics.PaintMode.FillStroke);
				canvas.DrawRectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				canvas.EndShape();
				// In the indeterminate state the check mark is drawn with the gray pen. Otherwise
				// it is drawn in black.
				canvas.Pen = Documents.Reports.Graphics.Pens.Gray;
			}
			else
			{
				canvas.Pen = Documents.Reports.Graphics.Pens.Gray;
				canvas.StartShape(Infragistics.Documents.Reports.Graphics.PaintMode.Stroke);
				canvas.DrawRectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				canvas.EndShape();
				canvas.Pen = Documents.Reports.Graphics.Pens.Black;
			}

			if (checkState == System.Windows.Forms.CheckState.Checked || checkState == System.Windows.Forms.CheckState.Indeterminate)
			{
				// Draw a check
				var checkMarkPoints = new Infragistics.Documents.Reports.Graphics.Point[]{
					new Documents.Reports.Graphics.Point(PixelsToPoints((int)bounds.X + 2, true), PixelsToPoints((int)bounds.Y + 6, false)),
					new Documents.Reports.Graphics.Point(PixelsToPoints((int)bounds.X + 6, true), PixelsToPoints((int)bounds.Y + 11, false)),
					new Documents.Reports.Graphics.Point(PixelsToPoints((int)bounds.X + 6, true), PixelsToPoints((int)bounds.Y + 11, false)),
					new Documents.Reports.Graphics.Point(PixelsToPoints((int)bounds.X + 11, true), PixelsToPoints((int)bounds.Y + 2, false))};

				canvas.StartShape(Infragistics.Documents.Reports.Graphics.PaintMode.Stroke);
				canvas.DrawCurve(checkMarkPoints, 0);
				canvas.EndShape();
			}
		}


		/// <summary>
		/// Draws an exported radio button consistent with the main grid. Can be used on any Echo Canvas object.
		/// </summary>
		/// <param name="canvas">The canvas object used to gather the graphics object to draw the radio button</param>
		/// <param name="checkState">The CheckState that is used to determine which way to draw the radio button depending on the CheckState.</param>
		public static void DrawRadioButton(Report.ICanvas canvas, System.Windows.Forms.CheckState checkState)
		{
			float size = PixelsToPoints(13, true);
			var bounds = new Infragistics.Documents.Reports.Graphics.Rectangle(0f, 0f, size, size);

			if (checkState == System.Windows.Forms.CheckState.Indeterminate)
			{
				canvas.Pen = Documents.Reports.Graphics.Pens.Black;
				canvas.Brush = Documents.Reports.Graphics.Brushes.LightGray;
				canvas.StartShape(Infragistics.Documents.Reports.Graphics.PaintMode.FillStroke);
				canvas.DrawEllipse(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				canvas.EndShape();
				canvas.Pen = Documents.Reports.Graphics.Pens.Gray;
				// The dot is filled gray in the indeterminate state and black when checked.
				canvas.Brush = Documents.Reports.Graphics.Brushes.Gray;
			}
			else
			{
				canvas.Pen = Documents.Reports.Graphics.Pens.Gray;
				canvas.StartShape(Infragistics.Documents.Reports.Graphics.PaintMode.Stroke);
				canvas.DrawEllipse(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				canvas.EndShape();
				canvas.Pen = Documents.Reports.Graphics.Pens.Black;
				canvas.Brush = Documents.Reports.Graphics.Brushes.Black;
			}

			if (checkState == System.Windows.Forms.CheckState.Checked || checkState == System.Windows.Forms.CheckState.Indeterminate)
			{
				// The dot is inset 2 points on every side. Width is used for both dimensions
				// because the bounds are square.
				var rectangle = new Infragistics.Documents.Reports.Graphics.Rectangle(
					bounds.X + 2f,
					bounds.Y + 2f,
					bounds.Width - 4f,
					bounds.Width - 4f);

				canvas.StartShape(Infragistics.Documents.Reports.Graphics.PaintMode.Fill);
				canvas.FillEllipse(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
				canvas.EndShape();
			}
		}
	}
}
