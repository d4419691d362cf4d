/*
 * Model for an OLAP data source widget: an ID kept as a plain property, and data source options
 * held in the model store.
 */
namespace Infragistics.Web.Mvc
{
    public class OlapDataSourceModel : ModelBase
    {

		public OlapDataSourceModel()
        {
			// Created up front so wrappers can edit the options in place.
			DataSourceOptions = new DataSourceOptions();
        }
        
		public string ID { get; set; }

		public DataSourceOptions DataSourceOptions
		{
			get
			{
				return this.GetModel<DataSourceOptions>("dataSourceOptions");
			}
			set
			{
				this.SetModel<DataSourceOptions>("dataSourceOptions", value);
			}
		}

	}
}
