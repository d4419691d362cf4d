using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Associates a key, in a <see cref="CalendarComboState"/> and with modifier keys, with a <see cref="CalendarComboAction"/> of the calendar combo.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The <see cref="CalendarComboAction"/> to perform.</param>
		/// <param name="stateDisallowed">States that must not be set for the mapping to apply.</param>
		/// <param name="stateRequired">States that must be set for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		public KeyActionMapping( Keys keyCode, CalendarComboAction actionCode, CalendarComboState stateDisallowed, CalendarComboState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// The <see cref="CalendarComboAction"/> the mapping performs.
		/// </summary>
		public new CalendarComboAction ActionCode
		{
			get { return (CalendarComboAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// States that must not be set for the mapping to apply.
		/// </summary>
		public new CalendarComboState StateDisallowed
		{
			get { return (CalendarComboState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// States that must be set for the mapping to apply.
		/// </summary>
		public new CalendarComboState StateRequired
		{
			get { return (CalendarComboState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	}
}
