using System;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// A helper class, providing a fluent API for the <see cref="MaskEditorModel"/> class.
	/// </summary>
    public class MaskEditorWrapper : MaskEditorWrapperBase<MaskEditorModel, MaskEditorWrapper>
    {
        /// <summary>
        /// Constructs a new <see cref="MaskEditorWrapper"/> object that represents the passed <see cref="HtmlHelper"/> object.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> object that represents the currently rendered view.</param>
        public MaskEditorWrapper(HtmlHelper helper) : base(helper) {}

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
            // The "new" keyword hides the base Render, so this call binds to the mask editor's
            // RenderInternal override.
            return RenderInternal(useExistingElement);
        }
    }

    /// <summary>
    /// A helper class, providing a fluent API for the <see cref="MaskEditorModel"/> class.
    /// </summary>
    /// <typeparam name="T">Generic type parameter constraining the created wrapper to <see cref="MaskEditorModel"/> or an appropriate inheritor.</typeparam>
    /// <typeparam name="TOut">Generic type parameter constraining the created wrapper to itself or an appropriate inheritor.</typeparam>	
    public class MaskEditorWrapperBase<T, TOut> : TextEditorWrapperBase<T, TOut>
        where T : MaskEditorModel, new()
        where TOut : MaskEditorWrapperBase<T, TOut>
    {
        /// <summary>
        /// The constructor is internal, so outside code can only build these wrappers through the
        /// concrete subclasses.
        /// </summary>
        internal MaskEditorWrapperBase(HtmlHelper helper) : base(helper) {  }

        /// <summary>
        /// Sets the regional options to be used with the mask editor widget
        /// </summary>
        /// <returns>The <see cref="MaskEditorWrapper"/> object (i.e. this).</returns>
        public TOut Regional(Object regional) { this.Model.Regional = regional; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="MaskEditorModel.InputMask"/> property of the underlying <see cref="MaskEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="inputMask">
        /// <para>The value to be assigned to the <see cref="MaskEditorModel.InputMask">MaskEditorModel.InputMask</see> property. Must be a <see cref="System.String"/>.</para>
        /// </param>
        /// <returns>The <see cref="MaskEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut InputMask(String inputMask) { Model.InputMask = inputMask; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="MaskEditorModel.DataMode"/> property of the underlying <see cref="MaskEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="dataMode">
        /// <para>The value to be assigned to the <see cref="MaskEditorModel.DataMode">MaskEditorModel.DataMode</see> property. Must be a value from the <see cref="Infragistics.Web.Mvc.MaskEditorDataMode">MaskEditorDataMode</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="MaskEditorWrapper"/> object (i.e. this).</returns>
        public TOut DataMode(MaskEditorDataMode? dataMode) { Model.DataMode = dataMode; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="MaskEditorModel.UnfilledCharsPrompt"/> property of the underlying <see cref="MaskEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="unfilledCharsPrompt">
        /// <para>The value to be assigned to the <see cref="MaskEditorModel.UnfilledCharsPrompt">MaskEditorModel.UnfilledCharsPrompt</see> property. Must be a <see cref="System.Char"/>.</para>
        /// </param>
        /// <returns>The <see cref="MaskEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut UnfilledCharsPrompt(char? unfilledCharsPrompt) { Model.UnfilledCharsPrompt = unfilledCharsPrompt; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="MaskEditorModel.PadCharacter"/> property of the underlying <see cref="MaskEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="padChar">
        /// <para>The value to be assigned to the <see cref="MaskEditorModel.PadCharacter">MaskEditorModel.PadCharacter</see> property. Must be a <see cref="System.Char"/>.</para>
        /// </param>
        /// <returns>The <see cref="MaskEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut PadCharacter(char? padChar) { Model.PadCharacter = padChar; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="MaskEditorModel.EmptyCharacter"/> property of the underlying <see cref="MaskEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="emptyChar">
        /// <para>The value to be assigned to the <see cref="MaskEditorModel.EmptyCharacter">MaskEditorModel.EmptyCharacter</see> property. Must be a <see cref="System.Char"/>.</para>
        /// </param>
        /// <returns>The <see cref="MaskEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut EmptyCharacter(char? emptyChar) { Model.EmptyCharacter = emptyChar; return this as TOut; }

        internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
        {
            // The model is cast to MaskEditorModel, so BaseEditorRenderer serializes it with the
            // mask editor's widget name and options.
            return MvcHtmlString.Create(new BaseEditorRenderer<MaskEditorModel>(_helper, (MaskEditorModel)Model).Render(useExistingElement));
        }
    }
}
