using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	//Similar to a FilterExpression, but uses a value to provide the filtering criteria instead of a function.
	//This is right now used in the Filtering module.
	public class ListViewFilteredField : ListViewDataExpression
	{
		public string Logic
		{
			get { return GetString("logic"); }
			set { SetString("logic", value); }
		}

		public object SearchValue
		{
			get { return this.GetValue<object>("searchValue"); }
			set { this.SetValue<object>("searchValue", value); }
		}

		public string Condition
		{
			get { return GetString("condition"); }
			set { SetString("condition", value); }
		}

		/// <summary>
		/// Converts data stored in the model back into data which can be rendered as attributes.
		/// </summary>
		/// <param name="key">The unique key being used.</param>
		/// <param name="store">The data store in the model.</param>
		/// <returns></returns>
		protected override IDictionary<string, object> HtmlFromModelStore(string key, IDictionary<string, object> store)
		{
			//This is required so that we can force the search value to convert from string to a more appropriate data type,
			//if necessary.  Jquery Mobile does this for some cases (check, notOn, etc.), but not for lessThan, greaterThan, etc.
			FixSearchValue();

			return base.HtmlFromModelStore(key, store);
		}

		internal void FixSearchValue()
		{
			// Only string search values with a condition are converted; a value that is already a
			// number or DateTime is left as is.
			if (SearchValue == null || SearchValue.GetType() != typeof(string) || Condition == null)
			{
				return;
			}

			// This is only neccessary while values are coming in as strings.
			if (IsNumberCondition())
			{
				double val;
				// A value that does not parse stays a string. Parsing uses the current culture, so
				// "1,5" may give a different number depending on the server locale.
				if (Double.TryParse(this.SearchValue.ToString(), out val))
				{
					this.SearchValue = val;
				}
			}
			else if (IsDateTimeCondition() && SearchValue.GetType() != typeof(DateTime))
			{
				DateTime d;
				if (DateTime.TryParse(this.SearchValue.ToString(), out d))
				{
					this.SearchValue = d;
				}
			}
		}

		private bool IsNumberCondition()
		{
			// ToLower makes matching case-insensitive, so "LessThan" and "lessthan" both count.
			var condition = Condition.ToLower();

			return (condition == "lessthan" ||
					condition == "greaterthan" ||
					condition == "lessthanorequalto" ||
					condition == "greaterthanorequalto");
		}

		private bool IsDateTimeCondition()
		{
			var condition = Condition.ToLower();

			return (condition == "on" ||
						condition == "noton" ||
						condition == "today" ||
						condition == "yesterday" ||
						condition == "after" ||
						condition == "before" ||
						condition.Contains("year") ||
						condition.Contains("month"));
		}
	}
}
