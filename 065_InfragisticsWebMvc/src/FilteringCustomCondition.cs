using System.Text;

namespace Infragistics.Web.Mvc
{  
    /// <summary>
    /// This class is what should be used to create custom conditions
    /// </summary>
    public class FilteringCustomCondition : ModelBase
    {        
        /// <summary>
        /// Gets/sets the label text
        /// </summary>
        public string LabelText
        {
            get
            {
                // Stored under the key "labelText".
                return this.GetString("labelText");
            }
            set
            {
                this.SetString("labelText", value);
            }
        }

        /// <summary>
        /// Gets/sets the expression text
        /// </summary>
        public string ExpressionText
        {
            get
            {
                return this.GetString("expressionText");
            }
            set
            {
                this.SetString("expressionText", value);
            }
        }

        /// <summary>
        /// Gets/sets the require expression
        /// </summary>
        public bool? RequireExpr
        {
            get
            {
                // A nullable bool; null means unset rather than false.
                return this.GetBool("requireExpr");
            }
            set
            {
                this.SetBool("requireExpr", value);
            }
        }


        /// <summary>
        /// Gets/sets the filter img icon
        /// </summary>
        public string FilterImgIcon
        {
            get
            {
                return this.GetString("filterImgIcon");
            }
            set
            {
                this.SetString("filterImgIcon", value);
            }
        }


        /// <summary>
        /// Gets/sets the custom filter function
        /// </summary>
        public string FilterFunc
        {
            get
            {
                return this.GetString("filterFunc");
            }
            set
            {
                // Kept as plain text under the key "filterFunc"; it is not parsed on the server.
                this.SetString("filterFunc", value);
            }
        }


    }///class
}
