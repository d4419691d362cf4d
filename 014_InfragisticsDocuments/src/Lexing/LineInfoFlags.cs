using System;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// How a line joins the lines around it when a token spans lines.
	/// </summary>
	[Flags]
	internal enum LineInfoFlags : byte
	{
		None = 0,
		DoesContinueOnPreviousLine = 1,
		IsEndOfMultiLineToken = 2,
		IsStartOfMultiLineToken = 4
	}
}
