/// Description: Handles the scrolling of the "timeline"
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	/// <summary>
	/// Summary description for TimelineViewScrollManager.
	/// </summary>
	internal class TimelineViewScrollManager : TimelineScrollManagerBase
	{
		#region Private Members

		/// <summary>
		/// Timeline control this manager scrolls; the base class handles the horizontal (time)
		/// axis, this class adds the vertical axis, which moves one owner at a time.
		/// </summary>
		UltraTimelineView control;

		/// <summary>
		/// Starts dirty so the first read of VScrollBarInfo computes range and large change from
		/// the current owners.
		/// </summary>
		private bool vScrollDirty = true;
		ScrollBarInfo vScrollBar;

		/// <summary>
		/// Gets or sets the saved scroll positions of the vertical scroll position of each owner.
		/// </summary>
		Dictionary<Owner, int> ownerActivityScrollPositions;

		/// <summary>
		/// Gets or sets the primary saved position.
		/// </summary>
		private int controlActivityScrollPosition;

		#endregion Private Members

		#region Constructor


		internal TimelineViewScrollManager(UltraTimelineView control) : base(control)
		{
			this.control = control;
			// Brings today into view at construction so the horizontal position starts at a known
			// date.
			this.SynchronizeHScroll(DateTime.Today, true, false);
		}


		#endregion Constructor

		#region Dispose

		/// <summary>
		/// Performs application-defined tasks that are associated with freeing, releasing, or
		/// resetting unmanaged resources.
		/// </summary>
		public override void Dispose()
		{
			// The saved per-owner positions are cleared and dropped after base disposal, so later
			// reads rebuild an empty dictionary rather than reusing stale owners.
			base.Dispose();

			if (this.ownerActivityScrollPositions != null)
			{
				this.ownerActivityScrollPositions.Clear();
				this.ownerActivityScrollPositions = null;
			}
		}



		#endregion	//Dispose

		/// <summary>
		/// Created lazily on first access and hooked to the vertical handlers once. Every read
		/// re-runs VerifyVerticalMetrics, so callers always see range values based on the current
		/// owners.
		/// </summary>
		internal ScrollBarInfo VScrollBarInfo
		{
			get
			{
				if (this.vScrollBar == null)
				{
					this.vScrollBar = new ScrollBarInfo(this.control,
						Orientation.Vertical, this.control.Appearances);
					this.vScrollBar.Scroll +=new ScrollEventHandler(this.OnScroll_Vertical);
					this.vScrollBar.ValueChanged += new EventHandler(this.OnVerticalScrollValueChanged);
				}

				this.VerifyVerticalMetrics();

				return this.vScrollBar;
			}
		}


		internal override void OnVerticalScroll(ScrollEventArgs args)
		{

				// Clamps the target to MaximumDragValue so a drag or click never scrolls past the
				// point where the last owner is at the bottom of the view.
				int newPosition = Math.Min(args.NewValue, this.VScrollBarInfo.MaximumDragValue);
				args.NewValue = newPosition;

				this.DirtyView();
		}

		private void OnVerticalScrollValueChanged(object sender, EventArgs args)
		{
			// The handler is only wired to the vertical bar, but the sender check keeps a
			// horizontal bar from being clamped against vertical limits.
			Orientation orientation = sender == this.vScrollBar ? Orientation.Vertical : Orientation.Horizontal;

			if (orientation == Orientation.Vertical)
				this.VerifyScrollValue(orientation);

			this.DirtyView();
		}

		internal override void VerifyScrollValue(Orientation orientation, ScrollEventArgs eventArgs)
		{
			switch (orientation)
			{
				case Orientation.Horizontal:
					base.VerifyScrollValue(orientation, eventArgs);
					break;

				case Orientation.Vertical:
				{
					ScrollBarInfo vScrollbarInfo = this.VScrollBarInfo;

					// Pulls the value back when the range shrank (owners removed or fewer fit),
					// otherwise blank space would show below the last owner.
					if (vScrollbarInfo.Value > vScrollbarInfo.MaximumDragValue)
						vScrollbarInfo.Value = vScrollbarInfo.MaximumDragValue;
				}
				break;
			}
		}

		internal override void ProcessOnMouseWheel(MouseEventArgs e)
		{
			// If the event was already handled, return
			//
			HandledMouseEventArgs ha = e as HandledMouseEventArgs;

			if (ha != null && ha.Handled)
				return;

			// Guards against a zero or negative delta setting so the division below cannot throw.
			int lineSize = SystemInformation.MouseWheelScrollDelta;

			if (lineSize < 1)
				lineSize = 1;

			// Example: delta 240 with delta setting 120 and 3 lines per notch gives (240/120)*3 =
			// 6 lines. A delta smaller than one notch gives 0 lines.
			int lines = (Math.Abs(e.Delta) / lineSize) * SystemInformation.MouseWheelScrollLines;

			// Wheel forward gives a positive delta, which maps below to SmallDecrement, so forward
			// scrolls up or back in time.
			int direction = e.Delta >= 0 ? 1 : -1;

			// Determine the direction of the scroll (horz or vert)
			Orientation scrollDirection = Orientation.Vertical;
			ScrollBarInfo scrollInfo = this.VScrollBarInfo;

			bool hasRightAlignedVertScrollbar;
			bool hasVertScrollbar = this.control.Metrics.HasVerticalScrollBar(out hasRightAlignedVertScrollbar);
			bool hasHorzScrollbar = this.control.Metrics.HasHorizontalScrollBar;

			// get the element under the mouse and find out what that element
			// coordinates with (column hdr or scrollbar)
			if (hasHorzScrollbar)
			{
				UIElement element = this.control.UIElement.ElementFromPoint(e.Location);

				ScrollBarUIElement scrollBar = element != null ?
					element.GetAncestor(typeof(ScrollBarUIElement)) as ScrollBarUIElement : null;

				ColumnHeaderAreaUIElement colHeaderArea = 
					scrollBar == null && element != null ? element.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement : null;

				// Wheeling over the horizontal scroll bar or the column headers scrolls the time
				// axis instead of the owners.
				if (scrollBar != null && scrollBar.Orientation == Orientation.Horizontal || colHeaderArea != null)
				{
					scrollInfo = this.HScrollBarInfo;
					scrollDirection = Orientation.Horizontal;
				}

			}

			// If we are in a situation where we have a not right aligned vertical scroll bar
			// then we need to always use horizontal scrolling with mouse wheel.
			//
			if ( ! hasVertScrollbar && ! hasRightAlignedVertScrollbar )
			{
				scrollInfo = this.HScrollBarInfo;
				scrollDirection = Orientation.Horizontal;
			}

			// Without either bar there is nothing to scroll, so the event stays unhandled and can
			// bubble to the parent.
			if ((hasVertScrollbar && hasRightAlignedVertScrollbar) || hasHorzScrollbar)
			{
				ScrollEventType scrollEventType = direction < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

				Infragistics.Win.UIActionNotification.UIAction uiAction = Infragistics.Win.UIActionNotification.UIAction.MouseWheelScroll;

					this.Scroll(scrollDirection, scrollEventType, uiAction, lines);

				// Marking the event handled stops the parent from scrolling as well.
				if (ha != null)
					ha.Handled = true;
			}
		}

		internal override void ProcessTaperedScroll(Orientation orientation, int delta, Infragistics.Win.UIActionNotification.UIAction uiAction)
		{
			int direction = delta >= 0 ? 1 : -1;

			ScrollEventType st = direction > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

			bool scrollVertical		= false;

			switch(orientation)
			{
				case Orientation.Horizontal:
					base.ProcessTaperedScroll(orientation, delta, uiAction);
					break;

				case Orientation.Vertical:
					bool rightAligned;
					// Vertical tapered scroll only runs when the vertical bar is visible and on
					// the right; otherwise it does nothing.
					bool vertScrollBarVisible = control.Metrics.HasVerticalScrollBar( out rightAligned );

					// Only treat the scrolling as vertical scrolling when the vertical
					// scroll bar is visible and right aligned.
					scrollVertical = vertScrollBarVisible && rightAligned;

					break;
			}

			if ( scrollVertical )
				this.Scroll( orientation, st, uiAction );

		}

		internal override void VerifyVerticalMetrics()
		{
			if (this.vScrollDirty)
			{
				// The flag is cleared before the bar is read, because VScrollBarInfo calls back
				// into this method and would otherwise recurse.
				this.vScrollDirty = false;

				int ownersCount = control.CalendarInfo.VisibleOwners.Count;

				int ownersInView = control.OwnersInView;

				ScrollBarInfo vertScrollBar = this.VScrollBarInfo;

				vertScrollBar.Minimum = 0;
				// Units are owners, not pixels. Example: 10 owners with 4 in view give Maximum 9
				// and LargeChange 4, so the last owner can be dragged to the bottom.
				vertScrollBar.LargeChange = ownersInView;
				vertScrollBar.Maximum = ownersCount - 1;
				// Re-clamps the current value when the owner count or view size shrank.
				vertScrollBar.Value = Math.Min(vertScrollBar.Value, vertScrollBar.MaximumDragValue);
			}
		}

		/// <summary>
		/// Only marks the bar stale; the recalculation waits until the next VScrollBarInfo read.
		/// </summary>
		public override void DirtyVerticalMetrics()
		{
			this.vScrollDirty = true;
		}


		#region VScrollValue

		/// <summary>
		/// Gets the vertical position of the "timeline" as an integer value relative to the position
		/// of the first top-level item contained within the owners collection of the calendar info object
		/// </summary>
		public int VScrollValue
		{
			get	{ return this.VScrollBarInfo.Value; }
		}

		#endregion VScrollValue

		#region EnsureOwnerVisible

		/// <summary>
		/// Verifies the vertical scroll position is correct and scrolls if needed.
		/// </summary>
		/// <param name="index">The index of the owner to bring into view.</param>
		/// <param name="firstRow">Indicates the index was for the last row of a multi-page and we scrolled to that top row is visible.</param>
		/// <returns>Returns true if the scroll position was changed.</returns>
		public bool EnsureOwnerVisible( int index, bool firstRow )
		{
			VisibleOwnersCollection ownersInView = control.CalendarInfo.VisibleOwners;
			int ownerCount = ownersInView.Count;

			// If the index is out of range then return false
			//
			if (index < 0 || index >= ownerCount)
				return false;

			int visibleOwners = control.OwnersInView;

			int vScrollValue = this.VScrollValue;

			// The owner goes at the top when asked to, or when it is above the current view;
			// otherwise it goes at the bottom. Example: index 12, 5 in view, top 3 gives position
			// 8.
			bool preferFirstRow = firstRow || index < vScrollValue;

			int scrollPosition = preferFirstRow ? index : index - ( visibleOwners - 1 );
			
			bool			onlyRowVisibleIsNeeded = false;

			// With firstRow the owner has to be exactly at the top. Otherwise any position inside
			// the visible window is enough.
			if ( firstRow )
				onlyRowVisibleIsNeeded = index == vScrollValue;
			else
				onlyRowVisibleIsNeeded = index >= vScrollValue && index < vScrollValue + visibleOwners;

			// Returns true without scrolling when the owner is already where it needs to be.
			if ( onlyRowVisibleIsNeeded )
				return true;

			// Bounds the vertical position it to the maximum value.
			//
			scrollPosition = Math.Min( scrollPosition, this.vScrollBar.Maximum );
			scrollPosition = Math.Max( scrollPosition, this.vScrollBar.Minimum );

			this.VScrollBarInfo.Value = scrollPosition;

			this.DirtyView();
			return true;
		}

		#endregion EnsureOwnerVisible

		#region VerifyOwners

		/// <summary>
		/// Drops saved positions for owners whose CalendarInfo is null. They are collected first
		/// because a dictionary cannot be changed while it is being enumerated.
		/// </summary>
		internal void VerifyOwners()
		{
			if ( null == this.ownerActivityScrollPositions )
				return;

			List<Owner> itemsToRemove = new List<Owner>();

			foreach ( KeyValuePair<Owner, int> kvPair in this.ownerActivityScrollPositions )
			{
				if ( null == kvPair.Key.CalendarInfo )
					itemsToRemove.Add( kvPair.Key );
			}

			foreach ( Owner owner in itemsToRemove )
				this.ownerActivityScrollPositions.Remove( owner );
		}

		#endregion //VerifyOwners

		#region GetOwnerActivityScrollPosition

		/// <summary>
		/// Gets the activity scroll position for the specified owner.
		/// When PopulateMergedOwnersList is set, then the same scroll position is used for
		/// all owners in that list, so passing the first owner will get the correct scroll position.
		/// </summary>
		/// <param name="owner">Required, cannot be null.</param>
		/// <returns>The saved manual activity scroll position us used to do scrolling by rows based on that scroll value.
		/// If you resize the activity vertically the manual scroll values can get out of sync with the actual scroll position.
		/// When the control calculates the visible rows, it sets the horizontal scroll position back to valid values.</returns>
		public int GetOwnerActivityScrollPosition( Owner owner )
		{
			// Positions are kept per owner only when owners are Separate. In the merged style a
			// single control-wide value is used, and it is reported only for a null owner.
			bool separateOwners = control.OwnerGroupingStyleResolved
				== TimelineViewOwnerGroupingStyle.Separate;
			bool scrollButtonsVisible = control.ActivityScrollButtonVisibility
				== TimelineViewActivityScrollButtonVisibility.Show;

			// Just return the zero if not visible
			if ( !scrollButtonsVisible )
			{
				return 0;
			}

			// If owner is null, just return the main activity position
			if ( null == owner )
			{
				return separateOwners ? 0 : this.controlActivityScrollPosition;
			}

			// If NOT separate, owners are not tracked individually so return zero.
			if ( !separateOwners )
				return 0;

			// If per-activity style and not initialized, need to initialize
			if ( null == this.ownerActivityScrollPositions )
			{
				VisibleOwnersCollection visibleOwners = this.control.VisibleOwners;
				this.ownerActivityScrollPositions = new
					Dictionary<Owner, int>( visibleOwners.Count );
			}

			// An owner not seen before gets stored at 0, so the dictionary grows with each owner
			// that is queried.
			if ( !this.ownerActivityScrollPositions.ContainsKey( owner ) )
			{
				// First time the owner is added to the collection, the position is zero.
				this.ownerActivityScrollPositions.Add( owner, 0 );
				return 0;
			}

			return this.ownerActivityScrollPositions[ owner ];
		}

		#endregion //GetOwnerActivityScrollPosition

		#region SetOwnerActivityScrollPosition

		/// <summary>
		/// Sets the activity scroll position for the specified owner.
		/// When PopulateMergedOwnersList is set, then the same scroll position is used for
		/// all owners in that list, so passing the first owner will set the scroll position 
		/// for all owners in the merged list.
		/// </summary>
		/// <param name="owner">Required, cannot be null.</param>
		/// <param name="value">Saved manual activity scroll position us used to do scrolling by rows based on that scroll value.
		/// If you resize the activity vertically the manual scroll values can get out of sync with the actual scroll position.
		/// When the control calculates the visible rows, it sets the horizontal scroll position back to valid values.</param>
		/// <param name="verifyButtonVisibility">Skip setting the value if the buttons are not visible.</param>
		public void SetOwnerActivityScrollPosition( Owner owner, int value, bool verifyButtonVisibility )
		{
			// Mirrors GetOwnerActivityScrollPosition. A null owner writes the shared value only
			// when not Separate, and a non-null owner is stored only when Separate.
			bool separateOwners = control.OwnerGroupingStyleResolved
				== TimelineViewOwnerGroupingStyle.Separate;

			if ( verifyButtonVisibility )
			{
				bool scrollButtonsVisible = control.ActivityScrollButtonVisibility
					== TimelineViewActivityScrollButtonVisibility.Show;

				if ( !scrollButtonsVisible )
					return;
			}

			// If owner is null, update the primary saved position
			if ( null == owner )
			{
				// Only the primary saved position is used when owners are not separate.
				if ( !separateOwners )
					this.controlActivityScrollPosition = value;

				return;
			}

			// If NOT separate, all owners share the same position.
			// Let the caller use the controlActivityScrollPosition since the
			// ownerActivityScrollPositions is not used (because owners
			// are merged).
			if ( !separateOwners )
				return;

			// If per-activity style and not initialized, need to initialize
			if ( null == this.ownerActivityScrollPositions )
			{
				VisibleOwnersCollection visibleOwners = this.control.VisibleOwners;

				this.ownerActivityScrollPositions = 
					new Dictionary<Owner, int>( visibleOwners.Count );
			}

			// If not initialized, add the owner with the value
			if ( !this.ownerActivityScrollPositions.ContainsKey( owner ) )
			{
				// The first write for an owner adds it to the dictionary; later writes overwrite
				// the stored value.
				this.ownerActivityScrollPositions.Add( owner, value );
				return;
			}

			// Save the position
			this.ownerActivityScrollPositions[ owner ] = value;
		}

		#endregion //SetOwnerActivityScrollPosition
		
		#region ClearAllActivityScrollPositions

		/// <summary>
		/// The dictionary is dropped and rebuilt empty on the next get or set, so every owner goes
		/// back to 0.
		/// </summary>
		internal void ClearAllActivityScrollPositions()
		{
			this.ownerActivityScrollPositions = null;
		}

		#endregion //ClearAllActivityScrollPositions

		#region Notify

		internal override void Notify(Orientation orientation, ScrollEventType scrollEventType, Infragistics.Win.UIActionNotification.UIAction action)
		{
			Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ScrollEventArgs args = new Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.ScrollEventArgs(action, orientation, scrollEventType);

			control.UIActionNotifier.FireEvent(Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewUINotification.Scroll, args);
		}

		#endregion Notify

		#region RaiseVisibleDateTimeRangeChanged
		internal override void RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason reason, Infragistics.Win.UIActionNotification.UIAction uiAction)
		{
			VisibleDateTimeRangeChangedEventArgs eventArgs = new VisibleDateTimeRangeChangedEventArgs(control.VisibleDateTimeRange,
				reason, uiAction);
			control.EventManager.FireEvent(TimelineViewEventIds.VisibleDateTimeRangeChanged, eventArgs);
		}
		#endregion RaiseVisibleDateTimeRangeChanged

		internal override Infragistics.Win.UltraWinScrollBar.ScrollBarInfo GetScrollBarInfo(Orientation orientation)
		{
			if (orientation == Orientation.Horizontal)
				return this.HScrollBarInfo;
			else
				return this.VScrollBarInfo;
		}


		#region OnScroll_Vertical
		/// <summary>
		/// Runs the clamp first so the value passed on has already been adjusted, then notifies.
		/// Programmatic scrolls and EndScroll are not reported, so each user action is reported
		/// once per step.
		/// </summary>
		private void OnScroll_Vertical(object sender, ScrollEventArgs e)
		{
			// Because the scrollposition has to be lined up with an owner
			// we can't properly move to the target position so instead
			// adjust the target to where it would need to be.

			this.OnVerticalScroll(e);

			if ( !this.isScrollingProgrammatically && e.Type != ScrollEventType.EndScroll )
				this.Notify(Orientation.Vertical, e.Type, Infragistics.Win.UIActionNotification.UIAction.VertScroll);
		}

		#endregion //OnScroll_Vertical
	}
}
