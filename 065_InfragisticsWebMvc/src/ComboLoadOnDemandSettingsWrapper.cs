/*
 * Fluent setter for a ComboLoadOnDemandSettings instance: each method writes one property on Model
 * and returns the wrapper so calls can be chained.
 */
namespace Infragistics.Web.Mvc
{

    public class ComboLoadOnDemandSettingsWrapper
    {
        public ComboLoadOnDemandSettings Model { get; set; }

        /// <summary>
        /// Model must be non-null before PageSize or Enabled is called, since both write straight
        /// to it.
        /// </summary>
        public ComboLoadOnDemandSettingsWrapper(ComboLoadOnDemandSettings model)
        {
            this.Model = model;
        }
        
        /// <summary>
        /// Sets the pageSize value.
        /// </summary>
        public ComboLoadOnDemandSettingsWrapper PageSize(int? pageSize)
        {
            this.Model.PageSize = pageSize;
            return this;
        }
        
        /// <summary>
        /// Sets the enabled value.
        /// </summary>
        public ComboLoadOnDemandSettingsWrapper Enabled(bool? enabled)
        {
            this.Model.Enabled = enabled;
            return this;
        }
    }
}
