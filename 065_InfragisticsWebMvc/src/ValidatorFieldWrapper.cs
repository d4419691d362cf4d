namespace Infragistics.Web.Mvc
{
    #region ValidatorFieldWrapper

    /// <summary>
    /// Wrapper for fields object so the validator can be setup using fluent design. 
    /// </summary>
    
    public class ValidatorFieldWrapper : ValidatorWrapperBase<ValidatorField, ValidatorFieldWrapper>
    {

        #region ValidatorFieldWrapper
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ValidatorFieldWrapper(ValidatorField model)
            : base(null)
        {
            // The base constructor creates its own new model. Replacing it here makes every fluent
            // call edit the field that is already held in the builder list.
            this.Model = model;
        }
        #endregion // ValidatorFieldWrapper

        #region Selector
        /// <summary>
        /// Using selector for setting selector
        /// </summary>
        /// <param name="selector">selector is string</param>
        /// <returns>ValidatorFieldWrapper</returns>
        public ValidatorFieldWrapper Selector(string selector)
        {
            // Selector and ID write the same value, so whichever is called last wins.
            this.Model.FieldSelector = selector;
            return this;
        }
        #endregion // Selector

        #region ID
        /// <summary>
        /// ID setter that is used to determine jQuery selector
        /// </summary>
        /// <param name="id">ID is string</param>
        /// <returns>ValidatorFieldWrapper</returns>
        public ValidatorFieldWrapper ID(string id)
        {
            // The id is used as given. For example, "email" gives "#email".
            this.Model.FieldSelector = ("#" + id);
            return this;
        }
        #endregion // ID

    }
    #endregion // ValidatorFieldWrapper


}
