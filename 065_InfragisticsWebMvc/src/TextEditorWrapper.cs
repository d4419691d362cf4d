using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// A helper class, providing a fluent API for the <see cref="TextEditorModel"/> class.
	/// </summary>
    public class TextEditorWrapper : TextEditorWrapperBase<TextEditorModel, TextEditorWrapper>
    {
        /// <summary>
        /// Constructs a new <see cref="TextEditorWrapper"/> object that represents the passed <see cref="HtmlHelper"/> object.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> object that represents the currently rendered view.</param>
        public TextEditorWrapper(HtmlHelper helper) : base(helper) {}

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
            // The "new" keyword hides the base Render, so this binds to the text editor's
            // RenderInternal.
            return RenderInternal(useExistingElement);
        }
    }

    /// <summary>
    /// A helper class, providing a fluent API for the <see cref="TextEditorModel"/> class.
    /// </summary>
    /// <typeparam name="T">Generic type parameter constraining the created wrapper to <see cref="TextEditorModel"/> or an appropriate inheritor.</typeparam>
    /// <typeparam name="TOut">Generic type parameter constraining the created wrapper to itself or an appropriate inheritor.</typeparam>	
    public class TextEditorWrapperBase<T, TOut> : BaseEditorWrapper<T, TOut>
        where T : TextEditorModel, new()
        where TOut : TextEditorWrapperBase<T, TOut>
    {
        /// <summary>
        /// The constructor is internal, so the mask and numeric wrapper bases build on it through
        /// their own internal constructors.
        /// </summary>
        internal TextEditorWrapperBase(HtmlHelper helper) : base(helper) {  }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.TextMode"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="textMode">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.TextMode">TextEditorModel.TextMode</see> property. Must be a value from the <see cref="Infragistics.Web.Mvc.TextEditorTextMode">TextEditorTextMode</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut TextMode(TextEditorTextMode textMode) { Model.TextMode = textMode; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.MaxLength"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="maxLength">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.MaxLength">TextEditorModel.MaxLength</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut MaxLength(int maxLength) { Model.MaxLength = maxLength; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ButtonType"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="buttonType">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ButtonType">TextEditorModel.ButtonType</see> property. Must be a value from the <see cref="Infragistics.Web.Mvc.TextEditorButtonType">TextEditorButtonType</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ButtonType(TextEditorButtonType? buttonType) { Model.ButtonType = buttonType; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.TextAlign"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="textAlign">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.TextAlign">TextEditorModel.TextAlign</see> property. Must be one of the possible values defined in the <see cref="Infragistics.Web.Mvc.TextEditorTextAlignment">TextEditorTextAlignment</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut TextAlignment(TextEditorTextAlignment? textAlign) { Model.TextAlign = textAlign; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.SelectionOnFocus"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="selectionOnFocus">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.SelectionOnFocus">TextEditorModel.SelectionOnFocus</see> property. Must be one of the possible values defined in the <see cref="Infragistics.Web.Mvc.TextEditorSelectionOnFocus">TextEditorSelectionOnFocus</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut SelectionOnFocus(TextEditorSelectionOnFocus? selectionOnFocus) { Model.SelectionOnFocus = selectionOnFocus; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.IncludeKeys"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="includeKeys">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.IncludeKeys">TextEditorModel.IncludeKeys</see> property. Must be a <see cref="System.String"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut IncludeKeys(string includeKeys) { Model.IncludeKeys = includeKeys; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ExcludeKeys"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="excludeKeys">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ExcludeKeys">TextEditorModel.ExcludeKeys</see> property. Must be a <see cref="System.String"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ExcludeKeys(string excludeKeys) { Model.ExcludeKeys = excludeKeys; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ListItems"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="listItems">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ListItems">TextEditorModel.ListItems</see> property. Must be a collection of <see cref="System.Object"/> objects.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ListItems(List<Object> listItems) { Model.ListItems = listItems; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ListItemHoverDuration"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="listItemHoverDuration">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ListItemHoverDuration">TextEditorModel.ListItemHoverDuration</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ListItemHoverDuration(int listItemHoverDuration) { Model.ListItemHoverDuration = listItemHoverDuration; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.DropDownAttachedToBody"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="dropDownAttachedToBody">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.DropDownAttachedToBody">TextEditorModel.DropDownAttachedToBody</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut DropDownAttachedToBody(bool dropDownAttachedToBody) { Model.DropDownAttachedToBody = dropDownAttachedToBody; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ListWidth"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="listWidth">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ListWidth">TextEditorModel.ListWidth</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ListWidth(int listWidth) { Model.ListWidth = listWidth; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.DropDownAnimationDuration"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="dropDownAnimationDuration">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.DropDownAnimationDuration">TextEditorModel.DropDownAnimationDuration</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut DropDownAnimationDuration(int dropDownAnimationDuration) { Model.DropDownAnimationDuration = dropDownAnimationDuration; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.VisibleItemsCount"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="visibleItemsCount">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.VisibleItemsCount">TextEditorModel.VisibleItemsCount</see> property. Must be an <see cref="System.Int32"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut VisibleItemsCount(int visibleItemsCount) { Model.VisibleItemsCount = visibleItemsCount; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.PlaceHolder"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="placeHolder">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.PlaceHolder">TextEditorModel.PlaceHolder</see> property. Must be a <see cref="System.String"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut PlaceHolder(string placeHolder) { Model.PlaceHolder = placeHolder; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.SpinWrapAround"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="spinWrapAround">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.SpinWrapAround">TextEditorModel.SpinWrapAround</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut SpinWrapAround(bool spinWrapAround) { Model.SpinWrapAround = spinWrapAround; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.IsLimitedToListValues"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="isLimitedToListValues">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.IsLimitedToListValues">TextEditorModel.IsLimitedToListValues</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut IsLimitedToListValues(bool isLimitedToListValues) { Model.IsLimitedToListValues = isLimitedToListValues; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.RevertIfNotValid"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="revertIfNotValid">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.RevertIfNotValid">TextEditorModel.RevertIfNotValid</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut RevertIfNotValid(bool revertIfNotValid) { Model.RevertIfNotValid = revertIfNotValid; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.PreventSubmitOnEnter"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="preventSubmitOnEnter">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.PreventSubmitOnEnter">TextEditorModel.PreventSubmitOnEnter</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut PreventSubmitOnEnter(bool preventSubmitOnEnter) { Model.PreventSubmitOnEnter = preventSubmitOnEnter; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.DropDownOrientation"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="dropDownOrientation">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.DropDownOrientation">TextEditorModel.DropDownOrientation</see> property. Must be a value from the <see cref="Infragistics.Web.Mvc.EditorDropDownOrientation">EditorDropDownOrientation</see> enumeration.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut DropDownOrientation(EditorDropDownOrientation dropDownOrientation) { Model.DropDownOrientation = dropDownOrientation; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ToUpper"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="toUpper">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ToUpper">TextEditorModel.ToUpper</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ToUpper(bool toUpper) { Model.ToUpper = toUpper; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.ToLower"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="toLower">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.ToLower">TextEditorModel.ToLower</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut ToLower(bool toLower) { Model.ToLower = toLower; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.Locale"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="wrapperAction">
        /// <para>The action that configures the <see cref="TextEditorModel.Locale">TextEditorModel.Locale</see> property. Must be a <see cref="Action&lt;EditorLocaleOptionsWrapper&gt;">Action&lt;EditorLocaleOptionsWrapper&gt;</see>.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut Locale(Action<EditorLocaleOptionsWrapper> wrapperAction)
        {
            // A fresh locale wrapper replaces any locale set before, so earlier Locale calls are
            // not merged in.
            var wrapper = new EditorLocaleOptionsWrapper();
            wrapperAction.Invoke(wrapper);
            // The wrapperAction runs before the assignment, so whatever it configures is in place
            // when Locale is stored.
            this.Model.Locale = wrapper.Locale;
                        
            return this as TOut;
        }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.DropDownOnReadOnly"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="dropDownOnReadOnly">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.DropDownOnReadOnly">TextEditorModel.DropDownOnReadOnly</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut DropDownOnReadOnly(bool dropDownOnReadOnly) { Model.DropDownOnReadOnly = dropDownOnReadOnly; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.SuppressNotifications"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="suppressNotifications">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.SuppressNotifications">TextEditorModel.SuppressNotifications</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut SuppressNotifications(bool suppressNotifications) { Model.SuppressNotifications = suppressNotifications; return this as TOut; }

        /// <summary>
        /// Sets a value for the <see cref="TextEditorModel.SuppressKeyboard"/> property of the underlying <see cref="TextEditorModel"/> object.
        /// See the equally named property of the model for more details.
        /// </summary>
        /// <param name="supress">
        /// <para>The value to be assigned to the <see cref="TextEditorModel.SuppressKeyboard">TextEditorModel.SuppressKeyboard</see> property. Must be a <see cref="System.Boolean"/> value.</para>
        /// </param>
        /// <returns>The <see cref="TextEditorWrapper"/> object (i.e. this).</returns>
        public TOut SuppressKeyboard(bool supress) { Model.SuppressKeyboard = supress; return this as TOut; }

        internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
        {
            // Subclasses override this so the model is rendered with its own widget name; the cast
            // here assumes T derives from TextEditorModel.
            return MvcHtmlString.Create(new BaseEditorRenderer<TextEditorModel>(_helper, (TextEditorModel)Model).Render(useExistingElement));
        }
    }
}
