using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents series of horizontal category data.
	/// </summary>
	public class BarSeriesModel : VerticalAnchoredCategorySeriesModel
	{

		#region Properties

        #region Public

        /// <summary>
        /// Gets or sets a value that specifies X radius for rounded corners.
        /// </summary>
        public double? RadiusX
        {
            get
            {
                return (double?)this.GetDouble("radiusX");
            }
            set
            {
                this.SetDouble("radiusX", value);
            }
        }
        /// <summary>
        /// Gets or sets a value that specifies Y radius for rounded corners.
        /// </summary>
        public double? RadiusY
        {
            get
            {
                return (double?)this.GetDouble("radiusY");
            }
            set
            {
                this.SetDouble("radiusY", value);
            }
        }

        #endregion
        #endregion
    }
}
