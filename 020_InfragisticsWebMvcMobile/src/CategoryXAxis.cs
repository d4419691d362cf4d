using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a horizontal category x-axis.
    /// </summary>
    /// <typeparam name="T">The item type of the collection data source.</typeparam>
    public class CategoryXAxis<T> : 
        CategoryAxisBase<T, CategoryXAxisModel, CategoryXAxis<T>> where T: class
    {

		/// <summary>
		/// Sets the <see cref="CategoryXAxisModel.Interval"/> property.
		/// </summary>
		/// <param name="interval">The interval.</param>
		/// <returns>The axis object</returns>
        public CategoryXAxis<T> Interval(double interval)
        {
            this.Model.Interval = interval;
            return this;
        }
        
    }
}
