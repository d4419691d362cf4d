/*
 * Wraps one ListViewFilteredField in a chain of fluent setters. Each method writes one property
 * onto the wrapped field and returns the same wrapper. FilteredField exposes the wrapped instance,
 * which the filtered-fields builder adds to its list when it creates the wrapper.
 */
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewFilteredFieldWrapper
    {
        private ListViewFilteredField s = new ListViewFilteredField();
        public ListViewFilteredField FilteredField
        {
            get { return s; }
        }

        public ListViewFilteredFieldWrapper FieldName(string fieldName)
        {
            s.FieldName = fieldName;
            return this;
        }

        public ListViewFilteredFieldWrapper SearchValue(string searchValue)
        {
            s.SearchValue = searchValue;
            return this;
        }

        public ListViewFilteredFieldWrapper Condition(string condition)
        {
            s.Condition = condition;
            return this;
        }

        public ListViewFilteredFieldWrapper Logic(string logic)
        {
            s.Logic = logic;
            return this;
        }
    }
}
