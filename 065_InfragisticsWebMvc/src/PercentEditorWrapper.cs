using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// A helper class, providing a fluent API for the <see cref="PercentEditorModel"/> class.
	/// </summary>
    public class PercentEditorWrapper : PercentEditorWrapperBase<PercentEditorModel, PercentEditorWrapper>
    {
        /// <summary>
        /// Constructs a new <see cref="PercentEditorWrapper"/> object that represents the passed <see cref="HtmlHelper"/> object.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> object that represents the currently rendered view.</param>
        public PercentEditorWrapper(HtmlHelper helper) : base(helper) {}

        /// <summary>
        /// Renders the widget as an HTML string. 
        /// </summary>
        /// <param name="useExistingElement">
        /// 	<para>Indicates whether the widget to be rendered should use an existing HTML element.</para>
        /// 	<para>If true, the renderer will attempt to find an element with the same <see cref="W:Infragistics.Web.Mvc.MvcWidgetFluentBase`2.Id(System.String)"/> as the one specified in the <see cref="P:Infragistics.Web.Mvc.BaseEditorModel.Id"/> property.</para>
        /// 	<para>If not, a new one will be created by default.</para>
        /// </param>
        /// <returns>The rendered widget as an HTML string.</returns>
        public new MvcHtmlString Render(bool useExistingElement = false)
        {
            // Render binds to the percent editor's RenderInternal, not the numeric one.
            return RenderInternal(useExistingElement);
        }
    }

    /// <summary>
    /// A helper class, providing a fluent API for the <see cref="PercentEditorModel"/> class.
    /// </summary>
    /// <typeparam name="T">Generic type parameter constraining the created wrapper to <see cref="PercentEditorModel"/> or an appropriate inheritor.</typeparam>
    /// <typeparam name="TOut">Generic type parameter constraining the created wrapper to itself or an appropriate inheritor.</typeparam>	
    public class PercentEditorWrapperBase<T, TOut> : NumericEditorWrapperBase<T, TOut>
        where T : PercentEditorModel, new()
        where TOut : PercentEditorWrapperBase<T, TOut>
    {
        /// <summary>
        /// The numeric setters are inherited and return TOut, so chains stay typed as the percent
        /// wrapper.
        /// </summary>
        internal PercentEditorWrapperBase(HtmlHelper helper) : base(helper) {  }


        /// <summary>
        /// Sets a value for the <see cref="PercentEditorModel.PositivePattern"/> property of the underlying <see cref="PercentEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="positivePattern">
        /// <para>The value to be assigned to the <see cref="PercentEditorModel.PositivePattern">PercentEditorModel.PositivePattern</see> property. Must be a <see cref="System.String"/> value.</para>
        /// </param>
        /// <returns>The <see cref="PercentEditorWrapper"/> object (i.e. this).</returns>
        public TOut PositivePattern(string positivePattern) { Model.PositivePattern = positivePattern; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="PercentEditorModel.PercentSymbol"/> property of the underlying <see cref="PercentEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="percentSymbol">
        /// <para>The value to be assigned to the <see cref="PercentEditorModel.PercentSymbol">PercentEditorModel.PercentSymbol</see> property. Must be a <see cref="System.String"/> value.</para>
        /// </param>
        /// <returns>The <see cref="PercentEditorWrapper"/> object (i.e. this).</returns>
        public TOut PercentSymbol(string percentSymbol) { Model.PercentSymbol = percentSymbol; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="PercentEditorModel.DisplayFactor"/> property of the underlying <see cref="PercentEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="displayFactor">
        /// <para>The value to be assigned to the <see cref="PercentEditorModel.DisplayFactor">PercentEditorModel.DisplayFactor</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="PercentEditorWrapper"/> object (i.e. this).</returns>
        public TOut DisplayFactor(int? displayFactor) { Model.DisplayFactor = displayFactor; return this as TOut; }

        internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
        {
            // The model must be cast to PercentEditorModel so that PercentSymbol, PositivePattern
            // and DisplayFactor are serialized with the percent widget name.
            return MvcHtmlString.Create(new BaseEditorRenderer<PercentEditorModel>(_helper, (PercentEditorModel)Model).Render(useExistingElement));
        }
    }
}
