namespace Infragistics.Web.Mvc
{
    #region FirstWeekDay enum
    /// <summary>
    /// Represents the first day of the week.
    /// </summary>
    public enum FirstWeekDay
    {
        /// <summary>Sunday.</summary>
        Sunday,
        /// <summary>Monday.</summary>
        Monday,
        /// <summary>Tuesday.</summary>
        Tuesday,
        /// <summary>Wednesday.</summary>
        Wednesday,
        /// <summary>Thursday.</summary>
        Thursday,
        /// <summary>Friday.</summary>
        Friday,
        /// <summary>Saturday.</summary>
        Saturday
    }
    #endregion // FirstWeekDay enum

}
