using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents an Indicator that can be rendered inside of FinancialChart.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class StochRSIIndicator<T> : StrategyBasedIndicator<T, StochRSIIndicatorModel, StochRSIIndicator<T>>
    where T: class 
    {
        #region Methods

            #region Public

		/// <summary>
		/// Sets the Period property.
		/// </summary>
		/// <param name="period">The period.</param>
		/// <returns>The series object</returns>
        public StochRSIIndicator<T> Period(int period)
        {
            // Stored under "period", the same key the other period-based indicators use.
            this.Model.Period = period;
            return this;
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="StochRSIIndicator&lt;T&gt;"/> class.
        /// </summary>
        public StochRSIIndicator() : base() 
        {
        }
        #endregion

    }
}
