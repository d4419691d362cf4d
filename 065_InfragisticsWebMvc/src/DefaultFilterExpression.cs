using System;
using System.Text;



namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Contains the attributes necessary to apply a filter expression to any column.
    /// </summary>
    public class DefaultFilterExpression : ModelBase
    {
        /// <summary>
        /// Build the filter expression of the default filtering.
        /// </summary>
        public String Expression
        {
            get
            {
                // Stored under the key "expr"; the setter writes the same key.
                return this.GetString("expr");
            }
            set
            {
                this.SetString("expr", value);
            }
        }

        /// <summary>
        /// Builds the filter condition of the default filtering.
        /// </summary>
        public String Condition
        {
            get
            {
                // Stored under the key "cond".
                return this.GetString("cond");
            }
            set
            {
                this.SetString("cond", value);
            }
        }

        /// <summary>
        /// Builds the logic of filter conditions in the default filtering.
        /// </summary>
        public String Logic
        {
            get
            {
                // Stored under the key "logic".
                return this.GetString("logic"); 
            }
            set
            {
                this.SetString("logic", value);
            }
        }


    }
}
