namespace Infragistics.Web.Mvc
{
    #region ComboFilteringCondition enum
    /// <summary>
    /// Represents the conditions used for filtering combo items.
    /// </summary>
    public enum ComboFilteringCondition
    {
        /// <summary>Contains condition.</summary>
        Contains,
        /// <summary>Does not contain condition.</summary>
        DoesNotContain,
        /// <summary>Starts with condition.</summary>
        StartsWith,
        /// <summary>Ends with condition.</summary>
        EndsWith,
        /// <summary>Greater than condition.</summary>
        GreaterThan,
        /// <summary>Less than condition.</summary>
        LessThan,
        /// <summary>Greater than or equal to condition.</summary>
        GreaterThanOrEqualTo,
        /// <summary>Less than or equal to condition.</summary>
        LessThanOrEqualTo,
        /// <summary>Equals condition.</summary>
        Equals,
        /// <summary>Does not equal condition.</summary>
        DoesNotEqual
    }
    #endregion // ComboFilteringCondition enum

}
