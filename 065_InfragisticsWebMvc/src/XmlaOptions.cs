/*
 * Configures an XMLA data source: server URL, catalog, cube, measure group, remoteness, result
 * caching, request options and MDX settings, most of them kept in the model store. The discover
 * and execute property dictionaries are plain properties instead. When the model is serialized,
 * the JsonFromModelStore override first turns each non-null dictionary into JSON and stores it as
 * a JS literal. XmlaOptionsWrapper sets these values fluently and opens nested wrappers over the
 * request options and MDX settings.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	public class XmlaOptions : ModelBase
	{

		public XmlaOptions()
		{
			// The wrappers edit the request options and MDX settings in place.
			RequestOptions = new XmlaRequestOptions();
			MdxSettings = new MdxSettings();
		}
    
		public bool? IsRemote 
		{
	        get { return GetBool("isRemote"); }
			set { SetBool("isRemote", value); }
		}
		public string ServerUrl 
		{
	        get { return GetString("serverUrl"); }
			set { SetString("serverUrl", value); }
		}
		public string Catalog 
		{
	        get { return GetString("catalog"); }
			set { SetString("catalog", value); }
		}
		public string Cube 
		{
	        get { return GetString("cube"); }
			set { SetString("cube", value); }
		}
		public string MeasureGroup 
		{
	        get { return GetString("measureGroup"); }
			set { SetString("measureGroup", value); }
		}
		public XmlaRequestOptions RequestOptions 
		{
			get 
			{
				return this.GetModel<XmlaRequestOptions>("requestOptions");
	        }
			set 
			{
				this.SetModel<XmlaRequestOptions>("requestOptions", value);
			}
		}

		public bool? EnableResultCache
		{
	        get { return GetBool("enableResultCache"); }
			set { SetBool("enableResultCache", value); }
		}

		/// <summary>
		/// Not part of the store until serialization; see ProcessExecuteAndDiscoverProperties.
		/// </summary>
		public Dictionary<string, object> DiscoverProperties { get; set; }

		public Dictionary<string, object> ExecuteProperties { get; set; 
		}

		public MdxSettings MdxSettings 
		{
			get { return this.GetModel<MdxSettings> ("mdxSettings"); }
			set { this.SetModel<MdxSettings> ("mdxSettings", value); }
		}

		void ProcessExecuteAndDiscoverProperties()
		{
			// A null dictionary is skipped, so a key written by an earlier serialization is left
			// as it was.
			if (DiscoverProperties != null)
			{
				// Calls base directly, because going through the override would run this method
				// again and recurse without end.
				var props = base.JsonFromModelStore (DiscoverProperties);
				SetJSLiteral ("discoverProperties", props);
			}

			if (ExecuteProperties != null)
			{
				var props = base.JsonFromModelStore (ExecuteProperties);
				SetJSLiteral ("executeProperties", props);
			}
		}

		protected override string JsonFromModelStore (IDictionary<string, object> store)
		{
			// Runs first so both dictionaries are stored as JS literals before the base
			// serialization runs.
			ProcessExecuteAndDiscoverProperties ();

			return base.JsonFromModelStore (store);
		}
	}

	public class XmlaOptionsWrapper
	{	
		public XmlaOptions Model { get; set; }

		public XmlaOptionsWrapper (XmlaOptions model)
		{
			Model = model;
		}

		public XmlaOptionsWrapper ServerUrl (string serverUrl)
		{
			Model.ServerUrl = serverUrl;

			return this;
		}

		public XmlaOptionsWrapper IsRemote (bool isRemote)
		{
			Model.IsRemote = isRemote;

			return this;
		}

		public XmlaOptionsWrapper Catalog (string catalog)
		{
			Model.Catalog = catalog;

			return this;
		}

		public XmlaOptionsWrapper Cube (string cube)
		{
			Model.Cube = cube;

			return this;
		}

		public XmlaOptionsWrapper MeasureGroup (string measureGroup)
		{
			Model.MeasureGroup = measureGroup;

			return this;
		}

		public XmlaOptionsWrapper RequestOptions (Action<XmlaRequestOptionsWrapper> wrapperAction)
		{
			var req = new XmlaRequestOptionsWrapper (Model.RequestOptions);

			wrapperAction.Invoke (req);

			return this;
		}

		/// <summary>
		/// Sets EnableResultCache, even though the method name differs from the property.
		/// </summary>
		public XmlaOptionsWrapper SupportResultCache (bool enableResultCache)
		{
			Model.EnableResultCache = enableResultCache;
			
			return this;			
		
		}

		public XmlaOptionsWrapper DiscoverProperties (Dictionary<string, object> discoverProperties)
		{
			Model.DiscoverProperties = discoverProperties;

			return this;
		}

		public XmlaOptionsWrapper ExecuteProperties (Dictionary<string, object> executeProperties)
		{
			Model.ExecuteProperties = executeProperties;

			return this;
		}

		public XmlaOptionsWrapper MdxSettings (Action<MdxSettingsWrapper> wrapperAction)
		{
			// Wraps the model's existing MdxSettings, so the callback's changes land directly on
			// it.
			var wrapper = new MdxSettingsWrapper (Model.MdxSettings);

			wrapperAction.Invoke (wrapper);

			return this;
		}
	}
}
