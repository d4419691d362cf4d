using Infragistics.Web.Mvc.Framework;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wrapper class for <see cref="CheckBoxEditorModel"/>
    /// </summary>
    public class CheckBoxEditorWrapper : CheckBoxEditorWrapperBase<CheckBoxEditorModel, CheckBoxEditorWrapper>
    {
        /// <summary>
        /// Only this concrete wrapper exposes Render; the generic base keeps rendering internal so
        /// option-only subclasses cannot render.
        /// </summary>
        public CheckBoxEditorWrapper(HtmlHelper helper) : base(helper) { }

        /// <summary>
        /// Renders an element and the client-side object based on the client control's options.
        /// </summary>
        public MvcHtmlString Render(bool useExistingElement = false) { return base.RenderInternal(useExistingElement); }
    }

    /// <summary>
    /// Base wrapper class for sub-classes of <see cref="CheckBoxEditorModel"/>
    /// </summary>
    public class CheckBoxEditorWrapperBase<T, TOut> : BaseEditorWrapper<T, TOut> where T : CheckBoxEditorModel, new() where TOut : CheckBoxEditorWrapperBase<T, TOut>
    {
        /// <summary>
        /// The constructor is internal, so only types in this assembly can derive wrappers from
        /// this base.
        /// </summary>
        internal CheckBoxEditorWrapperBase(HtmlHelper helper) : base(helper) { }

        /// <summary>Sets Checked of the <see cref="CheckBoxEditorModel"/> Model to the value provided.</summary>
        public TOut Checked(bool value) { Model.Checked = value; return this as TOut; }

        /// <summary>Sets Size of the <see cref="CheckBoxEditorModel"/> Model to the value provided.</summary>
        public TOut Size(CheckBoxEditorSize value) { Model.Size = value; return this as TOut; }

        /// <summary>Sets IconClass of the <see cref="CheckBoxEditorModel"/> Model to the value provided.</summary>
        public TOut IconClass(string value) { Model.IconClass = value; return this as TOut; }

        internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
        {
            // The renderer is typed on CheckBoxEditorModel, not T, so subclasses render through
            // the checkbox model.
            return MvcHtmlString.Create(new BaseEditorRenderer<CheckBoxEditorModel>(_helper, Model).Render(useExistingElement));
        }
    }
}
