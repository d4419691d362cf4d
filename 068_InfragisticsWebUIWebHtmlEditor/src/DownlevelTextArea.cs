/*
 * Plain multi-line text box used as a fallback editor. It renders a textarea whose size, wrapping
 * and contents come from view state, and it reads the posted value back on postback. The name
 * attribute is written as UniqueID, which is also the key LoadPostData reads, so rendering and
 * postback must agree on that key. When the posted text differs from the stored text, LoadPostData
 * stores it and returns true. The page then calls RaisePostDataChangedEvent, which raises
 * TextChanged.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Collections.Specialized;
using System.Globalization;
namespace Infragistics.WebUI.WebHtmlEditor
{
	public class DownlevelTextArea : BaseChildControl, System.Web.UI.IPostBackDataHandler
	{
		internal DownlevelTextArea()
		{
		}

		[DefaultValue("DownlevelTextBox")]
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

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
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

		[LocalizedDescription("LD_DownlevelTextArea_P_Columns")]
		[DefaultValue(60)]
		[NotifyParentProperty(true)]
		public int Columns
		{
			get
			{
				object o;
				o = this.ViewState["Columns"];
				if(o!=null)
					return (int)o;
				// The default of 60 matches the DefaultValue attribute. If 0 is stored, rendering
				// leaves out the cols attribute entirely.
				return 60;
			}
			set
			{
				this.ViewState["Columns"] = value;
			}
		}

		[LocalizedDescription("LD_DownlevelTextArea_P_Rows")]
		[DefaultValue(18)]
		[NotifyParentProperty(true)]
		public int Rows
		{
			get
			{
				object o;
				o = this.ViewState["Rows"];
				if(o!=null)
					return (int)o;
				return 18;
			}
			set
			{
				this.ViewState["Rows"] = value;
			}
		}

		[DefaultValue("")]
		[LocalizedDescription("LD_DownlevelTextArea_P_Text")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				object o;
				o = this.ViewState["Text"];
				if(o!=null)
					return (string)o;
				return "";
			}
			set
			{
				this.ViewState["Text"] = value;
			}
		}

		[DefaultValue(false)]
		[LocalizedDescription("LD_DownlevelTextArea_P_Wrap")]
		[NotifyParentProperty(true)]
		public bool Wrap
		{
			get
			{
				object o;
				o = this.ViewState["Wrap"];
				if(o!=null)
					return (bool)o;
				return false;
			}
			set
			{
				this.ViewState["Wrap"] = value;
			}
		}

		/// <summary>
		/// Static key that identifies TextChanged handlers in the Events list; one object serves
		/// every instance of this control.
		/// </summary>
		private static readonly object EventTextChanged = new object();
		#region IPostBackDataHandler Members

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection values)
		{
			string oldT = this.Text;
			// For example, if "abc" is stored and "abd" is posted, "abd" is stored and true is
			// returned; if "abc" is posted, false is returned and no TextChanged follows.
			string newT=values[this.UniqueID];
			if(!oldT.Equals(newT))
			{
				this.Text = newT;
				return true;
			}
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent() 
		{			
			OnTextChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Occurs after the text box content has been changed
		/// </summary>
		public event EventHandler TextChanged
		{
			add { Events.AddHandler(EventTextChanged, value); }
			remove { Events.RemoveHandler(EventTextChanged, value); }
		}

		protected virtual void OnTextChanged(EventArgs e) 
		{
			// The combined delegate for the key is null when nobody has subscribed, and in that
			// case nothing is invoked.
			EventHandler handler = (EventHandler)(Events[EventTextChanged]);
			if (handler != null)
				handler(this, e);
		}


		#endregion

		protected override HtmlTextWriterTag TagKey
		{
			get
			{
				return HtmlTextWriterTag.Textarea;
			}
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			// A Columns or Rows value of 0 omits that attribute instead of writing a zero.
			if(Columns!=0)
				writer.AddAttribute(HtmlTextWriterAttribute.Cols, Columns.ToString());

			if(Rows!=0)
				writer.AddAttribute(HtmlTextWriterAttribute.Rows, Rows.ToString());
			
			// Only a true Wrap writes wrap="hard"; false writes no wrap attribute, so the
			// browser's own default applies.
			if (Wrap)
				writer.AddAttribute(HtmlTextWriterAttribute.Wrap, "hard");
			
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Contents are HTML-encoded, so any markup in Text appears as literal characters
			// inside the textarea.
			writer.WriteEncodedText(Text);
		}

		protected override Style CreateControlStyle()
		{
			return new BaseStyle(ViewState);
		}
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Rows:{0}, Columns:{1}", Rows, Columns);
		}
	}
}
