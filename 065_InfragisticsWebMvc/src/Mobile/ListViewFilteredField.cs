using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a field definition in a filtered field collection.
    /// </summary>
    /// <remarks>
    /// In each FilteredField definition specifies a field being filtered and the filtering logic and condition.
    /// </remarks>
    public class ListViewFilteredField : ListViewDataExpression
    {
        /// <summary>
        /// Sets or gets the logic property of ListView's filter field.
        /// </summary>
        /// <remarks>
        /// Accepts a string value.
        /// </remarks>
        /// <returns>The logic property of ListView's filter field.</returns>
        public string Logic
        {
            // The logic value is passed to the client as it stands. No allowed values are checked
            // here.
            get { return GetString("logic"); }
            set { SetString("logic", value); }
        }

        /// <summary>
        /// Sets or gets the searchValue property of ListView's filter field.
        /// </summary>
        /// <remarks>
        /// Accepts a string value.
        /// </remarks>
        /// <returns>The searchValue property of ListView's filter field.</returns>
        public string SearchValue
        {
            get { return GetString("searchValue"); }
            set { SetString("searchValue", value); }
        }

        /// <summary>
        /// Sets or gets the condition property of ListView's filter field.
        /// </summary>
        /// <remarks>
        /// Accepts a string value.
        /// </remarks>
        /// <returns>The condition property of ListView's filter field.</returns>
        public string Condition
        {
            get { return GetString("condition"); }
            set { SetString("condition", value); }
        }

    }
}
