#region Using directives.
using System;
using System.Windows.Forms;
#endregion // Using directives.

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// KeyActionMapping is used to associate a specific UltraMonthViewMulti control action that is dependant on the specified modifiers and key.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">Identifies the keys that are to be checked</param>
		/// <param name="actionCode"><see cref="MonthViewMultiAction"/> that is going to be mapped.</param>
		/// <param name="stateDisallowed">Flags for disallowed states.</param>
		/// <param name="stateRequired">Flags for required states.</param>
		/// <param name="specialKeysDisallowed">SpecialKeys that keyProcessed method checks for if they are disallowed (those keys must not be pressed for mapping).</param>
		/// <param name="specialKeysRequired">SpecialKeys that keyProcessed method checks for if they are required (those keys must be pressed for mapping).</param>
		public KeyActionMapping(Keys keyCode, MonthViewMultiAction actionCode, MonthViewMultiState stateDisallowed, MonthViewMultiState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired) : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired) { }


		/// <summary>
		/// Specifies the <see cref="MonthViewMultiAction"/> that can trigger the mapping.
		/// </summary>
		public new MonthViewMultiAction ActionCode
		{
			// The base class keeps the action as a general value; this cast assumes it was set
			// from a MonthViewMultiAction.
			get { return (MonthViewMultiAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// Specifies states that must not be set for the mapping to be triggered.
		/// </summary>
		public new MonthViewMultiState StateDisallowed
		{
			// State flags are stored in the base as a long, so every MonthViewMultiState flag must
			// fit in 64 bits to survive this round trip.
			get { return (MonthViewMultiState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// Specifies the states that must be set for the mapping to be triggered.
		/// </summary>
		public new MonthViewMultiState StateRequired
		{
			// Same long round trip as StateDisallowed; required and disallowed flags should not
			// overlap, or no state could satisfy the mapping.
			get { return (MonthViewMultiState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	} // end of class KeyActionMapping
} // end of namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
