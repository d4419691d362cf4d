using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// This class defines settings for a column that contains a mask editor.
    /// </summary>
    /// <remarks>
    /// <p class="body">Use UltraMaskEditorColumn to display and input text using an UltraMaskedEdit-like editor. <see cref="UltraMaskEditorColumnBase.MaskInput"/> specifies a mask to control the format of the text.</p>
    /// </remarks>
    public abstract class UltraMaskEditorColumnBase : UltraEditorButtonColumnBase, IEditType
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
            protected ColumnOwner(UltraEditorButtonColumnBase column)
                : base(column)
            {
            }
            #endregion Constructors

            #region UltraMaskEditorColumnBase
            /// <summary>
            /// Returns the owning column as an UltraMaskEditorColumnBase
            /// </summary>
            private UltraMaskEditorColumnBase UltraMaskEditorColumnBase
            {
                get
                {
                    return this.Column as UltraMaskEditorColumnBase;
                }
            }
            #endregion UltraMaskEditorColumnBase

            #region overrides
            #region GetMaskInfo
            /// <summary>
            /// Retrieves the mask information for the object.
            /// </summary>
            /// <param name="ownerContext">owner context. </param>
            /// <param name="mask">A string that represents the mask to be applied.</param>
            /// <param name="dataMode">Represents the value of the Mask property.     </param>
            /// <param name="displayMode">The display mode.</param>
            /// <param name="clipMode">The clip mode.</param>
            /// <returns>Returns true if the column is using new masked functionality, otherwise returns false.</returns>
            public override bool GetMaskInfo(object ownerContext, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode dataMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode displayMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode)
            {
                // Reads the owning column on every call, so mask changes take effect on the next
                // request without copying state into the owner.
                UltraMaskEditorColumnBase column = this.UltraMaskEditorColumnBase;

                mask = column.MaskInput;
                // Data mode is fixed at Raw no matter what the column holds; only display and clip
                // modes follow the column settings.
                dataMode = MaskMode.Raw;
                displayMode = column.MaskDisplayMode;
                clipMode = column.MaskClipMode;

                // Always true, so the editor always uses the mask path for this column, even when
                // MaskInput is null.
                return true;
            }
            #endregion //GetMaskInfo
            #endregion overrides
        }
        #endregion
        
        #region private variables
        /// <summary>
        /// Null means no mask; GetMaskInfo hands it to the editor as is, and the setter keeps any
        /// string without checks.
        /// </summary>
        private string maskInput;
        /// <summary>
        /// Display and clip defaults match the DefaultValue attributes on their properties, so the
        /// designer only serializes changed values.
        /// </summary>
        private MaskMode maskDisplayMode = MaskMode.IncludeBoth;
        private MaskMode maskClipMode = MaskMode.IncludeLiterals;
        /// <summary>
        /// Never stored as '\0': the PromptChar setter turns that into a space.
        /// </summary>
        private char promptChar = '_';

        #endregion private variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of UltraMaskEditorColumn class
        /// </summary>
        public UltraMaskEditorColumnBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UltraMaskEditorColumn class
        /// </summary>
        /// <remarks>This constructor is necessary for the MS Forms Designer and other tools that need to instantiate Components on the fly.</remarks>
        /// <param name="container">Specifies an object that implements IContainer and owns this column</param>
        public UltraMaskEditorColumnBase(IContainer container) : base(container) { }
        #endregion Constructors

        #region Base Class Overrides

        #region General
        #region OnCellKeyDown
        /// <summary>
        /// This method is called by the its owner grid when the cell in edit mode receives a key down event
        /// </summary>
        /// <param name="e">Specifies information about the key down event</param>
        /// <param name="rowIndex">Specifies the index of the row that contains the cell</param>
        /// <exclude />
        protected internal override void OnCellKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Only starts editing when the editor is idle, so keys typed during an edit are not
            // taken as a new edit request.
            if (!Editor.IsInEditMode && KeyEntersEditMode(e))
            {
                // Under other grid edit modes the key is not used to start editing, but it is
                // still passed to the owner below.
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
                }
            }

            // Runs whether or not editing began, so owner KeyDown handlers see every key that
            // reaches the cell.
            this.Owner.RaiseKeyDown(e);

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
            // Unlike the text column, the key press is not sent to a native text box; the owner's
            // raise path delivers it.
            this.Owner.RaiseKeyPress(e);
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
			// Delete is always claimed by the cell so the grid does not treat it as a row delete
			// or other grid command.
			if (keyData == Keys.Delete)
				return true;
			else if (keyData == Keys.Left && Editor.IsInEditMode && this.Editor.SelectionStart == 0)
			{
				// Left at the start of the text goes back to the grid, so the caret can move to
				// the previous cell instead of sticking.
				return false;
			}
			else if (keyData == Keys.Right && Editor.IsInEditMode /* we want to select all if we are not in edit mode */
				&& this.Editor.SelectionStart == (Editor.Value == null ? 0 : Editor.Value.ToString().Length))
			{
				// Right at the end of the value text goes back to the grid to move to the next
				// cell. When not editing, the key falls through to the base check.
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

            // A source of another column type still gets the base settings; only the mask settings
            // are skipped.
            UltraMaskEditorColumnBase src = source as UltraMaskEditorColumnBase;
            if (src == null)
                return;

            this.maskInput = src.maskInput;
            this.maskDisplayMode = src.maskDisplayMode;
            this.maskClipMode = src.maskClipMode;
            // Copies the field directly, so a stored prompt char is copied as is without going
            // through the setter's '\0' rule.
            this.promptChar = src.promptChar;
            // Goes through the property, so this writes into this column's EditorWithMask; that
            // editor must already exist.
            this.SpinButtonAlignment = src.SpinButtonAlignment;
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
        protected internal override Rectangle GetValueAreaRect(UltraDataGridViewCell cell)
        {
            // we know the element is a mask editor
            UIElement element = this.GetElementFromCell(cell);
            // A cell with no editor element (for example not displayed) has no value area, and
            // callers get an empty rect.
            if (element == null)
                return Rectangle.Empty;

            // The value area is the masked text portion only, not the whole element with its spin
            // buttons.
            element = element.GetDescendant(typeof(MaskedEditUIElement));

            if (element == null)
                return Rectangle.Empty;

            return element.Rect;
        }
        #endregion // GetValueAreaRect
		
        #region ResolveAppearancePhase

        /// <summary>
        /// Resolves the appearance for this column.
        /// </summary>
        /// <param name="ownerContext">Context of the owner</param>
        /// <param name="appearance">Appearance object to be updated with resolution information.</param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration used to specify the property settings that should be resolved</param>
        /// <param name="area"><see cref="EmbeddableEditorArea"/> enumeration specifying which portion of the editor to resolve appearance information for.</param>
        /// <param name="hotTracking">value indicating whether the associated elements are hot-tracking</param>
        /// <param name="customArea">Indicates the specific area of the editor for which to resolve the appearance (only valid when associated area is set to <b>Custom</b>)</param>
        /// <param name="phase"><see cref="AppearancePhase"/> enum that specifies what aspect of an item's state affects its appearance.</param>
        /// <exclude />
        internal protected override void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase)
        {
            // Literal and prompt areas skip the column appearance, so the column's colors and
            // fonts do not reach those parts of the mask.
            if (area == EmbeddableEditorArea.MaskLiterals ||
                area == EmbeddableEditorArea.Prompt)
                return;

            base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
        }
        #endregion ResolveAppearancePhase
        #endregion // Elements

        #region appearance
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
                    // editing; Shift+Space is left to the grid for row selection.
                    return true;
                }
            }

            // Keys this method rejects can still start editing under the base rules.
            return base.KeyEntersEditMode(e);
        }
        #endregion KeyEntersEditMode
        #endregion //appearance
        #endregion // Base Class Overrides
		
        #region Data

        private EditorWithMask EditorWithMask
        {
            get
            {
                // Null if the editor is not an EditorWithMask; SpinButtonAlignment would then
                // throw.
                EditorWithMask editor = this.Editor as EditorWithMask;
                return editor;
            }
        }

        /// <summary>
        /// Specifies a combination of a prompt, literals and promptchar.  The input mask must be a combination of prompt and literal characters.
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskInput")]
        [TypeConverter(typeof(MaskTypeConverter)),
        Editor(typeof(MaskUITypeEditor), typeof(UITypeEditor)),
        DefaultValue(null)]
        public string MaskInput
        {
            get
            {
                return this.maskInput;
            }
            set
            {
                this.maskInput = value;

                // Child elements are dirtied so visible cells repaint with the new mask.
                this.SafeDirtyChildElements();
            }
        }
       
        /// <summary>
        /// Specifies whether the input text is literal characters or prompt characters.
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskDisplayMode")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(MaskMode.IncludeBoth)]
        public MaskMode MaskDisplayMode
        {
            get
            {
                return this.maskDisplayMode;
            }
            set
            {
                this.maskDisplayMode = value;

                this.SafeDirtyChildElements();
            }
        }

        /// <summary>
        /// Specifies whether the masked input displays prompt characters and is included in the text value.
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskClipMode")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(MaskMode.IncludeLiterals)]
        public MaskMode MaskClipMode
        {
            get
            {
                return this.maskClipMode;
            }
            set
            {
                // Unlike the other mask settings this does not dirty elements; it is read when the
                // editor next asks for mask info.
                this.maskClipMode = value;
            }
        }

        /// <summary>
        /// Specifies a character used in the input mask.  The PromptChar character is usually replaced with the users keystrokes.
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_PromptChar")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue('_')]
        public char PromptChar
        {
            get
            {
                return this.promptChar;
            }
            set
            {
                // A null char is turned into a space so the mask never has '\0' as its prompt.
                if (value == '\x0')
                    value = ' ';

                this.promptChar = value;

                this.SafeDirtyChildElements();
            }
        }

        /// <summary>
        /// Returns or sets whether UltraMaskedEdit displays the spin buttons at the left, right or not at all.
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_SpinButtonAlignment")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(SpinButtonDisplayStyle.None)]
        public SpinButtonDisplayStyle SpinButtonAlignment
        {
            // Not stored on the column; it lives on the shared editor, so every cell in the column
            // uses the same alignment.
            get { return this.EditorWithMask.SpinButtonDisplayStyle; }
            set { this.EditorWithMask.SpinButtonDisplayStyle = value; }
        }
        #endregion Data

        #region IEditType Members

        Type IEditType.EditType
        {
            get
            {
                // A ValueType set on the column wins; otherwise the column's default type is used.
                if (this.ValueType != null)
                    return this.ValueType;
                else
                    return this.DefaultValueType;
            }
        }

        #endregion
    }
}
