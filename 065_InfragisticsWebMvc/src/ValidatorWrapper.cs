using System;
using Infragistics.Web.Mvc;
using System.Web.Mvc;
using System.Web;
using Infragistics.Web;
using Infragistics.Web.Mvc.Plugins;

namespace Infragistics.Web.Mvc
{
    #region ValidatorWrapper

    /// <summary>
    /// Wrapper for the validator model used to handle configuration options. 
    /// </summary>
    
    public class ValidatorWrapper : ValidatorOptionsBaseWrapper<ValidatorModel, ValidatorWrapper>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="helper"></param>
        public ValidatorWrapper(HtmlHelper helper)
            : base(helper)
        {
        }
        #endregion // Constructor

        #region ID
        /// <summary>
        /// Sets the control ID
        /// </summary>
        /// <param name="id">id string that will be used for the control</param>
        public ValidatorWrapper ID(string id)
        {
            this.Model.ID = id;
            return this;
        }
        #endregion //ID

        #region Fields
        /// <summary>
        /// Sets the list of fields that should be validated
        /// </summary>
        /// <param name="builder">builder object that is used to configure the fields</param>
        /// <returns></returns>
        public ValidatorWrapper Fields(Action<ValidatorFieldBuilder> builder)
        {
			// The builder runs to completion before the assignment, so the model gets the full
			// list. A second Fields call replaces the first list instead of adding to it. A null
			// builder throws when invoked.
			ValidatorFieldBuilder ctrls = new ValidatorFieldBuilder();
			builder(ctrls);
			this.Model.Fields = ctrls.Model;

			return this;
        }
        #endregion // Fields

        #region Render
        /// <summary>
        /// Renders the control.
        /// </summary>
        /// <returns>MVC HTML element that uses js method to set plugin on an element</returns>
        public MvcHtmlString Render()
        {
            // A new renderer is made on each call, so the output reflects the model as it stands
            // at that moment. Rendering throws when ID is null or empty.
            ValidatorRenderer _renderer = new ValidatorRenderer(_helper, this.Model);
			return MvcHtmlString.Create(_renderer.Render());
        }
        #endregion // Render




    }
	#endregion // ValidatorWrapper
}
