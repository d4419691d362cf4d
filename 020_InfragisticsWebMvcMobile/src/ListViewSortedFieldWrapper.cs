/*
 * Fluent wrapper around one sorted field: each call sets an option on the same instance and
 * returns the wrapper, so fields a builder has already listed still receive chained settings.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewSortedFieldWrapper
    {
        private ListViewSortedField s = new ListViewSortedField();

        public ListViewSortedField SortedField
        {
            get { return s; }
        }

        public ListViewSortedFieldWrapper FieldName(string fieldName)
        {
            s.FieldName = fieldName;
            return this;
        }

        public ListViewSortedFieldWrapper Direction(SortMode direction)
        {
            s.Direction = direction;
            return this;
        }
    }
}
