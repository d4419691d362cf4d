/*
 * Edits the conditions that map a grid column's values to appearances, shown as a hierarchical
 * grid of SuperCondition rows. Construction picks an appearance provider (the form itself unless
 * one is passed), creates a ConditionManager, prepares the ConditionValueAppearance, then binds a
 * BindingList of conditions through a BindingSource to the grid. Every band shows one unbound
 * "SuperCondition" column drawn and edited by a single shared ControlContainerEditor. Grid, key,
 * drag and button events go to the manager, which refreshes a linked preview built recursively
 * here. OK has the manager write the appearance back before disposing it; Cancel only disposes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.Misc;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
    /// <summary>
    /// Represents the form used to display condition mapped value appearances.
    /// </summary>
    public partial class ConditionValueAppearanceForm : System.Windows.Forms.Form, IConditionValueAppearanceFormInfo
    {
        #region Private Members

        /// <summary>
        /// The column whose ValueBasedAppearance is cloned for editing, and which answers the font,
        /// grid and calc manager members of the self-implemented provider.
        /// </summary>
        UltraGridColumn associatedGridColumn;
        Type dataType = typeof(object);
        /// <summary>
        /// Passed to each row control when it is created lazily, so it must be set before the grid
        /// is bound, because layout initialization creates the editing control.
        /// </summary>
        ConditionManager conditionManager;
        /// <summary>
        /// Read once from the provider in the constructor; decides whether entering edit mode on a
        /// formula condition can show the calc-manager tooltip.
        /// </summary>
        bool isCalcManagerPresent;
        /// <summary>
        /// Created on first use and shared by the SuperCondition column of every band.
        /// </summary>
        ControlContainerEditor conditionControlContainerEditor;
        /// <summary>
        /// Created on first use; the only row control wired to the delete and add-child handlers.
        /// </summary>
        ConditionRowControl editingConditionRowControl;
        /// <summary>
        /// Created on first use; paints cells that are not in edit mode and gets no event handlers.
        /// </summary>
        ConditionRowControl renderingConditionRowControl;
        /// <summary>
        /// Last window state seen by the grid's SizeChanged handler, so the deferred scroll is
        /// queued only when the state actually changes.
        /// </summary>
        FormWindowState lastWindowState;
        /// <summary>
        /// Wraps the condition list bound to the grid; suspended while a row is deleted and
        /// released in Dispose.
        /// </summary>
        BindingSource bindingSource;
        bool displayWarningsWhenNoCalcManagerPresent = true;
        /// <summary>
        /// Source of the appearance being edited: a passed-in provider, or this form itself, which
        /// then works on the clone held in conditionValueAppearance.
        /// </summary>
        IConditionValueAppearanceFormInfo conditionValueAppearanceFormInfo;
        /// <summary>
        /// Clone of the column's ValueBasedAppearance, or a new empty one, backing the
        /// self-implemented provider members.
        /// </summary>
        ConditionValueAppearance conditionValueAppearance;

        #endregion //Private Members				

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ConditionValueAppearanceForm class.
        /// </summary>
        public ConditionValueAppearanceForm()
        {
            // Only the designer-built controls are created here; the column constructors chain to
            // this one first and then build the manager and bind the grid.
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ConditionValueAppearanceForm class.
        /// </summary>
        /// <param name="column">The UltraGridColumn object mapped to the ConditionValueAppearanceForm instance.</param>
        public ConditionValueAppearanceForm(UltraGridColumn column)
            : this(column, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ConditionValueAppearanceForm class.
        /// </summary>
        /// <param name="column">The UltraGridColumn object mapped to the ConditionValueAppearanceForm instance.</param>
        /// <param name="displayWarningsWhenNoCalcManagerPresent">A value determining whether or not to display a warning dialog when a UltraCalcManager is not present when displaying this dialog.</param>
        public ConditionValueAppearanceForm(UltraGridColumn column, bool displayWarningsWhenNoCalcManagerPresent)
			: this(column, displayWarningsWhenNoCalcManagerPresent, null)
		{ }

        #endregion //Constructor

        #region Internal Constructor

        /// <summary>
        /// Internal Constructor
        /// </summary>
        internal ConditionValueAppearanceForm( UltraGridColumn column, bool displayWarningsWhenNoCalcManagerPresent, IConditionValueAppearanceFormInfo conditionValueAppearanceFormInfo ) : this()
		{
			// Without an outside provider the form itself serves as one, answering from
			// associatedGridColumn, which is why that field is set right after.
			this.conditionValueAppearanceFormInfo = conditionValueAppearanceFormInfo ?? this;
			this.associatedGridColumn = column;
			this.displayWarningsWhenNoCalcManagerPresent = displayWarningsWhenNoCalcManagerPresent;

			// The manager gets the column, this form and the validator, and must exist before the
			// group control is initialized and the grid is bound.
			this.conditionManager = new ConditionManager( column, this, this.ultraValidator1, displayWarningsWhenNoCalcManagerPresent, this.conditionValueAppearanceFormInfo );
			// Must run before InitializeUI, which builds the bound condition list from the
			// provider's ConditionValueAppearance.
			this.conditionValueAppearanceFormInfo.InitializeConditionValueAppearance();
			this.MainConditionGroupControl.Initialize( this.conditionManager, null );
			// Cached once; later changes to the column's calc manager are not seen by
			// AfterEnterEditMode.
			this.isCalcManagerPresent = this.conditionValueAppearanceFormInfo.IsCalcManagerPresent;

			this.InitializeUI();
		}

		#endregion Internal Constructor

		#region Base Class Overrides

		#region Dispose

		/// <summary>
        /// Disposes of the resources used by the ConditionValueAppearanceForm.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned objects are released only on the managed dispose path, and only when the
            // designer container exists.
            if (disposing)
            {
                if (this.components != null)
                {
                    if (this.bindingSource != null)
                    {
                        // The data source is cleared before disposing, so the binding source drops
                        // its reference to the condition list.
                        this.bindingSource.DataSource = null;
                        this.bindingSource.Dispose();
                        this.bindingSource = null;
                    }
                    if (this.conditionManager != null)
                    {
                        this.conditionManager.Dispose();
                        this.conditionManager = null;
                    }
                    if (this.editingConditionRowControl != null)
                    {
                        this.editingConditionRowControl.Dispose();
                        this.editingConditionRowControl = null;
                    }
                    if (this.renderingConditionRowControl != null)
                    {
                        this.renderingConditionRowControl.Dispose();
                        this.renderingConditionRowControl = null;
                    }
                    if (this.conditionControlContainerEditor != null)
                    {
                        this.conditionControlContainerEditor.Dispose();
                        this.conditionControlContainerEditor = null;
                    }

                    // The designer container also disposes the validator and styler that were
                    // created with it.
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region ProcessCmdKey

        /// <summary>
        /// ProcessCmdKey
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys are intercepted only when the form was built for a column and so has a manager.
            if (this.conditionManager != null)
            {
                // handle 'Delete' Key
                //
                if (keyData == Keys.Delete)
                {
                    // Check for the OperatorConditionValueEditor regardless of the type
                    // of editor being used in it.
                    //
                    Control cntrl = this.ActiveControl;
                    // Walks down through nested container controls to the control that really
                    // holds focus, since the form's ActiveControl may be a panel or row control
                    // that contains it.
                    ContainerControl ctrl = cntrl as ContainerControl;
                    while (ctrl != null)
                    {
                        cntrl = ctrl.ActiveControl;
                        ctrl = cntrl as ContainerControl;
                    }

                    // When focus is in the value editor, or directly inside it, Delete goes to the
                    // base handling and edits its text; anywhere else it deletes the active
                    // condition row and the key is consumed.
                    if (cntrl == null || (cntrl.Name != "OperatorConditionValueEditor" &&
                                          cntrl.Parent.Name != "OperatorConditionValueEditor"))
                    {
                        this.conditionRowControl_DeleteButtonClick(this, EventArgs.Empty);
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion ProcessCmdKey

        #region ProcessDialogKey

        /// <summary>
        /// ProcessDialogKey; Processes a dialog key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (this.conditionManager != null)
            {
                // handle 'Control' key modifer
                // 
                if ((keyData & Keys.Control) == Keys.Control)
                {
                    // handle 'Up' key
                    // 
                    if (keyData == (Keys.Up | Keys.Control))
                    {
                        this.conditionManager.MoveActiveRowUp();
                        return true;
                    }
                        // handle 'Down' key
                        // 
                    else if (keyData == (Keys.Down | Keys.Control))
                    {
                        this.conditionManager.MoveActiveRowDown();
                        return true;
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion ProcessDialogKey

        #endregion //Base Class Overrides

        #region Public Properties

        /// <summary>
        /// Gets the condition value appearance information for the specified UltraGridColumn object.
        /// </summary>
        public ConditionValueAppearance ConditionValueAppearance
        {
            get
            {
                // Comes from the provider, so with an outside provider this returns its appearance
                // rather than the form's own clone.
                return this.conditionValueAppearanceFormInfo.ConditionValueAppearance;
            }
        }

        #endregion //Public Properties	

        #region Internal Instance Properties

        /// <summary>
        /// Gets a value that specifies the active row for the instance of the ConditionValueAppearanceForm object.
        /// </summary>
        internal UltraGridRow ActiveRow
        {
            get
            {
                return this.ultraGrid1.ActiveRow;
            }
        }

        /// <summary>
        /// Built once, with the editing control used in edit mode and the rendering control for
        /// display, both fed through their SuperCondition property; EnterEditModeAndClick lets one
        /// click both enter edit mode and reach the control.
        /// </summary>
        ControlContainerEditor ConditionControlContainerEditor
        {
            get
            {
                if (this.conditionControlContainerEditor == null)
                {
                    this.conditionControlContainerEditor = new ControlContainerEditor();
                    this.conditionControlContainerEditor.EditingControl = this.EditingConditionRowControl;
                    this.conditionControlContainerEditor.EditingControlPropertyName = "SuperCondition";
                    this.conditionControlContainerEditor.RenderingControl = this.RenderingConditionRowControl;
                    this.conditionControlContainerEditor.RenderingControlPropertyName = "SuperCondition";
                    this.conditionControlContainerEditor.EnterEditModeMouseBehavior = Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior.EnterEditModeAndClick;
                }
                return this.conditionControlContainerEditor;
            }
        }

        internal UltraFormattedLinkLabel ConditionPreviewFormattedLinkLabel
        {
            get
            {
                return this.conditionPreviewFormattedLinkLabel;
            }
            set
            {
                // Assigns only when the label differs from the current one.
                if (this.conditionPreviewFormattedLinkLabel != value)
                    this.conditionPreviewFormattedLinkLabel = value;
            }
        }

        ConditionRowControl EditingConditionRowControl
        {
            get
            {
                // Creation needs conditionManager already set, since the control is built with it;
                // the first access comes from InitializeLayout, which reads its height for the
                // minimum row height.
                if (this.editingConditionRowControl == null)
                {
                    this.editingConditionRowControl = this.CreateConditionRowControl(true);
                }

                return this.editingConditionRowControl;
            }
        }

        /// <summary>
        /// Gets a value that specifies the UltraGrid object of the ConditionValueAppearanceForm instance.
        /// </summary>
        internal UltraGrid Grid
        {
            get
            {
                return this.ultraGrid1;
            }
        }

        ConditionRowControl RenderingConditionRowControl
        {
            get
            {
                // Created on first access by ConditionControlContainerEditor, with no event
                // handlers.
                if (this.renderingConditionRowControl == null )
                {
                    this.renderingConditionRowControl = this.CreateConditionRowControl( false );
                }

                return this.renderingConditionRowControl;
            }
        }

        #endregion //Internal Instance Properties

        #region Internal Instance Methods

        /// <summary>
        /// Creates a preview string of the Condition.
        /// </summary>
        internal string CreateConditionPreviewString()
        {
            // With no grid rows the preview is empty; otherwise the root list is rendered with the
            // main group's And/Or choice and no index prefix.
            if (this.ultraGrid1.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                return this.CreateConditionPreviewString(this.MainConditionGroupControl.ApplyAllMatchingConditions, this.conditionManager.RootConditionList, sb, "");
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins the conditions of one list with the localized And or Or word, numbering them from
        /// 1 and prefixing each number with parentString, so nested conditions get dotted indexes.
        /// </summary>
        internal string CreateConditionPreviewString(bool applyAllMatchingConditions, BindingList<SuperCondition> superConditions, StringBuilder sb, string parentString)
        {
            if (sb == null)
                sb = new StringBuilder();

            string logicalOperator = applyAllMatchingConditions ? SR.GetString("ConditionalFormatting_LogicalOperator_And") : SR.GetString("ConditionalFormatting_LogicalOperator_Or");

            for (int i = 0; i < superConditions.Count; i++)
            {
                SuperCondition superCondition = superConditions[i];
                if (i > 0)
                    sb.Append(string.Format(" {0}", logicalOperator));

                // Text accumulates in the shared sb, so the inner call's return value is ignored.
                // Example: a root list with a plain condition and a group holding one child, And
                // chosen, yields a link with href 1 labelled with the abbreviation text and 1,
                // then " And (", then a link with href 2.1, then " )".
                this.CreateConditionPreviewString(superCondition, sb, i + 1, false, parentString);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends one condition: with showConditionDetail it writes readable detail text,
        /// otherwise a link whose href is the dotted index that FindRowAtIndexString later resolves
        /// back to a row.
        /// </summary>
        internal string CreateConditionPreviewString(SuperCondition superCondition, StringBuilder sb, int conditionNumber, bool showConditionDetail, string parentString)
        {
            if (sb == null)
                sb = new StringBuilder();

            string startingTag = string.Empty;
            string endingTag = string.Empty;
            string subConditionText = string.Empty;
            string notOperator = string.Empty;
            // For parentString "2." and conditionNumber 1 the index is "2.1".
            string conditionIndex = string.Format("{0}{1}", parentString, conditionNumber);

            // Only in link form is the active row's condition wrapped in italic tags, marking it
            // in the preview.
            if (this.ultraGrid1.ActiveRow != null && superCondition == this.ultraGrid1.ActiveRow.ListObject && !showConditionDetail)
            {
                startingTag = "<i>";
                endingTag = "</i>";
            }

            if (showConditionDetail == true)
            {
                switch (superCondition.ConditionType)
                {
                    case ConditionType.Formula:
                        subConditionText = superCondition.Formula;
                        break;

                    // A group has no detail text of its own, so detail mode returns an empty
                    // string for it and appends nothing.
                    case ConditionType.ConditionGroup:
                        return string.Empty;

                    case ConditionType.Operator:
                        string resourceString = "ConditionalFormatting_Operator_" + superCondition.ConditionOperator.ToString();
                        // Operator detail is the column caption, the localized operator name
                        // looked up from the enum value, and the compare value.
                        subConditionText = string.Format("{0} {1} {2}", this.associatedGridColumn.Header.Caption, SR.GetString(resourceString), superCondition.CompareValue);
                        break;
                }
            }
            else
            {
                // Link form shows the localized abbreviation text followed by the index, not the
                // condition's content.
                subConditionText = SR.GetString("ConditionalFormatting_ConditionPreview_AbbreviationText");
            }

            // A complemented condition gets the localized not text, preceded by a space, ahead of
            // its text or group parenthesis.
            if (superCondition.IsComplement)
            {
                notOperator = string.Format(" {0}", SR.GetString("ConditionalFormatting_IsComplement_ConditionPreviewText"));
            }

            // Groups recurse with their own And/Or choice and the index plus a dot as prefix, or
            // print the localized empty-group text when they have no children.
            if (superCondition.ConditionType == ConditionType.ConditionGroup)
            {
                sb.Append(string.Format("{0}{1} (", startingTag, notOperator));
                BindingList<SuperCondition> childConditions = superCondition.ChildConditions;
                if (childConditions.Count > 0)
                {
                    this.CreateConditionPreviewString(superCondition.ApplyAllMatchingConditions, childConditions, sb, conditionIndex + ".");
                }
                else
                {
                    sb.Append(SR.GetString("ConditionalFormatting_ConditionPreview_EmptyConditionGroupText"));
                }
                sb.Append(string.Format(" ){0}", endingTag));
            }
            else
            {
                conditionNumber++;
                if (showConditionDetail)
                {
                    sb.Append(subConditionText);
                }
                else
                {
                    string linkStart = string.Format(@"<a href=""{0}"">", conditionIndex);
                    string linkEnd = "</a>";
                    sb.Append(string.Format("{0}{1}{2} {3} {4}{5}{6}", startingTag, linkStart, notOperator, subConditionText, conditionIndex, linkEnd, endingTag));
                }
            }
            // Returns everything in sb, including text appended earlier by sibling conditions or
            // callers.
            return sb.ToString();
        }

        internal object GetConditionValueAppearanceProxy()
        {
            // Delegates to the provider; the form's own implementation returns its cloned
            // appearance.
            return this.conditionValueAppearanceFormInfo.GetConditionValueAppearanceProxy();
        }

        /// <summary>
        /// Refreshes the state of buttons to reflect changes in the UltraGrid selection
        /// </summary>
        internal void RefreshButtonEnabledStates()
        {
            this.MainConditionGroupControl.RefreshButtonEnabledStates();
        }

        /// <summary>
        /// Sets the state of the OK button.
        /// </summary>
        internal void SetOKButtonStatus(bool status)
        {
            // Callers here pass the manager's AreAllConditionsValid result, so OK stays disabled
            // while any condition is invalid.
            this.okButton.Enabled = status;
        }

        #endregion //Internal Instance Methods

        #region Private Instance Methods

        /// <summary>
        /// Only the editing control gets the delete and add-child handlers; the rendering control
        /// is created without them.
        /// </summary>
        private ConditionRowControl CreateConditionRowControl( bool isEditingControl )
        {
            ConditionRowControl controlToCreate = new ConditionRowControl( this.conditionManager, isEditingControl );
            controlToCreate.Name = isEditingControl ? "editingConditionRowControl" : "renderingConditionRowControl";
            if ( isEditingControl )
            {
                controlToCreate.DeleteButtonClick += new EventHandler( this.conditionRowControl_DeleteButtonClick );
                controlToCreate.AddNewConditionButtonClick += new EventHandler( this.conditionRowControl_AddNewConditionButtonClick );
            }
            return controlToCreate;
        }

        /// <summary>
        /// Resolves a dotted, 1-based index from the preview links to a grid row: the first segment
        /// picks a row in rows, and any rest is resolved in that row's first child band. Example:
        /// "2.1" parses 2, takes rows[1], then recurses with "1" to return its first child row. A
        /// segment that doesn't parse, exceeds the row count or points into a row without children
        /// gives null.
        /// </summary>
        private UltraGridRow FindRowAtIndexString( string conditionIndexString, RowsCollection rows )
        {
            int index = conditionIndexString.IndexOf( '.' );
            string indexString = index < 0 ? conditionIndexString : conditionIndexString.Substring( 0, index );

            int conditionIndex = -1;
            if ( int.TryParse( indexString, out conditionIndex ) )
            {
                if ( conditionIndex <= rows.Count )
                {
                    conditionIndex--;
                    UltraGridRow row = rows[conditionIndex];
                    if ( index < 0 )
                    {
                        return row;
                    }
                    else if ( row.HasChild() )
                    {
                        return this.FindRowAtIndexString( conditionIndexString.Substring( index + 1 ), row.ChildBands[0].Rows );
                    }
                }
            }
            return null;
        }

        private void InitializeUI()
        {
            // set static text
            //
            this.cancelButton.Text = SR.GetString("Button_Cancel");
            this.okButton.Text = SR.GetString("Button_OK");
            this.Text = SR.GetString("ConditionalFormatting_AddConditionAppearanceMappings");
            this.previewConditionLabel.Text = SR.GetString("ConditionalFormatting_ConditionValueAppearanceForm_PreviewConditionLabelText"); ;
            this.conditionPreviewFormattedLinkLabel.Text = string.Empty;

            this.ultraGrid1.UseAppStyling = false;
            // One filter serves as both draw and creation filter, configured with the manager's
            // active row appearance.
            GridUIFilter gridUIFilterApplicator = new GridUIFilter(ConditionManager.ActiveRowAppearance);
            this.ultraGrid1.DrawFilter = gridUIFilterApplicator;
            this.ultraGrid1.CreationFilter = gridUIFilterApplicator;

            BindingList<SuperCondition> superConditionsBindingList
                = ConditionManager.CreateConditionWrapperList(this.conditionValueAppearanceFormInfo.ConditionValueAppearance);
            // An empty appearance still gets one fresh root condition, so the grid starts with a
            // row to edit.
            if (superConditionsBindingList.Count == 0)
                superConditionsBindingList.Add(new SuperCondition(null, true));

            // InitializeMaxBandDepth - iterate over the conditions, determining the max depth needed
            // for those conditions.  If the value is greater than 35 (the default), then use it
            // instead.  We need to do this because satelite controls that define height, will drive
            // the height of the rows.  Since it is contained in a hierarchical grid, the rows get
            // very very tall!
            //
            int maxDepth = 35;
            // Example: a condition whose GetMaxDepth returns 40 raises the limit to 40; if every
            // depth is at or below 35 it stays 35.
            foreach (SuperCondition condition in superConditionsBindingList)
            {
                maxDepth = Math.Max(condition.GetMaxDepth(), maxDepth);
            }
            this.ultraGrid1.DisplayLayout.MaxBandDepth = maxDepth;


            // set grid's properties
            this.ultraGrid1.SyncWithCurrencyManager = false;

            // Create a binding source for the grid
            //
            this.bindingSource = new BindingSource(superConditionsBindingList, null);

            // Set the ConditionManager's RootConditionList
            //
            this.conditionManager.RootConditionList = superConditionsBindingList;

            // Binding happens only after the manager has its root list; activating the first row
            // below raises AfterRowActivate, which asks the manager to update the preview.
            this.ultraGrid1.SetDataBinding(this.bindingSource, null);
            // Every row is expanded, nested groups included.
            this.ultraGrid1.Rows.ExpandAll(true);
            if (this.ultraGrid1.Rows.Count > 0)
                this.ultraGrid1.Rows[0].Activate();

            // The handler adds to the manager's root list, so it is attached only once that list
            // is in place.
            this.MainConditionGroupControl.AddNewConditionButtonClick += this.MainConditionGroupControl_AddNewConditionButtonClick;
        }

        /// <summary>
        /// Refresh runs first so the grid repaints before the row is scrolled into view; nothing
        /// happens when there is no active row or scroll region.
        /// </summary>
        private void ScrollActiveRowIntoView()
        {
            UltraGridRow row = this.ultraGrid1.ActiveRow;

            // Use the ActiveRowScrollRegion so that we don't scroll the wrong
            // row scroll region into view when there are more than one row scroll regions.
            //
            RowScrollRegion rowScrollReg = this.ultraGrid1.ActiveRowScrollRegion;
            if (null != row && null != rowScrollReg)
            {
                this.ultraGrid1.Refresh();
                rowScrollReg.ScrollRowIntoView(row);
            }
        }

        private void conditionRowControl_DeleteButtonClick(object sender, EventArgs e)
        {
            // Binding is suspended during the delete and resumed in the finally block, including
            // on the early return when no row is active.
            if ( this.bindingSource != null )
                this.bindingSource.SuspendBinding();

            try
            {
                if ( this.conditionManager != null )
                {
                    UltraGridRow activeRow = this.ultraGrid1.ActiveRow;
                    if ( activeRow == null )
                        return;

                    UltraGridRow rowToActivateAfterDelete = null;
                    // The previous sibling is preferred, then the next, then the parent. Example:
                    // deleting the middle of three siblings activates the first; deleting a
                    // group's only child activates the group.
                    if ( activeRow.HasPrevSibling( false, true ) )
                        rowToActivateAfterDelete = activeRow.GetSibling( SiblingRow.Previous, false, false, false );
                    else if ( activeRow.HasNextSibling( false, true ) )
                        rowToActivateAfterDelete = activeRow.GetSibling( SiblingRow.Next, false, false, false );
                    else
                        rowToActivateAfterDelete = activeRow.ParentRow;

                    // Passing false deletes without the grid's confirmation prompt.
                    activeRow.Delete( false );
                    // With no row left to activate no AfterRowActivate fires, so the preview is
                    // updated directly.
                    if ( rowToActivateAfterDelete != null )
                        rowToActivateAfterDelete.Activate();
                    else
                        this.conditionManager.UpdateConditionPreview();

                    // Deleting an invalid condition can re-enable OK, so the status is recomputed
                    // from the remaining conditions.
                    this.SetOKButtonStatus( this.conditionManager.AreAllConditionsValid() );
                }
            }
            finally
            {
                if ( this.bindingSource != null && this.bindingSource.IsBindingSuspended )
                    this.bindingSource.ResumeBinding();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The manager writes the edits back first; it is disposed only afterwards, and the
            // form then closes with OK as its result.
            conditionManager.UpdateConditionValueAppearance();
            this.DialogResult = DialogResult.OK;
            this.conditionManager.Dispose();
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel only disposes the manager; when the form is its own provider the edits were
            // made on a clone, so the column keeps its appearance.
            this.conditionManager.Dispose();
            this.Close();
        }

        private void ultraValidator1_Validating(object sender, ValidatingEventArgs e)
        {
            ConditionRowControl conditionRowControl = null;

            // Find if there is a ConditionRowControl in the validating Control's hierarchy
            for (Control control = e.Control.Parent; control != null; control = control.Parent)
            {
                if (control is ConditionRowControl)
                {
                    conditionRowControl = control as ConditionRowControl;
                    break;
                }
            }

            // Set the appropriate status if the validating control has a parent
            // that is a ConditionRowControl
            if (conditionRowControl != null)
            {
                conditionRowControl.SetValidationStatus(e.IsValid);
            }

            // OK is then enabled only when the manager finds every condition valid.
            if (conditionManager != null)
                this.SetOKButtonStatus( this.conditionManager.AreAllConditionsValid() );
        }

        private void ultraGrid1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.conditionManager.DragEnd( false );
        }

        private void ultraGrid1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The event's coordinates are in screen space and are passed straight to the manager,
            // whose answer decides whether a move effect is shown.
            e.Effect = this.conditionManager.DragMove( new Point( e.X, e.Y ) ) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            #region Grid Layout/Override Settings

            //
            // Grid Layout/Override Settings
            //
            UltraGridLayout gridLayout = e.Layout;
            UltraGridOverride gridOverride = gridLayout.Override;

            // Grid's Layout related settings.
            gridLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            gridLayout.InterBandSpacing = 0;
            gridLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            gridLayout.RowConnectorStyle = RowConnectorStyle.None;
            gridLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            gridLayout.ScrollStyle = ScrollStyle.Immediate;
            gridLayout.MaxColScrollRegions = 1;
            gridLayout.MaxRowScrollRegions = 1;

            // Grid's Override related settings.
            gridOverride.RowSelectors = DefaultableBoolean.False;
            gridOverride.ExpansionIndicator = ShowExpansionIndicator.Never;
            gridOverride.RowSizing = RowSizing.AutoFree;
            gridOverride.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            gridOverride.AllowColMoving = AllowColMoving.NotAllowed;
            gridOverride.AllowRowSummaries = AllowRowSummaries.BasedOnDataType;
            gridOverride.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
            gridOverride.SummaryFooterCaptionVisible = DefaultableBoolean.False;
            gridOverride.SummaryFooterSpacingAfter = 0;
            gridOverride.SummaryFooterSpacingBefore = 0;
            gridOverride.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;

            // Row appearances come from the manager, matching the filter's active appearance; the
            // minimum row height is the editing control's height, and reading it creates that
            // control.
            gridOverride.ActiveRowAppearance = ConditionManager.ActiveRowAppearance;
            gridOverride.RowAppearance = ConditionManager.InActiveRowAppearance;
            gridOverride.MinRowHeight = this.EditingConditionRowControl.Height;

            #endregion //Grid Layout/Override Settings

            #region Band Layout Setting

            //
            // Band Layout Settings
            //
            foreach (UltraGridBand band in gridLayout.Bands)
            {
                // Root rows get no indentation; each child band is indented by 18 under its
                // parent.
                if (band.Index == 0)
                    band.Indentation = 0;
                else
                    band.Indentation = 18;


                foreach (UltraGridColumn column in band.Columns)
                {
                    // Every bound property column is hidden so only the unbound condition column
                    // shows.
                    column.Hidden = true;
                }

                // The condition column uses the shared ControlContainerEditor, so no
                // individual editors need to be created for each column.
                if (false == band.Columns.Exists("SuperCondition"))
                {
                    // Each band gets the unbound column once; a later layout pass finds it through
                    // Exists and skips adding it again.
                    UltraGridColumn conditionColumn = band.Columns.Add("SuperCondition");
                    conditionColumn.DataType = typeof(SuperCondition);
                    conditionColumn.Hidden = false;
                    band.Columns["SuperCondition"].Editor = this.ConditionControlContainerEditor;
                }

                // never show the column headers
                band.ColHeadersVisible = false;

                if (band.Index != 0)
                {
                    // add the condition expression as a summary cell. This would be 
                    // visible when the parent row is collapsed
                    band.Summaries.Add(SummaryType.Formula, band.Columns["SuperCondition"]);
                }
            }

            #endregion //Band Layout Setting
        }

        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // if its not the reInit phase, then it indicates that the row has been 
            // attached to the Datasource/manager
            //
            if (e.ReInitialize == false && e.Row.Cells.Exists("SuperCondition"))
            {
                // On first initialization the unbound cell receives the row's own SuperCondition,
                // which the container editor hands to its row controls through their
                // SuperCondition property.
                e.Row.Cells["SuperCondition"].Value = (SuperCondition)e.Row.ListObject;
            }

            // this is needed because of the way Grid's height calculation happens when
            // displaying rows for the first time
            // however its not required when the rows are added later .ie post initialization
            // 
            e.Row.PerformAutoSize();
            // Expansion is restored from the bound Expanded cell, and the condition is flagged as
            // root only when the row has no parent row.
            e.Row.Expanded = (bool)e.Row.Cells["Expanded"].Value;
            (e.Row.ListObject as SuperCondition).IsRoot = e.Row.ParentRow == null;
        }

        private void ultraGrid1_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            DragAction action = e.Action;
            // The grid's bounds are converted to screen coordinates through its parent so they can
            // be compared with the mouse position.
            bool isMouseOnGrid = ((Control)this.ultraGrid1).Parent.RectangleToScreen(this.ultraGrid1.Bounds).Contains(Control.MousePosition);

            if (this.conditionManager.IsDragging)
            {
                // Cancel, or a drop outside the grid, ends the drag with true; a drop on the grid
                // ends it with false and then cancels the system drag, leaving the manager to
                // complete the move; any other step just moves the drag to the mouse position.
                if (action == DragAction.Cancel || action == DragAction.Drop && isMouseOnGrid == false)
                {
                    this.conditionManager.DragEnd(true);
                    return;
                }
                else if (action == DragAction.Drop)
                {
                    this.conditionManager.DragEnd(false);
                    e.Action = DragAction.Cancel;
                    return;
                }
                else
                {
                    this.conditionManager.DragMove(Control.MousePosition);
                }
            }
        }

        private void ultraGrid1_AfterRowActivate(object sender, System.EventArgs e)
        {
            // Dirty the grid
            this.ultraGrid1.DisplayLayout.UIElement.DirtyChildElements(true);

            if (this.conditionManager != null)
            {
                this.conditionManager.UpdateConditionPreview();
            }
            this.RefreshButtonEnabledStates();
        }

        // If the Grid is entered not because of a Mouse Click like in cases when the Tab key is 
        // used to go to the Grid, the default behapor is to make the top row active, which then
        // causes another spurious call to AfterRowActivate. This is not the desired behavior.
        // We can prevent this by simply putting the Grid back in edit mode if the arrow key is
        // pressed and selecting the first row up front if none are selected already, which can't
        // hurt the behavior.
        private void ultraGrid1_Enter(object sender, EventArgs e)
        {
            // An Enter with the tested mouse-button bit set counts as mouse-driven and leaves
            // activation to the grid.
            bool mouseDown = 0x100000 == ((int)Control.MouseButtons & 0x100000);

            if (mouseDown)
                return;

            UltraGrid grid = (UltraGrid)sender;
            if (0 == grid.Rows.Count)
                return;

            // With no active row the first row is used; its condition cell is activated only if no
            // cell is active yet, and edit mode is then entered so the row control takes the
            // keyboard.
            UltraGridRow activeRow = grid.ActiveRow;
            if (null == activeRow)
                activeRow = grid.Rows[0];

            UltraGridCell activeCell = grid.ActiveCell;
            if (null == activeCell)
            {
                activeRow.Cells["SuperCondition"].Activate();
            }

            if (false == mouseDown)
                grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        private void MainConditionGroupControl_AddNewConditionButtonClick(object sender, EventArgs e)
        {
            if (this.conditionManager != null)
            {
                SuperCondition newCondition = new SuperCondition(null, true);
                this.conditionManager.RootConditionList.Add(newCondition);

                // Activate the newly added row.
                UltraGridRow newRow = this.ultraGrid1.Rows[this.ultraGrid1.Rows.Count - 1];
                if (!newRow.IsActiveRow)
                    newRow.Activate();
            }
        }

        private void MainConditionGroupControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // Only the main group's And/Or choice changes the root joining word, so only that
            // property triggers a new preview.
            if (propertyName == "ApplyAllMatchingConditions")
            {
                if (this.conditionManager != null)
                {
                    this.conditionManager.UpdateConditionPreview();
                }
            }
        }

        private void conditionRowControl_AddNewConditionButtonClick(object sender, EventArgs e)
        {
            // The new child is added to the active row's condition, so an active row is required
            // when the editing control's button is clicked.
            SuperCondition activeSuperCondition = this.ultraGrid1.ActiveRow.ListObject as SuperCondition;
            activeSuperCondition.ChildConditions.Add(new SuperCondition());
            if (this.conditionManager != null)
            {
                this.conditionManager.UpdateConditionPreview();
            }
        }

        private void ultraGrid1_AfterEnterEditMode(object sender, System.EventArgs e)
        {
            SuperCondition activeSuperCondition = this.ultraGrid1.ActiveRow.ListObject as SuperCondition;
            // Formula conditions need a calc manager; when none was found at construction and
            // warnings are on, the editing control shows its tooltip.
            if (activeSuperCondition != null && activeSuperCondition.ConditionType == ConditionType.Formula)
            {
                if (!isCalcManagerPresent && this.displayWarningsWhenNoCalcManagerPresent)
                    this.EditingConditionRowControl.ShowCalcManagerRequiredToolTip();
            }
        }

        private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            // if a ForumlaSummary cell is pressed, the parent condition will
            // be activated.
            // 
            UIElement uiElement = this.ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(e.Location);
            if (uiElement != null)
            {
                PreRowAreaUIElement preRowAreaUIElement = uiElement.GetAncestor(typeof(PreRowAreaUIElement)) as PreRowAreaUIElement;
                if (preRowAreaUIElement != null)
                {
                    if (preRowAreaUIElement.Row.HasParent())
                        preRowAreaUIElement.Row.ParentRow.Activate();
                    return;
                }

                SummaryFooterUIElement summaryFooterUIElement = uiElement.GetAncestor(typeof(SummaryFooterUIElement)) as SummaryFooterUIElement;
                if (summaryFooterUIElement != null)
                {
                    summaryFooterUIElement.Rows.ParentRow.Activate();
                    return;
                }
            }
        }

        private void ultraGrid1_AfterRowExpanded(object sender, RowEventArgs e)
        {
            (e.Row.ListObject as SuperCondition).Expanded = e.Row.Expanded;
        }

        private void ultraGrid1_SizeChanged(object sender, System.EventArgs e)
        {
            // if the user is trying to maximize this form, if the active row is
            // currently not visible the grid will scroll the active row into view
            // (which is what we want) however it will not update the height of the
            // row to reflect the condition expression control. As such we need to 
            // block that communucation until the grid repaints itself. 
            // when the grid is repainted we need to scroll the row into view.
            if (this.WindowState != FormWindowState.Minimized && this.WindowState != this.lastWindowState)
            {
                // Don't synchronously invoke the ScrollActiveRowIntoView method.
                this.ultraGrid1.BeginInvoke(new MethodInvoker(this.ScrollActiveRowIntoView));
                this.lastWindowState = this.WindowState;
            }
        }

        private void conditionPreviewFormattedLinkLabel_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e)
        {
            // The link reference is the dotted index written into the preview, such as "2.1"; the
            // label neither marks it visited nor opens it, and an unresolved index leaves
            // activation unchanged.
            e.AddToVisitedLinks = false;
            e.OpenLink = false;
            UltraGridRow row = this.FindRowAtIndexString( e.LinkRef, this.Grid.Rows );
            if ( row != null )
                row.Activate();
        }

        private void ultraGrid1_BeforePerformAction( object sender, BeforeUltraGridPerformActionEventArgs e )
        {
            // We check for the following actions because these actions cause the editors embedded in the cells in the grid to
            // lose focus. Therefore on exiting edit mode we want to set focus back to our editor.
			//
        
            switch ( e.UltraGridAction )
            {
                case UltraGridAction.ToggleCellSel:
                case UltraGridAction.CancelModeOrEditOrSelection:
                    // The focus change is posted with BeginInvoke so it runs after the grid
                    // finishes the action; cancelling returns focus to the editor, while toggling
                    // cell selection moves it to the new-condition button.
                    this.BeginInvoke( (MethodInvoker)delegate()
                    {
                        this.EditingConditionRowControl.SetFocusToControl( e.UltraGridAction == UltraGridAction.CancelModeOrEditOrSelection ? ControlToFocus.Editor : ControlToFocus.NewConditionButton );
                    } );
                    break;
            }
        }

        #endregion

        #region IConditionValueAppearanceFormInfo Members

        ConditionValueAppearance IConditionValueAppearanceFormInfo.ConditionValueAppearance
        {
            get { return this.conditionValueAppearance; }
        }

        void IConditionValueAppearanceFormInfo.InitializeConditionValueAppearance()
        {
            // Edits go to a clone, so the column's own appearance changes only when OK writes
            // back; a missing appearance becomes a new empty one through Reset.
            this.conditionValueAppearance = this.associatedGridColumn.ValueBasedAppearance != null
                                                ? (ConditionValueAppearance)this.associatedGridColumn.ValueBasedAppearance.Clone()
                                                : null;

            if (this.conditionValueAppearance == null)
                (this as IConditionValueAppearanceFormInfo).ResetConditionValueAppearance();
        }

        object IConditionValueAppearanceFormInfo.GetConditionValueAppearanceProxy()
        {
            return this.conditionValueAppearance;
        }

        Font IConditionValueAppearanceFormInfo.GetResolvedFont()
        {
            return this.associatedGridColumn.GetResolvedFont();
        }
        IComponent IConditionValueAppearanceFormInfo.Grid
        {
            // The grid that owns the column, reached through its band's layout.
            get { return this.associatedGridColumn.Band.Layout.Grid; }
        }

        bool IConditionValueAppearanceFormInfo.IsCalcManagerPresent
        {
            get
            {
                // The column is read as an IFormulaProvider; a calc manager counts as present only
                // when that provider reports one.
                Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider = this.associatedGridColumn;
                return formulaProvider != null && formulaProvider.CalcManager != null;
            }
        }

        void IConditionValueAppearanceFormInfo.ResetConditionValueAppearance()
        {
            // Clears an existing appearance in place rather than replacing it, and creates one
            // only when none exists.
            if (this.conditionValueAppearance != null)
            {
                this.conditionValueAppearance.Clear();
            }
            else
            {
                this.conditionValueAppearance = new ConditionValueAppearance();
            }
        }
        #endregion
    }
}
