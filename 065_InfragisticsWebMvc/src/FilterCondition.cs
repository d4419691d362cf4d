namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the conditions used for filtering.
    /// </summary>
    public enum FilterCondition
    {
        /// <summary>Equals condition.</summary>
        Equals = 0,
        /// <summary>Does not equal condition.</summary>
        DoesNotEqual = 1,
        /// <summary>Contains condition.</summary>
        Contains = 2,
        /// <summary>Does not contain condition.</summary>
        DoesNotContain = 3,
        /// <summary>Greater than condition.</summary>
        GreaterThan = 4,
        /// <summary>Less than condition.</summary>
        LessThan = 5,
        /// <summary>Greater than or equal to condition.</summary>
        GreaterThanOrEqualTo = 6,
        /// <summary>Less than or equal to condition.</summary>
        LessThanOrEqualTo = 7,
        /// <summary>True condition.</summary>
        True = 8,
        /// <summary>False condition.</summary>
        False = 9,
        /// <summary>Null condition.</summary>
        Null = 10,
        /// <summary>Not null condition.</summary>
        NotNull = 11,
        /// <summary>Empty condition.</summary>
        Empty = 12,
        /// <summary>Not empty condition.</summary>
        NotEmpty = 13,
        /// <summary>Starts with condition.</summary>
        StartsWith = 14,
        /// <summary>Ends with condition.</summary>
        EndsWith = 15,
        /// <summary>Today condition.</summary>
        Today = 16,
        /// <summary>Yesterday condition.</summary>
        Yesterday = 17,
        /// <summary>On condition.</summary>
        On = 18,
        /// <summary>Not on condition.</summary>
        NotOn = 19,
        /// <summary>This month condition.</summary>
        ThisMonth = 20,
        /// <summary>Last month condition.</summary>
        LastMonth = 21,
        /// <summary>Next month condition.</summary>
        NextMonth = 22,
        /// <summary>Before condition.</summary>
        Before = 23,
        /// <summary>After condition.</summary>
        After = 24,
        /// <summary>This year condition.</summary>
        ThisYear = 25,
        /// <summary>Last year condition.</summary>
        LastYear = 26,
        /// <summary>Next year condition.</summary>
        NextYear = 27,
        /// <summary>At condition.</summary>
        At = 28,
        /// <summary>Not at condition.</summary>
        NotAt = 29,
        /// <summary>At or before condition.</summary>
        AtOrBefore = 30,
        /// <summary>At or after condition.</summary>
        AtOrAfter = 31
    }
}
