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
    public class StandardDeviationIndicator<T> : StrategyBasedIndicator<T, StandardDeviationIndicatorModel, StandardDeviationIndicator<T>>
    where T: class 
    {
        #region Methods

            #region Public

		/// <summary>
		/// Sets the Period property.
		/// </summary>
		/// <param name="period">The period.</param>
		/// <returns>The series object</returns>
        public StandardDeviationIndicator<T> Period(int period)
        {
            // The int argument is widened into the nullable model property; no lower bound is
            // enforced, so zero or negative periods are passed on as given.
            this.Model.Period = period;
            return this;
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="StandardDeviationIndicator&lt;T&gt;"/> class.
        /// </summary>
        public StandardDeviationIndicator() : base() 
        {
        }
        #endregion

    }
}
