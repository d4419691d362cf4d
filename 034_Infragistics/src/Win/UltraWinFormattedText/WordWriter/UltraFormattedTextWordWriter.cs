using Infragistics.Documents.Word;
using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Infragistics.Win.UltraWinFormattedText.WordWriter;

/// <summary>
/// UltraFormattedTextWordWriter Component.
/// </summary>
[LicenseProvider(typeof(UltraLicenseProvider))]
[ToolboxBitmap(typeof(UltraFormattedTextWordWriter), "ToolboxBitmaps.CLR3.UltraFormattedTextWordWriter30.png")]
[
	DefaultEvent("ExportStarted"),
	Designer("Infragistics.Shared.UltraComponentDesigner, Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	UltraLicense("UltraFormattedTextWordWriter"),
	LocalizedDescription("LD_UltraFormattedTextWordWriter"),
	ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)
]
public class UltraFormattedTextWordWriter : UltraComponentBase, IUltraLicensedComponent
{
	private UltraLicense license;

	UltraFormattedTextEditorBase formattedText;
	float horizontalOffsetLeft;
	float horizontalOffsetRight;
	ResolveAppearanceContext resolvecont;
	private AppearanceData defaultAppearance;
	private bool hasDefaultAppearance;
	private List<NodeBase> anchoredPictures = [];
	private List<string> anchoredPictureUrl = [];
	private ParagraphProperties paragraphProps = null;
	private bool shouldEndParagraph = false;

	/// <summary>
	/// Initializes a new instance of the UltraFormattedTextWordWriter class.
	/// </summary>
	public UltraFormattedTextWordWriter()
		: base()
	{
		// A missing license file leaves license null instead of failing construction.
		try
		{
			this.license = LicenseManager.Validate(typeof(UltraFormattedTextWordWriter), this) as UltraLicense;
		}
		catch (FileNotFoundException e)
		{
		}
	}

	/// <summary>
	/// Initializes a new instance of the UltraFormattedTextWordWriter class with the specified container.
	/// </summary>
	/// <param name="container">The object that will contain this component.</param>
	public UltraFormattedTextWordWriter(IContainer container)
		: this()
	{
		// Required for Windows.Forms Class Composition Designer support
		if (container != null)
			container.Add(this);
	}

	#region ExportStarted

	/// <summary>
	/// Fires when the the UltraFormattedTextWordWriter is started exporting text.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_ExportStarted")]
	public event System.EventHandler<ExportStartedEventArgs> ExportStarted;
	#endregion ExportStarted

	#region ExportEnding

	/// <summary>
	/// Occurs when the the UltraFormattedTextWordWriter is ending exporting text.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_ExportEnding")]
	public event System.EventHandler<ExportEndingEventArgs> ExportEnding;
	#endregion ExportEnding

	#region ExportEnded

	/// <summary>
	/// Occurs when the the UltraFormattedTextWordWriter has ended exporting text.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_ExportEnded")]
	public event System.EventHandler<ExportEndedEventArgs> ExportEnded;
	#endregion ExportEnded

	#region HyperlinkExporting

	/// <summary>
	/// Occurs when an hyperlink is exporting.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_HyperlinkExporting")]
	public event System.EventHandler<HyperlinkExportingEventArgs> HyperlinkExporting;
	#endregion HyperlinkExporting

	#region TextExporting

	/// <summary>
	/// Occurs when a text is exporting.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_TextExporting")]
	public event System.EventHandler<TextExportingEventArgs> TextExporting;
	#endregion TextExporting

	#region ImageExporting

	/// <summary>
	/// Occurs when an image is exporting.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_ImageExporting")]
	public event System.EventHandler<ImageExportingEventArgs> ImageExporting;
	#endregion ImageExporting

	#region HyperlinkExported

	/// <summary>
	/// Occurs when an hyperlink has been exported.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_HyperlinkExported")]
	public event System.EventHandler<HyperlinkExportedEventArgs> HyperlinkExported;
	#endregion HyperlinkExported

	#region ImageExported

	/// <summary>
	/// Occurs when an image has been exported.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_ImageExported")]
	public event System.EventHandler<ImageExportedEventArgs> ImageExported;
	#endregion ImageExported

	#region TextExported

	/// <summary>
	/// Occurs when a text has been exported.
	/// </summary>
	[LocalizedDescription("LDR_UltraFormattedTextWordWriter_E_TextExported")]
	public event System.EventHandler<TextExportedEventArgs> TextExported;
	#endregion TextExported

