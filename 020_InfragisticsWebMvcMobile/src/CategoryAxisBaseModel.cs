using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents the base for axes with categories meant to be displayed on a <see cref="VerticalAnchoredCategorySeriesModel"/> or <see cref="HorizontalAnchoredCategorySeriesModel"/>.
    /// </summary>
    public abstract class CategoryAxisBaseModel : AxisModel
    {
        #region Properties

        #region Public

		/// <summary>
		/// Gets or sets a value that determines the distance between columns or bars in a category axis. If not set, a default value of 30% is used.
		/// </summary>
		public double? Gap
		{
			get
			{
				return this.GetDouble("gap");
			}
			set
			{
				this.SetDouble("gap", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that determines the width of each data element and spacing within category. If set, this has no effect on Gap property. 
		/// This means the chart will not calculate the width of each data element. The recommended range of values is from -1 to +1. 
		/// Overlap value of greater than 1 could cause some fragments to entirely overlap other fragments.
		/// Default value is 0.0. A value of 0.0 means each data element will not overlap with other data elements.
		/// </summary>
		public double? Overlap
		{
			get
			{
				return this.GetDouble("overlap");
			}
			set
			{
				// Overlap and Gap are stored under separate keys; setting one does not change the
				// other on the server.
				this.SetDouble("overlap", value);
			}
		}

        #endregion
        #endregion
    }
}
