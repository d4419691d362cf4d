/*
 * Declares the stacked series options shared by horizontal and vertical layouts: two nullable
 * flags and a list of fragment series models, all kept under camel-case keys in the base model.
 * The horizontal layer adds the x and y axis names.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc {
	public abstract class StackedSeriesBaseModel : CategorySeriesModel {
		public bool? AutoGenerateSeries {
			get { return GetBool( "autoGenerateSeries" ); }
			set { SetBool( "autoGenerateSeries", value ); }
		}
        
		public bool? ReverseLegendOrder {
			get { return GetBool( "reverseLegendOrder" ); }
			set { SetBool( "reverseLegendOrder", value ); }
		}
        
		public List<StackedFragmentSeriesModel> Series {
			get { return this.GetIEnumerable<List<StackedFragmentSeriesModel>>( "series" ); }
			set { this.SetIEnumerable<List<StackedFragmentSeriesModel>>( "series", value ); }
		}
	}

	public abstract class HorizontalStackedSeriesBaseModel : StackedSeriesBaseModel {
		public string XAxis {
			get { return GetString( "xAxis" ); }
			set { SetString( "xAxis", value ); }
		}
        
		public string YAxis {
			get { return GetString( "yAxis" ); }
			set { SetString( "yAxis", value ); }
		}
	}
}
