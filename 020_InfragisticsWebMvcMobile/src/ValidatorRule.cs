using System.Linq;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// An option for the validator.
    /// </summary>
    public class ValidatorRule : Utility.ModelBase
    {
        /// <summary>
        /// Sets no message by default, so the client uses its default error text.
        /// </summary>
        public ValidatorRule()
        {
            ErrorMessage = null;
        }

        public ValidatorRule(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Specifies the message to display in the validator summary when the object fails validation. The message can be text, HTML markup, or the ID of an element that contains the error message. If left unset, the default error message from the globalized validator messages strings file is used; if set to an empty string, no error message is displayed.
        /// </summary>
        public string ErrorMessage
        {
            // Stored under the client option name errorMessage, with escaping applied when it is
            // set and read.
            get { return this.GetStringWithEscapeFilter("errorMessage"); }
            set { this.SetStringWithEscapeFilter("errorMessage", value); }
        }
    }

    /// <summary>
    /// Applies a custom validation rule to an object. To apply more than one custom validation instance, use the "Option" property and underline custom validation options.
    /// </summary>
    public class CustomValidatorRule : ValidatorRule
    {
        public CustomValidatorRule()
        {
        }

        /// <summary>
        /// The method argument is stored in Selector, which the client gets as its method option.
        /// </summary>
        public CustomValidatorRule(string method, string errorMessage)
            : base(errorMessage)
        {
            this.Selector = method;
        }

        /// <summary>
        /// Specifies the name of the callback function that should determine whether an object containing an igValidator widget is valid. The name should be without "()", "window" or a namespace qualifier. Namespaces are also supported. Alternatively, you can specify an object selector which contains the callback function as a comma-separated object ID selector, the function object itself, or the ID of an object containing the function object.
        /// </summary>
        public string Selector
        {
            // Serialized as "method", not "selector".
            get { return this.GetString("method"); }
            set { this.SetString("method", value); }
        }
    }

    
    /// <summary>
    /// Applies an equal to validator control to an object. You can use this validation rule to set a target for an object containing an igValidator widget. This option works with two-way data binding where the source must be bound to the target and validated. This option can take a function that has a data source instance passed in as a parameter.
    /// </summary>
    public class EqualToValidatorRule : ValidatorRule
    {
        public EqualToValidatorRule()
        {
        }

        public EqualToValidatorRule(string selector, string errorMessage)
            : base(errorMessage)
        {
            this.Selector = selector;
        }

        /// <summary>
        /// Specifies the binding source of the object, which your object's binding block is equal to. Specify an object selector which contains the binding source as a comma-separated object ID selector, the data binding source object itself, or the ID of an object containing the data binding source.
        /// </summary>
        public string Selector
        {
            // Serialized as "selector".
            get { return this.GetString("selector"); }
            set { this.SetString("selector", value); }
        }
    }

       

    
    /// <summary>
    /// Applies the pattern check on an object. You can use this option to specify the default regular expression for the object containing an igValidator widget. This option works with the widgets supporting two-way data binding and elements with the "value" property. This option can also have a regular expression as string
    /// </summary>
    public class PatternValidatorRule : ValidatorRule
    {
        public PatternValidatorRule()
        {
        }

        public PatternValidatorRule(string expresion, string errorMessage)
            : base(errorMessage)
        {
            this.Expression = expresion;
        }

        /// <summary>
        /// Specifies the default regular expression for the object containing an igValidator widget. This option works with the widgets supporting two-way data binding and elements with the "value" property.
        /// </summary>
        public string Expression
        {
            // Stored as a string in the expression option.
            get { return this.GetString("expression"); }
            set { this.SetString("expression", value); }
        }
    }


    
    /// <summary>
    /// Applies a value range validation rule to the target object. You can set the minimum, maximum, or both minimum and maximum options. You can define the range of values applicable to the target object. This option can take a function that has a data binding block instance passed in as a parameter and should return a boolean value.
    /// </summary>
    public class ValueRangeValidatorRule : ValidatorRule
    {
        public ValueRangeValidatorRule()
        {
        }

        public ValueRangeValidatorRule(object min, object max, string errorMessage)
            : base(errorMessage)
        {
            this.Min = min;
            this.Max = max;
        }

        /// <summary>
        /// Specifies the minimum target object for which your object is valid. This will usually be a numeric value, or a string for string elements.
        /// </summary>
        public object Min
        {
            // Stored as object, so a number or a string passes to the client unchanged.
            get { return this.GetValue<object>("min"); }
            set { this.SetValue<object>("min", value); }
        }

        /// <summary>
        /// Specifies the maximum target object for which your object is valid. This will usually be a numeric value, or a string for string elements.
        /// </summary>
        public object Max
        {
            get { return this.GetValue<object>("max"); }
            set { this.SetValue<object>("max", value); }
        }
    }

    
    /// <summary>
    /// Applies a length range validation rule to the target object. You can set the minimum, maximum, or both minimum and maximum options. You can define the range of values applicable to the target object. This option can take a function that has a data binding block instance passed in as a parameter and should return a boolean value.
    /// </summary>
    public class LengthRangeValidatorRule : ValidatorRule
    {
        public LengthRangeValidatorRule()
        {
        }

        /// <summary>
        /// A null min or max leaves that bound unset.
        /// </summary>
        public LengthRangeValidatorRule(int? min, int? max, string errorMessage)
            : base(errorMessage)
        {
            this.Min = min;
            this.Max = max;
        }

        /// <summary>
        /// Specifies the Minimum Length for which your object is valid.
        /// </summary>
        public int? Min
        {
            get { return this.GetInt("min"); }
            set { this.SetInt("min", value); }
        }

        /// <summary>
        /// Specifies the maximum length for which your object is valid.
        /// </summary>
        public int? Max
        {
            get { return this.GetInt("max"); }
            set { this.SetInt("max", value); }
        }
    }

    /// <summary>
    /// Applies a numeric validation rule to the target object.
    /// </summary>
    public class NumberValidatorRule : ValidatorRule
    {
        public NumberValidatorRule()
        {
        }

        public NumberValidatorRule(string errorMessage)
            : base(errorMessage)
        {
        }

        public NumberValidatorRule(char? decimalSeparator, char? thousandsSeparator, string errorMessage)
            : base(errorMessage)
        {
            // A null separator leaves the client on the locale default.
            DecimalSeparator = decimalSeparator;
            ThousandsSeparator = thousandsSeparator;
        }

        /// <summary>
        /// Specifies the character the validator should expect as a decimal separator. If unset, the validator will use the locale's decimal separator (e.g. '.' for the en-US locale). Specify the string representation of the characters you want to use for decimal separator.
        /// </summary>
        public char? DecimalSeparator
        {
            get { return this.GetChar("decimalSeparator"); }
            set { this.SetChar("decimalSeparator", value); }
        }

        /// <summary>
        /// Specifies the character the validator should expect as a group or thousands separator. If unset, the validator will use the locale's group separator (e.g. ',' for the en-US locale). Specify the string representation of the characters you want to use for thousands separator.
        /// </summary>
        public char? ThousandsSeparator
        {
            get { return this.GetChar("thousandsSeparator"); }
            set { this.SetChar("thousandsSeparator", value); }
        }
    }

    
}
