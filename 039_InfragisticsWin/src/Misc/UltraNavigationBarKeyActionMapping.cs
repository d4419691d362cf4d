using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the mapping of a key to an action.
	/// </summary>
	public class UltraNavigationBarKeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraNavigationBarKeyActionMapping"/> object.
		/// </summary>
		/// <param name="keyCode">The key that is used to invoke an action.</param>
		/// <param name="actionCode">The action to be invoked.</param>
		/// <param name="stateDisallowed">A combination of <see cref="UltraNavigationBarStates"/> that must not be in effect in order to invoke an action.</param>
		/// <param name="stateRequired">A combination of <see cref="UltraNavigationBarStates"/> flags that must be in effect in order to invoke an action.</param>
		/// <param name="specialKeysDisallowed">A combination of <see cref="SpecialKeys"/> that specifies the modifier keys that must not be pressed in order to invoke an action.</param>
		/// <param name="specialKeysRequired">A combination of <see cref="SpecialKeys"/> that specifies the modifier keys that must be pressed in order to invoke an action.</param>
		public UltraNavigationBarKeyActionMapping( Keys keyCode, UltraNavigationBarAction actionCode, UltraNavigationBarStates stateDisallowed, UltraNavigationBarStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}
		#endregion //Constructor

		#region Public Properties

		#region ActionCode

		/// <summary>
		/// Gets/sets the action that is invoked in the specified state when the specified key is pressed.
		/// </summary>
		public new UltraNavigationBarAction ActionCode
		{
			get 
			{
				return (UltraNavigationBarAction)base.ActionCode;
			}
			set
			{
				// Rejects any number that is not a named member, including combined values.
				if ( !Enum.IsDefined( typeof( UltraNavigationBarAction ), value ) )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_13" ) );

				base.ActionCode = value;
			}
		}
		#endregion //ActionCode

		#region StateDisallowed

		/// <summary>
		/// Gets/sets the state that must not be in effect in order to invoke an action.
		/// </summary>
		public new UltraNavigationBarStates StateDisallowed
		{
			get 
			{
				return (UltraNavigationBarStates)base.StateDisallowed;
			}
			set
			{
				// The int cast drops any bits above 32, so this only works while the state flags
				// fit in an int.
				base.StateDisallowed = (int)value;
			}
		}
		#endregion //StateDisallowed

		#region StateRequired

		/// <summary>
		/// Gets/sets the state that must be in effect in order to invoke an action.
		/// </summary>
		public new UltraNavigationBarStates StateRequired
		{
			get 
			{
				return (UltraNavigationBarStates)base.StateRequired;
			}
			set
			{
				base.StateRequired = (int)value;
			}
		}
		#endregion //StateRequired

		#endregion //Public Properties

	}
}
