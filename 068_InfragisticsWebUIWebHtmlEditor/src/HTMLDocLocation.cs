namespace Infragistics.WebUI.WebHtmlEditor
{
	// Where the HtmlReader's scanner stands in the document it is reading.
	internal enum HTMLDocLocation
	{
		Initial,
		Unknown,
		BeforeTag,
		InNodeContents,
		AtSingletonEnd,
		AtCoupletOpenEnd,
		EOF
	}

	// The outcome of the HtmlReader's last scan of the read-buffer.
	internal enum ScanResult
	{
		Scanning,
		TerminatorFound,
		EOF
	}
}
