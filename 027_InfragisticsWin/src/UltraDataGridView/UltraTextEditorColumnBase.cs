using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;


namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// This is an abstract class that represents the settings for columns that use char-based editors like UltraTextEditor.
    /// </summary>    
    public abstract class UltraTextEditorColumnBase : UltraEditorButtonColumnBase
    {
        #region Nested Classes
        /// <summary>
        /// Contains information about how columns are linked.
        /// </summary>
        protected class ColumnOwner : UltraEditorButtonColumnBase.ColumnOwner
        {
            #region Constructors
            /// <summary>
            /// Initializes a new instance of the ColumnOwner class.
            /// </summary>
            /// <param name="column">the associated column</param>
            protected ColumnOwner(UltraTextEditorColumnBase column)
                : base(column)
            {
            }
            #endregion Constructors

            #region UltraTextEditorColumnBase
            /// <summary>
            /// Returns the owning column as UltraTextEditorColumnBase
            /// </summary>
            private UltraTextEditorColumnBase UltraTextEditorColumnBase
            {
                get
                {
                    // Null if the column is not an UltraTextEditorColumnBase; GetCharacterCasing
                    // would then throw.
                    return this.Column as UltraTextEditorColumnBase;
                }
            }
            #endregion UltraTextEditorColumnBase

            #region GetCharacterCasing
            /// <summary>
            /// Returns the character casing to be used when editing a string, which is only applicable to
            /// the embeddable text editor.
            /// </summary>
            /// <param name="ownerContext">The context provided by the control when the object was allocated</param>
            /// <returns>The style of casing to use when editing</returns>
            /// <exclude />
            public override CharacterCasing GetCharacterCasing(object ownerContext)
            {
                // Read on every call, so a casing change applies the next time the editor asks.
                return this.UltraTextEditorColumnBase.CharacterCasing;
            }
            #endregion //GetCharacterCasing
        }
        #endregion

        #region private variables
        /// <summary>
        /// No initializer, so it starts at the enum's zero value, which matches the DefaultValue of
        /// Normal.
        /// </summary>
        CharacterCasing characterCasing;

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;
        /// <summary>
        /// Used as lParam for the keys forwarded to the text box.
        /// </summary>
        private const int KEY_MESSAGE_LPARAM = 0x20001;
        #endregion private variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of UltraTextEditorColumn class
		/// </summary>
		public UltraTextEditorColumnBase()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UltraTextEditorColumn class
		/// </summary>
		/// <remarks>This constructor is necessary for the MS Forms Designer and other tools that need to instantiate Components on the fly.</remarks>
		/// <param name="container">Specifies an object that implements IContainer and owns this column</param>
		public UltraTextEditorColumnBase( IContainer container ) : base(container) {}
		#endregion Constructors

        #region Base Class Overrides

		#region General

        private EditorWithText EditorWithText
        {
            get
            {
                // Null if the editor is not an EditorWithText; the key forwarding code checks it
                // before use.
                EditorWithText editor = this.Editor as EditorWithText;
                return editor;
            }
        }

        #region KeyEntersEditMode
		/// <summary>
		/// Returns true if the specified keystroke should go into edit mode in the specified cell.
		/// </summary>
		/// <returns>True if the keys specify should go into edit mode otherwise returns false.</returns>
		/// <seealso cref="UltraEditorButtonColumnBase.DataGridView"/>
		
		internal protected override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Enter edit on numbers, letters, and spacebar
            if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) ||
                (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.F24) ||
                (e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.Oem102) ||
                (e.KeyCode == Keys.Space && !e.Shift))
            {
                // but not F1 or F10 or Alt or Ctrl
                if (e.KeyCode != Keys.F1 && e.KeyCode != Keys.F10 && !e.Alt && !e.Control)
                {
                    // Printable keys, number pad keys up through F24 and OEM punctuation start
                    // editing; Shift+Space is left to the grid.
                    return true;
                }
            }

            // Keys this method rejects can still start editing under the base rules.
            return base.KeyEntersEditMode(e);
        }
        #endregion KeyEntersEditMode

        #region OnCellKeyDown
        /// <summary>
        /// This method is called by the its owner grid when the cell in edit mode receives a key down event
        /// </summary>
        /// <param name="e">Specifies information about the key down event</param>
        /// <param name="rowIndex">Specifies the index of the row that contains the cell</param>
        /// <exclude />
        protected internal override void OnCellKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Unlike the mask column, edit mode is not checked first, so BeginEdit may be called
            // while an edit is already running.
            if (this.KeyEntersEditMode(e))
            {
                // Under other grid edit modes the key does nothing here and, unlike the mask
                // column, reaches no owner handler.
                if (DataGridView.EditMode == DataGridViewEditMode.EditOnKeystroke || DataGridView.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2)
                {
                    // F2 key should not select all text
                    if (e.KeyData != Keys.F2)
                        this.selectAllText = DefaultableBoolean.True;
                    else
                        this.selectAllText = DefaultableBoolean.Default;

                    // Set before BeginEdit so the edit-preparation code sees the request and the
                    // select-all choice during that call.
                    this.shouldEnterEditMode = true;
                    DataGridView.BeginEdit(false);

                    // BeginEdit may fail or create no text box; the key is forwarded only when a
                    // native text box exists.
                    if (this.Editor.IsInEditMode && this.EditorWithText.TextBox != null)
                    {
                        // Send the keydown to the edit textbox
                        //
                        NativeWindowMethods.SendMessageApi(
                            this.EditorWithText.TextBox.Handle,
                            WM_KEYDOWN,
                            new System.IntPtr((int)e.KeyData),
                            new System.IntPtr(KEY_MESSAGE_LPARAM));
                    }
                }
            }
        }
        #endregion // OnCellKeyDown
		
		#region OnCellKeyPress
		/// <summary>
		/// This method is called by the its owner grid when the cell in edit mode receives a key press event
		/// </summary>
		/// <param name="e">Specifies information about the key press event</param>
		/// <param name="rowIndex">Specifies the index of the row that contains the cell</param>
		/// <exclude />
        protected internal override void OnCellKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            // Forwards the character only while editing. EditorWithText and its TextBox are not
            // null-checked here, unlike in OnCellKeyDown.
            if (this.Editor.IsInEditMode)
            {
                NativeWindowMethods.SendMessageApi(
                    this.EditorWithText.TextBox.Handle,
                    WM_CHAR,
                    new System.IntPtr((int)e.KeyChar),
                    new System.IntPtr(KEY_MESSAGE_LPARAM));
            }
        }
		#endregion // OnCellKeyPress

		#region IsInputKey

		/// <summary>
		/// Indicates whether the specified key is a regular input key that should be handled by the control hosting the cell, or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the System.Windows.Forms.Keys values. </param>
		/// <param name="dataGridViewWantsInputKey">Specifies whether the System.Windows.Forms.DataGridView wants to process the System.Windows.Forms.Keys in keyData.</param>
		/// <returns>System.Boolean. true if the specified key is a regular input key that should be handled by the cell; otherwise, false.</returns>
        protected internal override bool IsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
			// Delete is always claimed by the cell so the grid does not act on it.
			if (keyData == Keys.Delete)
				return true;
			else if (keyData == Keys.Left && Editor.IsInEditMode && this.Editor.SelectionStart == 0)
			{
				// Left at the start of the text goes back to the grid for cell navigation.
				return false;
			}
			else if (keyData == Keys.Right && Editor.IsInEditMode/* we want to select all if we are not in edit mode */
				&& this.Editor.SelectionStart == (Editor.Value == null ? 0 : Editor.Value.ToString().Length))
			{
				// Right at the end of the value text goes back to the grid for cell navigation;
				// when not editing the key falls to the base check.
				return false;
			}

			// All other keys follow the base column rules.
			return base.IsInputKey(keyData, dataGridViewWantsInputKey);
        }

        #endregion // IsInputKey
		
        #region FormattedValueType

        /// <summary>
        /// Gets the type of the formatted value associated with the cell. 
		/// </summary>
        protected internal override Type FormattedValueType
        {
            // Cells show and parse their values as strings whatever the underlying value type is.
            get { return typeof(string); }
        }

        #endregion //FormattedValueType

        #region InitializeFrom
        /// <summary>
        /// Copies the visual appearance and format settings from another column.
        /// </summary>
        /// <param name="source">Source <see cref="UltraColumnBase"/> object.</param>
        protected override void InitializeFrom(UltraColumnBase source)
        {
            base.InitializeFrom(source);

            // A source of another column type still gets the base settings; only casing is
            // skipped.
            UltraTextEditorColumnBase src = source as UltraTextEditorColumnBase;
            if (src == null)
                return;

            this.characterCasing = src.characterCasing;
        }
        #endregion // InitializeFrom
		
		#endregion // General

		#region Elements
		#region GetValueAreaRect
		/// <summary>
		/// Returns the bounding rectangle for the editor's display text portion of the cell.
		/// </summary>
		/// <param name="cell">Source cell for which to return the bounding rect.</param>
		/// <returns>A <see cref="System.Drawing.Rectangle"/> structure which represents the bounding rectangle for the editor's display text.</returns>
		/// <exclude />
		protected internal override System.Drawing.Rectangle GetValueAreaRect(UltraDataGridViewCell cell)
		{
			// we know the element is a text editor
			UIElement element = this.GetElementFromCell( cell );
			// A cell with no editor element has no value area, and callers get an empty rect.
			if (element == null)
				return Rectangle.Empty;

			// The value area is the display text element only, not the whole editor element.
			element = element.GetDescendant( typeof(EditorWithTextDisplayTextUIElement) );

			if ( element == null )
				return Rectangle.Empty;
			
			return element.Rect;
		}
		#endregion // GetValueAreaRect
		#endregion //Elements
        #endregion // Base Class Overrides

        #region Data

        /// <summary>
        /// Specifies the casing of the characters as they are typed into a text editor.
        /// </summary>
        [LocalizedDescription("LD_UltraTextEditorColumnBase_P_CharacterCasing")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(CharacterCasing.Normal)]
        public CharacterCasing CharacterCasing
        {
            get
            {
                return this.characterCasing;
            }
            set
            {
                // No check on the value; it is used when the editor asks through
                // GetCharacterCasing.
                this.characterCasing = value;

                this.SafeDirtyChildElements();
            }
        }
        #endregion Data  

    }
}
