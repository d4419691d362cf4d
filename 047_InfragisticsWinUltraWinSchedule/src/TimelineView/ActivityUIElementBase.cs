using System;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Abstract base class for a UIElement used to display an <see cref="ActivityBase"/>.
	/// </summary>
	public abstract class ActivityUIElementBase : AdjustableUIElement
	{
		/// <summary>
		/// The rounding radius of the rounded rectange.
		/// </summary>
		public const int RoundingRadius = 4;

		/// <summary>
		/// The horizontal distance that the child elements (ex. PinUIElement, TimeTextUIElement) are inset from this parent element.
		/// </summary>
		[ System.ComponentModel.Browsable( false ),
		  System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public const int HorizontalBorderOffset = 6;

		/// <summary>
		/// The horizontal distance that the child elements (ex. PinUIElement, TimeTextUIElement) are inset from this parent element.
		/// This distance is used when the StartTime and EndTime aren't shown.
		/// </summary>
		[ System.ComponentModel.Browsable( false ),
		System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public const int HorizontalBorderOffsetShort = 1;

		/// <summary>
		/// The width of the part of the Activity that can be dragged for Resizing.
		/// </summary>
        public const int ActivityGrabHandleWidth = 5;

		/// <summary>
		/// Set in Initialize, not the constructor, so that pooled elements can be reused for other
		/// activities.
		/// </summary>
		private bool startTimeVisible;
		private bool endTimeVisible;
		private AccessibleObject accessibleObject;

		/// <summary>
		/// Gets a value indicating whether this activity is selected.
		/// </summary>
		public abstract bool IsSelected { get; }

		internal abstract AccessibleObject CreateAccessibleObjectInstance();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent of this element</param>
		/// <param name="activity">The activity this element represents </param>
		/// <param name="startTimeVisible">If true, draw a wider left border to represent that there is a time element in the parent before this activity.</param>
		/// <param name="endTimeVisible">If true, draw a wider right border to represent that there is a time element in the parent after this activity.</param>
		public ActivityUIElementBase( ActivityAreaUIElement parent, ActivityBase activity, bool startTimeVisible, bool endTimeVisible ) : base( parent, true, false )
		{
		}

		/// <summary>
		/// Called to initialize this instance.
		/// </summary>
		/// <param name="activity">The activity this element represents </param>
		/// <param name="startTimeVisible">If true, draw a wider left border to represent that there is a time element in the parent before this activity.</param>
		/// <param name="endTimeVisible">If true, draw a wider right border to represent that there is a time element in the parent after this activity.</param>
		public virtual void Initialize( ActivityBase activity, bool startTimeVisible, bool endTimeVisible )
		{
			if ( null == activity )
				throw new ArgumentNullException( "activity" );

			this.PrimaryContext = activity;
			this.startTimeVisible = startTimeVisible;
			this.endTimeVisible = endTimeVisible;
			// Reset so the accessible object is rebuilt for the new activity on next access.
			this.accessibleObject = null;
		}

		/// <summary>
		/// Returns the UltraTimelineView that owns this element. May be null.
		/// </summary>
		public UltraTimelineView TimelineView
		{
			get { return this.Control as UltraTimelineView; }
		}

		/// <summary>
		/// Returns the date and time that the associated activity starts at.
		/// </summary>
		public DateTime Start
		{
			get
			{
				// Throws if PrimaryContext is not an activity, that is, before Initialize has run.
				ActivityBase activity = this.PrimaryContext as ActivityBase;
				return activity.Start;
			}
		}

		/// <summary>
		/// Returns the date and time that the associated activity ends at.
		/// </summary>
		public DateTime End
		{
			get
			{
				ActivityBase activity = this.PrimaryContext as ActivityBase;
				return activity.End;
			}
		}

		/// <summary>
		/// Returns the value applied in the constructor.
		/// </summary>
		public bool StartTimeVisible
		{
			get { return this.startTimeVisible; }
		}

		/// <summary>
		/// Returns the value applied in the constructor.
		/// </summary>
		public bool EndTimeVisible
		{
			get { return this.endTimeVisible; }
		}

		/// <summary>
		/// Returns a region containing a rectange with rounded edges for the Left and/or Right.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				UltraTimelineView timelineView = this.TimelineView;

				// Unlike ClipSelf, this reads TimelineView without a null check, so it needs the
				// element to be hosted in an UltraTimelineView.
				bool usingOffice2007ViewStyle = timelineView.ViewStyleResolved == ViewStyle.Office2007;
				if ( usingOffice2007ViewStyle )
				{
					Corners corners = Corners.None;

					// Only the sides that show a time get rounded corners, so a bar cut off at the
					// view edge keeps a square end.
					if ( this.startTimeVisible )
						corners |= Corners.TopLeft | Corners.BottomLeft;

					if ( this.endTimeVisible )
						corners |= Corners.TopRight | Corners.BottomRight;

					return DrawUtility.CreateRoundedRegion( this.rectValue, RoundingRadius, corners );
				}
				else
					return base.Region;
			}
		}

		protected override bool ClipSelf
		{
			get 
			{
				UltraTimelineView view = this.TimelineView;

				return view != null && view.ViewStyleResolved == ViewStyle.Office2007;
			}
		}

		/// <summary>
		/// Allows you to specify which side of the border you want to determine the appearance of (Office2007 or Beveled only).
		/// </summary>
		/// <seealso cref="BorderStyle" />
		/// <seealso cref="UIElement.BorderSides"/>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// Top and bottom are always drawn. Left or right is drawn only when that side's
				// time is visible, so a clipped bar looks open at the cut edge.
				Border3DSide borderSides = Border3DSide.Top | Border3DSide.Bottom;

				if ( this.startTimeVisible )
					borderSides |= Border3DSide.Left;

				if ( this.endTimeVisible )
					borderSides |= Border3DSide.Right;

				return borderSides;
			}
			set
			{
				// Borders come from the visibility flags; setting BorderSides or BorderStyle
				// always throws.
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// Gets or sets which type of rectangle should be drawn (Office2007 only). Default is none.
		/// </summary>
		/// <seealso cref="BorderSides"/>
		/// <seealso cref="UIElement.BorderStyle"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraTimelineView timelineView = this.TimelineView;
				ViewStyle viewStyle = timelineView.ViewStyleResolved;
				bool isSelected = this.IsSelected;

				// Selected bars use the border color for the 3D border and unselected bars use the
				// back color, so selection shows only in Office2007 style.
				if (viewStyle != ViewStyle.Office2007)
					return UIElementBorderStyle.Solid;
				else if (!isSelected)
					return UIElementBorderStyle.SolidBorder3DBackgroundColor;
				else
					return UIElementBorderStyle.SolidBorder3DBorderColor;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The activity this element represents.
		/// </summary>
		public ActivityBase Activity
		{
			get { return this.PrimaryContext as ActivityBase; }
		}


		/// <summary>
		/// Overriden. Returns an adjusted rectangle for anything inside the borders.
		/// </summary>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get
			{
				UIElementBorderStyle borderStyle = this.BorderStyle;
				if (borderStyle == UIElementBorderStyle.SolidBorder3DBackgroundColor ||
					borderStyle == UIElementBorderStyle.SolidBorder3DBorderColor)
				{
					// The selected-border thickness is used for both 3D styles, so the inset is
					// the same whether or not the bar is selected.
					int thickness = Timeline.TimelineMetricsBase.GetBorderThickness(UIElementBorderStyle.SolidBorder3DBorderColor);

					System.Drawing.Rectangle clientRect = this.Rect;
					clientRect.Y += thickness;
					clientRect.Height -= thickness * 2;

					// Example: both times visible gives a 6+6 inset, so a 40 px bar leaves 28 px.
					// With neither visible it is 1+1, leaving 38.
					int leftBorderOffset = this.startTimeVisible ? HorizontalBorderOffset : HorizontalBorderOffsetShort;
					int rightBorderOffset = this.endTimeVisible ? HorizontalBorderOffset : HorizontalBorderOffsetShort;

					clientRect.X += leftBorderOffset;
					clientRect.Width -= leftBorderOffset + rightBorderOffset; 

					// Narrow bars can go negative after the inset; the result is clamped to 0.
					clientRect.Width = Math.Max(0, clientRect.Width);
					clientRect.Height = Math.Max(0, clientRect.Height);

					return clientRect;
				}
				else
					return base.RectInsideBorders;
			}
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// The collection is detached so the override can take reusable children from
			// oldElements through ExtractElement; anything not taken is discarded.
			this.childElementsCollection = null;

			UltraTimelineView view = this.TimelineView;

			if (null != view)
			{
				System.Drawing.Rectangle rectInsideBorders = this.RectInsideBorders;

				Timeline.TimelineViewMetrics metrics = view.Metrics;

				this.PositionChildElements(view, metrics, oldElements, rectInsideBorders);
			}
		}

        internal virtual void PositionChildElements(UltraTimelineView control, Timeline.TimelineViewMetrics metrics, UIElementsCollection oldElements, System.Drawing.Rectangle rectInsideBorders)
		{
		}

		internal void InternalInitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Call InitAppearance from derived class
			this.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Called to evaluate the drawing attributes used to draw the borders of the element at the specified index in the child elements collection
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders(ref drawParams);
		}

		/// <summary>
		/// Overriden. Called to fill the back color for 2D element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );
		}

        internal static UIElement ExtractElement(UIElementsCollection oldElements, Type elementType)
        {   
            return UIElement.ExtractExistingElement(oldElements, elementType, true) as UIElement;
        }

		#region static GetFormattedDateTimeRange

		/// <summary>
		/// Returns the Activity Date Time Range formatted as it 
		/// is displayed in the standard user interface.
		/// </summary>
		/// <param name="activity">The source Activity to get start end dates from</param>
		internal static string GetFormattedDateTimeRange(ActivityBase activity)
		{
			// All-day events show dates only. An all-day event whose start and end fall on the
			// same date shows that single date.
			bool isAllDayEvent = activity.IsAllDayEvent == DefaultableBoolean.True;

			DateTime startTime = isAllDayEvent ? activity.Start.Date : activity.Start;
			// Timed end values are rounded up by Ceiling before they are formatted.
			DateTime endTime = isAllDayEvent ? activity.End.Date : ActivityBase.Ceiling(activity.End);

			if ( isAllDayEvent && startTime == endTime )
				return startTime.ToShortDateString();

			string fromString = isAllDayEvent 
				? startTime.ToShortDateString()
				: UltraScheduleControlBase.GetFormattedActivityTime( startTime );

			string toString = isAllDayEvent 
				? endTime.ToShortDateString()
				: UltraScheduleControlBase.GetFormattedActivityTime( endTime );

			// Timed ranges that span days put the date in front of each time so the two ends
			// cannot be confused.
			if ( ! isAllDayEvent && startTime.Date != endTime.Date )
			{
				fromString = string.Format( "{0} {1}", startTime.ToShortDateString( ), fromString );
				toString = string.Format( "{0} {1}", endTime.ToShortDateString( ), toString );
			}

			// "-" is used as a delimiter between two dates: date range and file date on Win98.
			// To prevent the ambiguity we need to add a space befor and after it in case dates
			// are formatted there.
			return string.Format( "{0}{1}{2}", fromString, " - ", toString );
		}

		#endregion //static GetFormattedDateTimeRange

		#region AccessibilityInstance

		/// <summary>
		/// Overriden. Returns an accessible object for the element. This object can be used to expose information
		/// and behaviour of the element to external applications.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Built lazily through the derived factory and cached until the next Initialize.
				if ( this.accessibleObject == null )
					this.accessibleObject = this.CreateAccessibleObjectInstance();

				return this.accessibleObject;
			}
		}

		#endregion //AccessibilityInstance

		#region ActivityAccessibleObject class

		/// <summary>
		/// Implements System.Windows.Forms.AccessibleObject and is returned by the ActivityUIElementBase.AccessibilityInstance property.
		/// </summary>
		public class ActivityAccessibleObjectBase : AccessibleObjectWrapper
		{
			/// <summary>
			/// The element this AccessObject represents.
			/// </summary>
			protected ActivityUIElementBase element;

			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="element">The element this AccessObject represents.</param>
			public ActivityAccessibleObjectBase( ActivityUIElementBase element )
			{
				if ( null == element )
					throw new ArgumentNullException( "element" );

				this.element = element;
			}

			#endregion // Constructor

			#region AccessibleObjectProperties
			/// <summary>
			/// Overriden. Gets the location and size of the element on the screen.
			/// </summary>
            public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UltraTimelineView control = this.element.TimelineView;

					// Screen bounds need a window handle; without one an empty rectangle is
					// returned.
					if ( null == control || false == control.IsHandleCreated )
						return System.Drawing.Rectangle.Empty;

					return control.RectangleToScreen( this.element.ClipRect );
				}
			}

			/// <summary>
			/// Overriden. Disabled because Activity elements don't have children.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
            public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			/// <summary>
            /// Overriden. Disabled because Activity elements don't have children.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Overriden. Returns the control (UltraTimelineView) that manages this element.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.element.TimelineView;
			}

			/// <summary>
			/// Overriden. Gets the parent of this accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					UltraTimelineView view = this.element.Control as UltraTimelineView;
					if ( null == view )
						return null;

					return view.AccessibilityObject;
				}
			}

			/// <summary>
			/// Overriden. Returns AccessibleRole.Text.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Text; }
			}

			#endregion //AccessibleObjectProperties

			#region Navigate
			/// <summary>
			/// Overriden. Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">Specifies the direction to navigate.</param>
			/// <returns>An AccessibleObject, or null if there is no accessible object in the requested direction.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{

				UltraTimelineView grid = this.element.Control as UltraTimelineView;
				if ( null == grid )
					return base.Navigate( navdir );
				else
					return grid.AccessibleObjectManager.GetNavigationTarget(this.element, navdir, NavigationTargetType.Owner);
			}
			#endregion //Navigate
		}

		#endregion //ActivityAccessibleObject class
	}
}
