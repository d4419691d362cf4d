using System.Data.Linq.Mapping;
using System.Web.Mvc;
using Infragistics.JSON;

namespace Infragistics.Web.Mvc.Mobile
{
    public class SearchBarField : Preset
    {
        public SearchBarField():base() { }
        
        /// <summary>
        /// Sets or gets the fieldName property of ListView's search bar's settings.
        /// </summary>
        /// <remarks>
        /// Accepts a string value.
        /// </remarks>
        /// <returns>The fieldName property of ListView's search bar settings.</returns>
        public string FieldName
        {
            // The store key "fieldName" is written as field-name at top level and as "fieldName"
            // when nested.
            get { return GetString("fieldName"); }
            set { SetString("fieldName", value); }
        }
        /// <summary>
        /// Sets or gets the FilterCondition property of ListView's search bar's settings.
        /// </summary>
        /// <remarks>
        /// Accepts a string value.
        /// </remarks>
        /// <returns>The filterCondition property of ListView's search bar settings.</returns>
        public string FilterCondition
        {
            // The store key is "condition", not "filterCondition", so that is the client option
            // name.
            get { return GetString("condition"); }
            set { SetString("condition", value); }
        }
    }
}
