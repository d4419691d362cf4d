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
    /// Represents a category angle axis.
    /// </summary>
    /// <typeparam name="T">The item type of the collection data source.</typeparam>
    public class CategoryAngleAxis<T>:
        CategoryAxisBase<T, CategoryAngleAxisModel, CategoryAngleAxis<T>> where T : class
    {
		/// <summary>
		/// Sets the <see cref="CategoryAngleAxisModel.StartAngleOffset"/> property.
		/// </summary>
		/// <param name="startAngleOffset">The start angle offset.</param>
		/// <returns>The radial category axis object</returns>
        public CategoryAngleAxis<T> StartAngleOffset(double startAngleOffset)
        {
            // The model text measures this in degrees from the top of the radial plot area.
            this.Model.StartAngleOffset = startAngleOffset;
            return this;
        }
                		
		/// <summary>
		/// Sets the <see cref="CategoryAngleAxisModel.Interval"/> property.
		/// </summary>
		/// <param name="interval">The interval.</param>
		/// <returns>The radial category axis object</returns>
        public CategoryAngleAxis<T> Interval(double interval)
        {
            this.Model.Interval = interval;
            return this;
        }
    }
}
