using System.Numerics;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;
using Infragistics.JsonNet;
using Infragistics.Serialization;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A wrapper class for the checkbox editor options in the column updating settings.
    /// </summary>
    public class ColumnUpdatingCheckBoxEditorOptionsWrapper :  CheckBoxEditorWrapperBase<CheckBoxEditorModel, ColumnUpdatingCheckBoxEditorOptionsWrapper>
    { 

        /// <summary>
        /// Constructor accepting the model that should be configured by the wrapper. 
        /// </summary>
        /// <param name="model">The model that should be wrapped. For example, a column checkbox model.</param>
        public ColumnUpdatingCheckBoxEditorOptionsWrapper(CheckBoxEditorModel model)
            : base(null)
        {
            // The base class is given null and the model is assigned afterwards, so the wrapper
            // configures the model it was given rather than one from the base constructor.
            this.Model = model;
        }
    }
}
