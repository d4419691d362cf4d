using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// UIElement that represents the element that contains the month heaeder
	/// </summary>
	public class MonthHeaderAreaUIElement : HeaderUIElementBase
	{
		#region Members

		private UltraMonthViewMultiBase monthViewMulti;

		#endregion // Members

		/// <summary>
		/// Initializes a new <see cref="MonthHeaderAreaUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public MonthHeaderAreaUIElement( UIElement parent )
			: base( parent, false, false)
		{
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}


		#region BorderStyle

		/// <summary>
		/// For <see cref="UIElementBorderStyle"/> parts this property indicates its border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
		        // Month headers always use the resolved header border style, which is separate
		        // from the calendar border used by the month area.
		        return this.monthViewMulti.BorderStyleMonthHeaderResolved;				
			}
		} 
		#endregion //BorderStyle
	
		#region VisibleMonth (Private Read-Only Property)

		private VisibleMonth VisibleMonth
		{
			get
			{
				return this.GetContext(typeof(VisibleMonth), true ) as VisibleMonth;
			}
		} 
		#endregion // VisibleMonth
	
		/// <summary>
		/// Overridden. Checks whether to draw the theme.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns>true if the element drew the theme, otherwise false</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{

			ViewStyle vs = this.monthViewMulti.ViewStyleResolved;

			// These view styles paint their own header look, so theme drawing is skipped and the
			// normal appearance is used.
			if ( vs == ViewStyle.Office2003 || vs == ViewStyle.VisualStudio2005)
				return false;

			return base.DrawTheme( ref drawParams );
		}

		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			this.monthViewMulti.ResolveMonthHeaderAppearance( this.VisibleMonth, 
				ref appearance, ref requestedProps, false);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection viewElements = this.ChildElements;

			// Clear the child element list because we will be doing a manual layout.
			//
			this.childElementsCollection = null;


			VisibleMonth visMonth = this.VisibleMonth;

			// i have to produce a text element for the text and an image element for the image
			if ( visMonth == null )
				return;

			// calculate its size
			Size monthDims = this.monthViewMulti.MonthDimensionsResolved;
			UltraMonthViewMultiBase.MetricInfo msInfo = this.monthViewMulti.MonthSizeInfo;

			int xPad = msInfo.MonthHeaderPadding.Width;
			int yPad =  msInfo.MonthHeaderPadding.Height;

			Rectangle bounds = RectInsideBorders;

			// pad the rectangle by the month padding (not the interior drawing 
			// element padding) currently not padding between app element and 
			// the monthHeaderObject (Infragistics.Win.UIEditors.CardArea).
			bounds.Inflate(-xPad, -yPad);

			// offset the bounds where appropriate for the scroll buttons
			if (this.monthViewMulti.ScrollButtonsVisibleResolved)
			{
				// Always use the min because the height and its minimum size can be less
				// than the width when the monthViewMulti's dateEditAreaHeight is more than
				// the width of the area (i.e. in strip mode with vertical orientation)
				//
				int buttonSize = Math.Min( bounds.Height, bounds.Width );

				Size buttonRect = new Size(buttonSize, buttonSize);

				// The top-left month loses button width on the left and the top-right month on the
				// right. With a single column, the same month loses both.
				if (visMonth.Col == 0 && visMonth.Row == 0)
				{
					bounds.Width -= buttonSize;
					bounds.Offset(buttonSize, 0);
				}
				if (visMonth.Row == 0 && visMonth.Col
					== monthDims.Width - 1 )
				{
					bounds.Width -= buttonSize;
				}
			}


			AppearanceData appearanceImage = new AppearanceData();
			// Appearance is resolved here only to read the image and its alignment, and the text
			// alignment; it is not used for drawing.
			AppearancePropFlags imagePropFlags = AppearancePropFlags.AllRender;

			// resolve the appearance
			this.InitAppearance( ref appearanceImage, ref imagePropFlags );

			// if it is an image, display the image
			
			if (appearanceImage.Image is System.Drawing.Image && appearanceImage.Image != null)
			{

				// Try to extract a preexisting matching image ui element.
				//
				ImageUIElement imageUIElement = (ImageUIElement)UIElement.ExtractExistingElement(
					viewElements,
					typeof(ImageUIElement), true);

				System.Drawing.Image img = appearanceImage.Image as System.Drawing.Image;

				// If we didn't find one then create one.
				//
				if ( imageUIElement == null )
				{
					imageUIElement = new ImageUIElement(
						this, img );

				}
				else
				{
					// Re-initialize the image ...
					//
					imageUIElement.Image = img;
				}

				Rectangle rect = new Rectangle( 0, 0, 0, 0 );
				GraphicsUnit units = GraphicsUnit.Pixel;
				// Uses the image's pixel bounds rounded up, then aligns them inside the text
				// bounds, so the image and the caption share the same space.
				rect = Rectangle.Ceiling( img.GetBounds( ref units ) );
				
				// Position the image element.
				//
				DrawUtility.AdjustHAlign( appearanceImage.ImageHAlign, ref rect, bounds );
				DrawUtility.AdjustVAlign( appearanceImage.ImageVAlign, ref rect, bounds );

				imageUIElement.Rect = rect;

				// Add the image element to the collection.
				//
				this.ChildElements.Add(imageUIElement);
			}

			// get the month caption we intend to print
			string text = this.monthViewMulti.GetMonthCaption( this.monthViewMulti.CalendarInfo.MonthsOfYear[visMonth.Month.MonthNumber],
				visMonth.Month.Year.YearNumber );

			// Try to find a preexisting matching a text ui element.
            //			
			TextUIElement textUIElement = (TextUIElement)UIElement.ExtractExistingElement(
				viewElements,
				typeof(TextUIElement), true);

			// If we didn't find one then create one.
			// 
			if ( textUIElement == null )
			{
				textUIElement = new TextUIElement(this, text);
			}
			else
			{
				textUIElement.Text = text;
			}

			textUIElement.TextHAlign = appearanceImage.TextHAlign;
			textUIElement.TextVAlign = appearanceImage.TextVAlign;

			// Position the text element.
			//
			textUIElement.Rect = bounds;

			// Add the view element to the collection.
			//
			this.ChildElements.Add( textUIElement );
		}

		protected override bool OnMouseDown(
			MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement)
		{
			// if the button is pressed, show the popup

			if (this.monthViewMulti.AllowMonthPopup &&
				( e.Button & System.Windows.Forms.MouseButtons.Left )  == System.Windows.Forms.MouseButtons.Left )
			{
				// Use month size info instead of scroll button rect because it could
				// vary month to month.
				// 
				Size scrollBtnSz = this.monthViewMulti.MonthSizeInfo.ScrollButtonSize;

				// Use member drawing area rect because that area includes the
				// padding (for borders) at the edges which are part of the cell and not
				// drawn by the month header.
				//
				Rectangle rect = this.DrawingRectInsideBorders;
				// Clicks only within the caption band between the two scroll-button widths open
				// the popup, so clicks on the buttons reach the buttons. The check uses the
				// standard button size on every month, including months without buttons.
				if ( e.X > rect.X + scrollBtnSz.Width && e.X < rect.Right - scrollBtnSz.Width )
				{
					this.monthViewMulti.ShowMonthPopup( this.VisibleMonth, this );

					return true;
				}
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Overridden. Draws child elements.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawChildElements( ref UIElementDrawParams drawParams )
		{
			// OverrideFontSettings replaces the draw-time font with the header's font info before
			// children draw, so the caption uses it.
			if (this.monthViewMulti.OverrideFontSettings)
			{
				// update the font using the monthHeader appearance
				this.monthViewMulti.ResolveMonthHeaderFontInfo(ref drawParams.AppearanceData);
			}

			base.DrawChildElements( ref drawParams );
		}   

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
				ScheduleControlBaseApplicationStylingRole roleEntry = ScheduleControlBaseApplicationStylingRole.ScheduleMonthHeader;
				// This assumes a non-null control role; unlike the popup item's UIRole, it does
				// not guard against null.
				return scheduleControlRoleBase.GetRole( roleEntry );
			}
		} //UIRole
		#endregion //UIRole 
	}
}
