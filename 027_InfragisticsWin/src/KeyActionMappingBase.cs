using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base of the key mappings of the controls.
	/// </summary>
	public abstract class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		protected KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode
		{
			get { return this.keyCode; }
			set { this.keyCode = value; }
		}

		public Enum ActionCode
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		public long StateDisallowed
		{
			get { return this.stateDisallowed; }
			set { this.stateDisallowed = value; }
		}

		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}

		public SpecialKeys SpecialKeysDisallowed
		{
			get { return this.specialKeysDisallowed; }
			set { this.specialKeysDisallowed = value; }
		}

		public SpecialKeys SpecialKeysRequired
		{
			get { return this.specialKeysRequired; }
			set { this.specialKeysRequired = value; }
		}

		/// <summary>
		/// True when this mapping applies to the key with the modifiers down and the state given:
		/// every required state bit set, no disallowed state bit set, every required modifier down
		/// and no disallowed modifier down.
		/// </summary>
		public bool IsMatch( Keys keyCode, SpecialKeys specialKeys, long currentState )
		{
			if ( this.keyCode != keyCode )
				return false;

			return this.IsStateMatch( specialKeys, currentState );
		}

		internal bool IsStateMatch( SpecialKeys specialKeys, long currentState )
		{
			if ( ( currentState & this.stateRequired ) != this.stateRequired )
				return false;

			if ( ( currentState & this.stateDisallowed ) != 0 )
				return false;

			if ( ( specialKeys & this.specialKeysRequired ) != this.specialKeysRequired )
				return false;

			if ( ( specialKeys & this.specialKeysDisallowed ) != 0 )
				return false;

			return true;
		}

		public override string ToString()
		{
			return string.Format( "{0} -> {1}", this.keyCode, this.actionCode );
		}
	}
}
