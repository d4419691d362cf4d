using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// The style of the editor's pop-up menus (<see cref="HtmlBoxMenu"/>): the base style plus the
	/// colour of the image column and of the item under the mouse.
	/// </summary>
	public class MenuStyle : BaseStyle
	{
		internal MenuStyle(StateBag bag) : base(bag)
		{
		}

		internal MenuStyle(bool trackViewState) : base(trackViewState)
		{
		}

		/// <summary>The background colour of the menu's image column.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color ImageColumnColor
		{
			get
			{
				object v = ViewState["ImageColumnColor"];
				return v is Color ? (Color)v : Color.Empty;
			}
			set { ViewState["ImageColumnColor"] = value; }
		}

		/// <summary>The background colour of the item under the mouse.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color MouseOverColor
		{
			get
			{
				object v = ViewState["MouseOverColor"];
				return v is Color ? (Color)v : Color.Empty;
			}
			set { ViewState["MouseOverColor"] = value; }
		}

		public override void CopyFrom(Style s)
		{
			base.CopyFrom(s);
			MenuStyle ms = s as MenuStyle;
			if (ms == null || ms.IsEmpty)
				return;
			if (!ms.ImageColumnColor.IsEmpty)
				this.ImageColumnColor = ms.ImageColumnColor;
			if (!ms.MouseOverColor.IsEmpty)
				this.MouseOverColor = ms.MouseOverColor;
		}

		public override void Clear()
		{
			base.Clear();
			ViewState.Remove("ImageColumnColor");
			ViewState.Remove("MouseOverColor");
		}

		public override bool IsEmpty
		{
			get { return base.IsEmpty && ImageColumnColor.IsEmpty && MouseOverColor.IsEmpty; }
		}
	}

	/// <summary>
	/// The style of the tab strip (<see cref="HtmlBoxTabStrip"/>): the base style plus the colours
	/// of the selected tab.
	/// </summary>
	public class HighlightStyle : BaseStyle
	{
		internal HighlightStyle(StateBag bag) : base(bag)
		{
		}

		/// <summary>The background colour of the selected tab.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color HighlightBackColor
		{
			get
			{
				object v = ViewState["HighlightBackColor"];
				return v is Color ? (Color)v : Color.Empty;
			}
			set { ViewState["HighlightBackColor"] = value; }
		}

		/// <summary>The text colour of the selected tab.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color HighlightForeColor
		{
			get
			{
				object v = ViewState["HighlightForeColor"];
				return v is Color ? (Color)v : Color.Empty;
			}
			set { ViewState["HighlightForeColor"] = value; }
		}

		public override bool IsEmpty
		{
			get { return base.IsEmpty && HighlightBackColor.IsEmpty && HighlightForeColor.IsEmpty; }
		}
	}
}
