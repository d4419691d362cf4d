/*
 * Builds the default keyboard bindings for the day view and exposes them as a typed collection of
 * UltraDayViewKeyActionMapping entries. LoadDefaultMappings fills the collection from one array,
 * where each entry ties a key to an UltraDayViewAction under conditions on UltraDayViewState flags
 * and on modifier keys. CreateActionStateMappingsCollection supplies a separate table that pairs
 * each action with two integer masks. The indexer and GetEnumerator both call
 * VerifyMappingsAreLoaded before touching the list. The nested enumerator then casts each element
 * back to UltraDayViewKeyActionMapping.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;

#region Infragistics Namespaces
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

#endregion // Infragistics Namespaces

#endregion // Using directives
namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayViewKeyActionMappings

	/// <summary>
	/// Wraps the untyped members of KeyActionMappingsBase (GetItem, List, CopyTo and the base
	/// enumerator) with signatures typed to UltraDayViewKeyActionMapping.
	/// </summary>
	public class UltraDayViewKeyActionMappings : KeyActionMappingsBase
	{

		#region Constructor

		/// <summary>
		/// Passes 75 to the base constructor and adds no entries; the default entries come only
		/// from LoadDefaultMappings.
		/// </summary>
		public UltraDayViewKeyActionMappings()
			: 
			base( 75 )
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		#region LoadDefaultMappings

		/// Summary:
		/// Loads the default mappings into this collection.
		public override void LoadDefaultMappings()
		{
            // Each entry gives, in order, the key, the action, the states that block it, the
            // states it needs, the modifier keys that block it and the modifier keys it needs, and
            // 0 means no state condition. For example, Delete runs DeleteSelectedAppointments only
            // when appointments are selected and none is in edit. One key can have many entries:
            // Right maps to different actions depending on whether appointments, a time slot or a
            // visible day is selected, and whether Grouping or ActiveOwnerLocked is set.
            UltraDayViewKeyActionMapping[] mappingsToAdd = new UltraDayViewKeyActionMapping[]
				{
					// KeyActionMapping for when scrolling up is allowed.
					// 
					new UltraDayViewKeyActionMapping( 
                        Keys.Up, 
                        UltraDayViewAction.ScrollAllDayEventAreaUp,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.CanScrollAllDayEventAreaUp,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl),
	
					// KeyActionMapping for when scrolling down is allowed.
					// 
					new UltraDayViewKeyActionMapping( 
						Keys.Down, 
						UltraDayViewAction.ScrollAllDayEventAreaDown,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.CanScrollAllDayEventAreaDown,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.Grouping |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.AppointmentsSelected |
						UltraDayViewState.NextDayIsInMinMaxRange,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.Grouping |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.AppointmentsSelected |
						UltraDayViewState.PreviousDayIsInMinMaxRange,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.SameTimeSlotNextDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping,
						SpecialKeys.Shift,
						SpecialKeys.Ctrl ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.SameTimeSlotNextDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping,
						SpecialKeys.Ctrl,
						SpecialKeys.Shift ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.SameTimeSlotNextDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.Grouping |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.NextDayIsInMinMaxRange,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.SameTimeSlotPreviousDay,
						UltraDayViewState.AppointmentInEdit | 
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping,
						SpecialKeys.Shift,
						SpecialKeys.Ctrl ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.SameTimeSlotPreviousDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping,
						SpecialKeys.Ctrl,
						SpecialKeys.Shift ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.SameTimeSlotPreviousDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.Grouping |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.PreviousDayIsInMinMaxRange,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Up, 
						UltraDayViewAction.PreviousTimeSlot,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.TimeSlotSelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Up, 
						UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.AppointmentsSelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Down, 
						UltraDayViewAction.NextTimeSlot,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.TimeSlotSelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Down, 
						UltraDayViewAction.NextTimeSlotForLastSelectedAppointment,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.AppointmentsSelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Home, 
						UltraDayViewAction.FirstWorkingHourTimeSlot,
						UltraDayViewState.AppointmentInEdit,
						0,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.End, 
						UltraDayViewAction.LastWorkingHourTimeSlot,
						UltraDayViewState.AppointmentInEdit,
						0,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.PageUp, 
						UltraDayViewAction.PageUp,
						0,
						0,
						SpecialKeys.None,
						SpecialKeys.None ),
	
					new UltraDayViewKeyActionMapping( 
						Keys.PageDown, 
						UltraDayViewAction.PageDown,
						0,
						0,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.NextVisibleDay,
						UltraDayViewState.AppointmentInEdit |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.Grouping,
						SpecialKeys.Shift,
						SpecialKeys.Ctrl ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.NextVisibleDay,
						UltraDayViewState.AppointmentInEdit |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected |
                        UltraDayViewState.Grouping,
						SpecialKeys.Ctrl,
						SpecialKeys.Shift ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.NextVisibleDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.Grouping |
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.PreviousVisibleDay,
						UltraDayViewState.AppointmentInEdit |
                        UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
						SpecialKeys.Shift,
						SpecialKeys.Ctrl ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.PreviousVisibleDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
						SpecialKeys.Ctrl,
						SpecialKeys.Shift ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.PreviousVisibleDay,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.Grouping |
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Delete, 
						UltraDayViewAction.DeleteSelectedAppointments,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.AppointmentsSelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Enter, 
						UltraDayViewAction.EndCurrentEditSaveChanges,
						0,
						UltraDayViewState.AppointmentInEdit,
						SpecialKeys.All,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Escape, 
						UltraDayViewAction.EndCurrentEditDiscardChanges,
						0,
						UltraDayViewState.AppointmentInEdit,
						SpecialKeys.All,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.F2, 
						UltraDayViewAction.EnterEditMode,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
						UltraDayViewState.AppointmentsSelected,
						SpecialKeys.All,
						SpecialKeys.None),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.NextColumn,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
						SpecialKeys.CtrlShift,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.NextColumn,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.PreviousColumn,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
						SpecialKeys.CtrlShift,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.PreviousColumn,
						UltraDayViewState.AppointmentInEdit,
						UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.SameTimeSlotNextColumn,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected |
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping,
						SpecialKeys.CtrlShift,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Right, 
						UltraDayViewAction.SameTimeSlotNextColumn,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.SameTimeSlotPreviousColumn,
						UltraDayViewState.AppointmentInEdit | 
						UltraDayViewState.VisibleDaySelected | 
						UltraDayViewState.ActiveOwnerLocked,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping,
						SpecialKeys.CtrlShift,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Left, 
						UltraDayViewAction.SameTimeSlotPreviousColumn,
						UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.VisibleDaySelected,
						UltraDayViewState.TimeSlotSelected |
						UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Tab, 
						UltraDayViewAction.EndCurrentEditSaveChanges,
						0,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.TabKeyExitsEditMode,
						SpecialKeys.All,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Tab, 
						UltraDayViewAction.EndCurrentEditSaveChanges,
						0,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.TabKeyExitsEditMode,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift ),
					
					new UltraDayViewKeyActionMapping( 
						Keys.Tab, 
						UltraDayViewAction.SelectNextActivity,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
						UltraDayViewState.CanSelectNextActivityByTabKey,
						SpecialKeys.All,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Tab, 
						UltraDayViewAction.SelectPreviousActivity,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
						UltraDayViewState.CanSelectPreviousActivityByTabKey,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift ),

					// Open the appointment dialog for the selected appointments with the Enter key
					//
					new UltraDayViewKeyActionMapping( 
						Keys.Enter,
						UltraDayViewAction.OpenAppointmentDialog,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
						UltraDayViewState.AppointmentsSelected,
						SpecialKeys.All,
						SpecialKeys.None ),

					// Create a new appointment with the Enter key
					//
					new UltraDayViewKeyActionMapping( 
						Keys.Enter,
						UltraDayViewAction.CreateAppointmentAndEnterEditMode,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
						UltraDayViewState.TimeSlotSelected | 
						UltraDayViewState.AutoAppointmentCreate,
						SpecialKeys.All,
						SpecialKeys.None ),

					new UltraDayViewKeyActionMapping( 
						Keys.Enter, 
						UltraDayViewAction.CreateAppointmentAndEnterEditMode,
						UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
						UltraDayViewState.VisibleDaySelected | 
						UltraDayViewState.AutoAppointmentCreate,
						SpecialKeys.All,
						SpecialKeys.None )
				};

			// Each entry is passed to Add in array order. Entries for the same key must all be
			// added because they cover different states. The three Enter entries are an example:
			// one saves an edit in progress, one opens the dialog for selected appointments, and
			// one creates an appointment from a selected time slot or day. Likewise, the two
			// Shift/Ctrl SameTimeSlotNextDay entries swap those modifiers between the blocking and
			// needed slots. As a result, Ctrl+Right and Shift+Right each reach the action, but
			// Ctrl+Shift+Right matches neither entry.
			for (int i = 0; i < mappingsToAdd.Length; ++i)
				this.Add( mappingsToAdd[i] );
		}

		#endregion LoadDefaultMappings

		#endregion Base Class Overrides

		#region Methods

		#region Indexer

		/// Summary:
		/// Indexer property that indexes into the collection.
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int" )]
		public UltraDayViewKeyActionMapping this[int index]
		{
			get
			{
				// Calls VerifyMappingsAreLoaded, the same guard that GetEnumerator and the setter
				// use, so indexed reads and enumeration see the collection in the same state.
				this.VerifyMappingsAreLoaded();

				// GetItem returns an untyped element. This cast throws InvalidCastException if an
				// element of another type sits at that index.
				return (UltraDayViewKeyActionMapping)this.GetItem( index );
			}
			set
			{
				// The same guard runs before a write, so an assignment never lands in the list
				// before the loaded state has been checked.
				this.VerifyMappingsAreLoaded();

				// Replaces the element at index through the base List. Because the value parameter
				// is typed, this path only stores UltraDayViewKeyActionMapping instances.
				this.List[ index ] = value;
			}
		}

		#endregion Indexer

		#region GetEnumerator

		/// <summary>
		/// Returns the nested typed enumerator, so foreach over this collection sees Current as an
		/// UltraDayViewKeyActionMapping with no cast at the call site.
		/// </summary>
		public UltraDayViewKeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();

			// Hands this collection to the enumerator, which iterates it through
			// DisposableObjectEnumeratorBase.
			return new UltraDayViewKeyActionMappingEnumerator( this );
		}

		#endregion GetEnumerator

		#region CopyTo

		/// <summary>
		/// Typed overload that forwards straight to the base CopyTo and writes the entries into
		/// array starting at position index.
		/// </summary>
		public void CopyTo( UltraDayViewKeyActionMapping[] array, int index )
		{
			base.CopyTo( array, index );
		}

		#endregion CopyTo

		#endregion Methods


		#region Base Class Overrides


		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Supplies a per-action table, kept apart from the key entries above, that pairs each
		/// UltraDayViewAction with two integer masks given as literal numbers instead of
		/// UltraDayViewState names. CreateAppointmentAndEnterEditMode appears in two rows that
		/// differ only in the second mask, just as it appears in two key entries above. PageUp and
		/// PageDown carry zero in both masks, matching their key entries, which set no state
		/// conditions.
		/// </summary>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Builds a new collection on each call. Each action is cast to System.Enum, which
			// boxes it, because ActionStateMapping takes the action as an Enum.
			return new KeyActionMappingsBase.ActionStateMappingsCollection(
				new KeyActionMappingsBase.ActionStateMapping[] {

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments,					33,			192 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments,					33,			320 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment,					33,			64 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.NextTimeSlotForLastSelectedAppointment,						33,			64 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SameTimeSlotNextDay,											33,			2 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SameTimeSlotPreviousDay,										33,			2 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.PreviousTimeSlot,											1,			2 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.NextTimeSlot,												1,			2 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.FirstWorkingHourTimeSlot,									1,			0 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.LastWorkingHourTimeSlot,										1,			0 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.PageUp,														0,			0 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.PageDown,													0,			0 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.NextVisibleDay,												1,            32 ), 
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.PreviousVisibleDay,											1,            32 ),
		
                    new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.DeleteSelectedAppointments,									1,			64 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.EndCurrentEditSaveChanges,									0,			1 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.EndCurrentEditDiscardChanges,									0,			1 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.EnterEditMode,												25,			64 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SameTimeSlotNextColumn,										33,			2 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SameTimeSlotPreviousColumn,									33,			2 ),
                
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.NextColumn,													1,			32 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.PreviousColumn,												1,			32 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SelectNextActivity,											25,			0 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.SelectPreviousActivity,										25,			0 ), 

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.OpenAppointmentDialog,										25,			64 ), 

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.CreateAppointmentAndEnterEditMode,							25,			2 ),
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.CreateAppointmentAndEnterEditMode,							25,			32 ),

					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.ScrollAllDayEventAreaUp,										1,			4128 ), 
					new KeyActionMappingsBase.ActionStateMapping( (System.Enum)UltraDayViewAction.ScrollAllDayEventAreaDown,									1,			8224 ),
                });
		}

		#endregion CreateActionStateMappingsCollection


		#endregion Base Class Overrides


		#region Enumerator Class

		/// <summary>
		/// Nested enumerator returned by GetEnumerator. It adds nothing to the base iteration
		/// except a Current typed as UltraDayViewKeyActionMapping.
		/// </summary>
		public class UltraDayViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Passes the collection to DisposableObjectEnumeratorBase, which performs the
			/// iteration; this constructor stores nothing of its own.
			/// </summary>
			public UltraDayViewKeyActionMappingEnumerator( UltraDayViewKeyActionMappings mappings ) : base( mappings )
			{
			}

			#endregion Constructor

			#region Methods

			#region Current

			/// <summary>
			/// Hides the untyped IEnumerator.Current with a typed property, so code holding this
			/// enumerator type gets a mapping without casting.
			/// </summary>
			public UltraDayViewKeyActionMapping Current
			{
				get
				{
					// Reads the base value through the IEnumerator interface and casts it. An
					// element of any other type would throw InvalidCastException here rather than
					// when the caller uses it.
					return (UltraDayViewKeyActionMapping)((IEnumerator)this).Current;
				}
			}

			#endregion Current

			#endregion Methods
		}

		#endregion Enumerator Class
	}

	#endregion UltraDayViewKeyActionMappings
}
