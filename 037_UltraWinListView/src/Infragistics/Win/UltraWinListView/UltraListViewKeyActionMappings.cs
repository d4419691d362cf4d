/*
 * Holds the keyboard mappings for the list view: LoadDefaultMappings supplies the built-in
 * key-to-action table, and CreateActionStateMappingsCollection supplies the states each activation
 * and paging action needs. The indexer, GetEnumerator and CopyTo each call VerifyMappingsAreLoaded
 * before touching the list, so reads go through that check first. The nested enumerator hands out
 * typed mappings over the same list.
 */
#pragma warning disable S101
#pragma warning disable SA1512
namespace Infragistics.Win.UltraWinListView
{
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

	/// <summary>
	/// Class UltraListViewKeyActionMappings is a strongly typed collection Class that contains all of the UltraListViewKeyActionMapping instances.
	/// </summary>
	public class UltraListViewKeyActionMappings : KeyActionMappingsBase
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the UltraListViewKeyActionMappings class
		/// </summary>
		public UltraListViewKeyActionMappings():base(50)
		{
		}

		#endregion //Constructors

		#region Methods

        /// <summary>
        /// Initializes the key action mappings assigned to an UltraListView.
        /// </summary>	
        /// <remarks>
        /// <p class="body">The LoadDefaultMappings method is a complete replacement for the keyboard mappings of the UltraListView control. This means that all default keyboard mappings are removed and the mappings you specify are the only mappings available for processing. Any new UltraListViewBase objects are also initialized to use the same key mappings. You can reset the mappings back to the defaults by calling the LoadDefaultMappings method a second time.</p>
        /// </remarks>
        public override void LoadDefaultMappings()
        {
            // Each entry gives a key, an action, states that block it, states it needs, modifier
            // keys that block it, and modifier keys it needs. One key often has several entries
            // told apart by modifiers: plain Home activates the first item, Ctrl+Home does so
            // without selecting, and Shift+Home range-selects, which also needs extended
            // selection. Almost every entry is blocked while an item is in edit mode; F2, Enter
            // and Escape instead require edit mode, to save or discard.
            UltraListViewKeyActionMapping[] defaultMappings = new UltraListViewKeyActionMapping[] {

																									  // Activation Actions
																									  new UltraListViewKeyActionMapping(Keys.Home,    UltraListViewAction.ActivateFirst,        UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.End,     UltraListViewAction.ActivateLast,         UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Home,    UltraListViewAction.ActivateFirstNoSelect,UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.End,     UltraListViewAction.ActivateLastNoSelect,  UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Home,    UltraListViewAction.ActivateFirstRangeSelect, UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection, SpecialKeys.Alt | SpecialKeys.Ctrl,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.End,     UltraListViewAction.ActivateLastRangeSelect,  UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection, SpecialKeys.Alt | SpecialKeys.Ctrl,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.Right,   UltraListViewAction.ActivateNext,         UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Left,    UltraListViewAction.ActivatePrevious,     UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Right,   UltraListViewAction.ActivateNextNoSelect,  UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Right,   UltraListViewAction.ActivateNextRangeSelect, UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection | UltraListViewStates.SupportsHorizontalItemNavigation, SpecialKeys.Alt | SpecialKeys.Ctrl,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.Left,    UltraListViewAction.ActivatePreviousNoSelect, UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Left,    UltraListViewAction.ActivatePreviousRangeSelect,UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection | UltraListViewStates.SupportsHorizontalItemNavigation, SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.Up,      UltraListViewAction.ActivateAbove,        UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Down,    UltraListViewAction.ActivateBelow,        UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Up,      UltraListViewAction.ActivateAboveNoSelect,UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Down,    UltraListViewAction.ActivateBelowNoSelect,UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Up,      UltraListViewAction.ActivateAboveRangeSelect, UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection, SpecialKeys.Alt,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.Down,    UltraListViewAction.ActivateBelowRangeSelect, UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,  SpecialKeys.Alt,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.PageUp,      UltraListViewAction.PageUp,   UltraListViewStates.ItemInEditMode,UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.PageDown,    UltraListViewAction.PageDown, UltraListViewStates.ItemInEditMode,UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.PageUp,      UltraListViewAction.PageUpNoSelect,   UltraListViewStates.ItemInEditMode,UltraListViewStates.ItemActive,  SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.PageDown,    UltraListViewAction.PageDownNoSelect, UltraListViewStates.ItemInEditMode,UltraListViewStates.ItemActive,  SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.PageUp,      UltraListViewAction.PageUpRangeSelect,    UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection, SpecialKeys.Alt | SpecialKeys.Ctrl,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.PageDown,    UltraListViewAction.PageDownRangeSelect,  UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection, SpecialKeys.Alt | SpecialKeys.Ctrl,  SpecialKeys.Shift),
																									  new UltraListViewKeyActionMapping(Keys.Space,   UltraListViewAction.SelectItem,           UltraListViewStates.ItemInEditMode | UltraListViewStates.HasCheckboxes, UltraListViewStates.ItemActive | UltraListViewStates.SupportsSelection, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.A,    UltraListViewAction.SelectAllItems,          UltraListViewStates.ItemInEditMode, UltraListViewStates.SupportsExtendedSelection, SpecialKeys.Alt | SpecialKeys.Shift,  SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Space,   UltraListViewAction.ToggleItemSelectedState,  UltraListViewStates.ItemInEditMode | UltraListViewStates.HasCheckboxes, UltraListViewStates.ItemActive | UltraListViewStates.SupportsSelection, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl),
																									  new UltraListViewKeyActionMapping(Keys.Space,   UltraListViewAction.SetNextCheckStateForSelectedItems,UltraListViewStates.ItemInEditMode, UltraListViewStates.HasCheckboxes, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.F2,    UltraListViewAction.EnterEditMode,              UltraListViewStates.ItemInEditMode, UltraListViewStates.ItemActive, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.F2,    UltraListViewAction.ExitEditModeSaveChanges,    UltraListViewStates.None, UltraListViewStates.ItemInEditMode, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Enter, UltraListViewAction.ExitEditModeSaveChanges,    UltraListViewStates.None, UltraListViewStates.ItemInEditMode, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Escape, UltraListViewAction.ExitEditModeDiscardChanges, UltraListViewStates.None, UltraListViewStates.ItemInEditMode, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  // Scroll Actions
																									  new UltraListViewKeyActionMapping(Keys.Left,    UltraListViewAction.ScrollHorizontalBySmallDecrement, UltraListViewStates.ItemInEditMode | UltraListViewStates.SupportsHorizontalItemNavigation, UltraListViewStates.NeedsHorizontalScrollbar, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),
																									  new UltraListViewKeyActionMapping(Keys.Right,   UltraListViewAction.ScrollHorizontalBySmallIncrement, UltraListViewStates.ItemInEditMode | UltraListViewStates.SupportsHorizontalItemNavigation, UltraListViewStates.NeedsHorizontalScrollbar, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None)

		};

            // All 34 entries are added in array order. Space maps three ways: with checkboxes it
            // sets the next check state of the selected items, otherwise it selects the active
            // item, or with Ctrl toggles its selection. The last two Left and Right entries scroll
            // only when a horizontal scrollbar is needed and horizontal item navigation is not
            // supported, the reverse of the navigation entries. Ctrl+A selects all items and needs
            // only extended selection, not an active item.
            for (int i = 0; i < defaultMappings.Length; i++)
                this.Add(defaultMappings[i]);
        }

    /// <summary>
    /// UltraListViewKeyActionMapping Indexer
    /// </summary>
    /// <value></value>
    public UltraListViewKeyActionMapping this[int index] 
    {
	    get 
	    {
		    // Makes sure the mappings are loaded before any index is read.
		    this.VerifyMappingsAreLoaded();
		    // The `as` cast yields null, rather than throwing, if the slot holds an object of
		    // another type.
		    return this.GetItem(index) as UltraListViewKeyActionMapping; 		
	    }
	    set 
	    {
		    // The same load check runs before a write, so the assigned slot lands in a loaded
		    // list.
		    this.VerifyMappingsAreLoaded();	
		    // The value is stored straight into the base class's List at that index, replacing the
		    // mapping there.
		    this.List[index] = value;
    	}
    }


    /// <summary>
    /// Returns an enumerator that can iterate through the UltraListViewKeyActionMappings.
    /// </summary>
    /// <returns>Returns an UltraListViewKeyActionMappingEnumerator to iterate through the current instance of UltraListViewKeyActionMappings.</returns>
    public UltraListViewKeyActionMappingEnumerator GetEnumerator() 
    {
		// Loads the mappings if needed before enumeration starts, so the enumerator walks the
		// loaded set.
		this.VerifyMappingsAreLoaded();
		// Each call returns a new enumerator over this collection.
		return new UltraListViewKeyActionMappingEnumerator(this);
    }

    /// <summary>
    /// Copies the elements of the UltraListViewKeyActionMapping to an array of type UltraListViewKeyActionMappings, starting at the specified index of the target array.
    /// </summary>
    /// <param name="array">The one-dimensional UltraListViewKeyActionMapping that is the destination of the values copied from UltraListViewKeyActionMapping.</param>
    /// <param name="index">The index in the destination array at which storing begins</param>
    public void CopyTo(UltraListViewKeyActionMapping[] array, int index)
    {
		// Performs the load check first, so the copy contains the loaded mappings.
		this.VerifyMappingsAreLoaded();
		// The base class does the copying into the typed array from the given start index.
		base.CopyTo( array, index );
    }

		#endregion //Methods

		#region UltraListViewKeyActionMappingEnumerator Nested Class

    /// <summary>
    /// Enumerator class for the UltraListViewKeyActionMappings
    /// </summary>
    public class UltraListViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
    {
		#region UltraListViewKeyActionMappingEnumerator

        /// <summary>
        /// Initialize a new instance of UltraListViewKeyActionMappingEnumerator
        /// </summary>
        /// <param name="mappings"></param>
        public UltraListViewKeyActionMappingEnumerator(UltraListViewKeyActionMappings mappings):base(mappings)
		{
		}

		#endregion //UltraListViewKeyActionMappingEnumerator

		#region Current

        /// <summary>
        /// Returns the current UltraListViewKeyActionMapping in the enumeration
        /// </summary>
        public UltraListViewKeyActionMapping Current
		{
			get
			{
				// Goes through the base class's non-generic Current and casts it; an element of
				// another type would make the cast throw.
				return (UltraListViewKeyActionMapping)((IEnumerator)this).Current;
			}
		}

		#endregion //Current
	}
    #endregion //UltraListViewKeyActionMappingEnumerator Nested Class

    #region ActionStateMappingsCollection Creation

    /// <summary>
    /// Creates the typed action state mappings collection.
    /// </summary>
    /// <returns></returns>
    protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
    {
        // Lists, for the 16 activation and paging actions only, that each is blocked in edit mode
        // and needs an active item. Range-select, selection, edit-mode and scroll actions have no
        // entry in this table, and the horizontal-navigation and extended-selection states that
        // some key entries add are not repeated here.
        return new KeyActionMappingsBase.ActionStateMappingsCollection(
            new KeyActionMappingsBase.ActionStateMapping[] {
                                       
            // Activation Actions
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateFirst,        (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateLast,         (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateFirstNoSelect,(long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateLastNoSelect, (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateNext,         (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivatePrevious,     (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateNextNoSelect,  (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivatePreviousNoSelect, (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateAbove,        (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateBelow,        (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateAboveNoSelect, (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateBelowNoSelect, (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageUp,   (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageDown, (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageUpNoSelect,   (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive),
			new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageDownNoSelect, (long)UltraListViewStates.ItemInEditMode, (long)UltraListViewStates.ItemActive)
            });
    }

    #endregion //ActionStateMappingsCollection Creation
}
}
