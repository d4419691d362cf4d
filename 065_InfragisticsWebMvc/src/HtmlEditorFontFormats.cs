using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a setting for a font format for the <see cref="HtmlEditorModel"/> class.
	/// </summary>
	public class HtmlEditorFontFormats : ModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlEditorFontFormats"/> class.
		/// </summary>
		public HtmlEditorFontFormats()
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
				// Text is what the user sees and Value is what is applied, so the two may differ.
				// Both are free text, and nothing here checks them.
				return this.GetString("value");
			}
			set
			{
				this.SetString("value", value);
			}
		}
	}
}
