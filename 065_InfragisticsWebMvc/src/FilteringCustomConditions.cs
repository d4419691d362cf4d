using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Infragistics.Web.Mvc
{  
    /// <summary>
    /// Custom conditions should be created from this class
    /// </summary>
    public class FilteringCustomConditions : IModel
    {
        /// <summary>
        /// Values are either strings or IModel objects; ToJson handles only those two kinds.
        /// </summary>
        private Dictionary<string, object> repository;

        /// <summary>
        /// Initializes the FilteringCustomConditions instance
        /// </summary>
        public FilteringCustomConditions()
        {
            this.repository = new Dictionary<string, object>();
        }

        /// <summary>
        /// Adds a custom condition
        /// </summary>
        /// <param name="condition">The name of the property. Will be used to set the condition for each column</param>
        /// <param name="conditionProperties">The custom properties of the custom condition</param>
        public void AddCustomCondition(string condition, FilteringCustomCondition conditionProperties) 
        {
            // Uses the indexer, so a repeated name replaces the earlier condition rather than
            // throwing.
            this.repository[condition] = conditionProperties;
        }


        #region IModel Members

        /// <summary>
        /// Serializes the custom conditions to JSON.
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{ ");
            foreach (string key in this.repository.Keys)
            {
                // A string value is quoted as given, so a value that contains a single quote is
                // written into the output unchanged.
                if (this.repository[key] is string)
                {
                    // The key is written bare with no quotes, so it has to be a valid identifier
                    // where this output is read.
                    sb.AppendFormat("{0}: '{1}', ", key, this.repository[key]);
                }
                else
                {
                    // A value that is neither a string nor an IModel makes the as-cast return
                    // null, and ToJson then throws.
                    sb.AppendFormat("{0}: {1}, ", key, (this.repository[key] as IModel).ToJson());
                }
            }
            // Removes the final ", " left by the loop; with two conditions the output is { a: ...,
            // b: ... }. When the repository is empty the output is "{  }".
            if (this.repository.Count > 0)
            {
                // Only reached when at least one entry was written, so the two characters removed
                // are always that separator.
                sb.Length -= 2;
            }
            sb.Append(" }");
            return sb.ToString();
        }

        #endregion

    }
    
}
