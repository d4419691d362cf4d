using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a field definition in a filtered field collection.
    /// </summary>
    /// <remarks>
    /// In each DataExpression definition specifies a field being filtered and the filtering logic and condition.
    /// </remarks>
    public class ListViewDataExpression : MobileModelBase
    {
        /// <summary>
        /// Sets or gets the fieldName property of ListView's FilterDataExpression filter field.
        /// </summary>
        /// <remarks>
        /// Accepts a string value.
        /// </remarks>
        /// <returns>The fieldName property of ListView's FilterDataExpression filter field.</returns>
        public string FieldName
        {
            // The store key "fieldName" is shared by subclasses, so filtered fields carry the same
            // client option.
            get { return GetString("fieldName"); }
            set { SetString("fieldName", value); }
        }

    }
}
