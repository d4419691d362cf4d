using System.Web.Mvc;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Provides the basic rendering for a JQueryMobile widget.
    /// </summary>
    public abstract class MobileRendererBase : RendererBase
    {
        private MobileModelBase _model;
        private HtmlHelper _helper;

        public MobileRendererBase() { }

        public MobileRendererBase(HtmlHelper helper, MobileModelBase model)
        {
            this._helper = helper;
            this._model = model;
        }

        /// <summary>
        /// The rendering role as defined in the JQMobile rendering attributes.
        /// </summary>
        protected abstract string RoleName { get; }

        /// <summary>
        /// Renders the element using the model ID as its Id and adds the given Role to it.
        /// </summary>
        public virtual string Render()
        {
            // set the ID
            if (string.IsNullOrEmpty(this._model.ID))
            {
                // A generated ID is written back to the model, so later code that reads ID sees
                // the same value.
                this._model.ID = HelperExtensions.GenerateSequentialID(this._helper, this._model.IdName);
            }
            string strControlId = this._model.ID;
            // clean out the ID from any bad characters
            strControlId = strControlId.Replace('.', '_').Replace('[', '_').Replace(']', '_');

            //Create the controls Tag
            TagBuilder div = new TagBuilder(this.TagName);
            //Add the id
            div.MergeAttribute("id", strControlId);
            //Add the ui property
            div.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", this.RoleName);
            //Merge the attributes
            div.MergeAttributes(this._model.ToHtmlAttributes());
            // TagBuilder's merges keep the first value set, so the id and role set above take
            // precedence over same-named model attributes. The hook runs after that merge, before
            // the tag is written out.
            this.BeforeRenderingElement(div);

            StringBuilder builder = new StringBuilder();

            //Add the loader script
            if( this.UseLoader && ! RendererBase.IsResourceRequested(this.Resource) )
            {
                RendererBase.RequestResource(this.Resource);
                builder.Append("<script type='text/javascript'>\r\n");
                builder.Append("$.ig.loader('");
                builder.Append(this.Resource);
                builder.Append("');\r\n");
                builder.Append("</script>\r\n");
            }

            builder.Append(div.ToString(TagRenderMode.Normal));
            // Runs after the element's markup is appended and before the watermark script.
            this.AfterRenderedElement(builder);
            builder.Append(this.ScriptFile.GetWatermarkScript());
            return builder.ToString();           
        }

        protected virtual void BeforeRenderingElement(TagBuilder tag)
        {
            //Do nothing.
        }

        protected virtual void AfterRenderedElement(StringBuilder builder)
        {
            //Do nothing.
        }

        /// <summary>
        /// Returns the custom tag name.
        /// </summary>
        protected virtual string TagName
        {
            get { return "div"; }
        }
    }
}
