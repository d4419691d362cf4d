using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    internal class ToggleSwitchRenderer : BaseSliderRenderer
    {
        private ToggleSwitchModel _toggleSwitch;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The html helper used to render the toggle switch</param>
        /// <param name="model">Element model</param>
        public ToggleSwitchRenderer(HtmlHelper helper, ToggleSwitchModel model)
            : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _toggleSwitch = model;
        }


        /// <summary>
        /// Tag name of the element currently being rendered.
        /// </summary>
        /// <value>select</value>
        protected override string TagName
        {
            get
            {
                return "select";
            }
        }

        /// <summary>
        /// The ID of the framework assembly resource
        /// </summary>
        public override string Resource
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Inserts the options into the tag
        /// </summary>
        /// <param name="tag">Tag used to render element</param>
        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            base.BeforeRenderingElement(tag);

            string options = "";

            bool? state = _toggleSwitch.SwitchedState;            
            // Only true marks the on option selected; otherwise the off option, listed first, is
            // the default choice.
            string selected = (state != null && state.Value == true) ? " selected='selected'" : string.Empty;
            
            // Off comes first and on second, with values "false" and "true" lowercased for
            // posting.
            options += string.Format("<option value='{0}'>{1}</option>", false.ToString().ToLower(), HttpUtility.HtmlEncode(_toggleSwitch.OffText));
            options += string.Format("<option value='{0}'{2}>{1}</option>", true.ToString().ToLower(), HttpUtility.HtmlEncode(_toggleSwitch.OnText), selected);

            string inputName = _toggleSwitch.InputName;
            if (string.IsNullOrEmpty(inputName) == false)
            {
                tag.MergeAttribute("name", inputName);
            }
            tag.InnerHtml = options;
        }

        protected override void AfterRenderedElement(StringBuilder builder)
        {
            base.AfterRenderedElement(builder);
            if (string.IsNullOrEmpty(_toggleSwitch.Width) == false)
            {
                builder.Append("<script type='text/javascript'>\r\n");
                builder.Append(" $(document).bind('create pagecreate', function () {");
                // The style goes to the next sibling, which is where the enhanced switch is placed
                // after the select.
                builder.Append(" $('#" + _toggleSwitch.ID + "').next().css('width', '" + _toggleSwitch.Width + "');");
                builder.Append("});\r\n");
                builder.Append("</script>\r\n");     
            }
        }
        #region Overrides

        /// <summary>
        /// Name of the jQuery Mobile role to apply to the element.
        /// </summary>
        /// <value>Data-role string</value>
        protected override string RoleName
        {
            get
            {
                // The slider role makes jQuery Mobile render this select as an on/off switch.
                return "slider";
            }
        }
        #endregion
    }
}
