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
    /// A wrapper class for the time picker options in the column updating settings.
    /// </summary>
    public class ColumnUpdatingTimePickerOptionsWrapper : TimePickerWrapperBase<TimePickerModel, ColumnUpdatingTimePickerOptionsWrapper>
    {

        /// <summary>
        /// Constructor accepting the model that should be configured by the wrapper. 
        /// </summary>
        /// <param name="model">The model that should be wrapped. For example, a column time picker model.</param>
        public ColumnUpdatingTimePickerOptionsWrapper(TimePickerModel model)
            : base(null)
        {
            // As with the checkbox wrapper, the base gets null and Model is then set to the given
            // time picker model, so settings go to that instance.
            this.Model = model;
        }
    }
}
