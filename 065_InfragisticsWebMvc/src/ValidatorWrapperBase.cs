using System;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    #region ValidatorWrapperBase

    /// <summary>
    /// Wrapper for the validator field model used to handle configuration options. 
    /// </summary>
    
    public class ValidatorWrapperBase<T, TOut>: LocalizationBaseWrapper<T, TOut>
        where T : ValidatorOptionsBase, new()
        where TOut : ValidatorWrapperBase<T, TOut>
    {

        #region _helper

        /// <summary>
        /// Null for wrappers built over an existing model, such as the field and editor wrappers.
        /// ValidatorWrapper.Render hands it to the renderer.
        /// </summary>
        internal HtmlHelper _helper;
        #endregion // _helper

        #region Constructor
        /// <summary>
        /// Constructor that takes HtmlHelper 
        /// </summary>
        /// <param name="helper">HtmlHelper Instance</param>
        internal ValidatorWrapperBase(HtmlHelper helper)
            : base()
        {
            _helper = helper;
            // Derived wrappers that edit an existing model overwrite this fresh instance right
            // after the base constructor returns.
            Model = new T();
        }
        #endregion // Constructor

        #region ValueRange
        /// <summary>
        /// Setter method for ValueRange that takes only min and error message for a DateTime
        /// </summary>
        /// <param name="minValue">Minimum value as DateTime</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut ValueRange(DateTime? minValue, string errorMessage = "")
        {
            // Each ValueRange call replaces any earlier range rule. A bare null minimum cannot
            // choose between the DateTime and double overloads, so ValueRange(null) does not
            // compile without a cast.
            this.Model.ValueRange = new ValueRangeValidatorRule(minValue, null, errorMessage);
            return this as TOut;
        }

        /// <summary>
        /// Setter method for ValueRange that takes min, max and error message for a DateTime
        /// </summary>
        /// <param name="minValue">Minimum value as DateTime</param>
        /// <param name="maxValue">Maximum value as DateTime</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut ValueRange(DateTime? minValue, DateTime? maxValue, string errorMessage = "")
        {
            // Both bounds are boxed DateTime values. Either one may be null.
            this.Model.ValueRange = new ValueRangeValidatorRule(minValue, maxValue, errorMessage);
            return this as TOut;
        }

        /// <summary>
        /// Setter method for ValueRange that takes only min and error message for a double
        /// </summary>
        /// <param name="minValue">Minimum value as double</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut ValueRange(double? minValue, string errorMessage = "")
        {
            // An int argument converts to double, so ValueRange(5) binds here and not to the
            // DateTime overload.
            this.Model.ValueRange = new ValueRangeValidatorRule(minValue, null, errorMessage);
            return this as TOut;
        }

        /// <summary>
        /// Setter method for ValueRange that takes min, max and error message for a double
        /// </summary>
        /// <param name="minValue">Minimum value as double</param>
        /// <param name="maxValue">Maximum value as double</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut ValueRange(double? minValue, double? maxValue, string errorMessage = "")
        {
            // For example, ValueRange(1, 100, "Between 1 and 100") stores a minimum of 1.0 and a
            // maximum of 100.0 as doubles.
            this.Model.ValueRange = new ValueRangeValidatorRule(minValue, maxValue, errorMessage);
            return this as TOut;
        }
        #endregion // ValueRange

        #region LengthRange
        /// <summary>
        /// Setter method for LengthRange that takes only min and error message
        /// </summary>
        /// <param name="minLength">Minimum length as an integer</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut LengthRange(int? minLength, string errorMessage = "")
        {
            // Max is left null. A later LengthRange call replaces this rule.
            this.Model.LengthRange = new LengthRangeValidatorRule(minLength, null, errorMessage);
            return this as TOut;
        }

        /// <summary>
        /// Setter method for LengthRange that takes min, max and error message
        /// </summary>
        /// <param name="minLength">Minimum length as an integer</param>
        /// <param name="maxLength">Maximum length as an integer</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut LengthRange(int? minLength, int? maxLength, string errorMessage = "")
        {
            // For example, LengthRange(2, 10) stores a minimum of 2 and a maximum of 10.
            this.Model.LengthRange = new LengthRangeValidatorRule(minLength, maxLength, errorMessage);
            return this as TOut;
        }
        #endregion // LengthRange

        #region Required
        /// <summary>
        /// Setter method for required rule that takes boolean and error message
        /// </summary>
        /// <param name="required">Required is bool</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Required(bool? required, string errorMessage = "")
        {
            // Only true creates the rule. False or null sets Required to null, which drops any
            // earlier rule together with its message.
            this.Model.Required = required == true ? new ValidatorRule(errorMessage) : null;
            return this as TOut;
        }
        #endregion // Required

        #region Threshold
        /// <summary>
        /// Setter method for Threshold property
        /// </summary>
        /// <param name="threshold">Integer that represents number of characters/digits that should be entered before the validator is verified</param>
        /// <returns></returns>
        public TOut Threshold(int? threshold)
        {
            // Null is passed through as is.
            this.Model.Threshold = threshold;
            return this as TOut; 
        }
        #endregion // Threshhold

        #region ErrorMesssage
        /// <summary>
        /// Setter method for error message property
        /// </summary>
        /// <param name="errorMessage">Error message as string</param>
        /// <returns></returns>
        public TOut ErrorMessage(string errorMessage)
        {
            // This is the model-level message, separate from the messages held by each rule.
            this.Model.ErrorMessage = errorMessage;
            return this as TOut; 
        }
        #endregion // ErrorMessage

        #region SuccessMesssage
        /// <summary>
        /// Setter method for success message property
        /// </summary>
        /// <param name="successMessage">Success message that is going to be shown when validation is true. Ignored when UI is not set. </param>
        /// <returns></returns>
        public TOut SuccessMessage(string successMessage)
        {
            this.Model.SuccessMessage = successMessage;
            return this as TOut; 
        }
        #endregion // SuccessMessage

        #region MessageTarget
        /// <summary>
        /// Setter method for message target property
        /// </summary>
        /// <param name="messageTarget">Message target where the messages are going to be posted.</param>
        /// <returns></returns>
        public TOut MessageTarget(string messageTarget)
        {
            this.Model.MessageTarget = messageTarget;
            return this as TOut; 
        }
        #endregion // MessageTarget

        #region Pattern
        /// <summary>
        /// Setter method for pattern validator rule
        /// </summary>
        /// <param name="pattern">Pattern is string representation of regular expression. </param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Pattern(string pattern, string errorMessage = "")
        {
            // A second call replaces the first pattern. The expression goes through
            // PatternValidatorRule, which doubles its backslashes when writing JSON.
            this.Model.Pattern = new PatternValidatorRule(pattern, errorMessage);
            return this as TOut; 
        }
        #endregion // Pattern

        #region EqualTo
        /// <summary>
        /// Setter method for EqualTo property
        /// </summary>
        /// <param name="selector">Selector is jQuery selector representation of the field we are comparing against</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut EqualTo(string selector, string errorMessage = "")
        {
            // Replaces any earlier EqualTo rule.
            this.Model.EqualTo = new EqualToValidatorRule(selector, errorMessage);
            return this as TOut;
        }
        #endregion //EqualTo

        #region Custom
        /// <summary>
        /// Setter method for Custom validator
        /// </summary>
        /// <param name="method">Method as string. Method should return true or false</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Custom(string method, string errorMessage = "")
        {
            // The method name is stored as given, and a later call replaces it.
            this.Model.Custom = new CustomValidatorRule(method, errorMessage);
            return this as TOut;
        }
        #endregion // Custom

        #region Number
        /// <summary>
        /// Setter method for Number validator
        /// </summary>
        /// <param name="isNumber">Bool that should be set in order to turn on/off. Default is off</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Number(bool? isNumber, string errorMessage = "")
        {
            // Follows the same flag rule as Required: only true keeps a rule. Here the rule
            // carries no separators.
            this.Model.Number = isNumber == true ? new NumberValidatorRule(errorMessage) : null;
            return this as TOut;
        }

        /// <summary>
        /// Setter method for Number validator
        /// </summary>
        /// <param name="isNumber">Bool that should be set in order to turn on/off. Default is off</param>
        /// <param name="decimalSeparator">Char that should be set as a decimal separator in the number</param>
        /// <param name="thousandsSeparator">Char that should be set as a thousands separator in the number</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Number(bool? isNumber, char? decimalSeparator, char? thousandsSeparator, string errorMessage = "")
        {
            // The separators are kept only when isNumber is true. With false or null they are
            // discarded along with the rule.
            this.Model.Number = isNumber == true ? new NumberValidatorRule(decimalSeparator, thousandsSeparator, errorMessage) : null;
            return this as TOut;
        }
        #endregion // Number

        #region Date
        /// <summary>
        /// Setter method for Date validator
        /// </summary>
        /// <param name="isDate">Bool that can be used for flag </param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Date(bool? isDate, string errorMessage = "")
        {
            // Only true creates the rule. False or null removes it.
            this.Model.Date = isDate == true ? new ValidatorRule(errorMessage) : null;
            return this as TOut;
        }
        #endregion // Date

        #region Email
        /// <summary>
        /// Setter method for Email validator
        /// </summary>
        /// <param name="isEmail">Bool value that indicates if validator should be set</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut Email(bool? isEmail, string errorMessage = "")
        {
            // Only true creates the rule. False or null removes it.
            this.Model.Email = isEmail == true ? new ValidatorRule(errorMessage) : null;
            return this as TOut;
        }
        #endregion // Email

        #region CreditCard
        /// <summary>
        /// Setter method for CreditCard validator
        /// </summary>
        /// <param name="isCreditCard">Bool value that indicates if validator should be set</param>
        /// <param name="errorMessage">Error message as a string</param>
        /// <returns></returns>
        public TOut CreditCard(bool? isCreditCard, string errorMessage = "")
        {
            // Only true creates the rule. False or null removes it.
            this.Model.CreditCard = isCreditCard == true ? new ValidatorRule(errorMessage) : null;
            return this as TOut;
        }
        #endregion // CreditCard

        #region ExecuteAllRules
        /// <summary>
        /// Setter method for execute all rules
        /// </summary>
        /// <param name="executeAllRules">executeAllRules is bool</param>
        /// <returns></returns>
        public TOut ExecuteAllRules(bool? executeAllRules)
        {
            this.Model.ExecuteAllRules = executeAllRules;
            return this as TOut;
        }
        #endregion // ExecuteAllRules

        #region OnBlur
        /// <summary>
        /// Setter method for OnBlur
        /// </summary>
        /// <param name="onBlur">onBlur is bool</param>
        /// <returns></returns>
        public TOut OnBlur(bool? onBlur)
        {
            this.Model.OnBlur = onBlur;
            return this as TOut;
        }
        #endregion // OnBlur

        #region OnChange
        /// <summary>
        /// Setter method for OnChange
        /// </summary>
        /// <param name="onChange">onChange is bool</param>
        /// <returns></returns>
        public TOut OnChange(bool? onChange)
        {
            this.Model.OnChange = onChange;
            return this as TOut;
        }
        #endregion // OnChange

        #region OnSubmit
        /// <summary>
        /// Setter method for OnSubmit
        /// </summary>
        /// <param name="onSubmit">onSubmit is bool</param>
        /// <returns></returns>
        public TOut OnSubmit(bool? onSubmit)
        {
            this.Model.OnSubmit = onSubmit;
            return this as TOut;
        }
        #endregion // onSubmit

        #region NotificationOptions
        /// <summary>
        /// Setter method for notification options events
        /// </summary>
        /// <param name="action">action that configures the notification options</param>
        /// <returns></returns>
        public TOut NotificationOptions(Action<NotifierOptionsWrapper> action)
        {
            if (action != null)
            {
                // The wrapper edits the object returned by the NotificationOptions getter, and
                // nothing is assigned back. The settings therefore reach the model only through
                // that instance. A null action leaves the options untouched.
                NotifierOptionsWrapper wrapper = new NotifierOptionsWrapper(this.Model.NotificationOptions);
                action(wrapper);
            }
            return this as TOut;
        }
        #endregion // NotificationOptions

    }
    #endregion //ValidatorWrapperBase
}
