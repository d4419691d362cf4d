/*
 * Supplies the masked editor's default keyboard table. LoadDefaultMappings builds a fixed array of
 * KeyActionMapping entries, each tying a key to a MaskedEditAction under state and modifier-key
 * conditions, and adds them to this collection in array order. CreateActionStateMappingsCollection
 * separately pairs each action with two numeric values and hands them to the base class as an
 * ActionStateMappingsCollection. The indexer and CopyTo give typed access to entries stored
 * through the base class.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A collection of <see cref="KeyActionMapping"/> objects
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{	
		#region CONSTRUCTOR
		/// <summary>
		/// Class constructor
		/// </summary>
		public KeyActionMappings() : base(10)
		{			
		}	
		#endregion CONSTRUCTOR

		#region LoadDefaultKeyActionMappings
		/// <summary>
		/// Loads the default MaskedEdit keyboard mappings
		/// </summary>
		public override void LoadDefaultMappings()
		{			
			// One key often has several entries that differ only in their state or modifier
			// arguments. For example, the first Right entry (NextCharacter) puts Ctrl in the fifth
			// argument, and the NextSection entry puts it in the sixth, so Ctrl separates the two.
			// Tab has six entries. The three with Shift in the fifth argument run NextSection,
			// SetPivot and SelectSection. The three with Shift in the sixth run PrevSection,
			// SetPivot and SelectSection. Each group ends by selecting the section it moved to.
			// Entries for the same key appear in a deliberate order: NextSection or PrevSection,
			// then SetPivot, then SelectSection.
			KeyActionMapping[] defaultKeyMappings =
				new KeyActionMapping[]
				{
					new KeyActionMapping(Keys.Right, MaskedEditAction.NextCharacter, 0, MaskedEditState.Character, SpecialKeys.Ctrl, 0 ),
					new KeyActionMapping(Keys.Right, MaskedEditAction.NextSection, MaskedEditState.LastSection, MaskedEditState.Character, 0, SpecialKeys.Ctrl),
					new KeyActionMapping(Keys.Right, MaskedEditAction.AfterLastCharacter, 0, MaskedEditState.LastSection, 0, SpecialKeys.Ctrl),
					new KeyActionMapping(Keys.Right, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, 0, SpecialKeys.Shift, 0),

					new KeyActionMapping(Keys.Left, MaskedEditAction.PrevCharacter, MaskedEditState.FirstCharacter, 0, SpecialKeys.Ctrl, 0),
					new KeyActionMapping(Keys.Left, MaskedEditAction.PrevSection, MaskedEditState.FirstSection, 0, 0, SpecialKeys.Ctrl),
					new KeyActionMapping(Keys.Left, MaskedEditAction.FirstCharacter, MaskedEditState.FirstCharacter, MaskedEditState.FirstSection, 0, SpecialKeys.Ctrl),
					new KeyActionMapping(Keys.Left, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, 0, SpecialKeys.Shift, 0),

					new KeyActionMapping(Keys.Home, MaskedEditAction.FirstCharacter, MaskedEditState.FirstCharacter, 0, 0, 0),
					new KeyActionMapping(Keys.Home, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, 0, SpecialKeys.Shift, 0),

					new KeyActionMapping(Keys.End, MaskedEditAction.AfterLastCharacter, MaskedEditState.AfterLastCharacter, 0, 0, 0),
					new KeyActionMapping(Keys.End, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, 0, SpecialKeys.Shift, 0),

					new KeyActionMapping(Keys.Tab, MaskedEditAction.NextSection, MaskedEditState.LastSection, MaskedEditState.Character | MaskedEditState.TabBySections, SpecialKeys.Shift, 0),
					new KeyActionMapping(Keys.Tab, MaskedEditAction.SetPivot, MaskedEditState.LastSection, MaskedEditState.Character | MaskedEditState.TabBySections, SpecialKeys.Shift, 0),
					new KeyActionMapping(Keys.Tab, MaskedEditAction.SelectSection, MaskedEditState.LastSection, MaskedEditState.Character | MaskedEditState.TabBySections, SpecialKeys.Shift, 0),

					new KeyActionMapping(Keys.Tab, MaskedEditAction.PrevSection, MaskedEditState.FirstSection, MaskedEditState.TabBySections, 0, SpecialKeys.Shift),
					new KeyActionMapping(Keys.Tab, MaskedEditAction.SetPivot, MaskedEditState.FirstSection, MaskedEditState.TabBySections, 0, SpecialKeys.Shift),
					new KeyActionMapping(Keys.Tab, MaskedEditAction.SelectSection, MaskedEditState.FirstSection, MaskedEditState.TabBySections, 0, SpecialKeys.Shift),

					new KeyActionMapping(Keys.Delete, MaskedEditAction.Delete, 0, MaskedEditState.Selected, SpecialKeys.Shift, 0),
					new KeyActionMapping(Keys.Delete, MaskedEditAction.Delete, MaskedEditState.Selected, MaskedEditState.Character, SpecialKeys.Shift, 0),
					new KeyActionMapping(Keys.Delete, MaskedEditAction.Backspace, MaskedEditState.Selected, 0, SpecialKeys.Ctrl, SpecialKeys.Shift),
					new KeyActionMapping(Keys.Delete, MaskedEditAction.AfterLastCharacter, MaskedEditState.Selected, MaskedEditState.Character, SpecialKeys.Shift, SpecialKeys.Ctrl),
					new KeyActionMapping(Keys.Delete, MaskedEditAction.Delete, MaskedEditState.Selected, MaskedEditState.Character, SpecialKeys.Shift, SpecialKeys.Ctrl),

					new KeyActionMapping(Keys.Back, MaskedEditAction.Backspace, 0, MaskedEditState.Selected, 0, 0),
					new KeyActionMapping(Keys.Back, MaskedEditAction.Backspace, MaskedEditState.FirstCharacter | MaskedEditState.Selected, 0, 0, 0),

					new KeyActionMapping(Keys.C, MaskedEditAction.Copy, 0, MaskedEditState.Selected, 0, SpecialKeys.Ctrl),

					new KeyActionMapping(Keys.X, MaskedEditAction.Cut, 0, MaskedEditState.Selected, 0, SpecialKeys.Ctrl),


					new KeyActionMapping(Keys.V, MaskedEditAction.Paste, 0, 0, 0, SpecialKeys.Ctrl),
					
					new KeyActionMapping(Keys.Insert, MaskedEditAction.ToggleInsertionMode, 0, 0, SpecialKeys.ShiftCtrl, 0),
				
					new KeyActionMapping(Keys.Up, MaskedEditAction.UpKeyAction, MaskedEditState.UnInitialized, 0, 0, 0),	
				
					new KeyActionMapping(Keys.Down, MaskedEditAction.DownKeyAction, MaskedEditState.UnInitialized, 0, 0, 0),

					new KeyActionMapping(Keys.Insert, MaskedEditAction.Copy, MaskedEditState.UnInitialized, MaskedEditState.Selected, SpecialKeys.Shift, SpecialKeys.Ctrl),
					new KeyActionMapping(Keys.Insert, MaskedEditAction.Paste, MaskedEditState.UnInitialized, 0, SpecialKeys.Ctrl, SpecialKeys.Shift),
					new KeyActionMapping(Keys.Delete, MaskedEditAction.Cut, MaskedEditState.UnInitialized, MaskedEditState.Selected, SpecialKeys.Ctrl, SpecialKeys.Shift),
				
					new KeyActionMapping(Keys.Decimal, MaskedEditAction.NextSection, MaskedEditState.UnInitialized, MaskedEditState.NextSectionFraction, SpecialKeys.All, 0),
					new KeyActionMapping(Keys.Decimal, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, MaskedEditState.NextSectionFraction, SpecialKeys.All, 0),
				};

			// Entries are added in array order, which keeps the movement, pivot and select entries
			// for one key in sequence. Nothing here removes entries already in the collection, so
			// a second call adds the same set again.
			for (int i = 0; i < defaultKeyMappings.Length; i++)
			{
				// Add is inherited from the base collection, which decides how each mapping is
				// stored.
				this.Add(defaultKeyMappings[i]);
			}
		}	
		#endregion LoadDefaultKeyActionMappings

		#region Indexer

		/// <summary>
		/// Indexer – <see cref="KeyActionMapping"/>
		/// </summary>
		public KeyActionMapping this[int index]
		{
			// The getter and setter reach storage by different routes. Reads go through the base
			// GetItem, and writes go straight into the underlying List.
			get
			{
				// The cast assumes every stored item is a KeyActionMapping. Any other object in
				// the list makes this read throw InvalidCastException.
				return (KeyActionMapping)this.GetItem(index);
			}
			// The setter is typed as KeyActionMapping, so callers of this indexer can only store
			// that type.
			set
			{
				// Replaces the entry at index in place, so the index must already exist in the
				// list.
				this.List[ index ] = value;
			}
		}

		#endregion Indexer

		#region CopyTo
		/// <summary>
		/// Copies this list to an array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo(KeyActionMapping[] array, int arrayIndex)
		{
			// Gives the base CopyTo a strongly typed array parameter. The array must have room
			// from arrayIndex for every entry in the collection.
			base.CopyTo(array, arrayIndex);
		}
		#endregion CopyTo		
	
		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Returns the collection of action-state mappings to be applied to the
		/// key dictionary.
		/// </summary>
		/// <returns></returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each entry pairs an action with two numeric values that the base class applies to
			// the key table. An action may appear more than once with different values. SetPivot,
			// for example, appears with 1024 and 0 and again with 8 and 0. Backspace appears with
			// 512 and 0, with 0 and 512, and with 514 and 0. Keep both the order and the repeats
			// when editing this list.
			ActionStateMapping[] actionStateList =
			{
				new ActionStateMapping( MaskedEditAction.NextCharacter, 
					0, 1 ),

				new ActionStateMapping( MaskedEditAction.NextSection,
					16, 1 ),
				
				new ActionStateMapping( MaskedEditAction.AfterLastCharacter,
					0, 16 ),
				
				new ActionStateMapping( MaskedEditAction.SetPivot,
					1024, 0 ),
				
				new ActionStateMapping( MaskedEditAction.PrevCharacter, 
					2, 0 ),
				
				new ActionStateMapping( MaskedEditAction.PrevSection, 
					8, 0 ),
				
				new ActionStateMapping( MaskedEditAction.FirstCharacter, 
					2, 8 ),
				
				new ActionStateMapping( MaskedEditAction.SetPivot,
					1024, 0 ),
				
				new ActionStateMapping( MaskedEditAction.FirstCharacter, 
					2, 0 ),
				
				new ActionStateMapping( MaskedEditAction.AfterLastCharacter, 
					256, 0 ),
				
				new ActionStateMapping( MaskedEditAction.SelectSection, 
					16, 1 ),
				
				new ActionStateMapping( MaskedEditAction.SetPivot,
					8, 0 ),
				
				new ActionStateMapping( MaskedEditAction.SelectSection, 
					8, 0 ),
				
				new ActionStateMapping(MaskedEditAction.Delete, 
					0, 512 ),
				
				new ActionStateMapping(MaskedEditAction.Delete, 
					512, 1 ),
				
				new ActionStateMapping(MaskedEditAction.Backspace, 
					512, 0 ),
				
				new ActionStateMapping(MaskedEditAction.AfterLastCharacter, 
					512, 1 ),
				
				new ActionStateMapping(MaskedEditAction.Backspace, 
					0, 512 ),
				
				new ActionStateMapping(MaskedEditAction.Backspace, 
					514,
					0 ),
				
				new ActionStateMapping(MaskedEditAction.Copy, 
					0, 512 ),
				
				new ActionStateMapping(MaskedEditAction.Cut, 
					0, 512 ),
				
				new ActionStateMapping(MaskedEditAction.Paste, 
					0, 0 ),
				
				new ActionStateMapping(MaskedEditAction.ToggleInsertionMode, 
					0, 0 ),
				
				new ActionStateMapping(MaskedEditAction.UpKeyAction, 
					1024, 0 ),
				
				new ActionStateMapping(MaskedEditAction.DownKeyAction, 
					1024, 0 ),
				
				new ActionStateMapping(MaskedEditAction.Copy, 
					1024, 512 ),
				
				new ActionStateMapping(MaskedEditAction.Paste, 	 
					1024, 0 ),
				
				new ActionStateMapping(MaskedEditAction.Cut, 
					1024, 512 )
			};

			// The whole array goes to the ActionStateMappingsCollection constructor in one call.
			// Entries added or removed above change what the base class receives with no other
			// edits needed.
			return new ActionStateMappingsCollection( actionStateList );
		}

		#endregion //CreateActionStateMappingsCollection	
	}


}
