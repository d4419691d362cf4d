using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// An entry of a <see cref="ToolbarDropDown"/>: the text shown and the value the editor
	/// applies (a font name, a size, a format tag, a style, or html to insert). The Insert
	/// drop-down's default entries (Greeting, Signature) take their text and value from the
	/// editor's strings, under "{Act}Text" and "{Act}Value".
	/// </summary>
	[ToolboxItem(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ToolbarDropDownItem : BaseChildControl
	{
		public ToolbarDropDownItem()
		{
		}

		public ToolbarDropDownItem(string text, string value)
		{
			this.Text = text;
			this.Value = value;
		}

		internal ToolbarDropDownItem(ActionType act)
		{
			this.Act = act;
		}

		/// <summary>The text shown in the drop-down.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				object o = this.ViewState["Text"];
				return o is string ? (string)o : string.Empty;
			}
			set { this.ViewState["Text"] = value; }
		}

		/// <summary>The value applied when the entry is picked.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Value
		{
			get
			{
				object o = this.ViewState["Value"];
				return o is string ? (string)o : string.Empty;
			}
			set { this.ViewState["Value"] = value; }
		}

		internal string GetTextStr()
		{
			string text = this.Text;
			if (text.Length == 0 && this.Act != ActionType.None)
				text = this.Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Text", this.Act)];
			return text == null ? string.Empty : text;
		}

		internal string GetValueStr()
		{
			string value = this.Value;
			if (value.Length == 0 && this.Act != ActionType.None)
				value = this.Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Value", this.Act)];
			if (value == null || value.Length == 0)
				value = this.GetTextStr();
			return value;
		}

		/// <summary>A copy of this entry.</summary>
		public ToolbarDropDownItem Clone()
		{
			ToolbarDropDownItem item = new ToolbarDropDownItem(this.Text, this.Value);
			item.CopyProps(this);
			return item;
		}

		internal override string SaveItemViewState(string act, int index)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}",
				base.SaveItemViewState(act, index), '\u0004', this.Text, this.Value);
		}

		internal override void LoadItemViewState(string[] flags)
		{
			base.LoadItemViewState(flags);
			if (flags.Length < 13)
				return;
			this.Text = flags[11];
			this.Value = flags[12];
		}

		public override string ToString()
		{
			return this.Text.Length > 0 ? this.Text : base.ToString();
		}
	}
}
