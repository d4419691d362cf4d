using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// UIElement that represents the day area of a specific month
	/// </summary>
	public class MonthDayAreaUIElement : UIElement
	{
		#region Members

		private UltraMonthViewMultiBase monthViewMulti;

		internal static AppearanceData defaultAppData;

		#endregion // Members

		/// <summary>
		/// The shared default appearance has a transparent back color, so the day area shows what
		/// lies behind it unless something else overrides it.
		/// </summary>
		static MonthDayAreaUIElement()
		{
			defaultAppData = new AppearanceData();
			defaultAppData.BackColor = Color.Transparent;
		}
		/// <summary>
		/// Initializes a new <see cref="MonthDayAreaUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public MonthDayAreaUIElement( UIElement parent )
			: base( parent )
		{
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}

	
		#region VisibleMonth (Private Read-Only Property)

		private VisibleMonth VisibleMonth
		{
			get
			{
				// The true argument makes GetContext search ancestors as well, so the VisibleMonth
				// comes from the enclosing month element.
				return this.GetContext(typeof(VisibleMonth), true ) as VisibleMonth;
			}
		} 
		#endregion // VisibleMonth

		protected override void PositionChildElements()
		{
			UIElementsCollection viewElements = this.ChildElements;

			// Clear the child element list because we will be doing a manual layout.
			//
			this.childElementsCollection = null;
			
			VisibleMonth visibleMonth = this.VisibleMonth;

			UltraMonthViewMultiBase viewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;

			// create a Rectangle that represents where all of the data needs to go 
			// within this month.
			Rectangle bounds = RectInsideBorders;

			UltraMonthViewMultiBase.MetricInfo msInfo = viewMulti.MonthSizeInfo;

			// Centres the week grid horizontally. For example, a 160 wide month with a 140 wide
			// grid gives 10 pixels on each side.
			int dayAreaPadding = ( msInfo.SingleMonthWithoutHeader.Width - msInfo.WeekAreaSize.Width ) / 2;

			// When the week-number area takes extra right padding, the grid is shifted left by
			// half of that padding. A result of zero or less then skips the offset.
			if (msInfo.ShowWeekNumberArea && dayAreaPadding < msInfo.DayAreaExtraPaddingOnRight)
				dayAreaPadding -= msInfo.DayAreaExtraPaddingOnRight / 2;

			if ( dayAreaPadding > 0 )
				bounds.Offset( dayAreaPadding, 0 );


			// If this is the first row and if we should have the day of week header
			// then create the DayOfWeekHeaderAreaUIElement.
			//
			if ( visibleMonth.HasDayOfWeekHeader )
			{
				// Get the size of the week area.
				//
				Size dayOfWeekSize = msInfo.WeekAreaSize;

				// Try to find a preexisting matching a DayOfWeekHeaderAreaUIElement.
				//			
				DayOfWeekHeaderAreaUIElement dayOfWeekHeaderAreaUIElement = 
                    (DayOfWeekHeaderAreaUIElement)UIElement.ExtractExistingElement(
					viewElements,
					typeof( DayOfWeekHeaderAreaUIElement ), true );

				// If we didn't find one then create one.
				//
				if ( dayOfWeekHeaderAreaUIElement == null )
				{
					dayOfWeekHeaderAreaUIElement = new
						DayOfWeekHeaderAreaUIElement( this );
				}

				// Partial day borders need one extra pixel so the header's bottom border is not
				// clipped by the week area.
				if (msInfo.IsPartialDayBorder)
					dayOfWeekSize.Height += 1;

				// Position the header element.
				//
				dayOfWeekHeaderAreaUIElement.Rect = new Rectangle(bounds.Location, dayOfWeekSize);

				// Next row should be below header row.
				//
				bounds.Y += dayOfWeekSize.Height;


				// Add the view element to the collection.
				//
				this.ChildElements.Add( dayOfWeekHeaderAreaUIElement );
			}

			// Try to find a preexisting matching a weekAreaUIElement.
			//			
			WeekAreaUIElement weekAreaUIElement = (WeekAreaUIElement)UIElement.ExtractExistingElement(
                viewElements,
				typeof( WeekAreaUIElement ), true );

			// If we didn't find one then create one.
			//
			if ( weekAreaUIElement == null )
			{
				weekAreaUIElement = new
					WeekAreaUIElement( this );
			}

			// Position the week area element.
			//
			weekAreaUIElement.Rect = bounds;

			// Add the view element to the collection.
			//
			this.ChildElements.Add( weekAreaUIElement );
			
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.monthViewMulti.ResolveMonthAppearance( this.VisibleMonth, 
				ref appearance, ref requestedProps );
		}
	}
}
