using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    #region ValidatorOptionsBaseWrapper

    /// <summary>
    /// Base wrapper class. 
    /// </summary>
    
    public class ValidatorOptionsBaseWrapper<T, TOut> : ValidatorWrapperBase<T, TOut>
        where T : EditorValidatorOptions, new()
        where TOut : ValidatorOptionsBaseWrapper<T, TOut>
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="helper"></param>
        internal ValidatorOptionsBaseWrapper(HtmlHelper helper)
            : base(helper)
        {
        }
        #endregion // Constructor

        #region RequiredIndication
        /// <summary>
        /// Simple UI indication that field is required by the validator.
        /// </summary>
        /// <param name="requiredIndication">requiredIndication is bool</param>
        /// <returns></returns>
        public TOut RequiredIndication(bool? requiredIndication)
        {
            // "this as TOut" is null unless the concrete wrapper passes its own type as TOut, as
            // ValidatorWrapper does. Any other subclass would return null from every fluent
            // setter.
            this.Model.RequiredIndication = requiredIndication;
            return this as TOut;
        }
        #endregion // RequiredIndication

        #region OptionalIndication
        /// <summary>
        /// Simple UI indication that field is optional if others are required by the validator. 
        /// </summary>
        /// <param name="optionalIndication">optional indication is bool</param>
        /// <returns></returns>
        public TOut OptionalIndication(bool? optionalIndication)
        {
            // A null argument is stored as null, the same as in RequiredIndication.
            this.Model.OptionalIndication = optionalIndication;
            return this as TOut; 
        }
        #endregion // OptionalIndication

    }
    #endregion // ValidatorOptionsBaseWrapper
}
