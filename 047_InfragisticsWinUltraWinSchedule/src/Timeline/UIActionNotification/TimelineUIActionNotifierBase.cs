/*
 * Keeps the subscribers of four column notifications (resizing, resized, auto-sizing, auto-sized)
 * in one EventHandlerList, each under its own private static key object, and FireEvent sends a
 * notification id and its args to the matching delegate, with the timeline's Control as sender.
 * FireEvent is virtual, and in this class any id outside those four does nothing. Dispose releases
 * the shared handler list.
 */
using System;
using System.ComponentModel;

using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification
{
	internal class TimelineUIActionNotifierBase
	{
		/// <summary>
		/// Provides the sender passed to every handler: its Control property is read each time an
		/// event fires.
		/// </summary>
		private ITimelineControl timelineControl;
		/// <summary>
		/// One list holds the handlers of all the events. It is protected, so derived notifiers can
		/// keep further handlers in the same list.
		/// </summary>
		protected EventHandlerList events = new EventHandlerList();

		internal TimelineUIActionNotifierBase(ITimelineControl timelineControl)
		{
			this.timelineControl = timelineControl;
		}

        /// <summary>
        /// Handler slots are found by object identity, not by value, so each event needs its own
        /// key instance; two events sharing a key would share subscribers.
        /// </summary>
        private static readonly object EVENTKEY_ColumnResizing = new object();
		private static readonly object EVENTKEY_ColumnResized = new object();
		private static readonly object EVENTKEY_ColumnAutoSizing = new object();
		private static readonly object EVENTKEY_ColumnAutoSized = new object();

        #region EventHandling

        public event ColumnResizingHandler ColumnResizing
        {
            add
            {
                this.events.AddHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnResizing, value);
            }
            remove
            {
                this.events.RemoveHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnResizing, value);
            }
        }

		public event ColumnResizedHandler ColumnResized
		{
			add
			{
                this.events.AddHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnResized, value);
			}
			remove
			{
                this.events.RemoveHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnResized, value);
			}
		}

		public event ColumnAutoSizingHandler ColumnAutoSizing
		{
			add
			{
				this.events.AddHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnAutoSizing, value);
			}
			remove
			{
				this.events.RemoveHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnAutoSizing, value);
			}
		}

		public event ColumnAutoSizedHandler ColumnAutoSized
		{
			add
			{
				this.events.AddHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnAutoSized, value);
			}
			remove
			{
				this.events.RemoveHandler(TimelineUIActionNotifierBase.EVENTKEY_ColumnAutoSized, value);
			}
		}

		#endregion

        #region FireEvent

		/// <summary>
		/// Null args return before any lookup, so no handler runs. Args are cast with "as" to the
		/// event's args type, so args of the wrong type reach the handler as null.
		/// </summary>
		public virtual void FireEvent(TimelineViewUINotification notificationId, EventArgs args)
		{
			if (args == null)
				return;

			switch (notificationId)
			{
                case TimelineViewUINotification.ColumnResizing:
                {
                    // The indexer gives null when no one has subscribed under this key, and the
                    // null check then skips the call.
                    ColumnResizingHandler handler = this.events[TimelineUIActionNotifierBase.EVENTKEY_ColumnResizing] as ColumnResizingHandler;
					if (handler != null)
                        handler(this.timelineControl.Control, args as ColumnResizingEventArgs);
					break;
                }
				case TimelineViewUINotification.ColumnResized:
				{
					ColumnResizedHandler handler = this.events[TimelineUIActionNotifierBase.EVENTKEY_ColumnResized] as ColumnResizedHandler;
					if (handler != null)
                        handler(this.timelineControl.Control, args as ColumnResizedEventArgs);
					break;
				}
				case TimelineViewUINotification.ColumnAutoSizing:
				{
					ColumnAutoSizingHandler handler = this.events[TimelineUIActionNotifierBase.EVENTKEY_ColumnAutoSizing] as ColumnAutoSizingHandler;
					if (handler != null)
                        handler(this.timelineControl.Control, args as ColumnAutoSizingEventArgs);
					break;
				}
				case TimelineViewUINotification.ColumnAutoSized:
				{
					ColumnAutoSizedHandler handler = this.events[TimelineUIActionNotifierBase.EVENTKEY_ColumnAutoSized] as ColumnAutoSizedHandler;
					if (handler != null)
                        handler(this.timelineControl.Control, args as ColumnAutoSizedEventArgs);
					break;
				}
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes this instance and causes it to release its resources
		/// </summary>
		public void Dispose()
		{
			// Disposing the list drops every subscription held in it.
			this.events.Dispose();
		}
		#endregion Dispose
    }
}
