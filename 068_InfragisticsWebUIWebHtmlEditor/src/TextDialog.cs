/*
 * Child control of the editor whose rendering writes its Text field to the output unchanged.
 */
using System.Web.UI;

namespace Infragistics.WebUI.WebHtmlEditor
{
	internal class TextDialog : BaseChildControl
	{
		internal string Text;

		internal TextDialog(WebHtmlEditor owner) : base(owner){}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write(Text);
		}
	}
}
