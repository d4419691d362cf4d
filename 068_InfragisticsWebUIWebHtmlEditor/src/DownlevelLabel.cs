/*
 * Renders a plain message as its contents in place of the editor. The message comes from view
 * state and falls back to a built-in notice when none has been stored. Style properties go to
 * BaseStyle over the same ViewState, so the text and the style survive postbacks together.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Label rendered in place of the editor for browsers that cannot host it
	/// </summary>
	[ToolboxItem(false)]
	public class DownlevelLabel : BaseChildControl
	{
		private const string DefaultText = "Your browser is incompatible with this WebHtmlEditor. Please upgrade to IE 5.5+, Mozilla 1.3, or Netscape 7.1";
		/// <summary>
		/// Sets ID to the same value that the DefaultValue attribute on ID declares, so the
		/// designer treats this ID as unchanged.
		/// </summary>
		internal DownlevelLabel(string text)
		{
			this.ID = "DownlevelLabel";

			this.Text = text;
		}

		[DefaultValue("DownlevelLabel")]
		public override string ID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}

		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}

		[LocalizedDescription("LD_DownlevelLabel_P_Text")]
		[DefaultValue(DefaultText)]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				object o = ViewState["Text"];
				if(o!=null)
					return (string)o;
				// When no Text is stored, the built-in notice is returned. It matches the
				// DefaultValue attribute, so a designer persists nothing until the text differs
				// from it.
				return DefaultText;
			}
			set
			{
				ViewState["Text"] = value;
			}
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write(Text);
		}

		protected override Style CreateControlStyle()
		{
			return new BaseStyle(ViewState);
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
