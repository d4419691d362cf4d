using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Associates a key, in an <see cref="UltraDayViewState"/> and with modifier keys, with an <see cref="UltraDayViewAction"/> of the day view.
	/// </summary>
	public class UltraDayViewKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraDayViewKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The <see cref="UltraDayViewAction"/> to perform.</param>
		/// <param name="stateDisallowed">States that must not be set for the mapping to apply.</param>
		/// <param name="stateRequired">States that must be set for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		public UltraDayViewKeyActionMapping( Keys keyCode, UltraDayViewAction actionCode, UltraDayViewState stateDisallowed, UltraDayViewState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// The <see cref="UltraDayViewAction"/> the mapping performs.
		/// </summary>
		public new UltraDayViewAction ActionCode
		{
			get { return (UltraDayViewAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// States that must not be set for the mapping to apply.
		/// </summary>
		public new UltraDayViewState StateDisallowed
		{
			get { return (UltraDayViewState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// States that must be set for the mapping to apply.
		/// </summary>
		public new UltraDayViewState StateRequired
		{
			get { return (UltraDayViewState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	}
}
