#pragma warning disable S101
#pragma warning disable SA1512
namespace Infragistics.Win.UltraWinListView
{
using System;
using System.Windows.Forms;
using Infragistics.Shared;

/// <summary>
/// Class UltraListViewKeyActionMapping represents a single mapping of key to UltraListViewAction, in a particular state.  
/// </summary>
public class UltraListViewKeyActionMapping : KeyActionMappingBase
{
	/// <summary>
	/// Constructor for a ListViewKeyActionMapping
	/// </summary>
	/// <param name="keyCode">The virtual key code to interpret, used in combination with the special keys, and the current state</param>
	/// <param name="actionCode">The action to perform for this keystroke, in a particular state</param>
	/// <param name="stateDisallowed">The state the ListView cannot be in for this mapping to occur. Other states may be allowed without preventing this mapping from occuring.</param>
	/// <param name="stateRequired">The state the ListView must be in for this mapping to occur. The ListView may also be in other states in addition to this one.</param>
	/// <param name="specialKeysDisallowed">If these special keys (shift, alt, and/or ctrl) are pressed, this mapping will not occur.  Opaque to other special keys that are not disallowed.</param>
	/// <param name="specialKeysRequired">If these special keys (shift, alt, and/or ctrl) are not pressed, this mapping will not occur.</param>
	public UltraListViewKeyActionMapping(Keys keyCode, UltraListViewAction actionCode, UltraListViewStates stateDisallowed, UltraListViewStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		:base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
	{
	}

	/// <summary>
	/// Gets the action code associated with this mapping.
	/// </summary>
	public UltraListViewAction ActionCode
	{
		get
		{
			return (UltraListViewAction)base.ActionCode;
		}

		set
		{
			// Rejects values outside the UltraListViewAction enum before they are stored.
			if ( !Enum.IsDefined(typeof(UltraListViewAction), value) )
				throw new System.ArgumentException(SR.GetString("LE_ArgumentException_13"));

			base.ActionCode = value;
		}
	}

	/// <summary>
	/// Gets the state you must NOT be in for this mapping to occur.
	/// </summary>
	public UltraListViewStates StateDisallowed
	{
		get
		{
			return (UltraListViewStates)base.StateDisallowed;
		}
		set
		{
			// States are stored as long in the base class; a cast back gives the flags again.
			base.StateDisallowed = (long)value;
		}
	}

	/// <summary>
	/// Gets the state you must be in for this mapping to occur.
	/// </summary>
	public UltraListViewStates StateRequired
	{
		get
		{
			return (UltraListViewStates)base.StateRequired;
		}

		set
		{
			base.StateRequired = (long)value;
		}
	}

}
}
