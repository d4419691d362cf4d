using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// Represents the column in the UltraDataGridView
    /// </summary>
    public class UltraColumnControlUIElement : ControlUIElementBase
    {
		#region Constants

        private const ProcessEvent EVENTS_TO_PROCESS =
            ProcessEvent.Click |
            ProcessEvent.Disposed |
            ProcessEvent.DoubleClick |
            ProcessEvent.FontChanged |
            ProcessEvent.GotFocus |
            ProcessEvent.KeyDown |
            ProcessEvent.LostFocus |
            ProcessEvent.MouseEnter |
            ProcessEvent.MouseHover |
            ProcessEvent.MouseLeave |
            ProcessEvent.MouseMove |
            ProcessEvent.ParentChanged |
            ProcessEvent.Resize |
            ProcessEvent.VisibleChanged;

		#endregion Constants

		#region Member Variables

        private System.Windows.Forms.DataGridView grid;
        private UltraColumnBase column;
        internal UltraColumnBase lastColumnInEditMode;

		#endregion Member Variables
		
        #region Constructor
        /// <summary>
        /// Initializes an instance of UltraColumnControlUIElement
        /// </summary>
        /// <param name="grid">DataGridView control</param>
        /// <param name="ultraControl">UltraDataGridView or UltraDataGridViewBand</param>
        public UltraColumnControlUIElement(DataGridView grid, IUltraControl ultraControl)
            : base(grid, ultraControl, EVENTS_TO_PROCESS)
        {
            this.grid = grid;
            this.column = ultraControl as UltraColumnBase;
        }
        #endregion // Constructor
		
		#region GetElementFromCell

		/// <summary>
		/// Builds the child elements on demand when none exist yet, so callers outside a paint pass
		/// still find a cell's element.
		/// </summary>
		internal EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell)
		{
			 if (this.ChildElements.Count == 0)
                 this.VerifyChildElements(true);

			 return this.GetElementFromCell(cell, this.ChildElements);
		}

        /// <summary>
        /// Returns the editor element associated with the cell.
        /// </summary>
        /// <param name="cell">The cell being rendered.</param>
        /// <param name="elements">The collection of elements to search.</param>
        /// <returns>The editor element associated with the cell.</returns>
		public EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell, UIElementsCollection elements)
        {
            // Linear search by owner context; it costs one step per displayed row.
            foreach (UIElement e in elements)
            {
                EmbeddableUIElementBase element = e as EmbeddableUIElementBase;
                if (element != null && element.OwnerContext == cell)
                    return element;
            }
            return null;
        }

		#endregion // GetElementFromCell

        #region InternalProcessMouseDown

        internal void InternalProcessMouseDown(object sender, MouseEventArgs e)
        {
            this.ProcessMouseDown(sender, e);
        }

        #endregion // InternalProcessMouseDown

        #region InternalProcessMouseUp

        internal void InternalProcessMouseUp(object sender, MouseEventArgs e)
        {
            this.ProcessMouseUp(sender, e);
        }

        #endregion // InternalProcessMouseUp

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
        {
            // Keep the existing child elements so that their editor elements can be reused
            UIElementsCollection originalChildElements = this.ChildElements;
            // Clearing the collection makes ChildElements start empty, so only elements for
            // displayed rows are added back; old elements are found only through
            // originalChildElements.
            this.childElementsCollection = null;


            int columnIndex = this.column.Index;

            // A hidden or scrolled-off column keeps no child elements.
            if (this.grid.GetColumnDisplayRectangle(columnIndex, false).IsEmpty)
                return;

            // With no displayed cell the start index is -1 and the loop below does not run.
            // Mono's DataGridView leaves FirstDisplayedCell null; its first displayed row index is kept.
            int rowIndex = this.grid.FirstDisplayedCell != null
                            ? this.grid.FirstDisplayedCell.RowIndex : this.grid.FirstDisplayedScrollingRowIndex;

            while (rowIndex >= 0)
            {
                // Assumes every cell in this column is an UltraDataGridViewCell; any other type
                // gives a null reference below.
                UltraDataGridViewCell cell = this.grid.Rows[rowIndex].Cells[columnIndex] as UltraDataGridViewCell;

                // The cell's element from the last layout is passed back so the editor can reuse
                // it instead of making a new one.
                UIElement element = cell.Column.Editor.GetEmbeddableElement(
                                                                    this,
                                                                    this.column.Owner,
                                                                    cell,
                                                                    this.GetElementFromCell(cell, originalChildElements));
                this.ChildElements.Add(element);

				Rectangle cellRect = cell.GetCellRectInsideBorders();

                // Elements are placed inside the cell borders, matching the area Paint draws into.
                element.Rect = cellRect;

                // GetNextRow returns -1 after the last displayed row, which ends the loop.
                rowIndex = this.grid.Rows.GetNextRow(rowIndex, DataGridViewElementStates.Displayed);
            }
        }

        #endregion // PositionChildElements
	}
}
