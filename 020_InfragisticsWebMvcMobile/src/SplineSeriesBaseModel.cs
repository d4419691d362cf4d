/*
 * Holds the spline type, read with GetStringEnum and written with SetCamelizedStringEnum under
 * "splineType".
 */
namespace Infragistics.Web.Mvc {
	public abstract class SplineSeriesBaseModel : HorizontalAnchoredCategorySeriesModel {
		public SplineType? SplineType {
			get { return this.GetStringEnum<SplineType>( "splineType" ); }
			set { this.SetCamelizedStringEnum<SplineType>( "splineType", value ); }
		}
	}
}
