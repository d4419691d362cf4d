#region Using Statements
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
#endregion

namespace Infragistics.Web.Mvc.Mobile
	{
	/// <summary>
	/// Represents a legend renderer that is used to generate a legend 
	/// for the grid chart controls. Provides options to configure the visualization
	/// of the legend.
	/// </summary>
	[Serializable]
	public class Legend
	{
		/// <summary>
		/// Gets settings model that hold all chart function of the legend.
		/// </summary>
		public LegendModel Model
		{
			get
			{
				return _model;
			}
		}

		/// <summary>
		/// Sets the width of the legend.
		/// </summary>
		public Legend Width( string width )
		{
			// Fluent setters write straight into the model and return this builder, so calls can
			// be chained.
			this.Model.Width = width;
			return this;
		}

		/// <summary>
		/// Sets the height of the legend.
		/// </summary>
		public Legend Height( string height )
		{
			this.Model.Height = height;
			return this;
		}

		/// <summary>
		/// Gets or sets id of the legend.
		/// </summary>
		public Legend ID( string elementID )
		{
			this.Model.ID = elementID;
			return this;
		}

		/// <summary>
		/// Sets the html attributes of the chart.
		/// </summary>
		public Legend HtmlAttributes( IDictionary<string, object> htmlAttributes )
		{
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Sets the type of the legend. Type could be gige or one of the jqueryUi themes.
		/// </summary>
		public Legend LegendType( LegendType? type )
		{
			Model.LegendType = type;
			return this;
		}

		/// <summary>
		/// Sets events of the legend.
		/// </summary>
		public Legend ClientEvents( Dictionary<string, string> events )
		{
			Model.ClientEvents = events;
			return this;
		}

		/// <summary>
		/// Configures events of the legend.
		/// </summary>
		public Legend AddClientEvent( string eventName, string jsFunction )
		{
			Model.AddClientEvent( eventName, jsFunction );
			return this;
		}

		/// <summary>
		/// Gets or sets theme of the legend.
		/// </summary>
		public Legend Theme( string theme )
		{
			this.Model.Theme = theme;
			return this;
		}

		/// <summary>
		/// Each Legend builder creates and owns its own model, and every fluent setter writes into
		/// that model.
		/// </summary>
		private LegendModel _model = new LegendModel();
	}

	/// <summary>
	/// Represents a <c>LegendModel</c> object
	/// that is used to configure GridChart legend display.
	/// </summary>
	public class LegendModel : MobileModelWidgetBase
	{
		#region Constructors
		
		/// <summary>
		/// A parameterless constructor is needed because the model store creates models
		/// generically.
		/// </summary>
		public LegendModel(  )
		{

		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Gets or sets width of the legend.
		/// </summary>
		public string Width
		{
			get
			{
				return GetString("width");
			}
			set
			{
				SetString("width", value);
			}
		}

		/// <summary>
		/// Gets or sets height of the legend.
		/// </summary>
		public string Height
		{
			get
			{
				return GetString("height");
			}
			set
			{
				SetString("height", value);
			}
		}

		/// <summary>
		/// Sets the type of the legend. Type could be gige or one of the jqueryUi themes.
		/// </summary>
		public LegendType? LegendType
		{
			// Stored under the key "type", not "legendType", because the client option has that
			// name.
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.Mobile.LegendType>("type");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.Mobile.LegendType>("type", value);
			}
		}

		/// <summary>
		/// Gets and sets HTML attributes of the outer element of the legend.
		/// </summary>
		public IDictionary<string, object> HtmlAttributes { get; set; }

		/// <summary>
		/// Gets or sets theme of the legend.
		/// </summary>
		public string Theme
		{
			get
			{
				return GetString("theme");
			}
			set
			{
				SetString("theme", value);
			}
		}

		#endregion // Properties
        
		#region Serializer

		/// <summary>
		/// Controls whether an empty option set is still written out.
		/// </summary>
		protected bool isRendered = false;
		/// <summary>
		/// When set, a legend with no options serializes as an empty object instead of nothing, so
		/// the client still creates the legend.
		/// </summary>
		internal bool renderEmpty = false;

		protected override string JsonFromModelStore(IDictionary<string, object> store)
		{
			var result = base.JsonFromModelStore(store);

			// The "{ }" substitute is only used when the base produced nothing and renderEmpty has
			// been requested.
			if ( string.IsNullOrEmpty( result ) && renderEmpty )
				result = "{ }";

			return result;
		}

		#endregion // Serializer
	}
	}
