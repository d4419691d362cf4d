using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Server-side wrapper for the igDateEditor widget.
    /// </summary>
    public class DateEditorWrapper : DateEditorWrapperBase<DateEditorModel, DateEditorWrapper>
    {
        /// <summary>
        /// Initializes a new instance of the DateEditorWrapper class with the default model, which is a new DateEditorModel.
        /// </summary>
        /// <param name="helper">A reference to the HtmlHelper instance responsible for rendering the control.</param>
        public DateEditorWrapper(HtmlHelper helper)
            : base(helper)
        { }

        /// <summary>
        /// Renders the wrapped widget.
        /// </summary>
        /// <returns>The resulting MvcHtmlString.</returns>
        public MvcHtmlString Render(bool useExistingElement = false) 
        {
            // Renders the model as a DateEditorModel through BaseEditorRenderer. Pass true to wrap
            // an existing element instead of creating one.
            return this.RenderInternal(useExistingElement);
        }
    }
}
