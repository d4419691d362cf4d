using System;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// A helper class, providing a fluent API for the <see cref="NumericEditorModel"/> class.
	/// </summary>
    public class NumericEditorWrapper : NumericEditorWrapperBase<NumericEditorModel, NumericEditorWrapper>
    {
        /// <summary>
        /// Constructs a new <see cref="NumericEditorWrapper"/> object that represents the passed <see cref="HtmlHelper"/> object.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> object that represents the currently rendered view.</param>
        public NumericEditorWrapper(HtmlHelper helper) : base(helper) {}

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
            // The "new" keyword hides the base Render, so this binds to the numeric editor's
            // RenderInternal.
            return RenderInternal(useExistingElement);
        }
    }

    /// <summary>
    /// A helper class, providing a fluent API for the <see cref="NumericEditorModel"/> class.
    /// </summary>
    /// <typeparam name="T">Generic type parameter constraining the created wrapper to <see cref="NumericEditorModel"/> or an appropriate inheritor.</typeparam>
    /// <typeparam name="TOut">Generic type parameter constraining the created wrapper to itself or an appropriate inheritor.</typeparam>	
    public class NumericEditorWrapperBase<T, TOut> : TextEditorWrapperBase<T, TOut>
        where T : NumericEditorModel, new()
        where TOut : NumericEditorWrapperBase<T, TOut>
    {
        /// <summary>
        /// The constructor is internal; PercentEditorWrapperBase derives from this class and so
        /// inherits every numeric setter.
        /// </summary>
        internal NumericEditorWrapperBase(HtmlHelper helper) : base(helper) {  }

        /// <summary>
        /// Sets the regional options to be used with the numeric editor widget
        /// </summary>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut Regional(Object regional) { this.Model.Regional = regional; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.NegativePattern"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="negativePattern">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.NegativePattern">NumericEditorModel.NegativePattern</see> property. Must be a <see cref="System.String"/>.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut NegativePattern(string negativePattern) { Model.NegativePattern = negativePattern; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.MinValue"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="minValue">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.MinValue">NumericEditorModel.MinValue</see> property. Must be a <see cref="System.Double"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut MinValue(double? minValue) { Model.MinValue = minValue; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.MaxValue"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="maxValue">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.MaxValue">NumericEditorModel.MaxValue</see> property. Must be a <see cref="System.Double"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut MaxValue(double? maxValue) { Model.MaxValue = maxValue; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.MaxDecimals"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="maxDecimals">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.MaxDecimals">NumericEditorModel.MaxDecimals</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut MaxDecimals(int? maxDecimals) { Model.MaxDecimals = maxDecimals; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.MinDecimals"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="minDecimals">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.MinDecimals">NumericEditorModel.MinDecimals</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut MinDecimals(int? minDecimals) { Model.MinDecimals = minDecimals; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.DataMode"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="dataMode">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.DataMode">NumericEditorModel.DataMode</see> property. Must be a value from the <see cref="Infragistics.Web.Mvc.NumericEditorDataMode">NumericEditorDataMode</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut DataMode(NumericEditorDataMode? dataMode) { Model.DataMode = dataMode; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.DecimalSeparator"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="decimalSeparator">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.DecimalSeparator">NumericEditorModel.DecimalSeparator</see> property. Must be a <see cref="System.Char"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut DecimalSeparator(char? decimalSeparator) { Model.DecimalSeparator = decimalSeparator; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.GroupSeparator"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="groupSeparator">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.GroupSeparator">NumericEditorModel.GroupSeparator</see> property. Must be a <see cref="System.Char"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut GroupSeparator(char? groupSeparator) 
        {
            // A char is turned into a one-character string so that it shares storage with the
            // string overload; null clears the option.
            if (groupSeparator != null)
            {
                this.Model.GroupSeparator = groupSeparator.ToString();
            }
            else
            {
                this.Model.GroupSeparator = null;
            }

            return this as TOut; 
        }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.GroupSeparator"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="groupSeparator">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.GroupSeparator">NumericEditorModel.GroupSeparator</see> property. Must be a <see cref="System.String"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut GroupSeparator(string groupSeparator) { Model.GroupSeparator = groupSeparator; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.ScientificFormat"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="scientificFormat">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.ScientificFormat">NumericEditorModel.ScientificFormat</see> property. Must be a value from the <see cref="Infragistics.Web.Mvc.NumericEditorScientificFormat">NumericEditorScientificFormat</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut ScientificFormat(NumericEditorScientificFormat? scientificFormat) { Model.ScientificFormat = scientificFormat; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.SpinDelta"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="spinDelta">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.SpinDelta">NumericEditorModel.SpinDelta</see> property. Must be a <see cref="System.Double"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut SpinDelta(double spinDelta) { Model.SpinDelta = spinDelta; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.NegativeSign"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="negativeSign">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.NegativeSign">NumericEditorModel.NegativeSign</see> property. Must be a <see cref="System.Char"/>.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public TOut NegativeSign(char negativeSign) { Model.NegativeSign = negativeSign; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.Groups"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="groups">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.Groups">NumericEditorModel.Groups</see> property. Must be a collection of <see cref="System.Int32"/> values.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut Groups(int[] groups) { Model.Groups = groups; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="NumericEditorModel.RoundDecimals"/> property of the underlying <see cref="NumericEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="roundDecimals">
        /// <para>The value to be assigned to the <see cref="NumericEditorModel.RoundDecimals">NumericEditorModel.RoundDecimals</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="NumericEditorWrapper"/> object (i.e. this).</returns>
        public virtual TOut RoundDecimals(bool roundDecimals) { Model.RoundDecimals = roundDecimals; return this as TOut; }

        internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
        {
            // The model is cast to NumericEditorModel; PercentEditorWrapperBase overrides this so
            // the percent model is rendered under its own widget name.
            return MvcHtmlString.Create(new BaseEditorRenderer<NumericEditorModel>(_helper, (NumericEditorModel)Model).Render(useExistingElement));
        }
    }
}
