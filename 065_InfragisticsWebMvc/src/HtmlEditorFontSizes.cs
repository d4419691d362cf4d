using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a setting for a font size for the <see cref="HtmlEditorModel"/> class.
	/// </summary>
	public class HtmlEditorFontSizes : ModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlEditorFontSizes"/> class.
		/// </summary>
		public HtmlEditorFontSizes()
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
				// Text is the label shown and Value is the size applied, so a label can differ
				// from its value. Neither is parsed or checked here.
				return this.GetString("value");
			}
			set
			{
				this.SetString("value", value);
			}
		}
	}
}
