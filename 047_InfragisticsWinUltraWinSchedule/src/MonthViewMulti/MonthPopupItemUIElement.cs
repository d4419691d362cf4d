#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Win; 
#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// Summary description for MonthPopupItemUIElement.
	/// </summary>
	public class MonthPopupItemUIElement : DependentTextUIElement
	{
		#region Private Vars

		private int index;
		/// <summary>
		/// Starts as true, but the constructor immediately replaces it with the real cursor test.
		/// </summary>
		private bool isMouseOver = true;

		#endregion
		
		/// <summary>
		/// Initializes a new <see cref="MonthPopupItemUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="monthPopupControl">The month popup control that provides the text.</param>
		/// <param name="index">The index of the item.</param>
		public MonthPopupItemUIElement(UIElement parent, UltraMonthPopupControl monthPopupControl, int index ) : base( parent, monthPopupControl )
		{
			this.index = index;
			// Sets the hover state from the live cursor position, so a popup that opens under the
			// mouse shows its item as hot at once.
			this.CheckIfMouseOverElement( false );
		}

		/// <summary>
		/// Returns the index of the item.
		/// </summary>
		public int Index
		{
			get
			{
				return this.index;
			}
		}

		/// <summary>
		/// Reinitializes the element with the specified index.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset(int index )
		{
			this.index = index;
			// Reset repeats the constructor's setup so a recycled element starts from the current
			// cursor position.
			this.isMouseOver = true;
			this.CheckIfMouseOverElement(false);
		}

		protected override void OnMouseEnter( )
		{
			this.isMouseOver = true;
			// Hover state changes the drawing, so every enter or leave forces a repaint.
			this.Invalidate( );
		}

		protected override void OnMouseLeave( )
		{
			this.isMouseOver = false;
			this.Invalidate( );
		}

		/// <summary>
		/// Fills only the area inside the borders, adjusted for drawing, rather than the whole
		/// element rect.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Get the border rect.
			//
			Rectangle backRect = this.RectInsideBorders;

			// Update the rectangle appropriately for drawing.
			//
			drawParams.AdjustForDrawing( ref backRect );
			
			// Draw the background.
			//
			drawParams.DrawBackColor(backRect);
		}

		/// <summary>
		/// Returns whether the mouse is over the element.
		/// </summary>
        public bool IsMouseOver
		{
			get
			{
				// Reads the live cursor position on every get, so the value is correct even when
				// enter or leave events were missed.
				this.CheckIfMouseOverElement( false );
				return this.isMouseOver;
			}
		}

		/// <summary>
		/// Updates whether the mouse is over the element, optionally invalidating it when that changes.
		/// </summary>
        public void CheckIfMouseOverElement( bool invalidate )
		{
			Point mousePos = Control.MousePosition;

			// Control.MousePosition is in screen coordinates; PointInElement needs client
			// coordinates of this element's control.
			mousePos = this.Control.PointToClient( mousePos );

			bool oldValue = this.isMouseOver;
            this.isMouseOver = this.PointInElement( mousePos );

			// Repaints only when the hover state actually flips, which avoids extra invalidation
			// while polling.
			if ( invalidate && this.isMouseOver != oldValue )
			{
				this.Invalidate( );
			}
		}

		#region UIRole

		/// <summary>
		/// Specifies the role that this element maps to.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraMonthPopupControl monthPopupControl = this.Provider as UltraMonthPopupControl;
				UltraMonthViewMultiBase monthViewMultiBase = monthPopupControl != null ? 
					monthPopupControl.MonthViewMulti : null;
				UltraMonthViewMultiBaseRole role = monthViewMultiBase != null ? 
					monthViewMultiBase.ComponentRole as UltraMonthViewMultiBaseRole : null;
				MonthViewMultiBaseApplicationStylingRole roleEntry = MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthPopupItem;
				// Returns null when the provider is not a month popup control or has no month view
				// role, so the default styling applies.
				return role == null ? null : role.GetRole( roleEntry );
			}
		} 
		#endregion //UIRole
	}
}
