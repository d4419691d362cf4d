/*
 * Supplies the multi-month calendar's default keyboard table and a matching table of the control
 * states each action needs. The constructor sizes the base collection from the number of
 * MonthViewMultiAction values. LoadDefaultMappings builds thirty key entries and adds them in
 * array order. Each entry pairs a key and an action with disallowed and required control states
 * and with disallowed and required modifier keys. The indexer, GetEnumerator and the nested
 * enumerator give typed access to the stored entries, and the indexer and GetEnumerator call
 * VerifyMappingsAreLoaded before touching the list. CreateActionStateMappingsCollection returns
 * one state rule per action, carrying the same state flags as the key entries.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region KeyActionMappings

	/// <summary>
	/// For internal use only.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{ 
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public KeyActionMappings( )
			: base( Enum.GetValues( typeof( MonthViewMultiAction ) ).Length )
		{ 
		} 
		#endregion Constructor  

		#region Methods
	
		#region LoadDefaultMappings

		/// <summary>
		/// Populates a <see cref="KeyActionMappings"/> instance with default KeyActionMappings 
		/// </summary>
		public override void LoadDefaultMappings( )
		{
			// Entries that share a key are told apart by their modifiers. Plain Left matches
			// PreviousDay, because that entry disallows only Ctrl and Alt, so Shift+Left matches
			// it too. Ctrl+Left matches PreviousDayKeepSelection, which requires Ctrl and
			// disallows Alt, and Ctrl+Alt+Left matches neither entry. For Up, any combination
			// holding Alt but not Shift matches ScrollPrevious, while plain Up and Ctrl+Up go to
			// the week moves. Shift+Tab matches PreviousControl, and plain Tab matches NextControl
			// because that entry disallows Shift. Ctrl+Space toggles the day, and Escape needs no
			// modifier held.
			KeyActionMapping[] mappings =
				new KeyActionMapping[]
				{
					
					#region Regular Selection Mappings
					new KeyActionMapping( Keys.Left, // left arrow, <-

						MonthViewMultiAction.PreviousDay, // previous day

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),

					new KeyActionMapping( Keys.Right, // right arrow, ->

						MonthViewMultiAction.NextDay, // next day

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.Left, // left arrow, <-

						MonthViewMultiAction.PreviousDayKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.Right, // right arrow, ->

						MonthViewMultiAction.NextDayKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.Up, // up arrow, /\

						MonthViewMultiAction.SameDayInPreviousWeek,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.Down, // down arrow, \/

						MonthViewMultiAction.SameDayInNextWeek,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.Up, // up arrow, /\

						MonthViewMultiAction.SameDayInPreviousWeekKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.Down, // down arrow, \/

						MonthViewMultiAction.SameDayInNextWeekKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.Up, // up arrow, /\

						MonthViewMultiAction.ScrollPrevious,

						MonthViewMultiState.None,
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Shift,
						SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.Down, // down arrow, \/

						MonthViewMultiAction.ScrollNext,

						MonthViewMultiState.None,
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Shift,
						SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.Home, // home, below left arrow

						MonthViewMultiAction.FirstVisibleDayOfWeek,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.End, // end, below right arrow

						MonthViewMultiAction.LastVisibleDayOfWeek,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.Home, // home, below left arrow

						MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection,
						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.End, // end, below right arrow

						MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.Home, // home, below left arrow

						MonthViewMultiAction.FirstDayOfMonth,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl, // control
						SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.End, // end, below right arrow

						MonthViewMultiAction.LastDayOfMonth,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl, // control
						SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.Home, // home, below left arrow

						MonthViewMultiAction.FirstDayOfMonthKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.None, // control
						SpecialKeys.Ctrl | SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.End, // end, below right arrow

						MonthViewMultiAction.LastDayOfMonthKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.None, // control
						SpecialKeys.Ctrl | SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.PageUp, // page up, right of up arrow

						MonthViewMultiAction.SameDayInPreviousMonth,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.PageDown, // page down, right of up down

						MonthViewMultiAction.SameDayInNextMonth,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
			
					new KeyActionMapping( Keys.PageUp, // page up, right of up arrow

						MonthViewMultiAction.SameDayInPreviousMonthKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.PageDown, // page down, right of up down

						MonthViewMultiAction.SameDayInNextMonthKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),
			
					new KeyActionMapping( Keys.PageUp, // page up, right of up arrow

						MonthViewMultiAction.FirstVisibleDay,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,
						SpecialKeys.Ctrl,
						SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.PageDown, // page down, right of up down

						MonthViewMultiAction.LastVisibleDay,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,
						SpecialKeys.Ctrl,
						SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.PageUp, // page up, right of up arrow

						MonthViewMultiAction.FirstVisibleDayKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,
						SpecialKeys.None,
						SpecialKeys.Ctrl | SpecialKeys.Alt
					),
			
					new KeyActionMapping( Keys.PageDown, // page down, right of up down

						MonthViewMultiAction.LastVisibleDayKeepSelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,
						SpecialKeys.None,
						SpecialKeys.Ctrl | SpecialKeys.Alt
					),
					#endregion Regular Selection Mappings
			
					#region Navigation Keys
					new KeyActionMapping( Keys.Tab, // tab key, move to previous control

						MonthViewMultiAction.PreviousControl,

						MonthViewMultiState.None,
						MonthViewMultiState.None,

						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.Shift
					),
			
					new KeyActionMapping( Keys.Tab, // tab key, move to next control

						MonthViewMultiAction.NextControl,

						MonthViewMultiState.None,
						MonthViewMultiState.None,

						SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None
					),
					#endregion Navigation Keys

					#region Other
					new KeyActionMapping( Keys.Space, // space key

						MonthViewMultiAction.ToggleDaySelection,

						MonthViewMultiState.None,
						MonthViewMultiState.ActiveDay |
						MonthViewMultiState.VisibleMonths,

						SpecialKeys.Alt,
						SpecialKeys.Ctrl
					),

					new KeyActionMapping( Keys.Escape, // escape key

						MonthViewMultiAction.CloseMonthPopup,

						MonthViewMultiState.None,
						MonthViewMultiState.MonthPopupDisplayed,

						SpecialKeys.Shift |
						SpecialKeys.Ctrl |
						SpecialKeys.Alt,

						SpecialKeys.None
					)
					#endregion Other
			
				}; // end of KeyActionMappings mappings
		

			#region Add to the ArrayList
			// Entries are passed to Add one at a time in array order, from the Left/PreviousDay
			// entry first to the Escape/CloseMonthPopup entry last. The local array is not kept
			// after the loop, so later changes go through the collection itself and not through
			// this array.
			for ( int i = 0; i < mappings.Length; i++ )
			{
				this.Add( mappings[i] );
			}
			#endregion Add to the ArrayList
		} 
		#endregion LoadDefaultMappings

		#endregion Methods

		#region Properties
	
		#region KeyActionMapping Indexer

		/// <summary>
		/// KeyActionMapping index accessor.
		/// </summary>
		public KeyActionMapping this[ int index ]
		{
			// The getter takes no lock and does no bounds check of its own; it defers both loading
			// and lookup to the base members it calls.
			get
			{
				// VerifyMappingsAreLoaded is called before every read, so the lookup below runs
				// only after that check.
				this.VerifyMappingsAreLoaded();
				// The explicit cast throws InvalidCastException if the stored object is not a
				// KeyActionMapping, while a null item comes back as null.
				return (KeyActionMapping)this.GetItem( index );
			}
			// The setter replaces the entry at the given position by writing through the base List
			// indexer rather than calling Add, so it overwrites a slot instead of appending one.
			set
			{
				// The same load check as the getter runs before the write, so a replacement is
				// never made before VerifyMappingsAreLoaded has been called.
				this.VerifyMappingsAreLoaded();
				this.List[index] = value;
			}
		} 

		#endregion KeyActionMapping Indexer

		#endregion Properties

		#region Class KeyActionMappingEnumerator

		/// <summary>
		/// KeyActionMappingEnumerator class.
		/// </summary>
		public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Initializes an enumerator that can iterate through instances of type KeyActionMapping.
			/// </summary>
			/// <param name="mappings">The mappings to enumerate.</param>
			public KeyActionMappingEnumerator( KeyActionMappings mappings )
				: base( mappings )
			{
			} 
			#endregion Constructor

			#region Properties
		
			#region Current

			/// <summary>
			/// Current property for KeyActionMapping.
			/// </summary>
			public KeyActionMapping Current
			{
				// The base enumerator exposes its item through the non-generic
				// IEnumerator.Current. The cast to IEnumerator reaches that member, and its result
				// is then cast to KeyActionMapping. This typed Current is what a foreach loop
				// reads when it goes through GetEnumerator below.
				get { return (KeyActionMapping)((IEnumerator)this).Current; }
			} 
			#endregion Current

			#endregion Properties
		} 
		#endregion Class KeyActionMappingEnumerator

		#region GetEnumerator
	
		/// <summary>
		/// Enumerates the KeyActionMappingsBase instances contained in the KeyActionMappingsBase.
		/// </summary>
		public KeyActionMappingEnumerator GetEnumerator( )
		{
			// A C# foreach binds to this public GetEnumerator by pattern, so a loop over
			// KeyActionMappings receives KeyActionMapping items without casts. Each new enumerator
			// is created only after VerifyMappingsAreLoaded has run, which matches the check in
			// the indexer.
			this.VerifyMappingsAreLoaded();
			return new KeyActionMappingEnumerator( this );
		} 
		#endregion GetEnumerator

		#region CopyTo
	
		/// <summary>
		/// Copies the contents of the collection to an array.
		/// </summary>
		/// <param name="array">Array to be copied to.</param>
		/// <param name="index">Starting index.</param>
		public void CopyTo( KeyActionMapping[] array, int index )
		{
			// Casting to Array makes overload resolution pick the base class's CopyTo(Array, int).
			// Without the cast, the call would bind to this same method, because C# prefers an
			// applicable method declared in the derived class. The method would then recurse until
			// the stack overflows.
			this.CopyTo( (Array)array, index );
		} 
		#endregion CopyTo

		/// <summary>
		/// Creates a new collection of default mapping states to enforce active and disabled commands
		/// </summary>
		/// <returns>The collection of action state mappings.</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection( )
		{
			// Each of the thirty actions gets one rule, with no disallowed state and the same
			// required states as its key entry. Twenty-three day moves and ToggleDaySelection
			// require ActiveDay and VisibleMonths. ScrollPrevious and ScrollNext require only
			// VisibleMonths. PreviousControl and NextControl require nothing, and CloseMonthPopup
			// requires MonthPopupDisplayed. The flags are cast to long because the base type takes
			// states as long, the same conversion the KeyActionMapping constructor applies. The
			// two tables agree entry for entry, so editing the flags in one table without the
			// other leaves them out of step.
			return new ActionStateMappingsCollection(
				new ActionStateMapping[] {
						 new ActionStateMapping( MonthViewMultiAction.PreviousDay, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.NextDay, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.PreviousDayKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.NextDayKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousWeek, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInNextWeek, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousWeekKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInNextWeekKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.ScrollPrevious, ( long )MonthViewMultiState.None, ( long )MonthViewMultiState.VisibleMonths )
						,new ActionStateMapping( MonthViewMultiAction.ScrollNext, ( long )MonthViewMultiState.None, ( long )MonthViewMultiState.VisibleMonths )
						,new ActionStateMapping( MonthViewMultiAction.FirstVisibleDayOfWeek, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.LastVisibleDayOfWeek, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.FirstDayOfMonth, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.LastDayOfMonth, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.FirstDayOfMonthKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.LastDayOfMonthKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousMonth, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInNextMonth, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousMonthKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.SameDayInNextMonthKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.FirstVisibleDay, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.LastVisibleDay, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.FirstVisibleDayKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.LastVisibleDayKeepSelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.PreviousControl, ( long )MonthViewMultiState.None, ( long )MonthViewMultiState.None )
						,new ActionStateMapping( MonthViewMultiAction.NextControl, ( long )MonthViewMultiState.None, ( long )MonthViewMultiState.None )
						,new ActionStateMapping( MonthViewMultiAction.ToggleDaySelection, ( long )MonthViewMultiState.None, ( long )( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths ) )
						,new ActionStateMapping( MonthViewMultiAction.CloseMonthPopup, ( long )MonthViewMultiState.None, ( long )MonthViewMultiState.MonthPopupDisplayed )
				}
				);
		}
	} // end of class KeyActionMappings 
	#endregion KeyActionMappings
} // end of namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
