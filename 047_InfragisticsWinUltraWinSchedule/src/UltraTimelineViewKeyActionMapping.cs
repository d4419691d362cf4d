using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Associates a key, in an <see cref="UltraTimelineViewState"/> and with modifier keys, with an <see cref="UltraTimelineViewAction"/> of the timeline view.
	/// </summary>
	public class UltraTimelineViewKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTimelineViewKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The <see cref="UltraTimelineViewAction"/> to perform.</param>
		/// <param name="stateDisallowed">States that must not be set for the mapping to apply.</param>
		/// <param name="stateRequired">States that must be set for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		public UltraTimelineViewKeyActionMapping( Keys keyCode, UltraTimelineViewAction actionCode, UltraTimelineViewState stateDisallowed, UltraTimelineViewState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// The <see cref="UltraTimelineViewAction"/> the mapping performs.
		/// </summary>
		public new UltraTimelineViewAction ActionCode
		{
			get { return (UltraTimelineViewAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// States that must not be set for the mapping to apply.
		/// </summary>
		public new UltraTimelineViewState StateDisallowed
		{
			get { return (UltraTimelineViewState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// States that must be set for the mapping to apply.
		/// </summary>
		public new UltraTimelineViewState StateRequired
		{
			get { return (UltraTimelineViewState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	}
}
