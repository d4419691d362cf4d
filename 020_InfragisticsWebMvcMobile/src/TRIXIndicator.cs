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
    public class TRIXIndicator<T> : StrategyBasedIndicator<T, TRIXIndicatorModel, TRIXIndicator<T>>
    where T: class 
    {
        #region Methods

            #region Public

		/// <summary>
		/// Sets the Period property.
		/// </summary>
		/// <param name="period">The period.</param>
		/// <returns>The series object</returns>
        public TRIXIndicator<T> Period(int period)
        {
            // No range check here; the value goes to the widget unchanged.
            this.Model.Period = period;
            return this;
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TRIXIndicator&lt;T&gt;"/> class.
        /// </summary>
        public TRIXIndicator() : base() 
        {
        }
        #endregion

    }
}
