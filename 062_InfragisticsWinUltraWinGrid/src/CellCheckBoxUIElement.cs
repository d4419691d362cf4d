using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    #region CellCheckBoxUIElemenet Class
    /// <summary>
    /// UIElement for a check box within a cell
    /// </summary>
	public class CellCheckBoxUIElement : Infragistics.Win.CheckBoxUIElement
	{
		internal CellCheckBoxUIElement( CellUIElement parent) : base( parent )
		{
			// The check box is always centered in the cell.
			this.checkAlignValue = ContentAlignment.MiddleCenter;
			
			// Column can be null when the parent is not a CellUIElement, in which case the box
			// falls back to two states.
			if( this.Column!= null && this.Column.StyleResolved == ColumnStyle.TriStateCheckBox)
			{
        
				base.ThreeState = true;
			}
			else
			{
				base.ThreeState = false;
			}
		}

        /// <summary>
        /// Called when CheckBoxUIElement has been clicked.
        /// </summary>
		protected internal override void OnClick()
		{
			// The click is routed to the cell instead of flipping the element's own state, so the
			// cell stays the single owner of the value.
			this.PerformClickOnCell();
		}

		/// <summary>
		///  Overriden DrawFocus to draw nothing.
		/// </summary>
		/// <param name="drawParames"></param>
		protected override void DrawFocus(ref UIElementDrawParams drawParames)
		{
			// No focus is drawn around the check box, also not when the cell is selected.
			//
		}

		internal UltraGridColumn Column
		{
			get
			{
				CellUIElement cellElem = this.Parent as CellUIElement;
				if (null != cellElem)
					return cellElem.Column;

				return null;
			}
		}

		internal UltraGridRow Row
		{
			get
			{
				CellUIElement cellElem = this.Parent as CellUIElement;
				if (null != cellElem)
					return cellElem.Row;

				return null;
			}
		}

        /// <summary>
		/// Resolves the appearance for the element.
		/// </summary>
        /// <param name="appearance">Appearance for the element.</param>
        /// <param name="requestedProps">Props requested to be resolved when the InitAppearance method is called.</param>
		protected override void InitAppearance(ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// Cell properties should be used when available.
			//
			if ( null != this.Row && null != this.Column )
				this.Row.GetStyleShared( this.Column, ref appearance, requestedProps, false, false );
		}

		private void PerformClickOnCell( )
		{
			// Does nothing when the parent is not a cell element, so a detached check box ignores
			// clicks.
			if ( this.Parent is CellUIElement )
			{
				CellUIElement cellUIElem = (CellUIElement)this.Parent;

				cellUIElem.Cell.ToggleCheckBox( );
			}
		}
    }
    #endregion // CellCheckBoxUIElemenet Class 
}
