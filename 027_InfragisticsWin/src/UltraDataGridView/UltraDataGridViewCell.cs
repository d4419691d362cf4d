using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents an individual cell displayed on the <see cref="UltraDataGridView"/>.
	/// </summary>
	public class UltraDataGridViewCell : System.Windows.Forms.DataGridViewCell, System.Windows.Forms.IDataGridViewEditingCell
    {
		/// <summary>
		/// Gets the <see cref="UltraColumnBase"/> object that represents the column contain.
		/// </summary>
		public UltraColumnBase Column
		{
            // Null while the cell is not in a grid; members that use Column without a check will
            // throw then.
            get { return this.DataGridView == null ? null : this.DataGridView.Columns[ColumnIndex] as UltraColumnBase;}
		}

		#region EditorIsInEditMode
		internal bool EditorIsInEditMode
		{
			get
			{
				// Checks the owner context because one editor serves the whole column; only the
				// cell being edited returns true.
				EmbeddableEditorBase editor = this.Column.Editor;
				return editor.IsInEditMode && editor.ElementBeingEdited.OwnerContext == this;
			}
        }

		#endregion EditorIsInEditMode

		#region DefaultNewRowValue

		/// <summary>
		/// Gets the default new row value of the cell.
		/// </summary>
		/// <value></value>
		/// <returns>An <see cref="System.Object"></see> that contains the default new row value of the cell.</returns>
		public override object DefaultNewRowValue
		{
            get
            {
                // Detached cells fall back to DBNull instead of throwing.
                if (this.Column == null)
                    return DBNull.Value;

                return this.Column.DefaultNewRowValue;
            }
		}

		#endregion // DefaultNewRowValue
		

		#region EditType

		/// <summary>
		/// Gets the type of the cell's editing control
		/// </summary>
		/// <return></return>
        public override Type EditType
        {
            get
            {
                // Returning null stops the grid from creating its own hosted editing control; the
                // column's embedded editor does the editing.
                return null;
            }
        }

		#endregion // EditType

		#region Paint

        /// <summary>
        /// Paints the cell.
		/// <param name="graphics">Specifies the <see cref="T:System.Drawing.Graphics"></see> used to paint the cell.</param><param name="clipBounds">Specifies the area of the cell that needs to be painted.</param><param name="cellBounds">Specifies the cell's bounds.</param><param name="rowIndex">Specifies the index of the row containing the cell.</param><param name="cellState">Specifies the state of the cell.</param><param name="value">Specifies the value of the cell that is to be painted.</param><param name="formattedValue">Specifies the formatted value of the cell that is to be painted.</param><param name="errorText">An error message associated with the cell.</param><param name="cellStyle">Specifies the cell style of the cell.</param><param name="advancedBorderStyle">Specifies the border style of the cell.</param><param name="paintParts">Specifies which parts of the cell need to be painted.</param>
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Paint the cell border
            //
            this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            // The column element is drawn only inside the cell borders and the clip, so it does
            // not paint over the borders just drawn.
            Rectangle checkRectInClip = this.GetCellRectInsideBorders(cellBounds, advancedBorderStyle);
            // Mono's DataGridView marks a row displayed only when it paints it, so elements laid out
            // before then lack this cell's: they are laid out again.
            if (this.Column.GetElementFromCell(this, this.Column.ControlUIElement.ChildElements) == null)
                this.Column.ControlUIElement.DirtyChildElements(false);
            this.Column.ControlUIElement.Draw(graphics, Rectangle.Intersect(checkRectInClip, clipBounds), false, AlphaBlendMode.Optimized);

			// The error icon sits against the editor's value area, not the whole cell.
			Rectangle valueRect = this.Column.GetValueAreaRect(this);

			this.PaintErrorIcon(graphics, clipBounds, valueRect, this.GetErrorText(rowIndex));
		}
		#endregion // Paint
		
		#region Event Overrides
		#region OnMouseDown
		/// <summary>
		/// Handles the cell's MouseDown event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.DataGridViewCellMouseEventArgs"></see> object containing data for the event.</param>
		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // The column sees the mouse down before the base grid handling runs.
            this.Column.OnCellMouseDown(e);
            base.OnMouseDown(e);
        }
		#endregion // OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Handles the cell's MouseUp event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.DataGridViewCellMouseEventArgs"></see> object containing data for the event.</param>
		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            this.Column.OnCellMouseUp(e);
            base.OnMouseUp(e);
        }

		#endregion // OnMouseUp

		#region KeyEntersEditMode

		/// <summary>
		/// Determines whether the specified key event should put the cell into edit mode.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Forms.KeyEventArgs"></see> object that contains data about the key event.</param>
		/// <returns>
		/// True if the key event should put the cell into edit mode; false otherwise.
		/// </returns>
		public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Only calls the base; the column-level KeyEntersEditMode decides editing for key
            // downs sent through OnKeyDown.
            return base.KeyEntersEditMode(e);
        }
		
		#endregion // KeyEntersEditMode

		#region DetachEditingControl

		/// <summary>
		/// Mono's grid cancels an edit (Escape) with this call alone and raises no CellEndEdit, so the
		/// editor's edit ends here as the column ends it on CellEndEdit. The grid takes back the focus
		/// the editor's hidden text box held, so its keys (F2) reach the grid again.
		/// </summary>
		public override void DetachEditingControl()
		{
			base.DetachEditingControl();

			UltraColumnBase column = this.Column;
			if ( column != null && column.lastEditorInEditMode != null )
			{
				column.lastEditorInEditMode.ExitEditMode( true, false );
				if ( column.lastEditorInEditMode.Focused )
					this.DataGridView.Focus();
				column.lastEditorInEditMode = null;
			}
		}

		#endregion // DetachEditingControl
		
		#region OnKeyDown

		/// <summary>
		/// Raises the KeyDown event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		/// <param name="rowIndex">The zero-based index of the cell's parent row.</param>
		protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
		    // Call our base.  This is neccessary so that things like on enter edit mode
            // on keystroke, and MoveToNextCellOnEnter work.
            base.OnKeyDown(e, rowIndex);

            // Keys the base handled, such as navigation, are not passed to the column.
            if (e.Handled)
                return;

            // Passes the key to the column, which may start editing and forward the key to the
            // editor.
            this.Column.OnCellKeyDown( e, rowIndex );
        }
		#endregion // OnKeyDown

		#region OnKeyPress
		/// <summary>
		/// Raises the cell's KeyPress event.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param>
		/// <param name="rowIndex">The zero-based index of the cell's parent row.</param>
		protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            // Call our base.  This is neccessary so that things like on enter edit mode
            // on keystroke, and MoveToNextCellOnEnter work.
            base.OnKeyPress(e, rowIndex);

			// Handled characters are not forwarded, so they are never typed twice.
			if ( e.Handled )
				return;

            this.Column.OnCellKeyPress(e, rowIndex);
        }
		#endregion // OnKeyPress

		#endregion // Event Overrides
		
		#region FormattedValueType
		/// <summary>
		/// Gets the type of the formatted value associated with the cell. 
		/// </summary>
		/// <returns>A Type representing the type of the formatted value associated with the cell.</returns>
		public override Type FormattedValueType
        {
            // Comes from the column; every cell in a column shares one formatted type.
            get { return this.Column.FormattedValueType; }
        }

		#endregion // FormattedValueType

		#region ParseFormattedValue
		/// <summary>
		/// Parses the cell's formatted value into its underlying value.
		/// </summary>
		/// <param name="formattedValue">The formatted value that is to be parsed.</param>
		/// <param name="cellStyle">The <see cref="T:System.Windows.Forms.DataGridViewCellStyle"></see> applied to the cell.</param>
		/// <param name="formattedValueTypeConverter">A <see cref="System.ComponentModel.TypeConverter"/> that can be used to convert the <i>formattedValue</i> parameter to the cell's FormattedValueType if the value in the Value property is null.</param>
		/// <param name="valueTypeConverter">A <see cref="System.ComponentModel.TypeConverter"/> that can be used to convert the <i>formattedValue</i> parameter to the cell's ValueType if the value in the Value property is not null.</param>
		/// <returns>The parsed value of the formatted value of the cell.</returns>
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Parsing is done by the column; the converters passed in by the grid are not used.
            return this.Column.ParseFormattedValue(formattedValue, cellStyle);
        }
		#endregion // ParseFormattedValue

		#region GetPreferredSize
		/// <summary>
		/// Gets the size of the cell.
		/// </summary>
		/// <param name="graphics">The <see cref="T:System.Drawing.Graphics"></see> used to paint the <see cref="T:System.Windows.Forms.DataGridViewCell"></see>.</param>
		/// <param name="cellStyle">A <see cref="T:System.Windows.Forms.DataGridViewCellStyle"></see> that specifies formatting and style information about the cell.</param>
		/// <param name="rowIndex">The zero-based index of the row in which to look up the cell's preferred size.</param>
		/// <param name="constraintSize">A <see cref="T:System.Drawing.Size"></see> that specifies the maximum desired size.</param>
		/// <returns>A <see cref="T:System.Drawing.Size"></see> that represents the space required to display up to the number of rows specified by the <i>rowIndex</i> parameter. The default is a empty size.</returns>
        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            // Size comes from the column by row index; the graphics, style and constraint are not
            // used.
            return this.Column.GetPreferredCellSize(rowIndex);
        }
		#endregion // GetPreferredSize
		
		#region GetContentBounds

		/// <summary>
		/// Gets the bounds of the cell content.
		/// </summary>
		/// <param name="graphics">The <see cref="T:System.Drawing.Graphics"></see> used on the <see cref="T:System.Windows.Forms.DataGridView"></see>.</param>
		/// <param name="cellStyle">A <see cref="T:System.Windows.Forms.DataGridViewCellStyle"></see> that specifies the formatting and style information about the cell.</param>
		/// <param name="rowIndex">The zero-based index of the parent row of the cell.</param>
		/// <returns>A <see cref="T:System.Drawing.Rectangle"></see> representing the current bounds of the cell content.</returns>
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            return base.GetContentBounds(graphics, cellStyle, rowIndex);
        }
		#endregion // GetContentBounds
		
		#region GetErrorIconBounds

		/// <summary>
		/// Gets the portion of the cell containing the error icon.
		/// </summary>
		/// <param name="graphics">The <see cref="T:System.Drawing.Graphics"></see> used on the <see cref="T:System.Windows.Forms.DataGridView"></see>.</param>
		/// <param name="cellStyle">A <see cref="T:System.Windows.Forms.DataGridViewCellStyle"></see> that specifies the formatting and style information about the cell.</param>
		/// <param name="rowIndex">The zero-based index of the parent row of the cell.</param>
		/// <returns>
		/// A <see cref="T:System.Drawing.Rectangle"></see> representing the bounds of the error icon.
		/// </returns>
        protected override Rectangle GetErrorIconBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
			// No icon for detached cells, header rows (negative index), hidden errors, or cells
			// with no error text.
			if( this.DataGridView == null || 
				rowIndex < 0 ||
				this.Column == null ||
				!this.DataGridView.ShowCellErrors || 
				string.IsNullOrEmpty( this.GetErrorText( rowIndex ) )  )
				return Rectangle.Empty;

			Rectangle valueRect = this.Column.GetValueAreaRect(this);

			// Value areas narrower than 20 or shorter than 13 pixels cannot fit the 12 by 11 icon
			// with its margin, so no icon is shown.
			if( valueRect.Width < 20 || valueRect.Height < 13 )
				return Rectangle.Empty;

			// The value rect is in grid coordinates; the cell's display rect is used to shift it
			// into cell coordinates.
			Rectangle dgvDisplay = this.DataGridView.GetCellDisplayRectangle(
																this.ColumnIndex, 
                                                                rowIndex, 
                                                                // Don't cut off partially visible cells.
                                                                false);

			// The Rect we get from the UltraDataGridViewControlUIElement is valid for the whole grid.
			// The Rect we get should only be relative to the current cell
			valueRect.X -= dgvDisplay.X;
			// Example: with the value area at (110, 45, 80, 20) in a cell starting at (100, 40),
			// the cell-relative rect is (10, 5, 80, 20).
			valueRect.Y -= dgvDisplay.Y;

			const int MARGIN = 4;
			const int ERROR_ICON_WIDTH = 12;
			const int ERROR_ICON_HEIGHT = 11;
			// Right-aligned 4 pixels in and centered vertically. For the 80 by 20 area at (10, 5):
			// x = 90 - 4 - 12 = 74, y = 5 + (20 - 11) / 2 = 9.
			Rectangle errIconRect = new Rectangle( 
									 valueRect.Right - MARGIN - ERROR_ICON_WIDTH,
									 valueRect.Y + (valueRect.Height - ERROR_ICON_HEIGHT) / 2,
									 ERROR_ICON_WIDTH, 
									 ERROR_ICON_HEIGHT  );

            return errIconRect;
		}
		#endregion // GetErrorIconBounds
		
		#region CreateAccessibilityInstance
        /// <summary>
        /// CreateAccessibilityInstance
        /// </summary>
        /// <returns>AccessibleObject</returns>
        /// <exclude />
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return base.CreateAccessibilityInstance();
        }
		#endregion // CreateAccessibilityInstance
		
		#region ToString

		/// <summary>
		/// Returns the string value of the cell
		/// </summary>
		/// <returns>A string value for the cell</returns>
		public override string ToString()
		{
			// Only the indices are shown, not the value, so this does not read cell data.
			return "UltraDataGridViewCell { ColumnIndex=" + this.ColumnIndex.ToString( System.Globalization.CultureInfo.CurrentCulture ) + ", RowIndex=" + this.RowIndex.ToString( System.Globalization.CultureInfo.CurrentCulture ) + " }";
		}
		#endregion // ToString
		
		#region ValueType
		/// <summary>
		/// Gets or sets type of the value stored in the cell.
		/// </summary>
		/// <remarks>
		/// <p>By default, the value type is inherited from the column.</p>
        /// <seealso cref="UltraColumnBase.DefaultValueType"/>
		/// </remarks>
		public override Type ValueType
        {
            get
            {
                // A type set on the cell wins over the column default.
                Type cellValueType = base.ValueType;
                if (cellValueType != null)
                    return cellValueType;

                // Throws if the owning column is not an UltraColumnBase.
                return ((UltraColumnBase)this.OwningColumn).DefaultValueType;
            }
            set
            {
                base.ValueType = value;
            }
        }
		#endregion // ValueType
		
		#region GetCellRectInsideBorders
		/// <summary>
		/// Used when laying out editor elements, where no advanced border style is at hand, so the
		/// widths come from the grid's CellBorderStyle.
		/// </summary>
		internal Rectangle GetCellRectInsideBorders()
		{
			Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(
														this.ColumnIndex, 
														this.RowIndex, 
														// Don't cut off partially visible cells.
														false);
			// The rect here holds border widths per side: X is left, Y is top, Width is right,
			// Height is bottom.
			Rectangle borderWidths = this.GetBorderWidthsWithoutAdvancedBorderStyle();
			cellBounds.Offset(borderWidths.X, borderWidths.Y);
			// Only right and bottom are subtracted after the offset. For Single borders (0,0,1,1)
			// a 100 by 20 cell becomes 99 by 19 at the same origin.
			cellBounds.Width -= borderWidths.Right;
			cellBounds.Height -= borderWidths.Bottom;

			return cellBounds;
		}
		internal Rectangle GetCellRectInsideBorders(Rectangle cellBounds, DataGridViewAdvancedBorderStyle advancedBorderStyle)
		{
			// Uses the paint-time advanced border style, so it can differ from the no-argument
			// version when custom borders are set.
			Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
			cellBounds.Offset(borderWidths.X, borderWidths.Y);
			cellBounds.Width -= borderWidths.Right;
			cellBounds.Height -= borderWidths.Bottom;

			return cellBounds;
		}
		private Rectangle GetBorderWidthsWithoutAdvancedBorderStyle()
        {
            // Raised and Sunken styles have the same widths; only which sides have borders
            // changes.
            switch (this.DataGridView.CellBorderStyle)
            {
                case DataGridViewCellBorderStyle.Raised:
                    return new Rectangle(1, 1, 1, 1);
                case DataGridViewCellBorderStyle.RaisedHorizontal:
                    return new Rectangle(0, 1, 0, 1);
                case DataGridViewCellBorderStyle.RaisedVertical:
                    return new Rectangle(1, 0, 1, 0);
                case DataGridViewCellBorderStyle.Single:
                    return new Rectangle(0, 0, 1, 1);
                case DataGridViewCellBorderStyle.SingleHorizontal:
                    return new Rectangle(0, 0, 0, 1);
                case DataGridViewCellBorderStyle.SingleVertical:
                    return new Rectangle(0, 0, 1, 0);
                case DataGridViewCellBorderStyle.Sunken:
                    return new Rectangle(1, 1, 1, 1);
                case DataGridViewCellBorderStyle.SunkenHorizontal:
                    return new Rectangle(0, 1, 0, 1);
                case DataGridViewCellBorderStyle.SunkenVertical:
                    return new Rectangle(1, 0, 1, 0);
            }
            // DataGridViewCellBorderStyle.None:
            // DataGridViewCellBorderStyle.Custom:
            return new Rectangle(0, 0, 0, 0);
        }
		#endregion
		#region IDataGridViewEditingCell Members

		/// <summary>
		/// Both the get and the set go through the column, which holds the value being edited.
		/// </summary>
		object System.Windows.Forms.IDataGridViewEditingCell.EditingCellFormattedValue
		{
            get
            {
                return this.Column.GetFormattedValue(DataGridViewDataErrorContexts.Formatting, this);    
            }
            set
            {
                this.Column.FormattedValue = value;
            }
		}

		/// <summary>
		/// Edit preparation, including select-all, is done by the column for this cell.
		/// </summary>
		void System.Windows.Forms.IDataGridViewEditingCell.PrepareEditingCellForEdit(bool selectAll)
		{
            this.Column.PrepareForEdit(selectAll, this);
		}
		internal object editorContext = null;

		/// <summary>
		/// The grid reads and writes this flag to tell whether an edit changed the value.
		/// </summary>
		internal bool valueChanged = false;
		bool System.Windows.Forms.IDataGridViewEditingCell.EditingCellValueChanged
		{
			get
			{
				return this.valueChanged;
			}
			set
			{
				this.valueChanged = value;
			}
		}

        object System.Windows.Forms.IDataGridViewEditingCell.GetEditingCellFormattedValue(DataGridViewDataErrorContexts context)
		{
            return this.Column.GetFormattedValue(context, this);
		}

		#endregion
	}
}
