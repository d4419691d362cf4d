using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A single mapping of a key, in a particular <see cref="UltraTreeState"/> and with particular
	/// modifier keys, to an <see cref="UltraTreeAction"/>.
	/// </summary>
	/// <seealso cref="TreeKeyActionMappings"/>
	public class TreeKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Constructor for the TreeKeyActionMapping class.
		/// </summary>
		/// <param name="keyCode">The key that triggers the action.</param>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="stateDisallowed">States the tree must not be in for the mapping to apply.</param>
		/// <param name="stateRequired">States the tree must be in for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Modifier keys that must not be down.</param>
		/// <param name="specialKeysRequired">Modifier keys that must be down.</param>
		public TreeKeyActionMapping( Keys keyCode, UltraTreeAction actionCode, UltraTreeState stateDisallowed, UltraTreeState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// The action the mapping performs.
		/// </summary>
		public new UltraTreeAction ActionCode
		{
			get { return (UltraTreeAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// The states the tree must not be in for the mapping to apply.
		/// </summary>
		public new UltraTreeState StateDisallowed
		{
			get { return (UltraTreeState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// The states the tree must be in for the mapping to apply.
		/// </summary>
		public new UltraTreeState StateRequired
		{
			get { return (UltraTreeState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	}
}
