using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// This is an abstract class that represents the settings for a column that contains a text drop-down editor or a date editor.    
    /// </summary>
    public abstract class UltraTextDropDownEditorColumnBase : UltraTextEditorColumnBase
    {
        #region Nested Classes
        /// <summary>
        /// Contains information about how columns are linked.
        /// </summary>
        protected class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
        {
            #region Constructors
            /// <summary>
            /// Initializes a new instance of the ColumnOwner class.
            /// </summary>
            /// <param name="column">the associated column</param>
            protected ColumnOwner(UltraTextDropDownEditorColumnBase column)
                : base(column)
            {
            }
            #endregion Constructors
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UltraTextDropDownEditorColumnBase class
        /// </summary>
        public UltraTextDropDownEditorColumnBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UltraTextDropDownEditorColumnBase class
        /// </summary>
        /// <param name="container">Specifies an object that implements IContainer and owns this column</param>
        public UltraTextDropDownEditorColumnBase(IContainer container) : base(container) { }

        #endregion Constructors

        /// <summary>
        /// This method is called by the its owner control when the cell contains a drop-down editor that has lost focus
        /// </summary>
        public override void CloseUp()
        {
            // Step #1. Dismiss the dropdown window from the editor
            if (this.Editor.IsInEditMode)
                this.Editor.CloseUp();

            // After the inplace drop-down editor is dismissed, we want to fully close it up on the grid
            base.CloseUp();
        }

        /// <summary>
        /// Drops down the DateTimePicker for editing.
        /// </summary>
		/// <remarks>
		/// <p class="body">Call this method to drop down the dropdown window of an embedded drop down editor.  The editor must be in edit mode; otherwise the method returns false.</p>
		/// </remarks>
		/// <returns>True if the DateTimePicker DropDown window was opened, or false if it could not be opened.</returns>
        public bool DropDown()
        {
			// A column not yet added to a grid cannot drop down.
			if (this.DataGridView == null)
				return false;

            // Focus goes to the grid before the edit mode check, so a call that returns false
            // still moves focus.
            this.DataGridView.Focus();

            if (false == this.Editor.IsInEditMode)
            {
                // Does not start editing itself; callers must have the cell in edit mode first.
                return false;
            }

            return this.Editor.DropDown();
        }


        #region General

        #region InitializeFrom
        /// <summary>
        /// Copies the visual appearance and format settings from another column.
        /// </summary>
        /// <param name="source">Source <see cref="UltraColumnBase"/> object.</param>
        protected override void InitializeFrom(UltraColumnBase source)
        {
            // Adds no settings of its own; the base copies text and casing settings.
            base.InitializeFrom(source);
        }
        #endregion // InitializeFrom

        #endregion //General
    }
}
