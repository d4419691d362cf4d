using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// How an owner wants the <see cref="EmbeddableTextBox"/> to grow with its text: passed to the owner's
	/// GetExtendedInfo, which fills it in and returns true to answer.
	/// </summary>
	public class AutoSizeEditInfoParameters
	{
		/// <summary>Whether the text box grows with its text.</summary>
		public bool autoSize;

		/// <summary>The size the text box starts with; empty for the element's size.</summary>
		public Size startSize = Size.Empty;

		/// <summary>The largest the text box grows to; empty (or a zero side) for no limit.</summary>
		public Size maxSize = Size.Empty;

		/// <summary>Whether a multi-line text box keeps room for one more line.</summary>
		public bool addExtraLineForPadding = true;

		/// <summary>The height added below a multi-line text; -1 for the built-in padding.</summary>
		public int multiLineTextboxHeightPadding = -1;
	}
}
