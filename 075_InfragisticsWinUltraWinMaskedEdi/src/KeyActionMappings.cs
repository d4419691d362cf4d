/*
 * Maps keys and modifier combinations to masked-edit actions, each gated by editor state, and
 * answers whether an action may run in a given state. LoadDefaultMappings fills the collection
 * from a fixed table, and IsActionAllowed loads that table on first use if the collection is
 * empty. IsActionAllowed then scans the entries linearly, testing only each entry's action and its
 * two state masks. The key and modifier fields play no part in that check. The base class is
 * constructed with 10, and the indexer casts the base's stored items back to KeyActionMapping.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A collection of objects which map <see cref="System.Windows.Forms.Keys"/> to <see cref="MaskedEditAction"/> events.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Creates a new object which maps <see cref="System.Windows.Forms.Keys"/> to <see cref="MaskedEditAction"/> events.
		/// </summary>
		public KeyActionMappings() : base( 10 )
		{
		}

		/// <summary>
		/// Loads the default <see cref="System.Windows.Forms.Keys"/> to <see cref="MaskedEditAction"/> mappings into this collection.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each entry pairs a key and an action with two editor-state masks and two modifier
			// masks, and zero leaves a mask empty. One key may appear many times. Tab, for
			// example, lists separate NextSection, SetPivot, SelectSection and NextControl entries
			// for different states and modifiers. Two states OR-ed together in one argument form a
			// mask that must be satisfied as a whole.
			KeyActionMapping[] mappings = 
				{
				new KeyActionMapping( Keys.Right,	MaskedEditAction.NextCharacter		 ,0										 ,MaskedEditState.Character				 ,SpecialKeys.Ctrl	,0),
				new KeyActionMapping( Keys.Right,	MaskedEditAction.NextSection		 ,MaskedEditState.LastSection			 ,MaskedEditState.Character				 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Right,	MaskedEditAction.AfterLastCharacter	 ,0										 ,MaskedEditState.LastSection			 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Right,	MaskedEditAction.SetPivot			 ,MaskedEditState.UnInitialized			 ,0										 ,SpecialKeys.Shift	,0),
						  
				new KeyActionMapping( Keys.Left,	MaskedEditAction.PrevCharacter		 ,MaskedEditState.FirstCharacter		 ,0										 ,SpecialKeys.Ctrl	,0),
				new KeyActionMapping( Keys.Left,	MaskedEditAction.PrevSection		 ,MaskedEditState.FirstSection			 ,0										 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Left,	MaskedEditAction.FirstCharacter		 ,MaskedEditState.FirstCharacter		 ,MaskedEditState.FirstSection			 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Left,	MaskedEditAction.SetPivot			 ,MaskedEditState.UnInitialized			 ,0										 ,SpecialKeys.Shift	,0),
						  
				new KeyActionMapping( Keys.Home,	MaskedEditAction.FirstCharacter		 ,MaskedEditState.FirstCharacter		 ,0										 ,0					,0),
				new KeyActionMapping( Keys.Home,	MaskedEditAction.SetPivot			 ,MaskedEditState.UnInitialized			 ,0										 ,SpecialKeys.Shift	,0),
						  
				new KeyActionMapping( Keys.End,		MaskedEditAction.AfterLastCharacter	 ,MaskedEditState.AfterLastCharacter	 ,0										 ,0					,0),
				new KeyActionMapping( Keys.End,		MaskedEditAction.SetPivot			 ,MaskedEditState.UnInitialized			 ,0										 ,SpecialKeys.Shift	,0),
						  
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.NextSection		 ,MaskedEditState.LastSection			 ,MaskedEditState.Character				 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.SetPivot			 ,MaskedEditState.LastSection			 ,MaskedEditState.Character				 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.SelectSection		 ,MaskedEditState.LastSection			 ,MaskedEditState.Character				 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.NextControl		 ,0										 ,MaskedEditState.LastSection			 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.NextControl		 ,MaskedEditState.LastSection			 ,MaskedEditState.LastEditSection		 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.NextControl		 ,0										 ,MaskedEditState.AfterLastCharacter	 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.NextControl		 ,MaskedEditState.Character | MaskedEditState.AfterLastCharacter	 ,MaskedEditState.UnInitialized			 ,SpecialKeys.Shift	,0),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.PrevSection		 ,MaskedEditState.FirstSection			 ,0										 ,0					,SpecialKeys.Shift),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.SetPivot			 ,MaskedEditState.FirstSection			 ,0										 ,0					,SpecialKeys.Shift),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.SelectSection		 ,MaskedEditState.FirstSection			 ,0										 ,0					,SpecialKeys.Shift),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.PrevControl		 ,0										 ,MaskedEditState.FirstSection			 ,0					,SpecialKeys.Shift),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.PrevControl		 ,MaskedEditState.FirstSection			 ,MaskedEditState.FirstEditSection		 ,0					,SpecialKeys.Shift),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.PrevControl		 ,MaskedEditState.Character | MaskedEditState.AfterLastCharacter	 ,MaskedEditState.UnInitialized			 ,0					,SpecialKeys.Shift),

				// Delete takes place at the insertion pt or the sel start/end
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.Delete				 ,0										 ,MaskedEditState.Selected				 ,0					,0),
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.Delete				 ,MaskedEditState.Selected				 ,MaskedEditState.Character				 ,SpecialKeys.Shift	,0),
				
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.Backspace			 ,0										 ,0										 ,SpecialKeys.Ctrl	,SpecialKeys.Shift),
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.AfterLastCharacter  ,MaskedEditState.Selected				 ,MaskedEditState.Character				 ,SpecialKeys.Shift	,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.Delete				 ,MaskedEditState.Selected				 ,MaskedEditState.Character				 ,SpecialKeys.Shift	,SpecialKeys.Ctrl),

				new KeyActionMapping( Keys.Back,	MaskedEditAction.Backspace			 ,0										 ,MaskedEditState.Selected				 ,0					,0),
				new KeyActionMapping( Keys.Back,	MaskedEditAction.Backspace			 ,MaskedEditState.FirstCharacter | MaskedEditState.Selected			 ,0					 ,0					,0),
				
				// Added accessibility shortcut keys
				new KeyActionMapping( Keys.C,		MaskedEditAction.Copy				 ,0										 ,MaskedEditState.Selected				 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Insert,	MaskedEditAction.Copy				 ,0										 ,MaskedEditState.Selected				 ,SpecialKeys.Shift	,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Insert,	MaskedEditAction.Paste				 ,0										 ,0										 ,SpecialKeys.Ctrl	,SpecialKeys.Shift),
				new KeyActionMapping( Keys.X,		MaskedEditAction.Cut				 ,0										 ,MaskedEditState.Selected				 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.V,		MaskedEditAction.Paste				 ,0										 ,0										 ,0					,SpecialKeys.Ctrl),
				new KeyActionMapping( Keys.Insert,	MaskedEditAction.ToggleInsertionMode ,0										 ,0										 ,SpecialKeys.Shift | SpecialKeys.Ctrl	,0),

				new KeyActionMapping( Keys.Up,		MaskedEditAction.UpKeyAction		 ,MaskedEditState.UnInitialized			 ,0										 ,0					,0),
				new KeyActionMapping( Keys.Down,	MaskedEditAction.DownKeyAction		 ,MaskedEditState.UnInitialized			 ,0										 ,0					,0),
				};


			// Entries are added in the order the array lists them, and no duplicate check is made
			// here. Calling this again on a filled collection therefore adds a second copy of
			// every entry.
			foreach ( KeyActionMapping mapping in mappings )
				this.Add( mapping );
		}

		/// <summary>
		/// Returns or sets the KeyActionMapping at the specified index.
		/// </summary>
		public KeyActionMapping this[int index]
		{
			// Reads go through the base's GetItem, while writes go straight to List, so both sides
			// share the same underlying storage.
			get 
			{
				// The cast assumes every stored item is a KeyActionMapping. Any other object
				// placed in List would make this read throw InvalidCastException.
				return (KeyActionMapping)this.GetItem(index); 
			}

			// The setter accepts any KeyActionMapping, including null, and does no state or
			// duplicate validation.
			set 
			{
				// Replacing an entry here changes what IsActionAllowed finds on its next scan,
				// because that scan reads through this indexer.
				this.List[ index ] = value;
			}
		}

		/// <summary>
		/// Returns whether the specified action is allowed in the specified state.
		/// </summary>
		public bool IsActionAllowed( MaskedEditAction actionCode
										,MaskedEditState currentState )
		{
			// An empty collection is treated as not yet initialised, so the first query fills it
			// with the defaults as a side effect. A caller who clears the collection on purpose
			// will get the defaults back on the next call.
			if ( this.Count < 1 )
			{
				// LoadDefaultMappings is virtual, so an override may add nothing. The following
				// check keeps that case from reaching the loop and makes the method return false.
				this.LoadDefaultMappings();

				// if the count is still 0 then something is kinda wacked
				// out, just return false;
				if ( this.Count < 1 )
					return false;
			}

			// The scan is linear over every mapping, so its cost grows with the number of entries,
			// and entries for unrelated keys are checked too.
			for ( int i = 0; i < this.Count; i++ )
			{
				// Every StateRequired bit must be present and no StateDisallowed bit may be
				// present. For example, with required = Selected, disallowed = Character and
				// current = Selected | Character, the first test passes but current & Character is
				// nonzero, so this entry is rejected. A required mask of 0 is always met, and a
				// disallowed mask of 0 never blocks.
				if ( this[i].ActionCode == actionCode
					&& ((currentState & this[i].StateRequired) == this[i].StateRequired)
					&& ((currentState & this[i].StateDisallowed) == 0) ) 
				{
					// The first matching entry settles the answer, and it can come from any key or
					// modifier combination. One permissive entry for an action is enough to allow
					// that action everywhere that entry's state test passes.
					return true;
				}
			}

			// The result is false when no entry carries this action, or when every entry that does
			// was rejected by its state masks.
			return false;
		}

	}
}
