using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents a category data time axis.
	/// </summary>
	/// <typeparam name="T">The item type.</typeparam>
	public class CategoryDateTimeXAxis<T> : 
        CategoryAxisBase<T, CategoryDateTimeXAxisModel, CategoryDateTimeXAxis<T>> where T: class
    {

		/// <summary>
		/// Sets the <see cref="CategoryDateTimeXAxisModel.DisplayType"/> property.
		/// </summary>
		/// <param name="displayType">Display Type.</param>
		/// <returns>The axis object</returns>
        public CategoryDateTimeXAxis<T> DisplayType(TimeAxisDisplayType displayType)
        {
            this.Model.DisplayType = displayType;
            return this;
        }

		/// <summary>
		/// Sets the <see cref="CategoryDateTimeXAxisModel.Interval"/> property.
		/// </summary>
		/// <param name="interval">The interval.</param>
		/// <returns>The axis object</returns>
        public CategoryDateTimeXAxis<T> Interval(long interval)
        {
            // Takes a long but the model stores a double, so very large tick intervals beyond 2^53
            // lose precision on conversion.
            this.Model.Interval = interval;
            return this;
        }

		/// <summary>
		/// Sets the <see cref="CategoryDateTimeXAxisModel.DateTimeMemberPath"/> property.
		/// </summary>
		/// <param name="dateTimeMemberPath">Field name binding the date/time field in the data</param>
		/// <returns>The axis object</returns>
        public CategoryDateTimeXAxis<T> DateTimeMemberPath(string dateTimeMemberPath)
        {
            this.Model.DateTimeMemberPath = dateTimeMemberPath;
            return this;
        }

    }
}
