using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Associates a key, in an <see cref="UltraGridState"/> and with modifier keys, with an
	/// <see cref="UltraGridAction"/> of the grid.
	/// </summary>
	public class GridKeyActionMapping : KeyActionMappingBase
	{
		private DefaultableBoolean suppressKeyPressWhenHandled = DefaultableBoolean.Default;

		/// <summary>
		/// Initializes a new instance of the <see cref="GridKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="stateDisallowed">States the grid must not be in for the mapping to apply.</param>
		/// <param name="stateRequired">States the grid must be in for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		public GridKeyActionMapping( Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GridKeyActionMapping"/> class whose key press
		/// is suppressed once its action is handled.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="stateDisallowed">States the grid must not be in for the mapping to apply.</param>
		/// <param name="stateRequired">States the grid must be in for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		/// <param name="suppressKeyPressWhenHandled">True to suppress the key press once the action is handled.</param>
		public GridKeyActionMapping( Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired, bool suppressKeyPressWhenHandled )
			: this( keyCode, actionCode, stateDisallowed, stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
			if ( suppressKeyPressWhenHandled )
				this.suppressKeyPressWhenHandled = DefaultableBoolean.True;
		}

		/// <summary>
		/// The action the mapping performs.
		/// </summary>
		public new UltraGridAction ActionCode
		{
			get { return (UltraGridAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// States the grid must not be in for the mapping to apply.
		/// </summary>
		public new UltraGridState StateDisallowed
		{
			get { return (UltraGridState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// States the grid must be in for the mapping to apply.
		/// </summary>
		public new UltraGridState StateRequired
		{
			get { return (UltraGridState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}

		/// <summary>
		/// Whether the key press is suppressed once the mapping's action is handled.
		/// </summary>
		public DefaultableBoolean SuppressKeyPressWhenHandled
		{
			get { return this.suppressKeyPressWhenHandled; }
			set { this.suppressKeyPressWhenHandled = value; }
		}
	}
}
