using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	internal class DialogRenderer : RendererBase
	{
		private DialogModel _model;
		private HtmlHelper _helper;

		internal DialogRenderer(HtmlHelper helper, DialogModel model)
		{
			// Only the model is checked here; the helper is used only when a sequential ID has to
			// be generated.
			if (model == null)
				throw new ArgumentNullException("model");

			_helper = helper;
			_model = model;
		}

		internal string Render(bool useExistingElement = false)
		{
			var m = _model;
			m.AddMainElement(); //saves ref to HtmlAttributes, if any, to render the dialog content inside the element with those attributes

			string contentCreator = null;
			string elementSelector;

			var content = m.FilterEscapeInValue(m.ContentHTML, false);
			// Existing \' sequences are turned back into ' first so that no apostrophe is escaped
			// twice: "it's" and "it\'s" both become "it\'s". The content ends up inside a
			// single-quoted JS string.
			if (!string.IsNullOrEmpty(content) && content.IndexOf("'") >= 0)
				content = content.Replace("\\'", "'").Replace("'", "\\'");

			var haveContent = string.IsNullOrEmpty(content);
			if (haveContent)
			{
				content = m.FilterEscapeInValue(m.ContentJquerySelector, false);
				if (string.IsNullOrEmpty(content))
				{
					content = m.ContentID;
					if (string.IsNullOrEmpty(content))
						haveContent = false;
					else
						content = "#" + content.Replace(".", @"\\.").Replace(" ", "").Replace("[", @"\\[").Replace("]", @"\\]").Replace(":", @"\\:");
				}
			}

			if (haveContent)
				elementSelector = content;
			else
			{
				elementSelector = m.ID;
				if (string.IsNullOrEmpty(elementSelector))
					elementSelector = _helper.GenerateSequentialID("Dialog");

				//If ContentHTML was not provided in any way then presume dev wants to 
				//   deal with Dialog content entirely on their own.
				if (content == null)
					content = string.Empty;

				//Wrap the content in a div with the right id
				contentCreator = "$('<div id=\"" + elementSelector + "\">" + content.Replace("\r", @"\r").Replace("\n", @"\n") + "</div>').appendTo(document.body);";

				// Dots, brackets and colons are escaped so jQuery reads them as part of the id.
				// The backslash is doubled because the selector sits inside a JS string: "my.dlg"
				// becomes "#my\\.dlg" in source and "#my\.dlg" for jQuery.
				elementSelector = "#" + elementSelector.Replace(".", @"\\.").Replace("[", @"\\[").Replace("]", @"\\]").Replace(":", @"\\:");
			}

			var sb = new StringBuilder();
			sb.Append("\n");
			sb.Append("<script type=\"text/javascript\">");
			sb.Append(this.StartString());

			// The div-creating script runs before the igDialog call so the selector below can find
			// the element. When useExistingElement is true, the element must already be in the
			// page.
			if (contentCreator != null && !useExistingElement)
				sb.Append("\n").Append(contentCreator).Append("\n");

			sb.Append("$('");
			sb.Append(elementSelector);
			sb.Append("').igDialog(");
			// The JSON holds the option values, including mainElement added at the start of
			// Render.
			sb.Append(m.ToJson());
			sb.Append(");");

			sb.Append(this.EndString());
			sb.Append("</script>");

			return sb.ToString();
		}

		public override String Resource
		{
			get
			{
				// Names the client script resource this renderer needs.
				return "igDialog";
			}
		}
	}
}
