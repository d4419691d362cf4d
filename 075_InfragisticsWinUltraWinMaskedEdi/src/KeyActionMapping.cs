using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// KeyActionMapping
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
        /// <summary>
		/// KeyActionMapping
		/// </summary>
		public KeyActionMapping( 
			Keys					keyCode, 
			MaskedEditAction		actionCode, 
			MaskedEditState			stateDisallowed, 
			MaskedEditState			stateRequired, 
			SpecialKeys				specialKeysDisallowed, 
			SpecialKeys				specialKeysRequired)
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		#region Hidden Members
		//
		//Hide members of the key mapping base that depend on enums specific to the masked edit
		//

		/// <summary>
		/// Returns/Sets the action code for the mapping
		/// </summary>
		public new MaskedEditAction ActionCode
		{
			// The base stores these values untyped; these properties just cast to and from the
			// masked-edit enums.
			get{ return (MaskedEditAction) base.ActionCode; }

			set{ base.ActionCode = value; }
		}

		/// <summary>
		/// Returns/Sets MaskedEditState that will disallow the mapping
		/// </summary>
		public new MaskedEditState StateDisallowed
		{ 
			get{ return (MaskedEditState) base.StateDisallowed; }
			// State flags are stored as long in the base, so the masked-edit state enum is cast in
			// both directions.
			set{ base.StateDisallowed = (long) value; }
		}

		/// <summary>
		/// Returns/Sets MaskedEditState that will take effect the mapping
		/// </summary>
		public new MaskedEditState StateRequired
		{ 
			get{ return (MaskedEditState) base.StateRequired; }
			set{ base.StateRequired = (long) value; }
		}
		#endregion //Hidden Members
	}
}
