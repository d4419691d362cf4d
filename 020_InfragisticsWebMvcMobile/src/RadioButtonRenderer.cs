using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A renderer that builds the supporting markup for a radio button.
	/// </summary>
	internal class RadioButtonRenderer : MobileRendererBase
	{
		private RadioButtonModel _radioButton;

		public RadioButtonRenderer(HtmlHelper helper, RadioButtonModel model) : base(helper, model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			this._radioButton = model;
		}

		protected override string TagName
		{
			get { return "input"; }
		}

		/// <summary>
		/// The resources produced by this renderer.  Not localized.
		/// </summary>
		/// <value></value>
		public override string Resource
		{
			get { return string.Empty; }
		}

		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);

			tag.MergeAttribute("type", "radio");

			var selected = _radioButton.Selected;
			// Null and false are treated alike: only an explicit true writes checked="checked".
			if (selected.HasValue && _radioButton.Selected.Value)
			{
				tag.MergeAttribute("checked", "checked");
			}

			if (!string.IsNullOrEmpty(_radioButton.GroupName))
			{
				tag.MergeAttribute("name", _radioButton.GroupName);
			}

			var value = _radioButton.Value;
			if (!string.IsNullOrEmpty(value))
			{
				tag.MergeAttribute("value", value);
			}
		}

		protected override void AfterRenderedElement(StringBuilder builder)
		{
			base.AfterRenderedElement(builder);

			var label = new TagBuilder("label");

			// Links the label to the input by ID, so a null ID gives a label tied to no input.
			label.MergeAttribute("for", ElementId(_radioButton.ID));

			var text = _radioButton.Text;
			// A non-breaking space keeps the label from being empty when no text is given. Text is
			// inserted as raw HTML without encoding.
			label.InnerHtml = string.IsNullOrEmpty(text) ? "&nbsp;" : text;

			builder.Append(label.ToString(TagRenderMode.Normal));
		}

		/// <summary>
		/// Gets the name of the jQuery Mobile role attribute for this widget.  (i.e. for a Button, the role attribute value is "button".)
		/// </summary>
		/// <returns></returns>
		protected override string RoleName
		{
			// An empty role means no data-role attribute is needed for a plain radio input.
			get { return string.Empty; }
		}
	}
}
