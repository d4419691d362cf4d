using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// DefaultFilterExpressionWrapper is generates the DefaultFilterExpression objects for setting the default filter expressions
    /// </summary>
    public class DefaultFilterExpressionWrapper
    {
        /// <summary>
        /// One expression per wrapper; the builder keeps the same object, so setters called later
        /// still change the stored entry.
        /// </summary>
        private DefaultFilterExpression e = new DefaultFilterExpression();

        /// <summary>
        /// Returns the DefaultFilterExpression object.
        /// </summary>
        public DefaultFilterExpression DefaultExpression
        {
            get
            {
                return this.e;
            }
        }
        /// <summary>
        /// Defines the operand to be filtered by.  ex - "Name" for Filter Name "Anch"
        /// </summary>
        /// <param name="expression">The operand</param>
        /// <returns>Current Instance of DefaultFilterExpressionWrapper</returns>
        public DefaultFilterExpressionWrapper Expression(string expression)
        {
            this.e.Expression = expression;
            return this;
        }

        


        /// <summary>
        /// Defines filter query to be applied on the specified column
        /// </summary>
        /// <param name="condition">The filter query</param>
        /// <returns>Current Instance of DefaultFilterExpressionWrapper</returns>
        public DefaultFilterExpressionWrapper Condition(FilterCondition condition)
        {
            // Example: a value named StartsWith becomes startsWith. The first character is lowered
            // with the invariant culture, so the result does not depend on the server locale.
            var c = condition.ToString();
            // c[0] throws on an empty string, but enum ToString never returns one.
            c = Char.ToLowerInvariant(c[0]) + c.Substring(1);
            this.e.Condition = c;
            return this;
        }

        /// <summary>
        /// Defines filter query to be applied on the specified column
        /// </summary>
        /// <param name="condition">The filter query</param>
        /// <returns>Current Instance of DefaultFilterExpressionWrapper</returns>
        public DefaultFilterExpressionWrapper Condition(string condition)
        {
            // Stored as given, with no change of case, unlike the enum overload.
            this.e.Condition = condition;
            return this;
        }

        /// <summary>
        /// Defines the filter logical operator.
        /// </summary>
        /// <param name="logic">The logical operator</param>
        /// <returns>Current Instance of DefaultFilterExpressionWrapper</returns>
        public DefaultFilterExpressionWrapper Logic(FilterLogic logic)
        {
            // Stored with the enum's own casing; unlike Condition, no change of case is made.
            this.e.Logic = logic.ToString();
            return this;
        }

    }
}
