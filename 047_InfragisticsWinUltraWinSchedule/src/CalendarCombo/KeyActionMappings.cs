/*
 * Defines the calendar combo's default keyboard table and the state rules that gate each action.
 * LoadDefaultMappings fills the collection with entries. Each entry pairs a key with an action, a
 * set of state flags that must be absent, a set that must be present, and then the modifier keys
 * that must be absent and present. IsActionAllowed separately decides, through a switch and the
 * IsAllowed bit test, whether an action may run in a given state.
 * CreateActionStateMappingsCollection supplies a per-action copy of the state pairs as long
 * values. The indexer, GetEnumerator and IsActionAllowed each call VerifyMappingsAreLoaded before
 * doing their work.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// A collection of <see cref="KeyActionMapping"/> instances
	/// </summary>
    public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public KeyActionMappings( ) : base( typeof( CalendarComboAction ).GetEnumValues( ).Length ) { }

		#endregion // Constructor

		#region Base class overrides

		#region LoadDefaultMappings

		/// <summary>
		/// Loads the default key action mappings
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Set up the default key action mappings
			//
			KeyActionMapping[]	mappings = new KeyActionMapping[]	
			{ 
				new KeyActionMapping( Keys.Left	,	CalendarComboAction.PreviousDayKeepSelection		, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Left	,	CalendarComboAction.PreviousDay						, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.Right,	CalendarComboAction.NextDayKeepSelection			, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Right,	CalendarComboAction.NextDay							, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.Up	,	CalendarComboAction.SameDayInPreviousWeekKeepSelection	, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Up	,	CalendarComboAction.SameDayInPreviousWeek			, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.Down	,	CalendarComboAction.SameDayInNextWeekKeepSelection	, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Down	,	CalendarComboAction.SameDayInNextWeek				, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.Home	,	CalendarComboAction.FirstVisibleDayOfWeekKeepSelection	, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Home	,	CalendarComboAction.FirstVisibleDayOfWeek			, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.End	,	CalendarComboAction.LastVisibleDayOfWeekKeepSelection	, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.End	,	CalendarComboAction.LastVisibleDayOfWeek			, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.Home	,	CalendarComboAction.FirstDayOfMonthKeepSelection	, CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsFirstVisibleDayInMonth, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltShift, SpecialKeys.Ctrl	)	,
				new KeyActionMapping( Keys.End	,	CalendarComboAction.LastDayOfMonthKeepSelection		, CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsLastVisibleDayInMonth , CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltShift, SpecialKeys.Ctrl	)	,
				new KeyActionMapping( Keys.PageUp		, CalendarComboAction.SameDayInPreviousMonthKeepSelection		, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.PageUp		, CalendarComboAction.SameDayInPreviousMonth					, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.PageDown	, CalendarComboAction.SameDayInNextMonthKeepSelection			, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.PageDown	, CalendarComboAction.SameDayInNextMonth						, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.PageUp		, CalendarComboAction.FirstVisibleDayKeepSelection				, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.Shift | SpecialKeys.Ctrl, SpecialKeys.Alt )	,
				new KeyActionMapping( Keys.PageUp		, CalendarComboAction.FirstVisibleDay							, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.Ctrl, SpecialKeys.AltShift	)	,
				new KeyActionMapping( Keys.PageDown	, CalendarComboAction.LastVisibleDayKeepSelection				, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.Shift | SpecialKeys.Ctrl, SpecialKeys.Alt )	,
				new KeyActionMapping( Keys.PageDown	, CalendarComboAction.LastVisibleDay							, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.Ctrl, SpecialKeys.AltShift	)	,
				new KeyActionMapping( Keys.Tab			, CalendarComboAction.CloseUp									, 0, CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown, SpecialKeys.AltCtrl, 0 )	,
				new KeyActionMapping( Keys.Tab			, CalendarComboAction.PreviousControl							, CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown, 0, SpecialKeys.AltCtrl, SpecialKeys.Shift	)	,
				new KeyActionMapping( Keys.Tab			, CalendarComboAction.NextControl								, CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown, 0, SpecialKeys.All, 0		)	,
				new KeyActionMapping( Keys.Space		, CalendarComboAction.ToggleDaySelection						, CalendarComboState.MonthPopupDisplayed, CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown, SpecialKeys.Alt, SpecialKeys.Ctrl )	,
				new KeyActionMapping( Keys.Escape		, CalendarComboAction.CloseMonthPopup							, 0, CalendarComboState.MonthPopupDisplayed, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Escape		, CalendarComboAction.CancelCloseUp							, CalendarComboState.MonthPopupDisplayed, CalendarComboState.DroppedDown,	SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Up			, CalendarComboAction.SpinUp									, CalendarComboState.DroppedDown, 0, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Down			, CalendarComboAction.SpinDown									, CalendarComboState.DroppedDown, 0, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Down			, CalendarComboAction.ToggleDropDown							, 0, 0, SpecialKeys.Shift | SpecialKeys.Ctrl, SpecialKeys.Alt )	,
				new KeyActionMapping( Keys.Up			, CalendarComboAction.ToggleDropDown							, 0, 0, SpecialKeys.Shift | SpecialKeys.Ctrl, SpecialKeys.Alt )	,
				new KeyActionMapping( Keys.Enter		, CalendarComboAction.ToggleDaySelection						, CalendarComboState.MonthPopupDisplayed | CalendarComboState.AutoCloseUp, CalendarComboState.DroppedDown, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Enter		, CalendarComboAction.ToggleDaySelection						, CalendarComboState.MonthPopupDisplayed, CalendarComboState.DroppedDown | CalendarComboState.AutoCloseUp, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.Enter		, CalendarComboAction.UpdateValue							, CalendarComboState.DroppedDown, 0, SpecialKeys.All, 0 )	,
				new KeyActionMapping( Keys.F4			, CalendarComboAction.ToggleDropDown							, 0, 0, SpecialKeys.All, 0 ),
			};

			// Entries are added in array order, and several share a key, so only their state and
			// modifier sets tell them apart. For Enter with the list dropped down, no month popup
			// and AutoCloseUp clear, the first Enter entry matches (AutoCloseUp is in its absent
			// set, DroppedDown is required). With AutoCloseUp set, the second matches instead, and
			// both give ToggleDaySelection. With the list closed, DroppedDown is absent, so only
			// the third matches and gives UpdateValue.
			for ( int i = 0; i < mappings.Length; i++ )
				this.Add( mappings[i] );
		}

		#endregion LoadDefaultMappings

		#region this[int]
		/// <summary>
		/// Indexer property; returns/sets the <see cref="KeyActionMapping"/> at the
		/// specified index.
		/// </summary>
		public KeyActionMapping this[ int index ]
		{
			get
			{
				// Runs the same loaded check that GetEnumerator and IsActionAllowed use before the
				// index is touched.
				this.VerifyMappingsAreLoaded( );
				// Reads go through GetItem and a cast, so an element that is not a
				// KeyActionMapping makes the cast throw InvalidCastException.
				return (KeyActionMapping)this.GetItem( index );
			}
			set
			{
				// Writes get the same check as reads, so the loaded state is confirmed before an
				// entry is replaced.
				this.VerifyMappingsAreLoaded( );
				// The value goes straight into the underlying List, with no type or null check in
				// this setter.
				this.List[ index ] = value;
			}
		} 
		#endregion


		#region GetEnumerator

		/// <summary>
		/// Returns a <see cref="KeyActionMappingEnumerator"/> for enumerating the collection.
		/// </summary>
		/// <returns>An enumerator instance.</returns>
		public KeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			// A public GetEnumerator that returns the nested enumerator lets foreach bind to it by
			// pattern, so loop variables come back typed as KeyActionMapping through its Current.
			return new KeyActionMappingEnumerator(this);
		} 
		#endregion 


		#region IsActionAllowed

		/// <summary>
		/// Checks whether an action is allowed in a given state
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="currentState"></param>
		/// <returns></returns>
		public bool IsActionAllowed( CalendarComboAction actionCode, CalendarComboState currentState )
		{
			// The switch below decides from currentState alone and does not consult the loaded key
			// mappings; this call only runs the loaded check first.
			this.VerifyMappingsAreLoaded();

			// Most cases test flags through IsAllowed(current, required, disallowed): every
			// required bit must be set and no disallowed bit may be set.
			switch( actionCode )
			{
				// Cancelling needs the list dropped down with no month popup open over it; with
				// the popup open, the key table sends Escape to CloseMonthPopup instead.
				case CalendarComboAction.CancelCloseUp:
					return this.IsAllowed( currentState, CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed );
				// All day, week, month, visible-day and scroll navigation falls through to the one
				// rule at the end of this group.
				case CalendarComboAction.FirstVisibleDayOfWeek:
				case CalendarComboAction.LastVisibleDayOfWeek:
				case CalendarComboAction.FirstVisibleDayOfWeekKeepSelection:
				case CalendarComboAction.LastVisibleDayOfWeekKeepSelection:

				case CalendarComboAction.SameDayInPreviousWeek:
				case CalendarComboAction.SameDayInNextWeek:
				case CalendarComboAction.SameDayInPreviousWeekKeepSelection:
				case CalendarComboAction.SameDayInNextWeekKeepSelection:

				// This group uses only the navigation flags. The key table also keeps Ctrl+Home
				// from mapping to FirstDayOfMonthKeepSelection while
				// ActiveDayIsFirstVisibleDayInMonth is set, and Ctrl+End likewise while
				// ActiveDayIsLastVisibleDayInMonth is set.
				case CalendarComboAction.FirstDayOfMonth:
				case CalendarComboAction.LastDayOfMonth:
				case CalendarComboAction.FirstDayOfMonthKeepSelection:
				case CalendarComboAction.LastDayOfMonthKeepSelection:

				// In the key table, plain Left/Right reach the KeepSelection variants and
				// Shift+Left/Right reach the others; any Alt or Ctrl blocks both entries.
				case CalendarComboAction.PreviousDay:
				case CalendarComboAction.NextDay:
				case CalendarComboAction.PreviousDayKeepSelection:
				case CalendarComboAction.NextDayKeepSelection:

				// ScrollPrevious and ScrollNext have no key in the default table but share the
				// navigation rule, so they are allowed only under the same flags.
				case CalendarComboAction.ScrollPrevious:
				case CalendarComboAction.ScrollNext:

				case CalendarComboAction.FirstVisibleDay:
				case CalendarComboAction.LastVisibleDay:
				case CalendarComboAction.FirstVisibleDayKeepSelection:
				case CalendarComboAction.LastVisibleDayKeepSelection:

				// In the key table, plain Page Up/Down reach the KeepSelection variants and
				// Shift+Page Up/Down the others. Alt or Alt+Shift with Page Up/Down reach the
				// FirstVisibleDay/LastVisibleDay group above, all under the same state rule.
				case CalendarComboAction.SameDayInPreviousMonth:
				case CalendarComboAction.SameDayInNextMonth:
				case CalendarComboAction.SameDayInPreviousMonthKeepSelection:
				case CalendarComboAction.SameDayInNextMonthKeepSelection:
					// Navigation needs DroppedDown, ActiveDay and VisibleMonths all set and
					// MonthPopupDisplayed clear. Example: DroppedDown|ActiveDay alone fails
					// because VisibleMonths is missing. All three plus MonthPopupDisplayed fails
					// on the disallowed bit.
					return this.IsAllowed( currentState, CalendarComboState.DroppedDown | CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths, CalendarComboState.MonthPopupDisplayed );
				case CalendarComboAction.CloseMonthPopup:
					// Only the month popup being shown matters; a zero disallowed mask never
					// rejects any state.
					return this.IsAllowed( currentState, CalendarComboState.MonthPopupDisplayed, 0 );
				case CalendarComboAction.ToggleDaySelection:
					// Either of two state sets allows toggling: the full navigation set, or
					// DroppedDown alone, both with no month popup. ActiveDay and VisibleMonths
					// therefore need not be set.
					if ( this.IsAllowed( currentState, CalendarComboState.DroppedDown | CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths, CalendarComboState.MonthPopupDisplayed ) )
						return true;
					return this.IsAllowed( currentState, CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed );
				case CalendarComboAction.CloseUp:
					// Same rule as CancelCloseUp: dropped down and no month popup open.
					return this.IsAllowed( currentState, CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed );
				case CalendarComboAction.DropDown:
				case CalendarComboAction.PreviousControl:
				case CalendarComboAction.NextControl:	// We cannot select controls until the dropdown is closed.
					// A plain bit test rather than IsAllowed, true whenever DroppedDown is clear
					// whatever other flags are set. Example: MonthPopupDisplayed alone gives true;
					// DroppedDown|ActiveDay gives false.
					return ( currentState & CalendarComboState.DroppedDown ) == 0;
				case CalendarComboAction.ToggleDropDown:	// Always allow open/close	
					// True in every state, so F4 and Alt+Up or Alt+Down can both open and close
					// the list.
					return true;
				// In the key table, plain Up and Down reach SpinUp and SpinDown only while
				// DroppedDown is clear. When dropped down they move by a week instead, and Alt
				// without Shift or Ctrl gives ToggleDropDown in either state.
				case CalendarComboAction.SpinUp:
				case CalendarComboAction.SpinDown:
				
				case CalendarComboAction.UpdateValue:

					// Spinning and committing the value are not gated by state here; the key table
					// still decides which keys reach them. For example, Enter reaches UpdateValue
					// only while DroppedDown is clear.
					return true;  // spinning keys work in both closed and open state
				
				// Any action without a case above is refused, so a CalendarComboAction member
				// needs a case here to ever be allowed.
				default:	// Nothing else is allowed
					return false;
			}
		}

		/// <summary>
		/// Returns true only when every bit of requiredState is present in currentState and no bit
		/// of disallowedState is. A zero requiredState passes the first test for any state, and a
		/// zero disallowedState passes the second.
		/// </summary>
		private bool IsAllowed( CalendarComboState currentState, CalendarComboState requiredState, CalendarComboState disallowedState )
		{
			// Example: current = DroppedDown|ActiveDay and required =
			// DroppedDown|ActiveDay|VisibleMonths. Here current & required lacks VisibleMonths, so
			// it differs from required and the method returns false before the disallowed test.
			if( ( currentState & requiredState ) != requiredState )
				return false;

			// Explicitly exclude some states
			// 
			if( ( currentState & disallowedState ) != 0 )
				return false;

			return true;
		} 
		
		#endregion // IsActionAllowed

		#region CopyTo

		/// <summary>
		/// Copies the content of this <see cref="KeyActionMappings"/> to another array of <see cref="KeyActionMapping"/> instances.
		/// </summary>
		/// <param name="array">The array to copy to.</param>
		/// <param name="index">Index in the array to start copying at.</param>
		public void CopyTo( KeyActionMapping[] array, int index )
		{
			// Offers a KeyActionMapping[] signature and leaves the copy itself, including any
			// bounds handling, to the base class.
			base.CopyTo( array, index );
		}

		#endregion CopyTo

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Returns a collection of <see cref="ActionStateMappingsCollection"/> instances.
		/// </summary>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Entries repeat, as long values, the absent and present state pairs the key table
			// gives each action, in the same order (absent first). Casts are needed because an
			// enum does not convert to long implicitly. Actions reached by several keys, such as
			// ToggleDropDown (Up, Down, F4) and ToggleDaySelection (Space and two Enter entries),
			// appear once per key entry.
			return new ActionStateMappingsCollection( new ActionStateMapping[] {
                new ActionStateMapping( CalendarComboAction.PreviousDayKeepSelection                , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.PreviousDay                             , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.NextDayKeepSelection                    , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.NextDay                                 , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInPreviousWeekKeepSelection      , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInPreviousWeek                   , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInNextWeekKeepSelection          , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInNextWeek                       , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.FirstVisibleDayOfWeekKeepSelection      , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.FirstVisibleDayOfWeek                   , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.LastVisibleDayOfWeekKeepSelection       , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.LastVisibleDayOfWeek                    , (long)CalendarComboState.MonthPopupDisplayed, (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
			
				new ActionStateMapping( CalendarComboAction.FirstDayOfMonthKeepSelection            , (long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsFirstVisibleDayInMonth), (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
				new ActionStateMapping( CalendarComboAction.LastDayOfMonthKeepSelection             , (long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsLastVisibleDayInMonth), (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	,
					
				new ActionStateMapping( CalendarComboAction.SameDayInPreviousMonthKeepSelection     , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInPreviousMonth                  , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInNextMonthKeepSelection         , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.SameDayInNextMonth                      , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.FirstVisibleDayKeepSelection            , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
				new ActionStateMapping( CalendarComboAction.FirstVisibleDay                         , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.LastVisibleDayKeepSelection             , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
				new ActionStateMapping( CalendarComboAction.LastVisibleDay                          , (long)CalendarComboState.MonthPopupDisplayed                       , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	                  ,
					
				new ActionStateMapping( CalendarComboAction.CloseUp                                 , 0L                                                                 , (long)(CalendarComboState.DroppedDown | CalendarComboState.MonthPopupDisplayed ) )	,
				new ActionStateMapping( CalendarComboAction.PreviousControl                         , (long)(CalendarComboState.DroppedDown | CalendarComboState.MonthPopupDisplayed) , 0L ) ,
				new ActionStateMapping( CalendarComboAction.NextControl                             , (long)(CalendarComboState.DroppedDown | CalendarComboState.MonthPopupDisplayed) , 0L ) ,
					
				new ActionStateMapping( CalendarComboAction.ToggleDaySelection                      , (long)CalendarComboState.MonthPopupDisplayed                                 , (long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) )	    ,
				new ActionStateMapping( CalendarComboAction.CloseMonthPopup                         , 0L                                                                 , (long)(CalendarComboState.MonthPopupDisplayed) ) ,
				new ActionStateMapping( CalendarComboAction.CancelCloseUp                           , (long)CalendarComboState.MonthPopupDisplayed                       , (long)CalendarComboState.DroppedDown ) ,
				new ActionStateMapping( CalendarComboAction.SpinUp                                  , (long)CalendarComboState.DroppedDown                               , 0L ) ,
				new ActionStateMapping( CalendarComboAction.SpinDown                                , (long)CalendarComboState.DroppedDown                               , 0L ) ,
				new ActionStateMapping( CalendarComboAction.ToggleDropDown                          , 0L                                                                 , 0L ) ,
				new ActionStateMapping( CalendarComboAction.ToggleDropDown                          , 0L                                                                 , 0L ) ,
				new ActionStateMapping( CalendarComboAction.ToggleDaySelection                      , (long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.AutoCloseUp), (long)CalendarComboState.DroppedDown ) ,
				new ActionStateMapping( CalendarComboAction.ToggleDaySelection                      , (long)CalendarComboState.MonthPopupDisplayed                                 , (long)(CalendarComboState.DroppedDown | CalendarComboState.AutoCloseUp )) ,
				new ActionStateMapping( CalendarComboAction.UpdateValue                             , (long)CalendarComboState.DroppedDown                               , 0L ),
				new ActionStateMapping( CalendarComboAction.ToggleDropDown                          , 0L, 0L ),
			} );
		}

		#endregion // CreateActionStateMappingsCollection

		#endregion // Base class overrides

		#region KeyActionMappingEnumerator class

		/// <summary>
		/// Enumerator used to enumerate a collection of <see cref="KeyActionMapping"/> instances.
		/// </summary>
		public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="mappings"><see cref="KeyActionMappings"/> instance to enumerate.</param>
			public KeyActionMappingEnumerator( KeyActionMappings mappings ) : base( mappings ) { }

			/// <summary>
			/// Gets the current object in the collection.
			/// </summary>
			public KeyActionMapping Current
			{
				// Casts the untyped current item obtained through the non-generic IEnumerator
				// interface; the cast throws InvalidCastException if the collection holds anything
				// other than a KeyActionMapping.
				get { return (KeyActionMapping)((System.Collections.IEnumerator)this).Current; }
			}
		} 
		#endregion // KeyActionMappingEnumerator class
	}
}
