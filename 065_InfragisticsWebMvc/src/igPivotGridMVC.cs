using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Web.Mvc;
using System.Web;

using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	#region DataSourceOptionsWrapper
	
	/// <summary>
	/// Unlike the option models here, this is a plain class rather than a ModelBase. It carries
	/// server-side objects such as credentials and request and response serializers instead of
	/// string-keyed options.
	/// </summary>
	public class XmlaDataSourceModel
	{
		public string ServerUrl { get; set; }
		public System.Net.ICredentials ServerCredentials { get; set; }
		public Infragistics.Olap.IRemoteRequestSerializer RequestSerializer { get; set; }
		public Infragistics.Olap.IRemoteResponseSerializer ResponseSerializer { get; set; }
	}
	
	/// <summary>
	/// Client side DataSource
	/// </summary>
	public class DataSourceOptions : ModelBase 
	{
		public DataSourceOptions()
		{
			// The wrappers and renderers read both option sets; an unused one stays empty and
			// is left out of the JSON.
			XmlaOptions = new XmlaOptions();
			FlatDataOptions = new FlatDataOptions();
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for filters area. Just like any details area in engines generally, filters could contain both measures and hierarchies.
		/// </summary>
		public string Filters
		{
			get { return GetString("filters"); }
			set { SetString("filters", value); }
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for rows area. Just like any details area in engines generally, rows could contain only hierarchies.
		/// </summary>
		public string Rows
		{
			get { return GetString("rows"); }
			set { SetString("rows", value); }
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for columns area. Just like any details area in engines generally, columns could contain only hierarchies. An example for hierarchies specification can be found at filters property description.
		/// </summary>
		public string Columns
		{
			get { return GetString("columns"); }
			set { SetString("columns", value); }
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for measures area. Just like any details area in engines generally, measures could contain both measures and hierarchies. An example for hierarchies specification can be found at filters property description.
		/// </summary>
		public string Measures
		{
			get { return GetString("measures"); }
			set { SetString("measures", value); }
		}

		/// <summary>
		/// An object that holds information required the specific flat data source - url, type and dummy visualization values. If flat datasoure is part of the DataSource, this property must be set already or it can be set as option of the DataSource object.
		/// </summary>
		public XmlaOptions XmlaOptions
		{
			get { return GetModel<XmlaOptions>("xmlaOptions"); }
			set { SetModel<XmlaOptions>("xmlaOptions", value); }
		}

		public FlatDataOptions FlatDataOptions
		{
			get { return GetModel<FlatDataOptions>("flatDataOptions"); }
			set { SetModel<FlatDataOptions>("flatDataOptions", value); }
		}
	}

	/// <summary>
	/// Wraps an existing DataSourceOptions instead of creating one. Every setter writes into the
	/// model passed in, and Model can be reassigned to point the wrapper at another instance.
	/// </summary>
	public class DataSourceOptionsWrapper
	{
		public DataSourceOptions Model { get; set; }

		public DataSourceOptionsWrapper(DataSourceOptions model)
		{
			Model = model;
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for filters area. 
		/// Just like any details area in engines generally, filters could contain both measures and hierarchies.
		/// </summary>
		public DataSourceOptionsWrapper Filters(string filters)
		{
			Model.Filters = filters;
			return this;
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for rows area. 
		/// Just like any details area in engines generally, rows could contain only hierarchies.
		/// </summary>
		public DataSourceOptionsWrapper Rows(string rows)
		{
			Model.Rows = rows;
			return this;
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for columns area. 
		/// Just like any details area in engines generally, columns could contain only hierarchies. 
		/// An example for hierarchies specification can be found at filters property description.
		/// </summary>
		public DataSourceOptionsWrapper Columns(string columns)
		{
			Model.Columns = columns;
			return this;
		}

		/// <summary>
		/// An array or a single string  of hierarchy names that specifies dimensions for measures area. 
		/// Just like any details area in engines generally, measures could contain both measures and hierarchies. 
		/// An example for hierarchies specification can be found at filters property description.
		/// </summary>
		public DataSourceOptionsWrapper Measures(string measures)
		{
			Model.Measures = measures;
			return this;
		}

		/// <summary>
		/// An object that holds information required the specific flat data source - url, type and dummy visualization values. 
		/// If flat datasoure is part of the DataSource, this property must be set already or it can be set as option of the DataSource object.
		/// </summary>
		public DataSourceOptionsWrapper XmlaOptions(Action<XmlaOptionsWrapper> wrapperAction)
		{
			// The callback runs synchronously, before this method returns, against whatever
			// Model.XmlaOptions returns right now. Its settings last only if that object is the
			// one the model keeps. The method returns this outer wrapper, so chaining continues at
			// the data source level.
			var wrapper = new XmlaOptionsWrapper(Model.XmlaOptions);
			wrapperAction(wrapper);
			return this;
		}

		public DataSourceOptionsWrapper FlatDataOptions(Action<FlatDataOptionsWrapper> wrapperAction)
		{
			// Same pattern as XmlaOptions: the callback runs at once on the object the
			// FlatDataOptions getter returns, and this outer wrapper is returned.
			var wrapper = new FlatDataOptionsWrapper(Model.FlatDataOptions);
			wrapperAction(wrapper);
			return this;
		}		
	}

	public class FlatDataOptionsWrapper 
	{
		public FlatDataOptions Model { get; set; }

		public FlatDataOptionsWrapper(FlatDataOptions model)
		{
			this.Model = model;
		}

		/// <summary>
		/// An url of the flat data source. In case of flat data source the access is done over http. This property must be set.
		/// </summary>
		public FlatDataOptionsWrapper DataSourceUrl(string dataSourceUrl)
		{
			Model.DataSourceUrl = dataSourceUrl;
			return this;
		}

		/// <summary>
		/// A type of the response - json, jsonp and xml are currently supported.
		/// </summary>
		public FlatDataOptionsWrapper DataSourceType(string dataSourceType)
		{
			Model.DataSourceType = dataSourceType;
			return this;
		}

		/// <summary>
		/// Accepts any object and stores it unchanged; no type check happens here.
		/// </summary>
		public FlatDataOptionsWrapper DataSource(object dataSource)
		{
			Model.DataSource = dataSource;
			return this;
		}

		public FlatDataOptionsWrapper ResponseDataKey(string responseDataKey)
		{
			Model.ResponseDataKey = responseDataKey;
			return this;
		}

		public FlatDataOptionsWrapper ResponseDataType(string responseDataType)
		{
			Model.ResponseDataType = responseDataType;
			return this;
		}

		/// <summary>
		/// An object that holds the visualization values of the flat data source. 
		/// These values are used in the initial view rendering when no data is retreived from the server. 
		/// [**Note**: Metadata object should avoid having multiple cube objects each with same name.**Metadata configurration should be defined within the Cube object.] 
		/// </summary>
		public FlatDataOptionsWrapper Metadata(Action<FlatDataSourceMetadataWrapper> wrapperAction)
		{
			// The callback runs at once on the object Model.Metadata currently returns. Cube
			// settings reach the model only through that object.
			var wrapper = new FlatDataSourceMetadataWrapper(Model.Metadata);
			wrapperAction(wrapper);
			return this;
		}

		public FlatDataOptionsWrapper DataBind()
		{
			// Delegates to the model's DataBind and returns this, so binding can sit inside the
			// fluent chain.
			Model.DataBind();
			return this;
		}
	}

	/// <summary>
	/// Serialized under the keys name, caption, measuresDimension and dimensions; the nested models
	/// are themselves ModelBase instances.
	/// </summary>
	public class CubeMetadata : ModelBase
	{
		public CubeMetadata()
		{
			// The wrappers edit the measures dimension and the dimension list in place.
			MeasuresDimension = new MeasuresDimensionMetadata();
			Dimensions = new List<DimensionMetadata>();
		}

		/// <summary>
		/// Definition of the metadata for the flat data source visualization. This includes data structure - a cube name, measures dimension and other dimensions including hierarchies. In addition, the labels used and the used sorting order are defined in each hierarchy. The last information is used only and strictly for visualization purpose as sorting in flat data source operates only on the client side and assumes receiving metadata and data both consistently sorted.
		/// </summary>
		public string Name
		{
			get { return GetString("name"); }
			set { SetString("name", value); }
		}
		
		/// <summary>
		/// An optional caption for the cube metadata. When there is not the name string is used.
		/// </summary>
		public string Caption
		{
			get { return GetString("caption"); }
			set { SetString("caption", value); }
		}

		/// <summary>
		/// 	 A JSON object that holds information about the measures dimension.
		/// </summary>
		public MeasuresDimensionMetadata MeasuresDimension
		{
			get { return GetModel<MeasuresDimensionMetadata>("measuresDimension"); }
			set { SetModel<MeasuresDimensionMetadata>("measuresDimension", value); }
		}

		/// <summary>
		/// 	 A JSON object that holds information for the dimensions and their hierarchies including both sample member values and  will this hierarchy values be provided as higher or lower case by weh response. In addition the Hierarchy object also supports defining the visual order of the members. The member value is used for later identification of the members by the widget and the value is caption is used to display the member in the user interface.
		/// </summary>
		public List<DimensionMetadata> Dimensions
		{
			// Exposes a List, so callers can also edit dimensions directly, not only through
			// DimensionMetadataBuilder.
			get { return GetIEnumerable<List<DimensionMetadata>>("dimensions"); }
			set { SetIEnumerable<List<DimensionMetadata>>("dimensions", value); }
		}
	}

	public class CubeMetadataWrapper
	{
		public CubeMetadata Model { get; set; }

		public CubeMetadataWrapper(CubeMetadata model)
		{
			Model = model;
		}

		/// <summary>
		/// Definition of the metadata for the flat data source visualization. This includes data structure - a cube name, measures dimension and other dimensions including hierarchies. In addition, the labels used and the used sorting order are defined in each hierarchy. The last information is used only and strictly for visualization purpose as sorting in flat data source operates only on the client side and assumes receiving metadata and data both consistently sorted.
		/// </summary>
		public CubeMetadataWrapper Name(string name)
		{
			Model.Name = name;
			return this;
		}

		/// <summary>
		/// An optional caption for the cube metadata. When there is not the name string is used.
		/// </summary>
		public CubeMetadataWrapper Caption(string caption)
		{
			Model.Caption = caption;
			return this;
		}

		/// <summary>
		/// A JSON object that holds information about the measures dimension.
		/// </summary>
		public CubeMetadataWrapper MeasuresDimension(Action<MeasuresDimensionMetadataWrapper> wrapperAction)
		{
			var wrapper = new MeasuresDimensionMetadataWrapper(Model.MeasuresDimension);
			wrapperAction(wrapper);
			return this;
		}

		/// <summary>
		/// An array that holds information for the dimensions and their hierarchies including both sample member values and  will this hierarchy values be provided as higher or lower case by weh response. In addition the Hierarchy object also supports defining the visual order of the members. The member value is used for later identification of the members by the widget and the value is caption is used to display the member in the user interface.
		/// </summary>
		public CubeMetadataWrapper Dimensions(Action<DimensionMetadataBuilder> builderAction)
		{
			// Clearing first makes a repeated call replace the dimension list instead of appending
			// to it. Clear and the builder both act on the list the getter returns, so the
			// additions land in the model only when that getter hands back the stored list.
			Model.Dimensions.Clear();

			var wrapper = new DimensionMetadataBuilder(Model.Dimensions);
			builderAction(wrapper);
			return this;
		}
	}

	public class DimensionMetadata : ModelBase
	{
		public DimensionMetadata()
		{
			Hierarchies = new List<HierarchyMetadata>();
		}

		/// <summary>
		/// The name of a dimension.
		/// </summary>
		public string Name
		{
			get { return GetString("name"); }
			set { SetString("name", value); }
		}
		
		/// <summary>
		/// An optional caption for the dimension metadata. When there is not the name string is used.
		/// </summary>
		public string Caption
		{
			get { return GetString("caption"); }
			set { SetString("caption", value); }
		}

		/// <summary>
		/// An array that holds information for the hierarchies including both sample member values and will this hierarchy values be provided as higher or lower case by the response. In addition the Hierarchy object also supports defining the visual order of the members. The member value is used for later identification of the members by the widget and the value is caption is used to display the member in the user interface.
		/// </summary>
		public List<HierarchyMetadata> Hierarchies
		{
			get { return GetIEnumerable<List<HierarchyMetadata>>("hierarchies"); }
			set { SetIEnumerable<List<HierarchyMetadata>>("hierarchies", value); }
		}
	}

	public class DimensionMetadataBuilder
	{
		/// <summary>
		/// Holds the caller's list, not a copy, and only ever appends to it.
		/// </summary>
		public List<DimensionMetadata> Model { get; set; }

		public DimensionMetadataBuilder(List<DimensionMetadata> model)
		{
			Model = model;
		}

		/// <summary>
		/// An array that holds information for the dimensions and their hierarchies including both sample member values and  will this hierarchy values be provided as higher or lower case by weh response. In addition the Hierarchy object also supports defining the visual order of the members. The member value is used for later identification of the members by the widget and the value is caption is used to display the member in the user interface.
		/// </summary>
		public DimensionMetadataWrapper AddDimension()
		{
			// Each call appends a new, empty dimension and returns a wrapper over it, so list
			// order follows call order. Names are not checked, so two calls given the same name
			// produce two entries.
			var dimension = new DimensionMetadata();
			Model.Add(dimension);
			return new DimensionMetadataWrapper(dimension);
		}

	}

	/// <summary>
	/// Edits one dimension already placed in the list. Changes made here show up in the cube
	/// because the wrapper holds the same instance.
	/// </summary>
	public class DimensionMetadataWrapper
	{
		public DimensionMetadata Model { get; set; }

		public DimensionMetadataWrapper(DimensionMetadata model)
		{
			this.Model = model;
		}

		/// <summary>
		/// A name of a dimension.
		/// </summary>
		public DimensionMetadataWrapper Name(string name)
		{
			Model.Name = name;
			return this;
		}

		/// <summary>
		/// An optional caption for the dimension metadata. When there is not the name string is used.
		/// </summary>
		public DimensionMetadataWrapper Caption(string caption)
		{
			Model.Caption = caption;
			return this;
		}

		public DimensionMetadataWrapper Hierarchies(Action<HierarchyMetadataBuilder> builderAction)
		{
			// As with cube dimensions, clearing makes repeated calls replace the hierarchies
			// rather than add to them. The builder appends to the list the getter returned.
			Model.Hierarchies.Clear();

			var wrapper = new HierarchyMetadataBuilder(Model.Hierarchies);
			builderAction(wrapper);
			return this;
		}

	}

	/// <summary>
	/// Client side data source
	/// </summary>
	public class FlatDataSourceMetadata : ModelBase
	{
		public FlatDataSourceMetadata()
		{
			Cube = new CubeMetadata();
		}

		/// <summary>
		/// An object that provides information for the cube metadata.
		/// </summary>
		public CubeMetadata Cube
		{
			get { return GetModel<CubeMetadata>("cube"); }
			set { SetModel<CubeMetadata>("cube", value); }
		}
	}

	public class FlatDataSourceMetadataWrapper
	{
		public FlatDataSourceMetadata Model { get; set; }

		public FlatDataSourceMetadataWrapper(FlatDataSourceMetadata model)
		{
			this.Model = model;
		}

		/// <summary>
		/// An object that provides information for the cube metadata.
		/// </summary>
		public FlatDataSourceMetadataWrapper Cube(Action<CubeMetadataWrapper> wrapperAction)
		{
			// The callback edits the object Model.Cube returns at this moment. Name, Caption,
			// MeasuresDimension and Dimensions on the cube wrapper all write into that object.
			var wrapper = new CubeMetadataWrapper(Model.Cube);
			wrapperAction(wrapper);
			return this;
		}

	}

	#endregion
}
