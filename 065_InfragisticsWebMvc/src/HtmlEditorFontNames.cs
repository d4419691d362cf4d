using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a setting for a font name for the <see cref="HtmlEditorModel"/> class.
	/// </summary>
	public class HtmlEditorFontNames : ModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlEditorFontNames"/> class.
		/// </summary>
		public HtmlEditorFontNames()
		{

		}

		/// <summary>
		/// Gets or sets the display (real) text of the font.
		/// </summary>
		/// <value>
		/// Returns the real(display) name of the font.
		/// </value>
		public string Text
		{
			get
			{
				return this.GetString("text");
			}
			set
			{
				this.SetString("text", value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the font.
		/// </summary>
		/// <value>
		/// Returns the value of the font.
		/// </value>
		public string Value
		{
			get
			{
				// Text is the label shown in the list and Value is the font name applied. Both are
				// stored exactly as given, without any checks.
				return this.GetString("value");
			}
			set
			{
				this.SetString("value", value);
			}
		}
	}
}
