using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for a 'Drop Down' style button within a cell
	/// </summary>
	public class CellDropDownButtonUIElement : Infragistics.Win.DropDownButtonUIElement
	{
		/// <summary>
		/// Only a cell element can be the parent, because the mouse handler below casts the parent
		/// to CellUIElement to reach its cell.
		/// </summary>
		internal CellDropDownButtonUIElement( CellUIElement parent ) : base( parent )
		{
		}

        /// <summary>
        /// The column associated with the element.
        /// </summary>
		public UltraGridColumn		Column  { get{ return (UltraGridColumn)this.GetContext( typeof(UltraGridColumn), true );} }

        /// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
        /// <param name="appearance">Appearance for the element.</param>
        /// <param name="requestedProps">Props requested to be resolved when the InitAppearance method is called.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// The column's cell appearance is resolved first, so the button matches the cell it
			// sits in.
			this.Column.InitColumnCellAppearance( ref appearance, ref requestedProps );

			// Call the base method second so embedded UIElements
			// can override appearance settings of parent elements.
			base.InitAppearance( ref appearance, ref requestedProps );
		}

        #region Implementation of MouseEvent methods

		// The mouse down is handled here and not passed on to other elements so that the
		// cell does not draw a focus rectangle when this button is clicked.
        /// <summary>
        /// Called when the MouseDown event of the Grid is triggered.
        /// </summary>
        /// <param name="e">The MouseEventArgs used to deliver information about the event.</param>
        /// <param name="adjustableArea">A boolean that indicates if the cursor is on an Adjustable Area.</param>
        /// <param name="captureMouseForElement">References an element for which in continued mouse processing in a enter/leave sequence.</param>
		/// <returns>A boolean that tells whether it consumed the event.</returns> 
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Draw the button pressed since the base class may exit w/o the DroppedDown property set.
			// 
			this.DrawPressedButton( );

			// we need to override mouse down because in cell drop down indicators
			// don't activate the cell. They just pop the drop down list
			//
			if ( !adjustableArea )
			{
				// Only the left button toggles the drop down, but every press is still consumed,
				// so right and middle clicks never reach the cell either.
				if ( System.Windows.Forms.MouseButtons.Left == e.Button )
				{
						((CellUIElement)this.Parent).Cell.ToggleDroppedDown();
				}
			}

			// Returning true even for adjustable areas keeps the cell from activating or drawing a
			// focus rectangle from a click on the button.
			return true;
		}

		#endregion // Implementation of MouseEvent methods
	}
}
