using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Associates a key, in an <see cref="UltraComboState"/> and with modifier keys, with an
	/// <see cref="UltraComboAction"/> of the combo.
	/// </summary>
	public class ComboKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComboKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="stateDisallowed">States the combo must not be in for the mapping to apply.</param>
		/// <param name="stateRequired">States the combo must be in for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		public ComboKeyActionMapping( Keys keyCode, UltraComboAction actionCode, UltraComboState stateDisallowed, UltraComboState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// The action the mapping performs.
		/// </summary>
		public new UltraComboAction ActionCode
		{
			get { return (UltraComboAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// States the combo must not be in for the mapping to apply.
		/// </summary>
		public new UltraComboState StateDisallowed
		{
			get { return (UltraComboState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// States the combo must be in for the mapping to apply.
		/// </summary>
		public new UltraComboState StateRequired
		{
			get { return (UltraComboState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	}
}
