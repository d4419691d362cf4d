/*
 * Holds the settings of one chart series as keyed entries in MobileModelBase and produces its JSON
 * together with its data. The constructor derives the client type string from the runtime class
 * name. DataBind chooses the data to send: either the raw DataSource, or, with
 * LocalSchemaTransform, a view built from the values of every member path property the concrete
 * model has. JsonFromModelStore serializes that choice into the dataSource entry just before the
 * base class writes the JSON, so DataBind has to run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Web.UI.WebControls;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Web;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model represents a single data series for the Category Chart. Series are a collection of data points (arranged in categories) 
	/// plotted using a variety of visual representations. Series can be displayed in one of many chart types 
	/// (column, line, area, etc.), each specifying a different method of data plotting.
	/// </summary>
	public abstract class SeriesModel : MobileModelBase
    {

        public Visibility? LegendItemVisibility
        {
            get
            {
                return GetStringEnum<Visibility>("legendItemVisibility");
            }
            set
            {
                SetCamelizedStringEnum<Visibility>("legendItemVisibility", value);
            }
        }

        public int? TransitionDuration
        {
            get
            {
                return GetInt("transitionDuration");
            }
            set
            {
                SetInt("transitionDuration", value);
            }
        }

	
		public double? Resolution
		{
			get
			{
				return GetDouble("resolution");
			}
			set
			{
				SetDouble("resolution", value);
			}
		}

		public string Brush
		{
			get
			{
				return GetString("brush");
			}
			set
			{
				SetString("brush", value);
			}
		}

		public string Outline
		{
			get
			{
				return GetString("outline");
			}
			set
			{
				SetString("outline", value);
			}
		}

		public double? Thickness
		{
			get
			{
				return GetDouble("thickness");
			}
			set
			{
				SetDouble("thickness", value);
			}
		}

		public SeriesModel()
		{
			Type = GetSeriesTypeString(this.GetType().Name);
		}

		/// <summary>
		/// Two names are mapped explicitly. Any other name drops "SeriesModel", or failing that
		/// "Model", and camelizes the rest; for example, BubbleSeriesModel becomes "Bubble" before
		/// Camelize. Replace removes every occurrence, not just a suffix, so a name containing
		/// "Model" twice loses both.
		/// </summary>
		private string GetSeriesTypeString(string typeName)
		{
			switch (typeName)
			{
				case "FinancialPriceSeriesModel":
					return "financial";
				case "TRIXIndicatorModel":
					return "trixIndicator";
				default:
					string type = typeName.Contains("SeriesModel") ? typeName.Replace("SeriesModel", "") : typeName.Replace("Model", "");
					return Camelize(type);
			}
		}

		#region Properties

		/// <summary>
		/// A user-defined (unique) name assigned to this series Model.
		/// </summary>
		public string Name
		{
			get
			{
				return GetString("name");
			}
			set
			{
				SetString("name", value);
			}
		}

		/// <summary>
		/// Internal, so only this assembly can change the type the constructor derived.
		/// </summary>
		internal string Type
		{
			get
			{
				return GetString("type");
			}
			set
			{
				SetString("type", value);
			}
		}

		public object DataSource
		{
			get
			{
				return GetValue<object>("dataSource");
			}
			set
			{
				SetValue<object>("dataSource", value);
			}
		}

		public string DataSourceUrl
		{
			get
			{
				return GetString("dataSourceUrl");
			}
			set
			{
				SetString("dataSourceUrl", value);
			}
		}

		public string DataSourceType
		{
			get
			{
				return GetString("dataSourceType");
			}
			set
			{
				SetString("dataSourceType", value);
			}
		}

		public string ResponseDataKey
		{
			get
			{
				return GetString("responseDataKey");
			}
			set
			{
				SetString("responseDataKey", value);
			}
		}

		#region "Common Options"
		public string ResponseDataType
		{
			get
			{
				return GetString("responseDataType");
			}
			set
			{
				SetString("responseDataType", value);
			}
		}

		/// <summary>
		/// A boolean indicating whether to show the tool tip or not
		/// </summary>
		public bool? ShowTooltip
		{
			get
			{
				return GetBool("showTooltip");
			}
			set
			{
				SetBool("showTooltip", value);
			}
		}

		public string TooltipTemplate
		{
			get
			{
				return GetString("tooltipTemplate");
			}
			set
			{
				SetString("tooltipTemplate", value);
			}
		}

		public string Title
		{
			get
			{
				return GetString("title");
			}
			set
			{
				SetString("title", value);
			}
		}

		public LegendModel Legend
		{
			get
			{
				return GetValueModel<LegendModel>("legend");
			}
			set
			{
				SetModel<LegendModel>("legend", value);
			}
		}


		#endregion "Common Options"

		/// <summary>
		/// Auto-properties outside the keyed store; DataBind reads them.
		/// </summary>
		public bool? LocalSchemaTransform { get; set; }

		public LargeJsonResult DataView { get; set; }

		/// <summary>
		/// Does nothing when DataSource is null. When LocalSchemaTransform is true, it builds
		/// DataView once from the member paths and reuses it afterwards; the direct cast throws
		/// InvalidCastException when DataSource is not IEnumerable. Otherwise the raw object is
		/// sent unchanged.
		/// </summary>
		internal void DataBind()
		{
			if (DataSource == null)
				return;

			if (this.LocalSchemaTransform == true)
			{
				if (DataView == null)
				{
					// Any enumerable DataSource, such as a plain list, is transformed.
					DataView = this.TransformData(GetDataMemberPaths(), (IEnumerable)this.DataSource);
				}
				_dataSource = DataView.Data;
				return;
			}

			// Raw data
			_dataSource = DataSource;
		}

		/// <summary>
		/// Uses reflection to collect the non-empty values of every public property of the runtime
		/// type whose name contains "MemberPath". Example: on a bubble model with XMemberPath
		/// "Price", YMemberPath "Volume" and RadiusMemberPath unset, the result is "Price" and
		/// "Volume". The order follows GetProperties, which does not promise declaration order, and
		/// duplicate values are kept.
		/// </summary>
		private List<string> GetDataMemberPaths()
		{
			var  memberPaths = new List<string>();
			var memberProperties = this.GetType().GetProperties().Where(p => p.Name.Contains ("MemberPath")).ToList();
			foreach (var property in memberProperties)
			{
				string path = null;
				var value = property.GetValue(this, null);
				if (value != null)
					path = value.ToString();
				if (!string.IsNullOrEmpty(path))
					memberPaths.Add(path);

			}
			return memberPaths;
		}

        /// <summary>
        /// Set only by DataBind; while it is null, SerializeDataSources leaves the dataSource entry
        /// alone.
        /// </summary>
        private object _dataSource;

		private void SerializeDataSources()
		{
            if (this._dataSource != null)
            {
                var seriializer = new JavaScriptSerializer();
                // Removes the length cap; nesting deeper than 100 levels still makes Serialize
                // throw.
                seriializer.MaxJsonLength = int.MaxValue;
                seriializer.RecursionLimit = 100;

                SetJSLiteral("dataSource", seriializer.Serialize(_dataSource));
            }
		}
        /// <summary>
        /// Writes the data into the store before the base class reads the store to build the JSON.
        /// </summary>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            SerializeDataSources();
            return base.JsonFromModelStore(store);
        }

        #endregion
	}
}
