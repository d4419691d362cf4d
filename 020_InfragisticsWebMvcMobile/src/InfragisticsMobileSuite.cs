using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Mobile.Serialization;
using System.Collections;
using System.Web.Mvc.Html;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Provides methods for rendering Infragistics Web Mobile widgets.
    /// </summary>
    /// <remarks>
    /// Infragistics Web Mobile widgets are lightweight HTML elements tailored for mobile device 
    /// browsers. Developers can use these widgets in a manner similar to standard HTML elements, 
    /// with support for the Model-View-Controller (MVC) and the fluent API design patterns.
    /// </remarks>
    public class InfragisticsMobileSuite<TModel> {

        internal HtmlHelper<TModel> Helper { get; set; }

        /// <summary>
        /// Initializes a new instance of the InfragisticsMobileSuite class.
        /// </summary>
        /// <param name="helper">An instance of a HtmlHelper to use for creating widgets.</param>
        public InfragisticsMobileSuite( HtmlHelper<TModel> helper ) {
            Helper = helper;
        }

        /// <summary>
        /// Adjusts widget behavior and validation based on data annotations attached to the underlying model.
        /// </summary>
        /// <param name="helper">The HtmlHelper used for rendering.</param>
        /// <param name="model">The ModelBase being rendered.</param>
        /// <param name="name">The name of the underlying model.</param>
        /// <param name="editor">True if the rendered widget is an editor.</param>
        /// <param name="number">True if the rendered widget is for a numeric value.</param>
        /// <param name="date">True if the rendered widget is for a date value.</param>
        /// <param name="metadata">The model metadata, or null to look it up by name.</param>
        /// <returns>The value of the TextMode property, if applicable; otherwise null.</returns>
        internal static object AdjustForDataAnnotations( HtmlHelper helper, ModelBase model, string name, bool editor, bool number, bool date, ModelMetadata metadata) {
            // Scans every data-annotation attribute on the member and copies what it implies onto
            // the widget model, then applies the client validation rules from the registered
            // validator providers. The returned text mode is non-null only for an editor with a
            // Password or MultilineText data type.
            object textMode = null;
            object[] attrs = helper.GetDataAnnotationAttributes( name );
            int i = ( attrs == null ) ? 0 : attrs.Length;
            // Walks the attributes from last to first, so when several attributes set the same
            // setting, the one earliest in the array is applied last and wins. With no attributes
            // the loop body never runs.
            while ( i-- > 0 ) {
                // editable attributes
                if ( attrs[ i ] is EditableAttribute && !( (EditableAttribute)attrs[ i ] ).AllowEdit ) {
                    // A rating widget is marked disabled rather than read-only when editing is not
                    // allowed; every other widget is made read-only.
                    if ( model is RatingModel ) {
                        model.SetObjectInternal( "disabled", true ); 
                    } else {
                        model.SetObjectInternal( "readOnly", true );
                    }
                }

                // data type attributes
                if ( attrs[ i ] is DataTypeAttribute ) {
                    DataType dataType = ( (DataTypeAttribute)attrs[ i ] ).DataType;
                    // The text mode only applies to editors; for any other widget a Password or
                    // MultilineText data type is ignored.
                    if ( editor ) {
                        if ( dataType == DataType.Password ) {
                            textMode = TextEditorTextMode.Password;
                        } else if ( dataType == DataType.MultilineText ) {
                            textMode = TextEditorTextMode.Multiline;
                        }
                    }
                }
                
                // display format attributes
                if ( attrs[ i ] is DisplayFormatAttribute )
                {
                    string nullDisplayText = ( (DisplayFormatAttribute)attrs[ i ] ).NullDisplayText;
                    // An empty NullDisplayText leaves any placeholder already on the model in
                    // place.
                    if ( !string.IsNullOrEmpty( nullDisplayText ) ) {
                        model.SetObjectInternal( "placeHolder", nullDisplayText );
                    }
                    string dataFormatString = ( (DisplayFormatAttribute)attrs[ i ] ).DataFormatString;
                    // The format string is used only by editors. A date editor takes it as its
                    // input date format, and any other non-numeric editor takes it as an input
                    // mask. A numeric editor ignores it.
                    if ( editor && !string.IsNullOrEmpty( dataFormatString ) ) {
                        if (date) {
                            model.SetObjectInternal( "dateInputFormat", dataFormatString );
                        }
                        else if ( !number) {
                            model.SetObjectInternal( "inputMask", dataFormatString );
                        }
                    }
                }
            }

            // When no metadata is passed in, it is looked up from the member name in the current
            // view data.
            if ( metadata == null ) {
                metadata = ModelMetadata.FromStringExpression( name, helper.ViewData );
            }
            // If there is no metadata, validation is skipped and the model is left without
            // validator options.
            var validators = ( metadata == null ) ? null : ModelValidatorProviders.Providers.GetValidators( metadata, helper.ViewContext );
            if ( validators != null ) {
                InfragisticsMobileSuite<TModel>.FixValidation( validators, model, name, editor, number, date );
            }

            return textMode;
        }
        
        /// <summary>
        /// Turns the unobtrusive client validation rules ("required", "range", "length", "regex")
        /// into one EditorValidatorOptions object. It is stored on the model only if at least one
        /// of those rules was seen. Any other rule type is ignored.
        /// </summary>
        private static void FixValidation(IEnumerable<ModelValidator> validators, ModelBase model, string name, bool editor, bool number, bool date) {
            EditorValidatorOptions options = null;
            string errorMessage, type;
            // These flags record whether the range, length and pattern rules already exist.
            // Parameters then update that rule instead of replacing it, which keeps an error
            // message attached by the rule itself.
            bool valueChecked = false;
            bool lengthChecked = false;
            bool patternChecked = false;

            foreach ( ModelValidator validator in validators ) {
                var rules = validator.GetClientValidationRules();
                foreach ( var rule in rules ) {
                    type = rule.ValidationType;
                    errorMessage = rule.ErrorMessage;
                    // Only the range, length and regex rule types carry parameters that get read
                    // below; "required" has none.
                    bool setting = false;

                    if ( type.Equals( "required" ) ) {
                        if ( options == null ) {
                            options = new EditorValidatorOptions();
                        }
                        options.Required = new ValidatorRule( errorMessage );
                    }
                    else if ( type.Equals( "range" ) ) {
                        if ( options == null ) {
                            options = new EditorValidatorOptions();
                        }
                        // A non-empty error message creates the rule at once so the message is
                        // kept. Without a message the rule is created lazily when its first
                        // parameter arrives.
                        if ( !string.IsNullOrEmpty( errorMessage ) ) {
                            options.ValueRange = new ValueRangeValidatorRule( null, null, errorMessage );
                            valueChecked = true;
                        }
                        setting = true;
                    }
                    else if ( type.Equals( "length" ) ) {
                        if ( options == null ) {
                            options = new EditorValidatorOptions();
                        }
                        if ( !string.IsNullOrEmpty( errorMessage ) ) {
                            options.LengthRange = new LengthRangeValidatorRule( null, null, errorMessage );
                            lengthChecked = true;
                        }
                        setting = true;
                    }
                    else if ( type.Equals( "regex" ) ) {
                        if ( options == null ) {
                            options = new EditorValidatorOptions();
                        }
                        if ( !string.IsNullOrEmpty( errorMessage ) ) {
                            options.Pattern = new PatternValidatorRule( null, errorMessage );
                            patternChecked = true;
                        }
                        setting = true;
                    }

                    if ( setting ) {
                        // Each parameter is matched by its key, so a "range" rule with only "min"
                        // leaves Max unset.
                        foreach ( KeyValuePair<string, object> item in rule.ValidationParameters ) {
                            string key = item.Key;
                            object value = item.Value;
                            if ( type.Equals( "range" ) ) {
                                if ( key.Equals( "min" ) ) {
                                    // Numeric widgets try to turn the string bound into a double,
                                    // and date widgets into a DateTime. The conversion uses the
                                    // current culture, and if it fails the original string is
                                    // kept.
                                    if ( number && value is string ) {
                                        try {
                                            value = Convert.ChangeType( (string)value, typeof( double ) );
                                        } catch { }
                                    }
                                    if ( date && value is string ) {
                                        try {
                                            value = Convert.ChangeType( (string)value, typeof( DateTime ) );
                                        } catch { }
                                    }
                                    if ( options == null ) {
                                        options = new EditorValidatorOptions();
                                    }
                                    if ( !valueChecked ) {
                                        options.ValueRange = new ValueRangeValidatorRule();
                                        valueChecked = true;
                                    }
                                    options.ValueRange.Min = value;
                                    // The bound is also copied onto the widget itself as its
                                    // minimum, separate from the validator rule.
                                    model.SetObjectInternal( "minValue", value );
                                }
                                else if ( key.Equals( "max" ) ) {
                                    if ( number && value is string ) {
                                        try {
                                            value = Convert.ChangeType( (string)value, typeof( double ) );
                                        } catch { }
                                    }
                                    if ( date && value is string ) {
                                        try {
                                            value = Convert.ChangeType( (string)value, typeof( DateTime ) );
                                        } catch { }
                                    }
                                    if ( options == null ) {
                                        options = new EditorValidatorOptions();
                                    }
                                    if ( !valueChecked ) {
                                        options.ValueRange = new ValueRangeValidatorRule();
                                        valueChecked = true;
                                    }
                                    options.ValueRange.Max = value;
                                    // The upper bound is mirrored onto the widget as its maximum,
                                    // the same way as the lower bound.
                                    model.SetObjectInternal( "maxValue", value );
                                }
                            }
                            else if ( type.Equals( "length" ) ) {
                                if ( key.Equals( "min" ) ) {
                                    if ( options == null ) {
                                        options = new EditorValidatorOptions();
                                    }
                                    if ( !lengthChecked ) {
                                        options.LengthRange = new LengthRangeValidatorRule();
                                        lengthChecked = true;
                                    }
                                    // The length bounds are cast straight to int?. A parameter
                                    // value that is not boxed as an int or int? makes this cast
                                    // throw.
                                    options.LengthRange.Min = (int?)value;
                                }
                                if ( key.Equals( "max" ) ) {
                                    if ( options == null ) {
                                        options = new EditorValidatorOptions();
                                    }
                                    if ( !lengthChecked ) {
                                        options.LengthRange = new LengthRangeValidatorRule();
                                        lengthChecked = true;
                                    }
                                    options.LengthRange.Max = (int?)value;
                                }
                            }
                            else if ( type.Equals( "regex" ) ) {
                                if ( options == null ) {
                                    options = new EditorValidatorOptions();
                                }
                                if ( !patternChecked ) {
                                    options.Pattern = new PatternValidatorRule();
                                    patternChecked = true;
                                }
                                // The regex pattern parameter is stored as the rule's expression.
                                // The cast expects the value to be a string.
                                options.Pattern.Expression = (string)value;
                            }
                        }
                    }
                }
            }

            if ( options != null ) {
                // Validation messages are tied to the member name, so they show against the field
                // that produced them.
                options.MessageTarget = name;
                model.SetObjectInternal( "validatorOptions", options );
            }
        }
#region ButtonExtensions
        /// <summary>
        /// Returns a wrapper class that renders a button.
        /// </summary>
        public ButtonWrapper Button() {
            return new ButtonWrapper( Helper );
        }

        /// <summary>
        /// Renders a button.
        /// </summary>
        public MvcHtmlString Button( ButtonModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new ButtonRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Renders a button.
        /// </summary>
        public MvcHtmlString Button( string id, ButtonModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            return MvcHtmlString.Create( new ButtonRenderer( Helper, model ).Render() );
        }
#endregion // ButtonExtensions

#region CheckBoxExtensions
        /// <summary>
        /// Returns a wrapper class that renders a checkbox.
        /// </summary>
        public CheckBoxWrapper CheckBox() {
            return new CheckBoxWrapper( Helper );
        }

        /// <summary>
        /// Renders a checkbox.
        /// </summary>
        public MvcHtmlString CheckBox( CheckBoxModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new CheckBoxRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a checkbox.
        /// </summary>
        public CheckBoxWrapper CheckBox( string id ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            // The value comes from view data, so posted model state and the page model are both
            // considered. A value that cannot be turned into a bool leaves the check box in its
            // default state.
            object value = Helper.ViewData.Eval( id );
            return InternalCheckBox( Helper.GetFullName( id ), id, value );
        }

        /// <summary>
        /// Returns a wrapper class that renders a checkbox.
        /// </summary>
        public CheckBoxWrapper CheckBoxFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>( expression, out name, out value );
            return InternalCheckBox( Helper.GetFullName( name ), name, value );
        }

        private CheckBoxWrapper InternalCheckBox( string fullName, string name, object value ) {
            CheckBoxWrapper wrapper = new CheckBoxWrapper( Helper ).ID( name );
            wrapper.Model.InputName = fullName;
            bool isChecked;
            // Null or non-boolean values leave Checked unset rather than forcing it to false.
            if ( value != null && value.TryChangeType<bool>( out isChecked ) ) {
                wrapper.Checked( isChecked );
            }
            return wrapper;
        }
#endregion // CheckBoxExtensions

#region CheckBoxGroupExtensions
        /// <summary>
        /// Returns a wrapper class that renders a checkbox group.
        /// </summary>
        public CheckBoxGroupWrapper CheckBoxGroup() {
            return new CheckBoxGroupWrapper( Helper );
        }

        /// <summary>
        /// Renders a checkbox group.
        /// </summary>
        public MvcHtmlString CheckBoxGroup( CheckBoxGroupModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new CheckBoxGroupRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a checkbox group.
        /// </summary>
        public CheckBoxGroupWrapper CheckBoxGroup(string id) {
            if (String.IsNullOrEmpty(id)) { throw new ArgumentNullException("id"); }
            object value = Helper.ViewData.Eval(id);
            return InternalCheckBoxGroup(Helper.GetFullName(id), id, value);
        }

        /// <summary>
        /// Returns a wrapper class that renders a checkbox group.
        /// </summary>
        public CheckBoxGroupWrapper CheckBoxGroupFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            if (expression == null) { throw new ArgumentNullException("expression"); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            return InternalCheckBoxGroup(Helper.GetFullName(name), name, value);
        }

        private CheckBoxGroupWrapper InternalCheckBoxGroup(string fullName, string name, object value) {
            CheckBoxGroupWrapper wrapper = new CheckBoxGroupWrapper(Helper).ID(name);
            wrapper.Model.InputName = fullName;
            // Pre-selects the group's items from the bound value. Only a string[] or int[] value
            // is used.
            FixCheckedIDs( wrapper.Model, value );
            return wrapper;
        }

        /// <summary>
        /// Renders a checkbox group.
        /// </summary>
        public MvcHtmlString CheckBoxGroup( string id, CheckBoxGroupModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            model.InputName = Helper.GetFullName( id );
            object value = null;
            // Any error while evaluating the id is swallowed, so the group still renders with the
            // checked IDs it already had.
            try {
                value = Helper.ViewData.Eval( id );
            } catch ( Exception ) { }
            if ( value != null ) {
                FixCheckedIDs( model, value );
            }
            return MvcHtmlString.Create( new CheckBoxGroupRenderer( Helper, model ).Render() );
        }

        private void FixCheckedIDs( CheckBoxGroupModel model, object value ) {
            if ( value == null ) {
                return;
            }

            // An int[] value is turned into invariant-culture strings so the IDs match however the
            // page culture formats numbers; for example {1, 12} becomes {"1", "12"}. Values of any
            // other type leave CheckedIDs unchanged.
            string[] stringArray = value as string[];
            if ( stringArray == null && value is int[] ) {
                int count = ( (int[])value ).Length;
                stringArray = new string[ count ];
                while ( count-- > 0 ) {
                    stringArray[ count ] = ( (int[])value )[ count ].ToString( CultureInfo.InvariantCulture );
                }
            }
            if ( stringArray != null ) {
                model.CheckedIDs = stringArray;
            }
        }
#endregion // CheckBoxGroupExtensions

#region CollapsibleSetExtensions
        /// <summary>
        /// Returns a wrapper class that renders a collapsible content area.
        /// </summary>
        public CollapsibleSetWrapper CollapsibleSet() {
            return new CollapsibleSetWrapper( Helper );
        }

        /// <summary>
        /// Renders a collapsible content area.
        /// </summary>
        public CollapsibleSetWrapper CollapsibleSet( CollapsibleSetModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new CollapsibleSetWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders a collapsible content area.
        /// </summary>
        public CollapsibleSetWrapper CollapsibleSet( string id, CollapsibleSetModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            model.SetContext( Helper.ViewContext );
            return new CollapsibleSetWrapper( Helper ) { Model = model };
        }
#endregion // CollapsibleSetExtensions

#region CollapsibleExtensions
        /// <summary>
        /// Returns a wrapper class that renders a collapsible panel.
        /// </summary>
        public CollapsibleWrapper Collapsible() {
            return new CollapsibleWrapper( Helper );
        }

        /// <summary>
        /// Renders a collapsible panel.
        /// </summary>
        public CollapsibleWrapper Collapsible( CollapsibleModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new CollapsibleWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders a collapsible panel.
        /// </summary>
        public CollapsibleWrapper Collapsible( string name, CollapsibleModel model ) {
            if ( String.IsNullOrEmpty( name ) ) { throw new ArgumentNullException( "name" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = name;
            model.SetContext( Helper.ViewContext );
            CollapsibleWrapper wrapper = new CollapsibleWrapper( Helper ) { Model = model };
            // The posted form value, when present, overrides the Collapsed value already set on
            // the supplied model.
            FixCollapsed( model, name );
            return wrapper;
        }

        /// <summary>
        /// Returns a wrapper class that renders a collapsible panel.
        /// </summary>
        public CollapsibleWrapper Collapsible( string name ) {
            return Collapsible( name, (bool?)null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a collapsible panel.
        /// </summary>
        public CollapsibleWrapper Collapsible( string name, bool? initialState ) {
            CollapsibleWrapper wrapper = new CollapsibleWrapper( Helper );
            wrapper.Model.ID = name;
            // An explicit initial state is used only when the posted form gives no usable "expand"
            // or "collapse" value, so a postback keeps the panel the way the user left it.
            if ( !FixCollapsed( wrapper.Model, name ) && initialState != null ) {
                wrapper.Model.Collapsed = initialState;
            }
            return wrapper;
        }

        /// <summary>
        /// Reads the panel state posted under the given name: "expand" means not collapsed and
        /// "collapse" means collapsed. It returns false and leaves Collapsed alone when the name is
        /// empty, nothing was posted, or any other value was posted. The comparison is
        /// case-sensitive.
        /// </summary>
        private bool FixCollapsed( CollapsibleModel model, string name ) {
            if ( String.IsNullOrEmpty( name ) ) {
                return false;
            }
            // The input name is set before the form lookup, so the rendered panel posts its state
            // back under the same name that is read here.
            model.InputName = name;
            string clientValue = GetClientValueFromForm( name );
            if ( clientValue == null ) {
                return false;
            }
            bool boolValue = true;
            if ( clientValue.Equals( "expand" ) ) {
                boolValue = false;
            } else if ( !clientValue.Equals( "collapse" ) ) {
                return false;
            }
            model.Collapsed = boolValue;
            return true;
        }

        /// <summary>
        /// Returns the raw posted form value for the name, or null when the name is empty, the
        /// request has no accessible form, or the field was not posted. A field that was posted but
        /// left blank gives an empty string, not null, and callers treat these two cases
        /// differently.
        /// </summary>
        internal string GetClientValueFromForm(string name) {
            if (String.IsNullOrEmpty(name)) {
                return null;
            }
            NameValueCollection requestForm = null;
            // Reading the form can throw when there is no request, such as outside a web request;
            // this is handled the same as no form.
            try {
                requestForm = Helper.ViewContext.HttpContext.Request.Form;
            }
            catch (Exception) { }
            if (requestForm == null) {
                return null;
            }
            return requestForm[name];
        }
#endregion // CollapsibleExtensions

#region PageContent
        /// <summary>
        /// Renders a page content wrapper.
        /// </summary>
        public PageContentWrapper PageContent() {
            return new PageContentWrapper( Helper );
        }

        /// <summary>
        /// Renders a page content wrapper.
        /// </summary>
        public PageContentWrapper PageContent( PageContentModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new PageContentWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders a page content wrapper.
        /// </summary>
        public PageContentWrapper PageContent( string id, PageContentModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            model.SetContext( Helper.ViewContext );
            return new PageContentWrapper( Helper ) { Model = model };
        }
#endregion // PageContent

#region LinkExtensions
        /// <summary>
        /// Returns a wrapper class that renders a link.
        /// </summary>
        public LinkWrapper Link() {
            return new LinkWrapper( Helper );
        }

        /// <summary>
        /// Renders a link.
        /// </summary>
        public MvcHtmlString Link( LinkModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new LinkRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Renders a link.
        /// </summary>
        public MvcHtmlString Link( string id, LinkModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            return MvcHtmlString.Create( new LinkRenderer( Helper, model ).Render() );
        }
#endregion // LinkExtensions

#region PageExtensions
        /// <summary>
        /// Returns a wrapper class that renders the primary content region of the page.
        /// </summary>
        public PageWrapper Page() {
            return new PageWrapper( Helper );
        }

        /// <summary>
        /// Renders the primary content region of the page.
        /// </summary>
        public PageWrapper Page( PageModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new PageWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders the primary content region of the page.
        /// </summary>
        public PageWrapper Page( string id, PageModel model ) {
            if (String.IsNullOrEmpty(id)) { throw new ArgumentNullException("id"); }
            if (model == null) { throw new ArgumentNullException("model"); }
            model.ID = id;
            model.SetContext( Helper.ViewContext );
            return new PageWrapper(Helper) { Model = model };
        }
#endregion // PageExtensions

#region PopupExtensions
        /// <summary>
        /// Returns a wrapper class that renders a popup panel.
        /// </summary>
        public PopupWrapper Popup() {
            return new PopupWrapper( Helper );
        }

        /// <summary>
        /// Renders a popup panel.
        /// </summary>
        public PopupWrapper Popup( PopupModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new PopupWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders a popup panel.
        /// </summary>
        public PopupWrapper Popup( string id, PopupModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            model.SetContext( Helper.ViewContext );
            return new PopupWrapper( Helper ) { Model = model };
        }
#endregion // PopupExtensions

#region RadioButtonGroupExtensions
        /// <summary>
        /// Returns a wrapper class that renders a radio button group.
        /// </summary>
        public RadioButtonGroupWrapper RadioButtonGroup() {
            return new RadioButtonGroupWrapper( Helper );
        }

        /// <summary>
        /// Renders a radio button group.
        /// </summary>
        public MvcHtmlString RadioButtonGroup( RadioButtonGroupModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new RadioButtonGroupRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a radio button group.
        /// </summary>
        public RadioButtonGroupWrapper RadioButtonGroup(string id) {
            return RadioButtonGroup(id, (string)null);
        }

        /// <summary>
        /// Returns a wrapper class that renders a radio button group.
        /// </summary>
        public RadioButtonGroupWrapper RadioButtonGroup( string id, string initialSelectedItemID ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            object value = Helper.ViewData.Eval( id );
            return InternalRadioButtonGroup( Helper.GetFullName( id ), id, value, initialSelectedItemID );
        }

        /// <summary>
        /// Returns a wrapper class that renders a radio button group.
        /// </summary>
        public RadioButtonGroupWrapper RadioButtonGroupFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            return RadioButtonGroupFor( expression, null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a radio button group.
        /// </summary>
        public RadioButtonGroupWrapper RadioButtonGroupFor<TProperty>( Expression<Func<TModel, TProperty>> expression, string initialSelectedItemID ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            return InternalRadioButtonGroup( Helper.GetFullName( name ), name, value, initialSelectedItemID );
        }

        private RadioButtonGroupWrapper InternalRadioButtonGroup( string fullName, string name, object value, string initialSelectedItemID ) {
            RadioButtonGroupWrapper wrapper = new RadioButtonGroupWrapper( Helper ).ID( name );
            wrapper.Model.InputName = fullName;
            FixRadioButtonGroupID( wrapper.Model, value, initialSelectedItemID );
            return wrapper;
        }

        /// <summary>
        /// Renders a radio button group.
        /// </summary>
        public MvcHtmlString RadioButtonGroup( string id, RadioButtonGroupModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            string inputName = model.InputName = Helper.GetFullName( id );
            string clientID = GetClientValueFromForm( inputName );
            if ( !String.IsNullOrEmpty( clientID ) ) {
                model.SelectedID = clientID;
            }
            return MvcHtmlString.Create( new RadioButtonGroupRenderer( Helper, model ).Render() );
        }

        private void FixRadioButtonGroupID( RadioButtonGroupModel model, object value, string initialSelectedItemID ) {
            if ( value == null ) {
                value = initialSelectedItemID;
            }
            if ( value == null ) {
                return;
            }
            string strValue = value as string;
            if ( strValue == null && value is int ) {
                model.SelectedIndex = (int)value;
                return;
            }
            if ( !String.IsNullOrEmpty( strValue ) ) {
                model.SelectedID = strValue;
            }
        }
#endregion // RadioButtonGroupExtensions

        #region ListView
        /// <summary>
        /// Render an unbound list
        /// </summary>
        public MvcHtmlString ListView(IListViewModel listViewModel)
        {
            if (listViewModel == null)
            {
                throw new ArgumentNullException("listViewModel");
            }
            // The helper has to be attached before DataBind, because binding the list may need the
            // view context.
            listViewModel.HtmlHelper = this.Helper;
            //do all the addition pre-processing
            listViewModel.DataBind();
            //now render
            ListViewRenderer render = new ListViewRenderer(this.Helper, listViewModel);
            return MvcHtmlString.Create(render.Render());
        }

        /// <summary>
        /// Render an unbound list with an ID
        /// </summary>
        /// <example>
        /// <code>
        /// @Html.Mobile().ListView( "myList", new MyCustomListViewModel() )
        /// </code>
        /// </example>
        public MvcHtmlString ListView(string id, IListViewModel listViewModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == String.Empty)
            {
                // A null id and an empty id raise different exception types here, unlike the other
                // id overloads, which throw ArgumentNullException for both.
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (listViewModel == null)
            {
                throw new ArgumentNullException("listViewModel");
            }
            listViewModel.ID = id;
            listViewModel.HtmlHelper = this.Helper;
            listViewModel.DataBind();
            ListViewRenderer render = new ListViewRenderer(this.Helper, listViewModel);
            return MvcHtmlString.Create(render.Render());
        }

        /// <summary>
        /// Begins an unbound list
        /// </summary>
        /// <typeparam name="T">The type of each row object</typeparam>
        public IListView<T> ListView<T>() where T : class
        {
            return new ListView<T>(this.Helper);
        }

        /// <summary>
        /// Render a bound list using LINQ to Entities
        /// </summary>
        /// <example>
        /// <code>
        /// @Html.Mobile().ListView(model)
        /// </code>
        /// </example>
        public IListView<T> ListView<T>(IQueryable<T> model) where T : class
        {
            return new ListView<T>(this.Helper).DataSource(model);
        }
        #endregion ListView

#region LoaderExtensions
        /// <summary>
        /// Returns a wrapper class that renders a progress indicator.
        /// </summary>
        /// <remarks>The OnPageEnd() or DataBind() method should be called on the existing 
        /// PageWrapper instance before this method is called.</remarks>
        public LoaderWrapper Loader() {
            // Records for the current request that a loader is in use. The flag is stored in the
            // per-request items, so it is gone by the next request.
            HttpContext.Current.Items["useLoader"] = true;
            return new LoaderWrapper( Helper );
        }

        /// <summary>
        /// Renders a progress indicator.
        /// </summary>
        /// <remarks>The OnPageEnd() or DataBind() method should be called on the provided 
        /// PageModel instance before this method is called.</remarks>
        public MvcHtmlString Loader( LoaderModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            HttpContext.Current.Items[ "useLoader" ] = true;
            return MvcHtmlString.Create( new LoaderRenderer( Helper, model ).Render() );
        }
#endregion // LoaderExtensions


#region NavBarExtensions
        /// <summary>
        /// Returns a wrapper class that renders a menu.
        /// </summary>
        public NavBarWrapper NavBar() {
            return new NavBarWrapper( Helper );
        }

        /// <summary>
        /// Renders a menu.
        /// </summary>
        public MvcHtmlString NavBar( NavBarModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new MobileNavBarRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Renders a menu.
        /// </summary>
        public MvcHtmlString NavBar( string id, NavBarModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            return MvcHtmlString.Create( new MobileNavBarRenderer( Helper, model ).Render() );
        }
        #endregion // NavBarExtensions


#region PageFooterExtensions
        /// <summary>
        /// Returns a wrapper class that renders a page footer.
        /// </summary>
        public PageFooterWrapper PageFooter() {
            return new PageFooterWrapper( Helper );
        }

        /// <summary>
        /// Renders a page footer.
        /// </summary>
        public PageFooterWrapper PageFooter( PageFooterModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new PageFooterWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders a page footer.
        /// </summary>
        public PageFooterWrapper PageFooter( string id, PageFooterModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            model.SetContext( Helper.ViewContext );
            return new PageFooterWrapper( Helper ) { Model = model };
        }
#endregion // PageFooterExtensions

#region PageHeaderExtensions
        /// <summary>
        /// Returns a wrapper class that renders a page header.
        /// </summary>
        public PageHeaderWrapper PageHeader() {
            return new PageHeaderWrapper( Helper );
        }

        /// <summary>
        /// Renders a page header.
        /// </summary>
        public PageHeaderWrapper PageHeader( PageHeaderModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.SetContext( Helper.ViewContext );
            return new PageHeaderWrapper( Helper ) { Model = model };
        }

        /// <summary>
        /// Renders a page header.
        /// </summary>
        public PageHeaderWrapper PageHeader( string id, PageHeaderModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            model.SetContext( Helper.ViewContext );
            return new PageHeaderWrapper( Helper ) { Model = model };
        }
#endregion // PageHeaderExtensions

#region RatingExtensions
        /// <summary>
        /// Returns a wrapper class that renders a rating widget.
        /// </summary>
        public RatingWrapper Rating() {
            return new RatingWrapper( Helper );
        }

        /// <summary>
        /// Returns a wrapper class that renders a rating widget.
        /// </summary>
        public RatingWrapper Rating(string id) {
            return Rating(id, (double?)null);
        }

        /// <summary>
        /// Returns a wrapper class that renders a rating widget.
        /// </summary>
        public RatingWrapper Rating( string id, double? initialValue ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            object value = Helper.ViewData.Eval( id );
            return InternalRating( Helper.GetFullName( id ), id, value, initialValue );
        }

        /// <summary>
        /// Returns a wrapper class that renders a rating widget.
        /// </summary>
        public RatingWrapper RatingFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            return RatingFor(expression, null);
        }

        /// <summary>
        /// Returns a wrapper class that renders a rating widget.
        /// </summary>
        public RatingWrapper RatingFor<TProperty>( Expression<Func<TModel, TProperty>> expression, double? initialValue ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            return InternalRating( Helper.GetFullName( name ), name, value, initialValue );
        }

        private RatingWrapper InternalRating( string fullName, string name, object value, double? initialValue ) {
            RatingWrapper wrapper = new RatingWrapper( Helper ).ID( name );
            wrapper.Model.InputName = fullName;
            double doubleValue;
            // An initial value is used only when nothing non-empty was posted for this field.
            // After a postback, the bound value that reflects the user's input wins.
            if ( initialValue != null && String.IsNullOrEmpty( GetClientValueFromForm( fullName ) ) ) {
                wrapper.Value( initialValue.Value );
            } else if ( value != null && value.TryChangeType<double>( out doubleValue ) ) {
                wrapper.Value( doubleValue );
            }
            return wrapper;
        }

        /// <summary>
        /// Renders a rating widget.
        /// </summary>
        public MvcHtmlString Rating( RatingModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new RatingRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Renders a rating widget.
        /// </summary>
        public MvcHtmlString Rating(string id, RatingModel model) {
            if (String.IsNullOrEmpty(id)) { throw new ArgumentNullException("id"); }
            if (model == null) { throw new ArgumentNullException("model"); }
            model.ID = id;
            string inputName = model.InputName = Helper.GetFullName(id);
            string ratingValue = GetClientValueFromForm(inputName);
            double doubleValue;
            // A field posted blank clears the value. A value that does not parse keeps the model's
            // own value. Parsing uses the current culture.
            if ( ratingValue != null ) {
                if ( ratingValue.Length == 0 ) {
                    model.Value = null;
                }
                else if ( Double.TryParse( ratingValue, out doubleValue ) ) {
                    model.Value = doubleValue;
                }
            }
            // The rating is treated as a numeric, non-editor widget: a non-editable annotation
            // disables it and range rules set its minimum and maximum.
            AdjustForDataAnnotations( Helper, model, id, false, true, false, null );
            return MvcHtmlString.Create( new RatingRenderer( Helper, model ).Render() );
        }
#endregion // RatingExtensions

#region SelectMenuExtensions
        /// <summary>
        /// Returns a wrapper class that renders a select menu.
        /// </summary>
        public SelectMenuWrapper SelectMenu() {
            return new SelectMenuWrapper( Helper );
        }

        /// <summary>
        /// Renders a select menu.
        /// </summary>
        public MvcHtmlString SelectMenu( SelectMenuModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new SelectMenuRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Renders a select menu.
        /// </summary>
        public MvcHtmlString SelectMenu(string id, SelectMenuModel model) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            // There is no initial value here, because the user has already populated the
            // selection.
            model.InputName = Helper.GetFullName( id ); // there's no initial value, the user has already populated the selection
            object value = null;
            // An error while evaluating or applying the bound value leaves the selection the model
            // already had.
            try {
                value = Helper.ViewData.Eval( id );
                FixMenuSelection( model, value );
            } catch ( Exception ) {
            }
            return MvcHtmlString.Create( new SelectMenuRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a select menu.
        /// </summary>
        public SelectMenuWrapper SelectMenu( string id ) {
            return SelectMenu( id, false );
        }

        /// <summary>
        /// Returns a wrapper class that renders a select menu.
        /// </summary>
        public SelectMenuWrapper SelectMenu(string id, bool multiple) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            object value = Helper.ViewData.Eval( id );
            return InternalSelectMenu( Helper.GetFullName( id ), id, value, multiple );
        }

        /// <summary>
        /// Returns a wrapper class that renders a select menu.
        /// </summary>
        public SelectMenuWrapper SelectMenuFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            return SelectMenuFor(expression, false);
        }

        /// <summary>
        /// Returns a wrapper class that renders a select menu.
        /// </summary>
        public SelectMenuWrapper SelectMenuFor<TProperty>( Expression<Func<TModel, TProperty>> expression, bool multiple ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            return InternalSelectMenu( Helper.GetFullName( name ), name, value, multiple );
        }

        private SelectMenuWrapper InternalSelectMenu( string fullName, string name, object value, bool multiple ) {
            SelectMenuWrapper wrapper = new SelectMenuWrapper( Helper ).ID( name );
            wrapper.Model.Multiple = multiple;
            wrapper.Model.InputName = fullName;
            FixMenuSelection( wrapper.Model, value );
            return wrapper;
        }

        private void FixMenuSelection(SelectMenuModel model, object value) {
            if (value == null) {
                return;
            }
            // A string[] value is used as the full multi-selection. Any other value that converts
            // to a string becomes a single selected value.
            if ( value is string[] ) {
                model.SelectedValues = (string[])value;
                return;
            }
            string result;
            if (value.TryChangeType<string>(out result)) {
                model.SelectedValues = new string[] { result };
            }
        }
#endregion // SelectMenuExtensions

#region SliderExtensions
        /// <summary>
        /// Returns a wrapper class that renders a slider.
        /// </summary>
        public SliderWrapper Slider() {
            return new SliderWrapper( Helper );
        }

        /// <summary>
        /// Renders a slider.
        /// </summary>
        public MvcHtmlString Slider( SliderModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new SliderRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a slider.
        /// </summary>
        public SliderWrapper Slider( string id ) {
            return Slider( id, (double?)null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a slider.
        /// </summary>
        public SliderWrapper Slider( string id, double? initialValue ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            object value = Helper.ViewData.Eval( id );
            return InternalSlider( Helper.GetFullName( id ), id, value, initialValue );
        }

        /// <summary>
        /// Returns a wrapper class that renders a slider.
        /// </summary>
        public SliderWrapper SliderFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            return SliderFor( expression, null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a slider.
        /// </summary>
        public SliderWrapper SliderFor<TProperty>( Expression<Func<TModel, TProperty>> expression, double? initialValue ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            return InternalSlider( Helper.GetFullName( name ), name, value, initialValue );
        }

        private SliderWrapper InternalSlider( string fullName, string name, object value, double? initialValue ) {
            SliderWrapper wrapper = new SliderWrapper( Helper ).ID( name );
            wrapper.Model.InputName = fullName;
            double doubleValue;
            // As with the rating, the initial value applies only when no non-empty value was
            // posted for the field.
            if ( initialValue != null && String.IsNullOrEmpty( GetClientValueFromForm( fullName ) ) ) {
                wrapper.Value( initialValue.Value );
            } else if ( value != null && value.TryChangeType<double>( out doubleValue ) ) {
                wrapper.Value( doubleValue );
            }
            return wrapper;
        }

        /// <summary>
        /// Renders a slider.
        /// </summary>
        public MvcHtmlString Slider( string id, SliderModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            string inputName = model.InputName = Helper.GetFullName( id );
            string sliderValue = GetClientValueFromForm( inputName );
            double doubleValue;
            // A blank posted value clears the slider and a value that does not parse is ignored.
            // The model's own value is kept when nothing was posted.
            if ( sliderValue != null ) {
                if ( sliderValue.Length == 0 ) {
                    model.Value = null;
                }
                else if ( Double.TryParse( sliderValue, out doubleValue ) ) {
                    model.Value = doubleValue;
                }
            }
            return MvcHtmlString.Create( new SliderRenderer( Helper, model ).Render() );
        }
#endregion // SliderExtensions

#region TextBoxExtensions
        /// <summary>
        /// Returns a wrapper class that renders a text box.
        /// </summary>
        public TextBoxWrapper TextBox() {
            return new TextBoxWrapper( Helper );
        }

        /// <summary>
        /// Renders a text box.
        /// </summary>
        public MvcHtmlString TextBox( TextBoxModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new TextBoxRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a text box.
        /// </summary>
        public TextBoxWrapper TextBox( string id ) {
            return TextBox( id, (string)null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a text box.
        /// </summary>
        public TextBoxWrapper TextBox( string id, string initialValue ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            object value = Helper.ViewData.Eval( id );
            return InternalTextBox( Helper.GetFullName( id ), id, value, initialValue );
        }

        /// <summary>
        /// Returns a wrapper class that renders a text box.
        /// </summary>
        public TextBoxWrapper TextBoxFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            return TextBoxFor( expression, null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a text box.
        /// </summary>
        public TextBoxWrapper TextBoxFor<TProperty>( Expression<Func<TModel, TProperty>> expression, string initialValue ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            return InternalTextBox( Helper.GetFullName( name ), name, value, initialValue );
        }

        private TextBoxWrapper InternalTextBox( string fullName, string name, object value, string initialValue ) {
            TextBoxWrapper wrapper = new TextBoxWrapper( Helper ).ID( name );
            wrapper.Model.InputName = fullName;
            string textValue;
            // Unlike the slider and rating, this checks for null only, so a text box posted blank
            // does not fall back to the initial value but shows the bound, usually empty, text.
            if ( initialValue != null && GetClientValueFromForm( fullName ) == null ) {
                wrapper.Text( initialValue );
            } else if ( value != null && value.TryChangeType<string>( out textValue ) ) {
                wrapper.Text( textValue );
            }
            return wrapper;
        }

        /// <summary>
        /// Renders a text box.
        /// </summary>
        public MvcHtmlString TextBox( string id, TextBoxModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            string textInputName = model.InputName = Helper.GetFullName( id );
            string textValue = GetClientValueFromForm( textInputName );
            // A posted empty string replaces the model text, so a blank the user submitted is
            // kept.
            if ( textValue != null ) {
                model.Text = textValue;
            }
            return MvcHtmlString.Create( new TextBoxRenderer( Helper, model ).Render() );
        }
#endregion // TextBoxExtensions

#region ToggleSwitchExtensions
        /// <summary>
        /// Returns a wrapper class that renders a toggle switch.
        /// </summary>
        public ToggleSwitchWrapper ToggleSwitch() {
            return new ToggleSwitchWrapper( Helper );
        }

        /// <summary>
        /// Renders a toggle switch.
        /// </summary>
        public MvcHtmlString ToggleSwitch( ToggleSwitchModel model ) {
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            return MvcHtmlString.Create( new ToggleSwitchRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// Returns a wrapper class that renders a toggle switch.
        /// </summary>
        public ToggleSwitchWrapper ToggleSwitch( string id ) {
            return ToggleSwitch( id, (bool?)null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a toggle switch.
        /// </summary>
        public ToggleSwitchWrapper ToggleSwitch( string id, bool? initialState ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            ToggleSwitchWrapper wrapper = new ToggleSwitchWrapper( Helper );
            wrapper.Model.ID = id;
            // The full (prefixed) name is used both as the input name and for the form lookup.
            string name = wrapper.Model.InputName = Helper.GetFullName( id );
            object value = null;
            // Evaluation errors are swallowed so the switch still renders from its initial state
            // or its default.
            try {
                value = Helper.ViewData.Eval( id );
            } catch ( Exception ) {
            }
            FixToggleSwitchSelection( wrapper.Model, name, value, initialState );
            return wrapper;
        }

        /// <summary>
        /// Returns a wrapper class that renders a toggle switch.
        /// </summary>
        public ToggleSwitchWrapper ToggleSwitchFor<TProperty>( Expression<Func<TModel, TProperty>> expression ) {
            return ToggleSwitchFor( expression, null );
        }

        /// <summary>
        /// Returns a wrapper class that renders a toggle switch.
        /// </summary>
        public ToggleSwitchWrapper ToggleSwitchFor<TProperty>( Expression<Func<TModel, TProperty>> expression, bool? initialState ) {
            if ( expression == null ) { throw new ArgumentNullException( "expression" ); }
            string name;
            object value;
            Helper.GetNameValueFromExpression<TModel, TProperty>(expression, out name, out value);
            ToggleSwitchWrapper wrapper = new ToggleSwitchWrapper( Helper );
            wrapper.Model.ID = name;
            // The form is checked under the full name, the same name the input posts under.
            string fullName = wrapper.Model.InputName = Helper.GetFullName( name );
            FixToggleSwitchSelection( wrapper.Model, fullName, value, initialState );
            return wrapper;
        }

        /// <summary>
        /// Renders a toggle switch.
        /// </summary>
        public MvcHtmlString ToggleSwitch( string id, ToggleSwitchModel model ) {
            if ( String.IsNullOrEmpty( id ) ) { throw new ArgumentNullException( "id" ); }
            if ( model == null ) { throw new ArgumentNullException( "model" ); }
            model.ID = id;
            string inputName = model.InputName = Helper.GetFullName( id );
            string switchState = GetClientValueFromForm( inputName );
            // A missing or blank posted value keeps the model's state. Only "true" or "false",
            // ignoring case, change it, and any other value is ignored.
            if ( !String.IsNullOrEmpty( switchState ) ) {
                switchState = switchState.ToLowerInvariant();
                if ( switchState.Equals( "true" ) ) {
                    model.SwitchedState = true;
                } else if ( switchState.Equals( "false" ) ) {
                    model.SwitchedState = false; 
                }
            }
            return MvcHtmlString.Create( new ToggleSwitchRenderer( Helper, model ).Render() );
        }

        /// <summary>
        /// An explicit initial state wins only when nothing non-empty was posted under the name.
        /// Otherwise the bound value is used if it converts to a bool, and if it does not, the
        /// state is left unchanged.
        /// </summary>
        private void FixToggleSwitchSelection( ToggleSwitchModel model, string name, object value, bool? initialState ) {
            if ( initialState != null && String.IsNullOrEmpty( GetClientValueFromForm( name ) ) ) {
                model.SwitchedState = initialState;
                return;
            }
            bool boolValue;
            if ( value != null && value.TryChangeType<bool>( out boolValue ) ) {
                model.SwitchedState = boolValue;
            }
        }
#endregion // ToggleSwitchExtensions
    }
}
