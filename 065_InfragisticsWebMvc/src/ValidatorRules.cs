using System;
using Infragistics.Web.Mvc.Framework;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
	#region ValidatorRules

	#region CustomValidatorRule
	/// <summary>
	/// Validator object that is used to find model for igCustomValidator
	/// </summary>
	
	public class CustomValidatorRule : ValidatorRule
	{
		/// <summary>
		/// Constructor	
		/// </summary>
		public CustomValidatorRule()
		{
		}

		/// <summary>
		/// Constructor that takes method
		/// </summary>
		/// <param name="method">Method name as a string</param>
		/// <param name="errorMessage">Error message as a string</param>
		public CustomValidatorRule(string method, string errorMessage)
			: base(errorMessage)
		{
			// The method is kept as text under "method" and is not checked here.
			Method = method;
		}

		#region Method
		/// <summary>
		/// Validation method. Method should return true or false only.
		/// </summary>
		public string Method
		{
			get { return GetString("method"); }
			set { SetString("method", value); }
		}
		#endregion // Method

	}
	#endregion // CustomValidatorRule

    #region EqualToValidatorRule
    /// <summary>
    /// Validator object that takes target selector to compare field value. 
    /// </summary>
    public class EqualToValidatorRule : ValidatorRule
    {
        /// <summary>
        /// Constructor	
        /// </summary>
        public EqualToValidatorRule()
        {
        }

        /// <summary>
        /// Constructor that takes method
        /// </summary>
        /// <param name="selector">Selector on which field value is compared to as a string</param>
        /// <param name="errorMessage">Error message as a string</param>
        public EqualToValidatorRule(string selector, string errorMessage)
            : base(errorMessage)
        {
            // Stored under "selector". The other field is found by a jQuery selector such as
            // "#password".
            Selector = selector;
        }

        #region Selector
        /// <summary>
        /// Selector for the field on which value will be compared. 
        /// </summary>
        public string Selector
        {
            get { return GetString("selector"); }
            set { SetString("selector", value); }
        }
        #endregion // Selector
    }

    #endregion // EqualToValidatorRule

    #region PatternValidatorRule
    /// <summary>
	/// Model for igValidator rule
	/// </summary>
	
    public class PatternValidatorRule : ValidatorRule
	{
		/// <summary>
		/// Constructor	
		/// </summary>
		public PatternValidatorRule()
		{
		}

		/// <summary>
		/// Constructor that takes expression and error message
		/// </summary>
		/// <param name="expresion">JavaScript regular expression</param>
		/// <param name="errorMessage">Error message to be displayed to user</param>
		public PatternValidatorRule(string expresion, string errorMessage)
			: base(errorMessage)
		{
			// Goes through the Expression setter, so the backslash doubling in JsonFromString
			// applies to it.
			Expression = expresion;
		}

		#region Expression
		/// <summary>
		/// JavaScript regular expression
		/// </summary>
		public string Expression
		{
			get { return GetString("expression"); }
			set { SetString("expression", value); }
		}
		#endregion // Expression

		#region JsonFromString
		/// <summary>
		/// Temporary method that is introduced for the back slashes to be escape. Right now the back slash character i's not escaped.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected override string JsonFromString(string s)
		{
			// The match is by value, not by property, so any string written for this rule whose
			// text equals Expression is doubled too. For example, \d{3} is written as \\d{3}.
			if (s == Expression)
			{
				s = s.Replace("\\", "\\\\");
			}
			return base.JsonFromString(s);
		}
		#endregion // JsonFromString

	}
	#endregion // PatternValidatorRule

	#region ValueRangeValidatorRule
	/// <summary>
	/// Validator that is used to find model for igValueRangeValidator
	/// </summary>
	
	public class ValueRangeValidatorRule : ValidatorRule
	{
		/// <summary>
		/// Constructor	
		/// </summary>
		public ValueRangeValidatorRule()
		{
		}

		/// <summary>
		/// Constructor that takes min, max and error message
		/// </summary>
		/// <param name="min">Min of the range. Can be either number or date time</param>
		/// <param name="max">Max of the range. Can be either number or date time</param>
		/// <param name="errorMessage">Error message as a string</param>
		public ValueRangeValidatorRule(object min, object max, string errorMessage)
			: base(errorMessage)
		{
			// Both bounds are boxed as object, so one rule type serves numbers and DateTime
			// values. The minimum-only wrapper overloads pass null for Max.
			Min = min;
			Max = max;
		}

		#region Min
		/// <summary>
		/// Min of the range. Can be either number or date time.
		/// </summary>
		public object Min
		{
			get { return this.GetValue<object>("min"); }
			set { this.SetValue<object>("min", value); }
		}
		#endregion // Min

		#region Max
		/// <summary>
		/// Max of the range. Can be either number or date time.
		/// </summary>
		public object Max
		{
			get { return this.GetValue<object>("max"); }
			set { this.SetValue<object>("max", value); }
		}
		#endregion // Max

	}
	#endregion // ValueRangeValidatorRule

	#region LengthRangeValidatorRule
	/// <summary>
	/// Validator specific for igValidator that validates length range. 
	/// </summary>
	
	public class LengthRangeValidatorRule : ValidatorRule
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LengthRangeValidatorRule()
		{
		}

		/// <summary>
		/// Constructor that takes min, max and error message
		/// </summary>
		/// <param name="min">Min of the range as an integer</param>
		/// <param name="max">Max of the range as an integer</param>
		/// <param name="errorMessage">Error message as a string</param>
		public LengthRangeValidatorRule(int? min, int? max, string errorMessage)
			: base(errorMessage)
		{
			// Either bound may be null. The minimum-only wrapper overload passes null for Max.
			Min = min;
			Max = max;
		}

		#region Min
		/// <summary>
		/// Min value. 
		/// </summary>
		public int? Min
		{
			get { return GetInt("min"); }
			set { SetInt("min", value); }
		}
		#endregion // Min

		#region Max
		/// <summary>
		/// Max value 
		/// </summary>
		public int? Max
		{
			get { return GetInt("max"); }
			set { SetInt("max", value); }
		}
		#endregion // Max

	}
	#endregion // LengthRangeValidatorRule

	#region NumberValidatorRule
	/// <summary>
	/// Validator that is used to find model for igNumberValidator
	/// </summary>
	
	public class NumberValidatorRule : ValidatorRule
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NumberValidatorRule()
		{
		}

		/// <summary>
		/// Constructor that takes error message
		/// </summary>
		/// <param name="errorMessage">Error message as a string</param>
		public NumberValidatorRule(string errorMessage)
			: base(errorMessage)
		{
		}

		/// <summary>
		/// Constructor that takes decimal separator, thousands separator and error message
		/// </summary>
		/// <param name="decimalSeparator">Decimal separator is char</param>
		/// <param name="thousandsSeparator">Thousands separator is char</param>
		/// <param name="errorMessage">Error message as a string</param>
		public NumberValidatorRule(char? decimalSeparator, char? thousandsSeparator, string errorMessage)
			: base(errorMessage)
		{
			// Null separators are passed to the setters as they are.
			DecimalSeparator = decimalSeparator;
			ThousandsSeparator = thousandsSeparator;
		}

		#region DecimalSeparator
		/// <summary>
		/// Decimal separator is char
		/// </summary>
		public char? DecimalSeparator
		{
			get { return GetChar("decimalSeparator"); }
			set { SetChar("decimalSeparator", value); }
		}
		#endregion // DecimalSeparator

		#region ThousandsSeparator
		/// <summary>
		/// Thousands separator is char
		/// </summary> 
		public char? ThousandsSeparator
		{
			get { return GetChar("thousandsSeparator"); }
			set { SetChar("thousandsSeparator", value); }
		}
		#endregion // ThousandsSeparator

	}
	#endregion // NumberValidatorRule

	#region ValidatorRule
	/// <summary>
	/// Validator rule. Represents base validator. 
	/// </summary>
	public class ValidatorRule : ModelBase
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public ValidatorRule()
		{
			// Goes through the escape-filter setter, like every other assignment of the message.
			ErrorMessage = null;
		}


		/// <summary>
		/// Constructor that takes errorMessage as a parameter. 
		/// </summary>
		/// <param name="errorMessage">Error message that will be displayed to the user</param>
		public ValidatorRule(string errorMessage)
		{
			// The wrapper setters pass "" when no message is given, not null.
			ErrorMessage = errorMessage;
		}

		#region ErrorMessage

		
		/// <summary>
		/// Gets or sets error message.
		/// </summary>
		/// <value>The error message.</value>
		public string ErrorMessage { get { return GetStringWithEscapeFilter("errorMessage"); } set { SetStringWithEscapeFilter("errorMessage", value); } }
		#endregion // ErrorMessage

	}
	#endregion // ValidatorRule
	#endregion // ValidatorRules
}