	#region About

	/// <summary>
	/// Displays the about dialog for this component
	/// </summary>
	[DesignOnly(true)]
	[LocalizedDescription("LD_MenuItemInfo_P_About")]
	[LocalizedCategory("LC_Design")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[ParenthesizePropertyName(true)]
	[MergableProperty(false)]
	[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public object About { get { return null; } }
	#endregion About

	#region DefaultAppearance

	/// <summary>
	/// Gets or sets the default properties for the control.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public AppearanceData DefaultAppearance
	{
		get
		{
			return this.defaultAppearance;
		}
		set
		{
			this.defaultAppearance = value;
			// Once assigned, its font data becomes the fallback for attributes a node leaves at
			// Default.
			this.hasDefaultAppearance = true;
		}
	}
	#endregion DefaultAppearance

	Infragistics.Shared.UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

	/// <summary>
	/// Cleans up unmanaged resources held by an instance of this class.
	/// </summary>
	/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}

	/// <summary>
	/// Internal helper method for word document generation.
	/// </summary>
	/// <param name="node">The root node of the formattedtext string object to process.</param>
	/// <param name="writer">WordDocumentWriter object to write the formattedtext string with.</param>
	/// <param name="firstCall">Determines whether the function is called for the first time</param>
	internal void ProcessNode(NodeBase node, WordDocumentWriter writer, bool firstCall)
	{
		// Only the first call records whether this export has to open a paragraph. If the caller's
		// writer already had one open, that paragraph is left open for the caller, and
		// Export(string, writer) does not end it.
		if (firstCall && ((writer.WriterState & WordDocumentWriterState.StartedParagraph) != WordDocumentWriterState.StartedParagraph))
			this.shouldEndParagraph = true;
		if (node is NodeParagraph)
		{
			ParagraphProperties ppProps = ParagraphProperties.Create(writer);
			// A new paragraph node closes the open paragraph first. Floated pictures queued so far
			// are written into a paragraph of their own, using the previous paragraph's
			// properties, so they anchor just after the text that preceded them.
			if ((writer.WriterState & WordDocumentWriterState.StartedParagraph) == WordDocumentWriterState.StartedParagraph)
			{
				if (this.anchoredPictures.Count != 0)
				{
					writer.EndParagraph();
					writer.StartParagraph(this.paragraphProps);
					for (int i = 0; i < this.anchoredPictures.Count; i++)
						this.AddAnchoredPicture(writer, this.anchoredPictures[i], this.anchoredPictureUrl[i]);
					this.ClearAnchoredPictureList();
				}

				writer.EndParagraph();
			}

			switch (node.LineAlignmentResolved)
			{
				case LineAlignment.Center:
					ppProps.Alignment = ParagraphAlignment.Center;
					break;
				case LineAlignment.Justified:
					ppProps.Alignment = ParagraphAlignment.Justify;
					break;
				case LineAlignment.Left:
				case LineAlignment.Default:
					ppProps.Alignment = ParagraphAlignment.Left;
					break;
				case LineAlignment.Right:
					ppProps.Alignment = ParagraphAlignment.Right;
					break;
			}

			// This is kept so that paragraphs reopened later reuse this alignment. That covers
			// floats, line-break flushes and loose content.
			this.paragraphProps = ppProps;
			writer.StartParagraph(this.paragraphProps);
		}
		else
		{
			// Content that is not in a paragraph node gets a paragraph with the last paragraph's
			// properties. These are null at the start of each export.
			if ((writer.WriterState & WordDocumentWriterState.StartedParagraph) != WordDocumentWriterState.StartedParagraph)
				writer.StartParagraph(this.paragraphProps);

			// A null successor marks the end of the node chain and stops the recursion.
			if (node == null)
				return;
			else if (node is NodeBreakLine)
			{
				// A line break with floats pending becomes a paragraph break that hosts those
				// floats, instead of a plain break.
				if (this.anchoredPictures.Count != 0)
				{
					writer.EndParagraph();
					writer.StartParagraph(this.paragraphProps);
					for (int i = 0; i < this.anchoredPictures.Count; i++)
						this.AddAnchoredPicture(writer, this.anchoredPictures[i], this.anchoredPictureUrl[i]);
					this.ClearAnchoredPictureList();
				}
				else
					writer.AddNewLine(NewLineType.Break);
			}
			else if (node is NodeHR)
			{
				// The rule goes on its own line as a line shape with a fixed width of 467 and zero
				// height. The width does not depend on the page size.
				writer.AddNewLine(NewLineType.EndParagraph);
				VmlShape shape = VmlShape.Create(writer, ShapeType.Line);
				shape.Size = new SizeF(467, 0);
				writer.AddInlineShape(shape);
			}
			else if (node is NodeText || node is NodeAnchor)
			{
				writer.NewLineType = NewLineType.EndParagraph;
				AppearanceData appearance = new();
				// (1L << 37) - 1 sets bits 0 to 36, so ResolveAppearance is asked for every
				// property those bits select.
				this.resolvecont.flags = (AppearancePropFlags)((1L << 37) - 1);

				node.ResolveAppearance(ref appearance, ref this.resolvecont);

				FontData fontData = appearance.FontData;
				Infragistics.Documents.Word.Font font = writer.CreateFont();
				FontData defaultFontData = this.hasDefaultAppearance ? this.defaultAppearance.FontData : null;

				// Each attribute uses the node's explicit value first, then DefaultAppearance if
				// one was assigned. Otherwise the writer's font keeps its own value.
				if (fontData.Italic != DefaultableBoolean.Default)
					font.Italic = fontData.Italic == DefaultableBoolean.True;
				else if (defaultFontData != null)
					font.Italic = Utilities.DefaultableBooleanToBool(defaultFontData.Italic);

				if (fontData.Bold != DefaultableBoolean.Default)
					font.Bold = fontData.Bold == DefaultableBoolean.True;
				else if (defaultFontData != null)
					font.Bold = Utilities.DefaultableBooleanToBool(defaultFontData.Bold);

				// Underline is only ever set to Single. An explicit False leaves the font's value
				// untouched.
				if (fontData.Underline != DefaultableBoolean.Default)
				{
					if (fontData.Underline == DefaultableBoolean.True)
						font.Underline = Infragistics.Documents.Word.Underline.Single;
				}
				else if (defaultFontData != null && Utilities.DefaultableBooleanToBool(defaultFontData.Underline))
					font.Underline = Infragistics.Documents.Word.Underline.Single;

				// Unlike underline, an explicit False here writes StrikeThrough.None.
				if (fontData.Strikeout != DefaultableBoolean.Default)
					font.Effects.StrikeThrough = fontData.Strikeout == DefaultableBoolean.True ? StrikeThrough.Single : StrikeThrough.None;
				else if (defaultFontData != null && Utilities.DefaultableBooleanToBool(defaultFontData.Strikeout))
					font.Effects.StrikeThrough = StrikeThrough.Single;

				// The name stays null when neither the node nor the default appearance gives one.
				font.Name = fontData.Name ?? (defaultFontData != null ? defaultFontData.Name : null);
				font.BackColor = appearance.BackColor;
				font.ForeColor = appearance.ForeColor;

				// A size of 0 counts as unset and falls through to the default appearance.
				if (fontData.SizeInPoints != 0)
					font.Size = fontData.SizeInPoints;
				else if (defaultFontData != null && defaultFontData.SizeInPoints != 0)
					font.Size = defaultFontData.SizeInPoints;

				VerticalAlignment vertical = node.VerticalAlignmentResolved;
				switch (vertical)
				{
					case VerticalAlignment.Superscript:
						font.Effects.VerticalAlignment = Infragistics.Documents.Word.FontVerticalAlignment.Superscript;
						break;
					case VerticalAlignment.Subscript:
						font.Effects.VerticalAlignment = Infragistics.Documents.Word.FontVerticalAlignment.Subscript;
						break;
					default:
						break;
				}

				if (node is NodeText)
				{
					// A handler may replace the text or cancel. A cancelled run is not written,
					// and TextExported does not fire for it.
					string text = node.GetText(true);
					TextExportingEventArgs args = new(text);
					this.OnTextExporting(args);
					text = args.Text;
					if (args.Cancel == false)
					{
						writer.AddTextRun(text, font, false);
						TextExportedEventArgs exportedArgs = new(text);
						this.OnTextExported(exportedArgs);
					}
				}
				else if (node is NodeAnchor)
				{
					//Get image if hyperlink is image based
					string url = ((NodeAnchor)node).HRef;
					// An anchor whose first child is an image becomes a picture carrying the link.
					// Any other anchor becomes a text hyperlink.
					if (node.FirstChildNode.GetType() == typeof(NodeImage))
					{
						NodeBase imageNode = node.FirstChildNode;

						// The style's width and height are pixels. They are converted to the
						// writer's unit.
						Size imageSizeInPixels = new(imageNode.Style.Width.Value, imageNode.Style.Height.Value);
						SizeF finalSize = Utilities.PixelsToWordUnits(imageSizeInPixels, writer);

						Image nodeImage = null, tempImage = null;
						if (((NodeImage)imageNode).ImageEmbedded)
							nodeImage = ((NodeImage)imageNode).Image;
						else
						{
							// An image loaded from a file is owned here and disposed below. An
							// embedded image belongs to the node and is never disposed here.
							nodeImage = Image.FromFile(((NodeImage)imageNode).ImageURI);
							tempImage = nodeImage;
						}
						// Floated images are only queued here, and the image loaded above is still
						// disposed. AddAnchoredPicture loads it again and raises ImageExporting
						// when the queue is flushed.
						if (imageNode.Style.FloatType == FloatType.Left || imageNode.Style.FloatType == FloatType.Right)
						{
							// anchoredPictures and anchoredPictureUrl are parallel lists and must
							// stay the same length. The link URL goes at the same index, or null
							// for a plain image.
							this.anchoredPictures.Add(imageNode);
							this.anchoredPictureUrl.Add(url);
						}
						else
						{
							ImageExportingEventArgs imageExportingArgs = new(nodeImage);
							this.OnImageExporting(imageExportingArgs);
							nodeImage = imageExportingArgs.Image;
							if (imageExportingArgs.Cancel == false)
							{
								InlinePicture picture = InlinePicture.Create(writer, nodeImage);

								picture.Size = finalSize;
								picture.Hyperlink.Address = url;
								writer.AddInlinePicture(picture);
								ImageExportedEventArgs imageExportedArgs = new(nodeImage);
								this.OnImageExported(imageExportedArgs);
							}
						}
						if (tempImage != null)
							tempImage.Dispose();
					}
					else
					{
						string hyperlinkDisplayText = node.FirstChildNode.GetText(true);
						HyperlinkExportingEventArgs hyperlinkExportingArgs = new(url, hyperlinkDisplayText, node.TitleResolved);
						this.OnHyperlinkExporting(hyperlinkExportingArgs);
						hyperlinkDisplayText = hyperlinkExportingArgs.HyperlinkDisplayText;
						url = hyperlinkExportingArgs.Url;
						string tooltip = hyperlinkExportingArgs.Tooltip;
						if (hyperlinkExportingArgs.Cancel == false)
						{
							writer.AddHyperlink(url, hyperlinkDisplayText, font, tooltip);
							HyperlinkExportedEventArgs exportedArgs = new(hyperlinkDisplayText);
							this.OnHyperlinkExported(exportedArgs);
						}
					}
					// This extra successor step, on top of the one at the end, keeps the anchor's
					// content, already written above, from being visited again as a node of its
					// own.
					node = node.GetSuccessor();
				}
			}
			else if (node is NodeImage)
			{
				Size size = new(node.Style.Width.Value, node.Style.Height.Value);
				SizeF finalSize = Utilities.PixelsToWordUnits(size, writer);

				Image image = null, tempImage = null;
				if (((NodeImage)node).ImageEmbedded)
					image = ((NodeImage)node).Image;
				else
				{
					image = Image.FromFile(((NodeImage)node).ImageURI);
					tempImage = image;
				}
				// These are the same queueing rules as for an image inside an anchor, but with no
				// link.
				if (node.Style.FloatType == FloatType.Left || node.Style.FloatType == FloatType.Right)
				{
					this.anchoredPictures.Add(node);
					this.anchoredPictureUrl.Add(null);
				}
				else
				{
					ImageExportingEventArgs args = new(image);
					this.OnImageExporting(args);
					image = args.Image;
					if (args.Cancel == false)
					{
						writer.AddInlinePicture(image, finalSize);
						ImageExportedEventArgs exportedArgs = new(image);
						this.OnImageExported(exportedArgs);
					}
				}
				if (tempImage != null)
					tempImage.Dispose();
			}
		}

		// Each node adds one level of recursion, so stack depth grows with the number of nodes.
		NodeBase nextNode = node.GetSuccessor();
		this.ProcessNode(nextNode, writer, false);
	}

	/// <summary>
	/// Internal helper method for word document generation.
	/// </summary>
	/// <param name="writer">WordDocumentWriter to write the text content with.</param>
	/// <param name="node">The NodeBase object that represent the anchored picture</param>
	/// <param name="imageurl">The image url of the anchor</param>
	private void AddAnchoredPicture(WordDocumentWriter writer, NodeBase node, string imageurl)
	{
		Image image = null, tempImage = null;
		if (((NodeImage)node).ImageEmbedded)
			image = ((NodeImage)node).Image;
		else
		{
			image = Image.FromFile(((NodeImage)node).ImageURI);
			tempImage = image;
		}
		ImageExportingEventArgs ieea = new(image);
		this.OnImageExporting(ieea);
		image = ieea.Image;
		// On cancel, nothing is added and the offsets stay unchanged, so the next float in the
		// batch takes this one's place.
		if (ieea.Cancel)
		{
			if (tempImage != null)
				tempImage.Dispose();
			return;
		}

		Size size = new(node.Style.Width.Value, node.Style.Height.Value);
		SizeF finalSize = Utilities.PixelsToWordUnits(size, writer);

		AnchoredPicture anchoredPicture = writer.CreateAnchoredPicture(image);
		anchoredPicture.Size = finalSize;
		anchoredPicture.Hyperlink.Address = imageurl;

		NodeImage prevNode = node.GetPredecessor() as NodeImage;
		// Every anchored picture sits at the same small fixed vertical offset.
		anchoredPicture.VerticalOffset = .1f;

		// Right floats stack leftward from the right margin. The width is added before negating,
		// so each picture ends where the previous one began. Widths 100 then 50 give offsets -100
		// and -150.
		if (node.Style.FloatType == FloatType.Right)
		{
			this.horizontalOffsetRight += anchoredPicture.Size.Value.Width;
			anchoredPicture.HorizontalOffset = -this.horizontalOffsetRight;
			anchoredPicture.RelativeHorizontalPosition = AnchorRelativeHorizontalPosition.RightMargin;
		}
		else
		{
			// Left floats use the running total before adding their own width. Widths 100 then 50
			// give offsets 0 and 100.
			anchoredPicture.HorizontalOffset = this.horizontalOffsetLeft;
			this.horizontalOffsetLeft += anchoredPicture.Size.Value.Width;
		}

		writer.AddAnchoredPicture(anchoredPicture);

		ImageExportedEventArgs imageExportedArgs = new(image);
		this.OnImageExported(imageExportedArgs);
		if (tempImage != null)
			tempImage.Dispose();
	}

	/// <summary>
	/// Internal helper method for word document generation.
	/// </summary>
	/// <param name="writer">WordDocumentWriter to write the text content with.</param>
	private void EndFormattedTextExport(WordDocumentWriter writer)
	{
		// Only the overloads that created the writer call this. ExportEnded fires after the writer
		// is closed and disposed.
		writer.EndDocument();
		writer.Close();
		writer.Dispose();
		ExportEndedEventArgs eea = new();
		this.OnExportEnded(eea);
	}

	/// <summary>
	/// Internal helper method for word document generation.
	/// </summary>
	private void ClearAnchoredPictureList()
	{
		this.anchoredPictures.Clear();
		this.anchoredPictureUrl.Clear();
		// Both offsets restart at zero, so each flushed batch of floats is laid out from the
		// margins again.
		this.horizontalOffsetRight = 0;
		this.horizontalOffsetLeft = 0;
	}

	#region Export Method 1
	/// <summary>
	/// Fill the word document with the last exported <see cref="UltraFormattedTextEditor"/>. The word document is closed following the call to this function.
	/// </summary>
	/// <param name="formattedText"><see cref="UltraFormattedTextEditor"/> or <see cref="UltraFormattedTextEditorBase"/> object</param>
	/// <param name="fileName">Name of word document</param>
	public void Export(UltraFormattedTextEditorBase formattedText, string fileName)
	{
		if (formattedText == null)
			throw new System.ArgumentNullException("formattedText");
		if (fileName == null)
			throw new System.ArgumentNullException("fileName");
		WordDocumentWriter writer = WordDocumentWriter.Create(fileName);
		writer.StartDocument();
		this.Export(formattedText, writer);
		this.EndFormattedTextExport(writer);
	}
	#endregion

	#region Export Method 2
	/// <summary>
	/// Fill the word document with the last exported <see cref="UltraFormattedTextEditor"/>. The word document is closed following the call to this function.
	/// </summary>
	/// <param name="formattedText"><see cref="UltraFormattedTextEditor"/> or <see cref="UltraFormattedTextEditorBase"/> object</param>
	/// <param name="stream">Stream that represents the word document</param>
	public void Export(UltraFormattedTextEditorBase formattedText, Stream stream)
	{
		if (formattedText == null)
			throw new System.ArgumentNullException("formattedText");
		if (stream == null)
			throw new System.ArgumentNullException("stream");
		WordDocumentWriter writer = WordDocumentWriter.Create(stream);
		writer.StartDocument();
		this.Export(formattedText, writer);
		this.EndFormattedTextExport(writer);
	}
	#endregion

	#region Export Method 3
	/// <summary>
	/// Fill the word document with the last exported <see cref="UltraFormattedTextEditor"/>. The word document should be closed following the call to this function.
	/// </summary>
	/// <param name="formattedText"><see cref="UltraFormattedTextEditor"/> or <see cref="UltraFormattedTextEditorBase"/> object</param>
	/// <param name="writer">WordDocumentWriter to write the text content with</param>
	public void Export(UltraFormattedTextEditorBase formattedText, WordDocumentWriter writer)
	{
		if (formattedText == null)
			throw new System.ArgumentNullException("formattedText");
		if (writer == null)
			throw new System.ArgumentNullException("writer");
		this.formattedText = formattedText;

		// Appearance is resolved against the editor's own text element when it exists, so
		// inherited styles match what the editor shows. Otherwise a standalone owner is used.
		UIElement main = ((IUltraControlElement)this.formattedText).MainUIElement;
		FormattedTextUIElement textelement = main.GetDescendant(typeof(FormattedTextUIElement)) as FormattedTextUIElement;
		if (textelement != null)
			this.resolvecont = new ResolveAppearanceContext(textelement);
		else
			this.resolvecont = new ResolveAppearanceContext(new FormattedLinkLabelOwner());

		this.Export(this.formattedText.Value.ToString(), writer);
	}
	#endregion

	#region Export Method 4
	/// <summary>
	/// Fill the word document with the formatted text. The word document is closed following the call to this function.
	/// </summary>
	/// <param name="formattedText"><see cref="System.String"/> object that represents the formatted text</param>
	/// <param name="fileName">Name of word document</param>
	public void Export(string formattedText, string fileName)
	{
		if (formattedText == null)
			throw new System.ArgumentNullException("formattedText");
		if (fileName == null)
			throw new System.ArgumentNullException("fileName");
		WordDocumentWriter writer = WordDocumentWriter.Create(fileName);
		writer.StartDocument();
		this.Export(formattedText, writer);
		this.EndFormattedTextExport(writer);
	}
	#endregion

	#region Export Method 5
	/// <summary>
	/// Fill the word document with the formatted text. The word document is closed following the call to this function.
	/// </summary>
	/// <param name="formattedText"><see cref="System.String"/> object that represents the formatted text</param>
	/// <param name="stream">Stream that represents the word document</param>
	public void Export(string formattedText, Stream stream)
	{
		if (formattedText == null)
			throw new System.ArgumentNullException("formattedText");
		if (stream == null)
			throw new System.ArgumentNullException("stream");
		WordDocumentWriter writer = WordDocumentWriter.Create(stream);
		writer.StartDocument();
		this.Export(formattedText, writer);
		this.EndFormattedTextExport(writer);
	}
	#endregion

	#region Export Method 6
	/// <summary>
	/// Fill the word document with the formatted text. The word document should be closed following the call to this function.
	/// </summary>
	/// <param name="formattedText"><see cref="System.String"/> object that represents the formatted text</param>
	/// <param name="writer">WordDocumentWriter to write the text content with</param>
	public void Export(string formattedText, WordDocumentWriter writer)
	{
		ParsedFormattedTextValue parsedValue = null;

		// A context left by an earlier editor export stays in the field and is reused. A new one
		// is made only when none exists.
		if (this.resolvecont.Owner == null)
			this.resolvecont = new ResolveAppearanceContext(new FormattedLinkLabelOwner());

		if (formattedText == null)
			throw new System.ArgumentNullException("formattedText");

		if (writer == null)
			throw new System.ArgumentNullException("writer");

		// Each export marks afresh whether it opened the paragraph that it ends.
		this.shouldEndParagraph = false;

		ExportStartedEventArgs exportStartedArgs = new(formattedText);
		this.OnExportStarted(exportStartedArgs);

		// An ExportStarted handler may replace the text before it is parsed.
		formattedText = exportStartedArgs.FormattedText;

		try
		{
			// Markup that fails to parse is not an error. The raw string is written below as one
			// plain text run.
			parsedValue = new ParsedFormattedTextValue(formattedText);
		}
		catch { }

		ExportEndingEventArgs exportEndingArgs;
		if (parsedValue == null)
		{
			// If the caller's paragraph is already open, the text joins it and the paragraph is
			// not ended here.
			if ((writer.WriterState & WordDocumentWriterState.StartedParagraph) != WordDocumentWriterState.StartedParagraph)
			{
				writer.StartParagraph();
				this.shouldEndParagraph = true;
			}
			writer.AddTextRun(formattedText);
		}
		else
		{
			NodeBase root = parsedValue.RootNode;
			// An empty document raises ExportEnding and returns without touching any paragraph.
			if (root.FirstChildNode != null)
			{
				// Resetting this makes loose leading content open a paragraph with default
				// properties, not the last export's.
				this.paragraphProps = null;
				this.ProcessNode(root.FirstChildNode, writer, true);
			}
			else
			{
				ExportEndingEventArgs args = new();
				this.OnExportEnding(args);
				return;
			}

			// Floats still queued after the last node get a trailing paragraph of their own.
			if (this.anchoredPictures.Count != 0)
			{
				writer.EndParagraph();
				writer.StartParagraph(this.paragraphProps);
				for (int i = 0; i < this.anchoredPictures.Count; i++)
					this.AddAnchoredPicture(writer, this.anchoredPictures[i], this.anchoredPictureUrl[i]);
				this.ClearAnchoredPictureList();
			}
		}
		// The paragraph is ended only when this export is marked as having opened it.
		if (this.shouldEndParagraph)
			writer.EndParagraph();
		exportEndingArgs = new();
		this.OnExportEnding(exportEndingArgs);
	}
	#endregion

	#region On...
	/// <summary>
	/// Called when the UltraFormattedTextEditor started exporting text.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnExportStarted(ExportStartedEventArgs e)
	{
		if (this.ExportStarted != null)
			this.ExportStarted(this, e);
	}

	/// <summary>
	/// Called when the UltraFormattedTextEditor is ending exporting text.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnExportEnding(ExportEndingEventArgs e)
	{
		if (this.ExportEnding != null)
			this.ExportEnding(this, e);
	}

	/// <summary>
	/// Called when the UltraFormattedTextEditor ended exporting text.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnExportEnded(ExportEndedEventArgs e)
	{
		if (this.ExportEnded != null)
			this.ExportEnded(this, e);
	}

	/// <summary>
	/// Called when an hyperlink is exporting.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnHyperlinkExporting(HyperlinkExportingEventArgs e)
	{
		if (this.HyperlinkExporting != null)
			this.HyperlinkExporting(this, e);
	}

	/// <summary>
	/// Called when a text is exporting.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnTextExporting(TextExportingEventArgs e)
	{
		if (this.TextExporting != null)
			this.TextExporting(this, e);
	}

	/// <summary>
	/// Called when an image is exporting.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnImageExporting(ImageExportingEventArgs e)
	{
		if (this.ImageExporting != null)
			this.ImageExporting(this, e);
	}

	/// <summary>
	/// Called when an hyperlink has been exported.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnHyperlinkExported(HyperlinkExportedEventArgs e)
	{
		if (this.HyperlinkExported != null)
			this.HyperlinkExported(this, e);
	}

	/// <summary>
	/// Called when an image has been exported.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnImageExported(ImageExportedEventArgs e)
	{
		if (this.ImageExported != null)
			this.ImageExported(this, e);
	}

	/// <summary>
	/// Called when a text has been exported.
	/// </summary>
	/// <param name="e">Event args for this event</param>
	protected virtual void OnTextExported(TextExportedEventArgs e)
	{
		if (this.TextExported != null)
			this.TextExported(this, e);
	}
	#endregion
}
