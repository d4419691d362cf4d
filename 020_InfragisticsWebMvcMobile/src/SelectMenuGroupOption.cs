using System.Web.UI;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a SelectMenu's inner item to be rendered as an option group
	/// </summary>
	public class SelectMenuGroupOption : SelectMenuItem
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectMenuGroupOption"/> class.
		/// </summary>
		public SelectMenuGroupOption()
			:base()
		{
		}

		/// <summary>
		/// Gets or sets the value to be set if the menu is a member of
		/// a form that is submitted.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Value
		{
			get
			{
				// An optgroup has no value; the label carries its text.
				return null;
			}
		}

		/// <summary>
		/// Gets or sets whether this item is selected.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool? Selected
		{
			get
			{
				return null;
			}
		}

		internal override string TagName
		{
			get { return "optgroup"; }
		}

		/// <summary>
		/// Each group opens an optgroup and leaves it open. closeGroup first closes the previous
		/// group, so the caller must pass true for every group after the first and close the last
		/// group itself.
		/// </summary>
		internal override string Render(bool closeGroup)
		{
			string fullHtml = "";

			if (closeGroup) // close the group
				fullHtml += "</" + TagName + ">";

			TagBuilder tg = new TagBuilder(TagName);
			tg.MergeAttributes(ToHtmlAttributes());
			// Text goes into the label and is not encoded as inner text; empty text gives an empty
			// label.
			tg.MergeAttribute("label", Text);

			return fullHtml + tg.ToString(TagRenderMode.StartTag);
		}
	}
}
