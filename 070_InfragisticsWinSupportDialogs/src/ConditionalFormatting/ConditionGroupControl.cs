using System;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
    using Infragistics.Shared;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using System.ComponentModel;

    internal partial class ConditionGroupControl : UserControl, INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// The target of all edits when superCondition is null. It must be set through Initialize
        /// before any click, value change or RefreshButtonEnabledStates, or those calls throw.
        /// </summary>
        private ConditionManager conditionManager;
        private SuperCondition superCondition;

        /// <summary>
        /// Guards the one-time setup in Initialize so that re-initialising the control does not
        /// reassign the value list or reload the images.
        /// </summary>
        private bool isInitialized = false; 

        #endregion //Private Members

        #region Constructor
        /// <summary>
        /// Both move buttons start disabled until RefreshButtonEnabledStates checks the active row.
        /// </summary>
        public ConditionGroupControl()
        {
            this.InitializeComponent();

            this.upButton.Enabled = false;
            this.downButton.Enabled = false;

            // Setting some stuff to SizeType.AutoSize in the designer is bad because it prevents controls within
            // those panels from having multiple rows when the parent table layout panel is made small.
            // 
            TableLayoutRowStyleCollection rowStyles = this.mainTableLayoutPanel.RowStyles;
            // Changing SizeType on the existing RowStyle objects takes effect on the next layout
            // of the table.
            foreach ( RowStyle rowStyle in rowStyles )
            {
                if ( SizeType.AutoSize == rowStyle.SizeType )
                    rowStyle.SizeType = SizeType.Absolute;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Reads and writes the combo directly. The setter goes through ValueChanged, so the
        /// condition source is updated as well.
        /// </summary>
        internal bool ApplyAllMatchingConditions
        {
            get { return (bool)this.logicalOperatorCombo.Value; }
            set { this.logicalOperatorCombo.Value = value; }
        }

        #endregion //Properties

        #region Methods

        #region GetOwningConditionRowControl

        /// <summary>
        /// Walks up the parent chain and returns the nearest ConditionRowControl ancestor, or null
        /// if there is none.
        /// </summary>
        private ConditionRowControl GetOwningConditionRowControl()
        {
            Control control = this.Parent;

            while (control != null &&
                !(control is ConditionRowControl))
                control = control.Parent;

            return control as ConditionRowControl;
        }
        #endregion //GetOwningConditionRowControl

        #region Initialize
        /// <summary>
        /// Binds this panel either to the top-level list (superCondition null) or to one
        /// SuperCondition. The fields are replaced on every call, but the value list, texts and
        /// images are set only on the first call, so later calls keep the first call's value list
        /// and column caption.
        /// </summary>
        internal void Initialize(ConditionManager conditionManager, SuperCondition superCondition)
        {
            this.superCondition = superCondition;
            this.conditionManager = conditionManager;

            if (this.isInitialized == false)
            {
                // Instead of using the instance of the logical operator value list, clone it so
                // that the list doesn't get disposed during shutdown.
                // 
                this.logicalOperatorCombo.ValueList = this.superCondition == null
                    ? this.conditionManager.LogicalOperatorValueList.Clone()
                    : this.conditionManager.LogicalOperatorValueList.Clone();

                this.addButton.Text = SR.GetString("ConditionalFormatting_ConditionGroupControl_AddButtonText");
                this.applyLabel1.Text = SR.GetString("ConditionalFormatting_ConditionGroupControl_ApplyLabel1Text");
                this.applyLabel2.Text = SR.GetString("ConditionalFormatting_ConditionGroupControl_ApplyLabel2Text", this.conditionManager.AssociatedGridColumn.Header.Caption);

                this.downButton.Appearance.Image = this.conditionManager.GetImage(ColorizedImage.DownArrow, this.downButton);
                this.upButton.Appearance.Image = this.conditionManager.GetImage(ColorizedImage.UpArrow, this.upButton);

                this.isInitialized = true;
            }
            

            // Assigning the combo's value fires logicalOperatorCombo_ValueChanged, which writes
            // the same value back to its source and raises PropertyChanged. That is harmless
            // because the value is unchanged, but listeners see a notification during Initialize.
            this.ApplyAllMatchingConditions = this.superCondition == null
                    ? this.conditionManager.ApplyAllMatchingConditions
                    : this.superCondition.ApplyAllMatchingConditions;

            // Only show up/down buttons for top level conditions
            this.downButton.Visible = this.superCondition == null;
            this.upButton.Visible = this.superCondition == null;
        }
        #endregion //Initialize

        #region SetFocusToAddButton
        internal void SetFocusToAddButton()
        {
            this.addButton.Focus();
        }


        #endregion //SetFocusToAddButton

        #region RefreshButtonEnabledStates
        internal void RefreshButtonEnabledStates()
        {
            bool canMoveUp = this.conditionManager.CanMoveActiveRowUp();
            bool canMoveDown = this.conditionManager.CanMoveActiveRowDown();

            // If a button that will be disabled has focus, focus moves to the other button first,
            // before Enabled changes, so it is not left on a disabled control. Only one button is
            // checked per call: when neither move is possible, focus goes to the down button even
            // though it is also disabled next.
            if (!canMoveUp)
            {
                if (this.upButton.Focused)
                {
                    this.downButton.Focus();
                }
            }
            else if (!canMoveDown && this.downButton.Focused)
            {
                this.upButton.Focus();
            }

            this.upButton.Enabled = canMoveUp;
            this.downButton.Enabled = canMoveDown;
        }
        #endregion //RefreshButtonEnabledStates

        #endregion //Methods

        #region Event Handlers

        private void addButton_Click(object sender, EventArgs e)
        {
            this.OnAddNewConditionButtonClick();
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            this.conditionManager.MoveActiveRowDown();

            // We must update the preview in case we are currently showing it in the grid.  Moving
            // the condition will cause the the preview subscriptions to be cleared and the last
            // preview to still be displayed.
            this.conditionManager.UpdateConditionPreview();

            // The up/down buttons can get into a disabled state based on which row is active.
            // In this case we should give focus to the first enabled button.
            this.RefreshButtonEnabledStates();
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            this.conditionManager.MoveActiveRowUp();

            // We must update the preview in case we are currently showing it in the grid.  Moving
            // the condition will cause the the preview subscriptions to be cleared and the last
            // preview to still be displayed.
            this.conditionManager.UpdateConditionPreview();

            // The up/down buttons can get into a disabled state based on which row is active.
            // In this case we should give focus to the first enabled button.
            this.RefreshButtonEnabledStates();
        }

        private void contentTableLayoutPanel_Layout(object sender, LayoutEventArgs e)
        {

        }

        private void logicalOperatorCombo_ValueChanged(object sender, EventArgs e)
        {
            // The unboxing cast throws if Value is null or not a bool, so the value list must hold
            // only bool data values.
            bool applyAllMatchingConditions = (bool)this.logicalOperatorCombo.Value;
            
            // A non-null superCondition means this panel edits a nested group, so the top-level
            // setting on the manager is left alone.
            if(this.superCondition != null)
                this.superCondition.ApplyAllMatchingConditions = applyAllMatchingConditions;
            else
                this.conditionManager.ApplyAllMatchingConditions = applyAllMatchingConditions;

            this.NotifyPropertyChanged("ApplyAllMatchingConditions");
        }

        #endregion //Event Handlers

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised only by the add button. The handler is responsible for creating the condition.
        /// </summary>
        public event EventHandler AddNewConditionButtonClick;

        private void OnAddNewConditionButtonClick()
        {
            if (this.AddNewConditionButtonClick != null)
                this.AddNewConditionButtonClick(this, EventArgs.Empty);
        }
        #endregion //Events
    }
}
