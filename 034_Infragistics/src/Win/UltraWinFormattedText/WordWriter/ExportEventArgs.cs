using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinFormattedText.WordWriter;

/// <summary>Event args of ExportStarted: the formatted text about to be parsed, which a handler may replace.</summary>
public class ExportStartedEventArgs : EventArgs
{
	/// <summary>Creates the args for the formatted text.</summary>
	public ExportStartedEventArgs(string formattedText)
	{
		this.FormattedText = formattedText;
	}

	/// <summary>The formatted text to export.</summary>
	public string FormattedText { get; set; }
}

/// <summary>Event args of ExportEnding.</summary>
public class ExportEndingEventArgs : EventArgs
{
}

/// <summary>Event args of ExportEnded.</summary>
public class ExportEndedEventArgs : EventArgs
{
}

/// <summary>Event args of HyperlinkExporting: a handler may change the link or cancel it.</summary>
public class HyperlinkExportingEventArgs : CancelEventArgs
{
	/// <summary>Creates the args for the link.</summary>
	public HyperlinkExportingEventArgs(string url, string hyperlinkDisplayText, string tooltip)
	{
		this.Url = url;
		this.HyperlinkDisplayText = hyperlinkDisplayText;
		this.Tooltip = tooltip;
	}

	/// <summary>The link's address.</summary>
	public string Url { get; set; }

	/// <summary>The text the link shows.</summary>
	public string HyperlinkDisplayText { get; set; }

	/// <summary>The link's tooltip.</summary>
	public string Tooltip { get; set; }
}

/// <summary>Event args of HyperlinkExported.</summary>
public class HyperlinkExportedEventArgs : EventArgs
{
	/// <summary>Creates the args for the link's text.</summary>
	public HyperlinkExportedEventArgs(string hyperlinkDisplayText)
	{
		this.HyperlinkDisplayText = hyperlinkDisplayText;
	}

	/// <summary>The text the link shows.</summary>
	public string HyperlinkDisplayText { get; private set; }
}

/// <summary>Event args of TextExporting: a handler may change the text or cancel it.</summary>
public class TextExportingEventArgs : CancelEventArgs
{
	/// <summary>Creates the args for the text.</summary>
	public TextExportingEventArgs(string text)
	{
		this.Text = text;
	}

	/// <summary>The text of the run.</summary>
	public string Text { get; set; }
}

/// <summary>Event args of TextExported.</summary>
public class TextExportedEventArgs : EventArgs
{
	/// <summary>Creates the args for the text.</summary>
	public TextExportedEventArgs(string text)
	{
		this.Text = text;
	}

	/// <summary>The text written.</summary>
	public string Text { get; private set; }
}

/// <summary>Event args of ImageExporting: a handler may replace the image or cancel it.</summary>
public class ImageExportingEventArgs : CancelEventArgs
{
	/// <summary>Creates the args for the image.</summary>
	public ImageExportingEventArgs(Image image)
	{
		this.Image = image;
	}

	/// <summary>The image to write.</summary>
	public Image Image { get; set; }
}

/// <summary>Event args of ImageExported.</summary>
public class ImageExportedEventArgs : EventArgs
{
	/// <summary>Creates the args for the image.</summary>
	public ImageExportedEventArgs(Image image)
	{
		this.Image = image;
	}

	/// <summary>The image written.</summary>
	public Image Image { get; private set; }
}
