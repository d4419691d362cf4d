using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A control's table of key mappings, and of the states each action needs
	/// (<see cref="ActionStateMapping"/>). The defaults are loaded on first use.
	/// </summary>
	public abstract class KeyActionMappingsBase : CollectionBase
	{
		private int initialCapacity;
		private bool mappingsLoaded;
		private bool loadingMappings;
		private ActionStateMappingsCollection actionStateMappings;

		protected KeyActionMappingsBase( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
			this.InnerList.Capacity = Math.Max( initialCapacity, 0 );
		}

		/// <summary>Loads the default mappings of the control.</summary>
		public abstract void LoadDefaultMappings();

		/// <summary>Creates the states that each action needs.</summary>
		protected virtual ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return new ActionStateMappingsCollection( new ActionStateMapping[0] );
		}

		/// <summary>The states that each action needs.</summary>
		protected ActionStateMappingsCollection ActionStateMappings
		{
			get
			{
				if ( null == this.actionStateMappings )
					this.actionStateMappings = this.CreateActionStateMappingsCollection() ?? new ActionStateMappingsCollection( new ActionStateMapping[0] );

				return this.actionStateMappings;
			}
		}

		/// <summary>Loads the default mappings if they were not loaded yet.</summary>
		protected void VerifyMappingsAreLoaded()
		{
			if ( this.mappingsLoaded || this.loadingMappings )
				return;

			this.loadingMappings = true;
			try
			{
				this.LoadDefaultMappings();
			}
			finally
			{
				this.loadingMappings = false;
				this.mappingsLoaded = true;
			}
		}

		/// <summary>Adds a mapping.</summary>
		public int Add( KeyActionMappingBase mapping )
		{
			if ( null == mapping )
				throw new ArgumentNullException( "mapping" );

			this.VerifyMappingsAreLoaded();
			return this.List.Add( mapping );
		}

		/// <summary>Removes a mapping.</summary>
		public void Remove( KeyActionMappingBase mapping )
		{
			this.VerifyMappingsAreLoaded();
			this.List.Remove( mapping );
		}

		/// <summary>Removes the mapping at the index.</summary>
		public void Remove( int index )
		{
			this.VerifyMappingsAreLoaded();
			this.List.RemoveAt( index );
		}

		/// <summary>Returns the mapping at the index.</summary>
		public KeyActionMappingBase GetItem( int index )
		{
			this.VerifyMappingsAreLoaded();
			return (KeyActionMappingBase)this.List[index];
		}

		/// <summary>Copies the mappings to the array.</summary>
		public void CopyTo( Array array, int index )
		{
			this.VerifyMappingsAreLoaded();
			( (ICollection)this ).CopyTo( array, index );
		}

		protected override void OnClear()
		{
			// A table cleared before first use starts empty rather than loading its defaults later.
			this.mappingsLoaded = true;
			base.OnClear();
		}

		/// <summary>
		/// Returns the mappings for the key with the modifiers given whose state conditions hold,
		/// in table order.
		/// </summary>
		public KeyActionMappingBase[] GetActionMappings( Keys keyCode, SpecialKeys specialKeys, long currentState )
		{
			this.VerifyMappingsAreLoaded();

			List<KeyActionMappingBase> list = new List<KeyActionMappingBase>();
			foreach ( KeyActionMappingBase mapping in this.InnerList )
			{
				if ( mapping.IsMatch( keyCode, specialKeys, currentState ) )
					list.Add( mapping );
			}

			return list.ToArray();
		}

		/// <summary>Returns all the mappings for the key, whatever the state.</summary>
		public KeyActionMappingBase[] GetActionMappings( Keys keyCode )
		{
			this.VerifyMappingsAreLoaded();

			List<KeyActionMappingBase> list = new List<KeyActionMappingBase>();
			foreach ( KeyActionMappingBase mapping in this.InnerList )
			{
				if ( mapping.KeyCode == keyCode )
					list.Add( mapping );
			}

			return list.ToArray();
		}

		/// <summary>
		/// True when some mapping runs an action for the key data (key code with its modifiers) in
		/// the current state.
		/// </summary>
		public bool IsKeyMapped( Keys keyData, long currentState )
		{
			Keys keyCode = keyData & Keys.KeyCode;
			SpecialKeys specialKeys = KeyActionMappingsBase.SpecialKeysFromKeyData( keyData );

			return this.GetActionMappings( keyCode, specialKeys, currentState ).Length > 0;
		}

		/// <summary>
		/// True when the action may run in the current state, as its <see cref="ActionStateMapping"/>
		/// says; an action with no entry is allowed.
		/// </summary>
		public virtual bool IsActionAllowed( Enum actionCode, long currentState )
		{
			this.VerifyMappingsAreLoaded();

			ActionStateMapping mapping = this.ActionStateMappings.Find( actionCode );
			if ( null == mapping )
				return true;

			if ( ( currentState & mapping.StateRequired ) != mapping.StateRequired )
				return false;

			return ( currentState & mapping.StateDisallowed ) == 0;
		}

		/// <summary>The modifier keys down now.</summary>
		public static SpecialKeys GetCurrentSpecialKeyState()
		{
			return KeyActionMappingsBase.SpecialKeysFromKeyData( Control.ModifierKeys );
		}

		internal static SpecialKeys SpecialKeysFromKeyData( Keys keyData )
		{
			SpecialKeys specialKeys = SpecialKeys.None;

			if ( ( keyData & Keys.Shift ) == Keys.Shift )
				specialKeys |= SpecialKeys.Shift;
			if ( ( keyData & Keys.Control ) == Keys.Control )
				specialKeys |= SpecialKeys.Ctrl;
			if ( ( keyData & Keys.Alt ) == Keys.Alt )
				specialKeys |= SpecialKeys.Alt;

			return specialKeys;
		}

		#region ActionStateMapping

		/// <summary>The states an action needs: those that must be clear and those that must be set.</summary>
		public class ActionStateMapping
		{
			private Enum actionCode;
			private long stateDisallowed;
			private long stateRequired;

			public ActionStateMapping( Enum actionCode, long stateDisallowed, long stateRequired )
			{
				this.actionCode = actionCode;
				this.stateDisallowed = stateDisallowed;
				this.stateRequired = stateRequired;
			}

			public Enum ActionCode { get { return this.actionCode; } }

			public long StateDisallowed { get { return this.stateDisallowed; } }

			public long StateRequired { get { return this.stateRequired; } }
		}

		#endregion ActionStateMapping

		#region ActionStateMappingsCollection

		/// <summary>The <see cref="ActionStateMapping"/>s of a table.</summary>
		public class ActionStateMappingsCollection : IEnumerable
		{
			private ActionStateMapping[] mappings;

			public ActionStateMappingsCollection( ActionStateMapping[] mappings )
			{
				this.mappings = mappings ?? new ActionStateMapping[0];
			}

			public int Count { get { return this.mappings.Length; } }

			public ActionStateMapping this[int index] { get { return this.mappings[index]; } }

			/// <summary>The entry of the action, or null.</summary>
			public ActionStateMapping Find( Enum actionCode )
			{
				foreach ( ActionStateMapping mapping in this.mappings )
				{
					if ( null != mapping && Equals( mapping.ActionCode, actionCode ) )
						return mapping;
				}

				return null;
			}

			public IEnumerator GetEnumerator()
			{
				return this.mappings.GetEnumerator();
			}
		}

		#endregion ActionStateMappingsCollection
	}
}
