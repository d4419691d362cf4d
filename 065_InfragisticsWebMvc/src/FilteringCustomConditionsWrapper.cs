using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Functionality needed to create custom filtering conditions that will be applied on data sources (to a param of "conditions" to modify the ones that th egrid uses)
    /// </summary>
    public class FilteringCustomConditionsWrapper
    {
        private FilteringCustomConditions f = new FilteringCustomConditions();

        /// <summary>
        /// Adds a custom condition
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cond"></param>
        /// <returns></returns>
        public FilteringCustomConditionsWrapper AddCustomCondition(string condition, Action<FilteringCustomConditionWrapper> cond)
        {
            var fcc = new FilteringCustomConditionWrapper();
            // The condition is built fully inside the action before it is stored under its name.
            cond(fcc);

            // A repeated name replaces the earlier condition, because this calls the indexer-based
            // AddCustomCondition.
            this.f.AddCustomCondition(condition, fcc.CustomCondition);

            return this;
        }

        /// <summary>
        /// Returns the instance of FilteringCustomConditions that is under the wrapper
        /// </summary>
        public FilteringCustomConditions CustomConditions
        {
            get
            {
                // The live instance is returned, not a copy, so later AddCustomCondition calls
                // still show up through it.
                return this.f;
            }
        }


    }
}
