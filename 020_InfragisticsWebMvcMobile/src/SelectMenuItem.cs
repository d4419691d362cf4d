using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a SelectMenu's inner item to be rendered as a simple option
	/// </summary>
	public class SelectMenuItem : MobileModelBase
	{
		private string _text;
		private string _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectMenuItem"/> class.
		/// </summary>
		public SelectMenuItem()
		{
			// The text starts out empty rather than null, so Value can fall back to it.
			_text = "";
		}

		/// <summary>
		/// Gets or sets the text to be shown on this menu item
		/// </summary>
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				this._text = value;
			}
		}

		/// <summary>
		/// Gets or sets the value to be set if the menu is a member of
		/// a form that is submitted.
		/// </summary>
		public virtual string Value
		{
			get
			{
				// An empty or null value falls back to Text; for example, Text "Red" with no Value
				// posts "Red".
				if (!string.IsNullOrEmpty(_value))
					return _value;
				return Text;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this item is selected
		/// </summary>
		public virtual bool? Selected
		{ get; set; }

		internal virtual string TagName
		{
			get { return "option"; }
		}

		/// <summary>
		/// closeGroup is ignored for plain options; only a group option uses it.
		/// </summary>
		internal virtual string Render(bool closeGroup)
		{
			TagBuilder tg = new TagBuilder(TagName);
			tg.MergeAttributes(ToHtmlAttributes());
			// The value attribute is always written, even when it comes from the Text fallback.
			tg.MergeAttribute("value", Value);

			// Only an explicit true emits the selected attribute; null and false both omit it.
			if (this.Selected != null)
                if (this.Selected.Value)
                    tg.MergeAttribute("selected", "selected");
            
			// SetInnerText HTML-encodes the text, and empty text leaves the option element empty.
			if (!string.IsNullOrEmpty(Text))
				tg.SetInnerText(this.Text);

			return tg.ToString(TagRenderMode.Normal);
		}

		#region Overrides

		#region IdName Property (Override)

        /// <summary>
        /// Gets the name of the unique ID to use when rendering to the DOM
        /// </summary>
		public override string IdName
		{
			get { return "SelectMenuItem"; }
		}
		#endregion

		/// <summary>
		/// Gets or sets the component unique identifier (ID)
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ID { get; set; }

		/// <summary>
		/// Should never be rendered as an attribute since
		/// it only serves to configure other child members of
		/// its parent.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Selector
		{
			get
			{
				return base.Selector;
			}
			set
			{
				base.Selector = value;
			}
		}
		#endregion
	}
}
