namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Functionality needed to create custom filtering conditions that will be applied on data sources
    /// </summary>
    public class FilteringCustomConditionWrapper
    {
        /// <summary>
        /// Each wrapper owns one condition; the CustomCondition getter returns this same object.
        /// </summary>
        private FilteringCustomCondition f = new FilteringCustomCondition();

        #region Public methods

        /// <summary>
        /// Sets the label text for the current condition
        /// </summary>
        /// <param name="labelText"></param>
        /// <returns></returns>
        public FilteringCustomConditionWrapper LabelText(string labelText)
        {
            this.f.LabelText = labelText;
            return this;
        }

        /// <summary>
        /// The expression text to be displayed in the input box when the custom condition is selected 
        /// </summary>
        /// <param name="expressionText"></param>
        /// <returns></returns>
        public FilteringCustomConditionWrapper ExpressionText(string expressionText)
        {
            this.f.ExpressionText = expressionText;
            return this;
        }

        /// <summary>
        /// Is expression required when user selects the current condition
        /// </summary>
        /// <param name="requireExpr"></param>
        /// <returns></returns>
        public FilteringCustomConditionWrapper RequireExpr(bool? requireExpr)
        {
            this.f.RequireExpr = requireExpr;
            return this;
        }

        /// <summary>
        /// The icon of the item that displays in the rendered drop down
        /// </summary>
        /// <param name="filterImgIcon"></param>
        /// <returns></returns>
        public FilteringCustomConditionWrapper FilterImgIcon(string filterImgIcon)
        {
            this.f.FilterImgIcon = filterImgIcon;
            return this;
        }

        /// <summary>
        /// A function that returns a boolean which will denote whether to keep the item relative to the filter conditions 
        /// </summary>
        /// <param name="filterFunc"></param>
        /// <returns></returns>
        public FilteringCustomConditionWrapper FilterFunc(string filterFunc)
        {
            // The text is stored as given and not checked to be a valid function.
            this.f.FilterFunc = filterFunc;
            return this;
        }

        #endregion

        /// <summary>
        /// Returns the instance of FilteringCustomCondition that is under the wrapper
        /// </summary>
        public FilteringCustomCondition CustomCondition
        {
            get
            {
                return this.f;
            }
        }
    }
}
