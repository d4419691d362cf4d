/*
 * Defines the default keyboard bindings for the timeline view and exposes them as a typed
 * collection built on KeyActionMappingsBase. LoadDefaultMappings builds a fixed table of entries
 * and adds them to the base list in table order. Each entry ties a key and an action to two state
 * values and two modifier-key sets. CreateActionStateMappingsCollection gives the base class a
 * second table that pairs actions with two long values. The typed enumerator and the read-only
 * indexer both call VerifyMappingsAreLoaded before reading, then cast the base-held entries to
 * UltraTimelineViewKeyActionMapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule {
    /// <summary>
    /// Adds a typed enumeration and a typed indexer over the mappings held by
    /// KeyActionMappingsBase. Because the constructor is internal, code outside the assembly cannot
    /// normally create an instance and has to get one from the control that owns it.
    /// </summary>
    public class UltraTimelineViewKeyActionMappings : KeyActionMappingsBase, IEnumerable<UltraTimelineViewKeyActionMapping> {
        /// <summary>
        /// Passes 10 to the base constructor. What that value controls is decided in
        /// KeyActionMappingsBase.
        /// </summary>
        internal UltraTimelineViewKeyActionMappings()
            : base(10) { }
        /// <summary>
        /// Replaces the base default-loading step with the timeline table. One key can drive
        /// several actions, and the entries for it are told apart by their arguments. For example,
        /// Left appears four times. Plain Left (fifth argument Shift|Ctrl|Alt, sixth None) selects
        /// the previous range or the previous range from an activity, depending on the state
        /// arguments. Shift+Left-style extension moves Shift into the sixth argument, and Ctrl+Left
        /// scrolling moves Ctrl there instead.
        /// </summary>
        public override void LoadDefaultMappings() {
            // Enter appears three times, for AutoCreateAppointment, LaunchAppointmentDialog and
            // ExitEditModeSave. All three use the same modifier arguments, so only their third and
            // fourth state arguments separate them. Editing those state values changes which Enter
            // entry fits a given view state. Space and F2 follow the same pattern, with F2 shared
            // between EnterEditMode and ExitEditModeSave. Tab has four entries split by Shift and
            // by the TabKeyNavigatesNext/Previous and ActivitySelected state values.
            UltraTimelineViewKeyActionMapping[] array = new UltraTimelineViewKeyActionMapping[] {
                new UltraTimelineViewKeyActionMapping( Keys.Home, UltraTimelineViewAction.FirstVisibleOwner, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.MultipleOwners, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),
                new UltraTimelineViewKeyActionMapping( Keys.End, UltraTimelineViewAction.LastVisibleOwner, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.MultipleOwners, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),
				new UltraTimelineViewKeyActionMapping( Keys.Up, UltraTimelineViewAction.PreviousVisibleOwner, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.MultipleOwners, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Down, UltraTimelineViewAction.NextVisibleOwner, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.MultipleOwners, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.PageDown, UltraTimelineViewAction.PageDown, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.NonVisibleOwners, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.PageUp, UltraTimelineViewAction.PageUp, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.NonVisibleOwners, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Home, UltraTimelineViewAction.SelectDateTimeRangeFirst, UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.None, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.End, UltraTimelineViewAction.SelectDateTimeRangeLast, UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.None, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Left, UltraTimelineViewAction.SelectDateTimeRangePrevious, UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.DateTimeRangeSelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Left, UltraTimelineViewAction.SelectDateTimeRangePreviousFromActivity, UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.DateTimeRangeSelected, UltraTimelineViewState.ActivitySelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Right, UltraTimelineViewAction.SelectDateTimeRangeNextFromActivity, UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.DateTimeRangeSelected, UltraTimelineViewState.ActivitySelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Right, UltraTimelineViewAction.SelectDateTimeRangeNext, UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.DateTimeRangeSelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
                new UltraTimelineViewKeyActionMapping( Keys.Left, UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward, UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.DateTimeRangeSelected, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift),
				new UltraTimelineViewKeyActionMapping( Keys.Right, UltraTimelineViewAction.ExtendSelectedDateTimeRangeForward, UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.DateTimeRangeSelected, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift),
				new UltraTimelineViewKeyActionMapping( Keys.Enter, UltraTimelineViewAction.AutoCreateAppointment, UltraTimelineViewState.ActivitySelected | UltraTimelineViewState.ActiveOwnerLocked, UltraTimelineViewState.AutoAppointmentCreate | UltraTimelineViewState.DateTimeRangeSelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Space, UltraTimelineViewAction.AutoCreateAppointment, UltraTimelineViewState.ActivitySelected | UltraTimelineViewState.ActiveOwnerLocked, UltraTimelineViewState.AutoAppointmentCreate | UltraTimelineViewState.DateTimeRangeSelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Enter, UltraTimelineViewAction.LaunchAppointmentDialog, UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.DateTimeRangeSelected, UltraTimelineViewState.SingleAppointmentSelected | UltraTimelineViewState.AutoAppointmentDialog, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.F2, UltraTimelineViewAction.EnterEditMode, UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.ActiveOwnerLocked, UltraTimelineViewState.SingleAppointmentSelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Enter, UltraTimelineViewAction.ExitEditModeSave, UltraTimelineViewState.None, UltraTimelineViewState.AppointmentEditing, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.F2, UltraTimelineViewAction.ExitEditModeSave, UltraTimelineViewState.None, UltraTimelineViewState.AppointmentEditing, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Escape, UltraTimelineViewAction.ExitEditModeCancel, UltraTimelineViewState.None, UltraTimelineViewState.AppointmentEditing, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Delete, UltraTimelineViewAction.DeleteSelectedAppointments, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.OnlyAppointmentsSelected, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Tab, UltraTimelineViewAction.SelectNextActivity, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.TabKeyNavigatesNext, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Tab, UltraTimelineViewAction.SelectPreviousActivity, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.TabKeyNavigatesPrevious, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift),
				new UltraTimelineViewKeyActionMapping( Keys.Tab, UltraTimelineViewAction.SelectFirstActivity, UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.TabKeyNavigatesNext, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None),
				new UltraTimelineViewKeyActionMapping( Keys.Tab, UltraTimelineViewAction.SelectLastActivity, UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.ActivitySelected, UltraTimelineViewState.TabKeyNavigatesPrevious, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift),
				new UltraTimelineViewKeyActionMapping( Keys.Right, UltraTimelineViewAction.ScrollHorizontalForward, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.None, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),
				new UltraTimelineViewKeyActionMapping( Keys.Left, UltraTimelineViewAction.ScrollHorizontalBackward, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.None, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),
				new UltraTimelineViewKeyActionMapping( Keys.Up, UltraTimelineViewAction.ScrollVerticalUp, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.None, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),
				new UltraTimelineViewKeyActionMapping( Keys.Down, UltraTimelineViewAction.ScrollVerticalDown, UltraTimelineViewState.AppointmentEditing, UltraTimelineViewState.None, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl)
            };
            // Adds the entries one by one in array order through base.Add rather than writing to
            // InnerList directly. Any handling the base class performs on Add therefore applies to
            // each default mapping.
            for (int i = 0; i < array.Length; i++) {
                base.Add(array[i]);
            }
        }
        /// <summary>
        /// Builds a new collection on every call, pairing an action with two long values written in
        /// hex. Several actions share a pair. For example, the four owner-navigation actions all
        /// use 0x1 and 0x0, and ExitEditModeSave and ExitEditModeCancel both use 0x0 and 0x1. Keep
        /// the values in the same form when adding an entry, because the base class interprets
        /// them.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection() {
            return new KeyActionMappingsBase.ActionStateMappingsCollection(new KeyActionMappingsBase.ActionStateMapping[] {
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.FirstVisibleOwner, 0x1L, 0x0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.LastVisibleOwner, 0x1L, 0x0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.PreviousVisibleOwner, 0x1L, 0x0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.NextVisibleOwner, 0x1L, 0x0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectDateTimeRangeFirst, 0x4L, 0x0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectDateTimeRangeLast, 0x4L, 0x0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectDateTimeRangePrevious, 0x4L, 0x8L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectDateTimeRangeNext, 0x4L, 0x8L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward, 0x4L, 0x8L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.ExtendSelectedDateTimeRangeForward, 0x4L, 0x8L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.ClearSelectedDateTimeRange, 0x4L, 0x8L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.AutoCreateAppointment, 0x4L, 0x48L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.LaunchAppointmentDialog, 0x9L, 0x4080L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.ExitEditModeSave, 0x0L, 0x1L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.ExitEditModeCancel, 0x0L, 0x1L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.DeleteSelectedAppointments, 0x1L, 0x100L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectDateTimeRangePreviousFromActivity, 0x8L, 0x4L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectDateTimeRangeNextFromActivity, 0x8L, 0x4L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectNextActivity, 0x1L, 0x2000L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectPreviousActivity, 0x1L, 0x1000L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectFirstActivity, 0x1L, 0x2000L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTimelineViewAction.SelectLastActivity, 0x1L, 0x1000L)
            });
        }
        /// <summary>
        /// Explicit interface implementation, so the typed sequence is reached by treating the
        /// collection as IEnumerable of UltraTimelineViewKeyActionMapping. Since this is an
        /// iterator, none of the body runs until the first MoveNext call. That includes
        /// VerifyMappingsAreLoaded, so the defaults are loaded on first iteration rather than when
        /// GetEnumerator is called.
        /// </summary>
        IEnumerator<UltraTimelineViewKeyActionMapping> IEnumerable<UltraTimelineViewKeyActionMapping>.GetEnumerator() {
            base.VerifyMappingsAreLoaded();
            // The loop rereads list.Count on every pass, so entries added or removed during
            // enumeration change how far it goes instead of raising an error. For example, a
            // removal at index 0 after the first item has been returned would skip the item that
            // slides into index 0.
            ArrayList list = this.InnerList;
            for (int i = 0; i < list.Count; i++) {
                // The as cast returns null for an entry of another type, and that null is yielded
                // as it is. Consumers should allow for a null element if other mapping types can
                // reach InnerList.
                UltraTimelineViewKeyActionMapping mapping = list[i] as UltraTimelineViewKeyActionMapping;
                yield return mapping;
            }
        }
        /// <summary>
        /// Typed read access by position. The getter loads the defaults first, so reading index 0
        /// on a fresh collection returns the first entry of the default table, the
        /// Home/FirstVisibleOwner mapping. That holds only if nothing was added before the defaults
        /// were loaded. As in the enumerator, the as cast yields null for an entry of a different
        /// type.
        /// </summary>
        public UltraTimelineViewKeyActionMapping this[int index] {
            get {
                base.VerifyMappingsAreLoaded();
                return base.GetItem(index) as UltraTimelineViewKeyActionMapping;
            }
            // Assigning through the indexer always throws NotSupportedException, so replacing a
            // mapping by position is not possible. Changes must go through the add and remove
            // members of the base class.
            set { throw new NotSupportedException(); }
        }
    }
}
