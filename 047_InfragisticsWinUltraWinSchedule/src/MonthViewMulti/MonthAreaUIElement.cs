using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// UIElement that represents the node area of MonthViewMulti
	/// </summary>
	public class MonthAreaUIElement : UIElement
	{
		private UltraMonthViewMultiBase	monthViewMulti;

		/// <summary>
		/// Initializes a new <see cref="MonthAreaUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public MonthAreaUIElement( UIElement parent ) : base( parent )
		{
			// The control is cached once because the element is assumed to live under an
			// UltraMonthViewMultiBase; any other control makes this cast throw.
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}

		#region Draw Implementation

		/// <summary>
		/// The month area paints nothing itself and leaves the background to its parent and its
		/// month children.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// no drawing.
		}

		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// no drawing.
		}

		#endregion Draw Implementation

		#region BorderStyle

		/// <summary>
		/// For <see cref="UIElementBorderStyle"/> parts this property indicates its border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The calendar border is drawn here only when UseCalendarBorderStyle is set;
				// otherwise the month area has no border.
				if (this.monthViewMulti.UseCalendarBorderStyle)
					return this.monthViewMulti.BorderStyleCalendarResolved;

				return UIElementBorderStyle.None;
			}
		} 
		#endregion //BorderStyle

		/// <summary>
		/// Lays out one MonthUIElement per visible month on the grid. It reuses old elements, first
		/// by the same month and then by months that have scrolled out of view, so unchanged months
		/// keep their child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection viewElements = this.ChildElements;
			
			// Clear the child element list because we will be doing a manual layout.
			//
			this.childElementsCollection = null;

			VisibleMonths visMonths = monthViewMulti.VisibleMonths;

			UltraMonthViewMultiBase.MetricInfo msInfo = this.monthViewMulti.MonthSizeInfo;

			int weekAreaHt = msInfo.WeekAreaSize.Height;
			Size baseMonthSize = msInfo.SingleMonthWithoutHeader;

			// Full month height including the day-of-week row. For example, a base of 150x120 with
			// a 20 pixel week area gives 150x140.
			Size monthSize = baseMonthSize + new Size( 0, weekAreaHt );


			// Get the DayOfWeekDisplayStyle once to save one from call through api
			DayOfWeekDisplayStyle week = this.monthViewMulti.DayOfWeekDisplayStyle;

			Rectangle bounds = this.RectInsideBorders;

			// Cycle through each Visible Month and create the MonthUIElements.
			//
			for ( int i = 0; i < visMonths.Count; i++ )
			{
				VisibleMonth visibleMonth = visMonths[i];

				// Try to extract a preexisting MonthUIElement out of the
				// old elements.
				//
				MonthUIElement monthUIElement = this.ExtractMonthElement( visibleMonth.Month,
					viewElements );

				
				// An element whose state is unchanged keeps its size and is only shifted, so its
				// children do not have to be laid out again.
				bool rectSet = monthUIElement != null && !monthUIElement.HasStateChanged( visibleMonth );

				// Here we also need to check if for this month element the scroll
				// button needs to be added or removed. If so add/remove the scroll
				// button elements. Since the month element doesn't change, we need to
				// do this here because month element control elements are only positioned
				// when it's OnCreateChildElements.
				//
				if ( rectSet )
				{
					// Only the first month and the last month in the top row carry scroll buttons,
					// and only when headers and scroll buttons are both shown.
					bool shouldHaveScrollButton = this.monthViewMulti.MonthHeadersVisible
						&& this.monthViewMulti.ScrollButtonsVisibleResolved 
						&& ( visibleMonth.Index == 0 || ( visibleMonth.Row == 0 && visibleMonth.Col == this.monthViewMulti.MonthDimensionsResolved.Width - 1 ) );

					if ( shouldHaveScrollButton != monthUIElement.HasScrollButton )
					{
						UIElement headerElem = monthUIElement.GetDescendant( typeof( MonthHeaderAreaUIElement ) );

						// With no header to re-layout, the element falls back to full positioning
						// so the button can be added or removed.
						if ( null == headerElem )
							rectSet = false;
						else
							headerElem.DirtyChildElements( );
					}
				}


				// If we didn't find an existing matching element then try
				// to extract an unusable element.
				//
				if ( null == monthUIElement )
					monthUIElement = this.ExtractUnusableElement( visMonths, viewElements );

				if ( null == monthUIElement )
				{
					monthUIElement = new MonthUIElement( this, visibleMonth );
				}
				else
				{
					monthUIElement.Reset( visibleMonth );
				}


				// take into account the expected formulation of dayofweekheader display, always greater
				// than the baseMonthSize.height (since it will also include the week area size.

				Rectangle monthRect;

				// When every month shows its header, every month gets the taller monthSize cell. Note that the stride
				// uses monthSize for both axes.
				if ( week != DayOfWeekDisplayStyle.Hidden && week != DayOfWeekDisplayStyle.FirstRow )
				{
					monthRect = new Rectangle( visibleMonth.Col * monthSize.Width + bounds.Left,
						visibleMonth.Row * monthSize.Height + bounds.Top,
						monthSize.Width,
						monthSize.Height
						);
				}
				else if (week == DayOfWeekDisplayStyle.FirstRow)
				{
					// Only the first row holds the shared day-of-week header, so only that row is
					// taller. Later rows are pushed down by weekAreaHt once.
					if (visibleMonth.Row == 0)
					{
						//offset by the height of the week area
						monthRect = new Rectangle( visibleMonth.Col * baseMonthSize.Width + bounds.Left,
							bounds.Top,
							monthSize.Width,
							monthSize.Height
							);
					}
					else
					{
						// don't offset the dates
						monthRect = new Rectangle( visibleMonth.Col * baseMonthSize.Width + bounds.Left,
							visibleMonth.Row * baseMonthSize.Height + bounds.Top + weekAreaHt,
							baseMonthSize.Width,
							baseMonthSize.Height);
					}

				}
				else
				{
					//normal positioning (hidden)
					monthRect = new Rectangle( visibleMonth.Col * baseMonthSize.Width + bounds.Left,
						visibleMonth.Row * baseMonthSize.Height + bounds.Top,
						baseMonthSize.Width,
						baseMonthSize.Height
						);
				}

				// Position the node element.
				//
				if (!rectSet)
					monthUIElement.Rect = monthRect;
				else
					monthUIElement.Offset( monthRect.X - monthUIElement.Rect.X, monthRect.Y - monthUIElement.Rect.Y, true );

				// Add the view element to the collection.
				//
				this.ChildElements.Add( monthUIElement );

			}
		}

		#region ExtractExistingElement


		/// <summary>
		/// Removes the match from oldElements so that the same element cannot be handed out twice
		/// in one layout pass.
		/// </summary>
		private MonthUIElement ExtractMonthElement( Month month, UIElementsCollection oldElements )
		{
			for ( int i = 0; i < oldElements.Count; i++ )
			{
				UIElement elem = oldElements[i];

				if ( null == elem )
					continue;

				Month testMonth = elem.GetContext(typeof(Month)) as Month;

				if ( null == testMonth || testMonth.Disposed )
					continue;

				// If we found a match then null out the element in the old collection ( so that we aren't
				// trying to recycle it ) and return the old element.
				//
				if ( month == testMonth )
				{
					oldElements[i] = null;

					return (MonthUIElement)elem;
				}
			}

			return null;
		}

		/// <summary>
		/// Recycles an element whose month lies outside the first-to-last visible range. Months
		/// still inside the range are left for ExtractMonthElement to claim.
		/// </summary>
		private MonthUIElement ExtractUnusableElement( VisibleMonths visibleMonths, UIElementsCollection oldElements )
		{
			// There could be no visible months.
			//
			if ( null == visibleMonths || 0 == visibleMonths.Count )
				return null;

			// Range check assumes visibleMonths runs in date order, so index 0 is earliest and the
			// last index is latest.
			int startMonth = visibleMonths[0].Month.MonthNumber;
			int startYear = visibleMonths[0].Month.Year.YearNumber;

			int endIndex = visibleMonths.Count - 1;
			int endMonth = visibleMonths[endIndex].Month.MonthNumber;
			int endYear = visibleMonths[endIndex].Month.Year.YearNumber;

			for ( int i = 0; i < oldElements.Count; i++ )
			{
				UIElement elem = oldElements[i];

				if ( null == elem )
					continue;

				Month testMonth = elem.GetContext(typeof(Month)) as Month;
				if (null == testMonth)
					continue;

				if ( testMonth.Disposed )
					continue;
				// get the month and year of the element's month
				int testMonthValue = testMonth.MonthNumber;
				int testYearValue = testMonth.Year.YearNumber;

				// see if the month lies outside the visible range
				//
				if ( testYearValue < startYear || testYearValue > endYear
					|| ( testYearValue == startYear && testMonthValue < startMonth )
					|| ( testYearValue == endYear && testMonthValue > endMonth ) )
				{
					oldElements[i] = null;

					return (MonthUIElement)elem;
				}
			}

			return null;
		}


		#endregion ExtractExistingElement

		#region UIRole

		/// <summary>
		/// Specifies the role that this element maps to. The role specifies to which underlying developer property the
		/// application styling system should defer when resolving application style properties.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase controlBase = UltraMonthViewMultiBase.GetMonthViewMultiBase( this.Control );

				UltraScheduleControlRoleBase scheduleControlRoleBase = controlBase != null ? controlBase.ScheduleControlRole : null;
				ScheduleControlBaseApplicationStylingRole roleEntry = ScheduleControlBaseApplicationStylingRole.ScheduleMonth;
				// This assumes controlBase and its role are non-null; with a null role this
				// dereference throws.
				return scheduleControlRoleBase.GetRole( roleEntry );
			}
		} //UIRole
		#endregion //UIRole 
	}
}
