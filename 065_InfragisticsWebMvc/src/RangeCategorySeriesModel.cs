using System;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for chart series.
    /// </summary>
    public abstract class RangeCategorySeriesModel : CategorySeriesModel
    {
        /// <summary>
        /// Gets or sets the member path to be used for the value of the lower point in the range. Typically used in conjunction with HighMemberPath to fully define the range geometry. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string LowMemberPath
        {
            get
            {
                // Each property reads and writes only its own key. The store can therefore hold
                // one range path without the other.
                return GetString("lowMemberPath");
            }
            set
            {
				SetString("lowMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the member path to be used for the value of the higher point in the range. Typically used in conjunction with LowMemberPath to fully define the range geometry. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string HighMemberPath
        {
            get
            {
                return GetString("highMemberPath");
            }
            set
            {
				// Both the string overload and the expression overload write here, and the last
				// one called wins.
				SetString("highMemberPath", value);
            }
        }
    }
}
