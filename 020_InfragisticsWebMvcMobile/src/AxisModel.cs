/*
 * Holds the settings of one chart axis as keyed entries read and written through MobileModelBase
 * accessors, and turns them, with the axis data, into the JSON the client chart reads. The
 * constructor tags each instance with an axis type string taken from its runtime class name. Every
 * property goes through those keyed accessors, except LocalSchemaTransform and DataView, which are
 * plain auto-properties. DataBind picks either a transformed view or the raw DataSource and keeps
 * it in _dataSource. JsonFromModelStore then serializes that choice into the dataSource entry just
 * before the base class builds the JSON, so DataBind must run first for any data to be written.
 */
using System;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Web.UI.WebControls;
using System.Web;
using System.Linq;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model  class for Axes.
	/// </summary>
	public abstract class AxisModel : MobileModelBase
	{


        /// <summary>
        /// Uses the runtime name, so a NumericXAxisModel instance gets "numericX" even though this
        /// constructor is declared on the abstract base.
        /// </summary>
        public AxisModel()
        {
            Type = GetAxisTypeString(this.GetType().Name);
        }

        /// <summary>
        /// The data DataBind chose for serialization; it stays null until DataBind runs with a
        /// non-null DataSource, and while it is null SerializeDataSources writes nothing.
        /// </summary>
        private object _dataSource;
        
        
        /// <summary>
        /// Matches the exact class name. A class not listed here, including a further subclass of a
        /// listed one, gets "unknown", and renaming a model class changes the type it reports.
        /// </summary>
        private string GetAxisTypeString(string p)
        {
            switch (p)
            {
                case "NumericXAxisModel":
                    return "numericX";
                case "NumericYAxisModel":
                    return "numericY";
                case "CategoryXAxisModel":
                    return "categoryX";
                case "CategoryYAxisModel":
                    return "categoryY";
                case "CategoryAngleAxisModel":
                    return "categoryAngle";
                case "NumericAngleAxisModel":
                    return "numericAngle";
                case "NumericRadiusAxisModel":
                    return "numericRadius";
                default:
                    return "unknown";
            }
        }

		#region Properties


        /// <summary>
		/// A user-defined (unique) name assigned to this axis Model.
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
        /// The axis type, derived from the model's class name.
        /// </summary>
        protected string Type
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


        /// <summary>
        /// A dataField for the category/linear
        /// </summary>
        public string Label
        {
            get
            {
                return GetString("label");
            }
            set
            {
                SetString("label", value);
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

		public Visibility? LabelVisibility
		{
			get
			{
				return GetStringEnum<Visibility>("labelVisibility");
			}
			set
			{
				SetStringEnum("labelVisibility", value);
			}
		}


		public double? LabelExtent
		{
			get
			{
				return GetDouble("labelExtent");
			}
			set
			{
				SetDouble("labelExtent", value);
			}
		}

		public double? LabelAngle
		{
			get
			{
				return GetDouble("labelAngle");
			}
			set
			{
				SetDouble("labelAngle", value);
			}
		}

		public string LabelTextColor
		{
			get
			{
				return GetString("labelTextColor");
			}
			set
			{
				SetString("labelTextColor", value);
			}
		}

		public string LabelTextStyle
		{
			get
			{
				return GetString("labelTextStyle");
			}
			set
			{
				SetString("labelTextStyle", value);
			}
		}

		public AxisLabelsLocation? LabelLocation
		{
			get
			{
				return GetStringEnum<AxisLabelsLocation>("labelLocation");
			}
			set
			{
				// The enum name goes through Camelize before being stored, unlike LabelVisibility,
				// which uses SetStringEnum.
				SetString("labelLocation", Camelize(value.ToString()));
			}
		}

		public string FormatLabel
		{
			get
			{
				// Kept as a JS literal rather than a quoted string, the same route
				// SerializeDataSources uses for the serialized data.
				return GetJSLiteral("formatLabel");
			}
			set
			{
				SetJSLiteral("formatLabel", value);
			}
		}

		/// <summary>
		/// Not a keyed entry; DataBind reads this flag to decide how the data is prepared.
		/// </summary>
		public bool? LocalSchemaTransform { get; set; }

		public LargeJsonResult DataView { get; set; }
		/// <summary>
		/// Returns at once when DataSource is null and leaves _dataSource as it was. When
		/// LocalSchemaTransform is true, it builds DataView on the first call, passing Label as the
		/// only member, and reuses it on later calls. A DataView the caller assigned beforehand is
		/// used as is. Otherwise the raw DataSource object is kept.
		/// </summary>
		internal void DataBind()
		{
            if (DataSource == null)
                return;

            if (this.LocalSchemaTransform == true)
            {
                if (DataView == null)
                {
                    IQueryable query = DataSource as IQueryable;
					var member = new List<string> { this.Label };
                    DataView = this.TransformData(member, query);
                }
                this._dataSource = DataView.Data;
                return;
            }
           
            // Raw data
                this._dataSource = DataSource;
		}

		/// <summary>
		/// Serializes whatever DataBind selected and stores the text as a JS literal under the same
		/// dataSource key the DataSource property uses.
		/// </summary>
		private void SerializeDataSources()
		{ 
			if(this._dataSource != null)
            {
                var seriializer = new JavaScriptSerializer();
                // Lifts the length cap so large data sets are not rejected. Nesting deeper than
                // 100 levels still makes Serialize throw.
                seriializer.MaxJsonLength = int.MaxValue;
                seriializer.RecursionLimit = 100;

				this.SetJSLiteral("dataSource", seriializer.Serialize(_dataSource));
            } 
		}
		/// <summary>
		/// The order matters: the dataSource entry must be written before the base class turns the
		/// store into JSON.
		/// </summary>
		protected override string JsonFromModelStore(IDictionary<string, object> store)
		{
			SerializeDataSources();
			return base.JsonFromModelStore(store);
		}

		public string Stroke
		{
			get
			{
				return GetString("stroke");
			}
			set
			{
				SetString("stroke", value);
			}
		}

		public double? StrokeThickness
		{
			get
			{
				return GetDouble("strokeThickness");
			}
			set
			{
				SetDouble("strokeThickness", value);
			}
		}

		public string Strip
		{
			get
			{
				return GetString("strip");
			}
			set
			{
				SetString("strip", value);
			}
		}

		public string MajorStroke
		{
			get
			{
				return GetString("majorStroke");
			}
			set
			{
				SetString("majorStroke", value);
			}
		}

		public double? MajorStrokeThickness
		{
			get
			{
				return GetDouble("majorStrokeThickness");
			}
			set
			{
				SetDouble("majorStrokeThickness", value);
			}
		}

		public string MinorStroke
		{
			get
			{
				return GetString("minorStroke");
			}
			set
			{
				SetString("minorStroke", value);
			}
		}

		public double? MinorStrokeThickness
		{
			get
			{
				return GetDouble("minorStrokeThickness");
			}
			set
			{
				SetDouble("minorStrokeThickness", value);
			}
		}

		public bool? IsDisabled
		{
			get
			{
				return GetBool("isDisabled");
			}
			set
			{
				SetBool("isDisabled", value);
			}
		}

		public bool? IsInverted
		{
			get
			{
				return GetBool("isInverted");
			}
			set
			{
				SetBool("isInverted", value);
			}
		}

		public string CrossingAxis
		{
			get
			{
				return GetString("crossingAxis");
			}
			set
			{
				SetString("crossingAxis", value);
			}
		}
		#endregion



	}
}
