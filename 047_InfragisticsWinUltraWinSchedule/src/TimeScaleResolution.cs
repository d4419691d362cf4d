namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The unit of a <see cref="DateTimeInterval"/>, from the smallest to the largest.
	/// </summary>
	public enum TimeScaleResolution
	{
		/// <summary>Minutes.</summary>
		Minute,
		/// <summary>Hours.</summary>
		Hour,
		/// <summary>Days.</summary>
		Day,
		/// <summary>Weeks.</summary>
		Week,
		/// <summary>Months.</summary>
		Month,
		/// <summary>Years.</summary>
		Year,
	}
}
