using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    internal class ValidatorOptionsBase : MobileModelWidgetBase
    {
        /// <summary>
        /// Specifies the threshold of validation feedback to apply to the target object. The threshold specifies the minimum number of characters in the target object before the validator will display validation feedback.Threshold value is character based.Threshold is only available for string types
        /// </summary>
        public int? Threshold
        {
            get
            {
                return GetInt("threshold");
            }
            set
            {
                SetInt("threshold", value);
            }
        }

        /// <summary>
        /// Specifies the default range value validation settings. The range value options will be applied to the target object.You can set the minimum, maximum, or both minimum and maximum options.
        /// </summary>
        public ValueRangeValidatorRule ValueRange
        {
            get { return this.GetModel<ValueRangeValidatorRule>("valueRange"); }
            set { this.SetModel<ValueRangeValidatorRule>("valueRange", value); }
        }

        /// <summary>
        /// Specifies the default length range value validation settings. The length range value options will be applied to the target object.You can set the minimum, maximum, or both minimum and maximum options.
        /// </summary>
        public LengthRangeValidatorRule LengthRange
        {
            get { return this.GetModel<LengthRangeValidatorRule>("lengthRange"); }
            set { this.SetModel<LengthRangeValidatorRule>("lengthRange", value); }
        }

        
        /// <summary>
        /// Specifies the required rule. Apply the required rule to the target object. If this option is defined with a custom message, the target object is highlighted when the form is submitted with blank value or blank value for that object. This rule is not applicable for Checkbox types.
        /// </summary>
        public ValidatorRule Required
        {
            get { return this.GetModel<ValidatorRule>("required"); }
            set { this.SetModel<ValidatorRule>("required", value); }
        }

        
        /// <summary>
        /// Specifies the equal to rule. This option is used to apply the "equal to" rule to the validator.
        /// </summary>
        public EqualToValidatorRule EqualTo
        {
            get { return this.GetModel<EqualToValidatorRule>("equalTo"); }
            set { this.SetModel<EqualToValidatorRule>("equalTo", value); }
        }

        
        /// <summary>
        /// Specifies the custom callback function for the validator. You can apply a custom validation rule and callback function to your target object. by default, the name should be without "()", "window" or a namespace qualifier. Namespaces are also supported. Alternatively, you can also specify an object selector which contains the callback function as a comma-separated object ID selector, the function object itself, or the ID of an object containing the function object.
        /// </summary>
        public CustomValidatorRule Custom
        {
            get { return this.GetModel<CustomValidatorRule>("custom"); }
            set { this.SetModel<CustomValidatorRule>("custom", value); }
        }

        /// <summary>
        /// Specifies the default error message for all the object to which the invalid option is applied. If not specified, the error message is used from the globalized validator messages strings file. If set to 'empty string', no error message is displayed.
        /// </summary>
        public string ErrorMessage
        {
            get { return this.GetStringWithEscapeFilter("errorMessage"); }
            set { this.SetStringWithEscapeFilter("errorMessage", value); }
        }

        /// <summary>
        /// Specifies the default success message for target objects to which the valid option is applied. If not specified, no success message is displayed. This option is available for the objects which support two-way data binding. 
        /// </summary>
        public string SuccessMessage
        {
            get { return this.GetStringWithEscapeFilter("successMessage"); }
            set { this.SetStringWithEscapeFilter("successMessage", value); }
        }

        
        /// <summary>
        /// Specifies the pattern rule that applies to the target objects. When set, any validation defined via the binding options will be overridden by the binding instance and its corresponding validator. 
        /// </summary>
        public PatternValidatorRule Pattern
        {
            get { return this.GetModel<PatternValidatorRule>("pattern"); }
            set { this.SetModel<PatternValidatorRule>("pattern", value); }
        }

        
        /// <summary>
        /// Applies the date rule to the target objects. You can apply this option to the bound composite objects as a whole, for example dateEditor tag. When set, any validation defined via the binding options will be overridden by the binding instance and its corresponding validator. 
        /// </summary>
        public ValidatorRule Date
        {
            get { return this.GetModel<ValidatorRule>("date"); }
            set { this.SetModel<ValidatorRule>("date", value); }
        }

        
        /// <summary>
        /// Applies the email validation rule to the object. When set, any validation defined via the binding options will be overridden by the binding instance and its corresponding validator. 
        /// </summary>
        public ValidatorRule Email
        {
            get { return this.GetModel<ValidatorRule>("email"); }
            set { this.SetModel<ValidatorRule>("email", value); }
        }

        
        /// <summary>
        /// Applies the number validation rule to the target objects. You can apply this option to the bound composite objects as a whole, for example dateEditor tag. When set, any validation defined via the binding options will be overridden by the binding instance and its corresponding validator. 
        /// </summary>
        public NumberValidatorRule Number
        {
            get { return this.GetModel<NumberValidatorRule>("number"); }
            set { this.SetModel<NumberValidatorRule>("number", value); }
        }

        
        /// <summary>
        /// Specifies the targeted div element or HTML elements that accepts block level elements, such as "div" to display the validation errors and success messages. Specify a valid Jquery selector.Based on this option the error messages will be directed to the specified HTML element.
        /// </summary>
        public string MessageTarget
        {
            get { return this.GetString("messageTarget"); }
            set { this.SetString("messageTarget", value); }
        }

        
        /// <summary>
        /// Fires Validation on blur event. 
        /// </summary>
        public bool? OnBlur
        {
            // The client option keys are all lowercase: onblur, onchange and onsubmit.
            get { return this.GetBool("onblur"); }
            set { this.SetBool("onblur", value); }
        }


        /// <summary>
        /// Fires Validation on change event. 
        /// </summary>
        public bool? OnChange
        {
            get { return this.GetBool("onchange"); }
            set { this.SetBool("onchange", value); }
        }

        /// <summary>
        /// Fires Validation on form submit event. 
        /// </summary>
        public bool? OnSubmit
        {
            get { return this.GetBool("onsubmit"); }
            set { this.SetBool("onsubmit", value); }
        }

    }

    internal class EditorValidatorOptions : ValidatorOptionsBase
    {
        
        /// <summary>
        /// Determines if the required field indicator needs to be shown on the label or not. By default the required field indicator is shown to the left of the associated label for the control. If all controls on the form are required,to reduce clutter, required field indicator can be turned off globally by setting this boolean property to false. Even if this property is false, required field indicator for any individual controls can be turned off by setting the 'requiredIndication' validator property for the control to false.
        /// </summary>
        public bool? RequiredIndication
        {
            get { return this.GetBool("requiredIndication"); }
            set { this.SetBool("requiredIndication", value); }
        }

        /// <summary>
        /// Determines if the optional field indicator needs to be shown on the label or not. By default the optional field indicator is not shown to the left of the associated label for the control. If most of the controls are mandatory except for some optional,to reduce clutter required indicator can be turned off globally by setting the 'requiredIndication' property to false. Individual indicators for required fields can be turned off by setting the 'requiredIndication' option to false and individual indicators for optional fields can be turned ON by setting the 'optionalIndication' option to true.
        /// </summary>
        public bool? OptionalIndication
        {
            get { return this.GetBool("optionalIndication"); }
            set { this.SetBool("optionalIndication", value); }
        }
    }

    /// <summary>
    /// Applies validation rules to object containing an igValidator widget.
    /// </summary>
    internal class ValidatorModel : EditorValidatorOptions
    {
        /// <summary>
        /// Specifies the fields that are associated with a particular validation rules from group. These can be nested fields.
        /// </summary>
        public List<ValidatorField> Fields
        {
            get { return this.GetIEnumerable<List<ValidatorField>>("fields"); }
            set { this.SetIEnumerable<List<ValidatorField>>("fields", value); }
        }
    }

    /// <summary>
    /// One field's selector with its own rules; it reuses the key "selector" under the field.
    /// </summary>
    internal class ValidatorField : ValidatorOptionsBase
    {
        /// <summary>
        /// The id of the field
        /// </summary>
        public string FieldSelector
        {
            get { return this.GetString("selector"); }
            set { this.SetString("selector", value); }
        }
    }
}
