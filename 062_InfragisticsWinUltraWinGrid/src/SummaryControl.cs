/*
 * Builds the body of a dialog that chooses which summaries (sum, average, minimum, maximum, count)
 * a grid column's band shows for that column. Each time the control becomes visible,
 * SummaryControl_VisibleChanged copies images from lazily created SummaryDialogSettings and shows
 * either a check-box panel or a radio-button panel, based on the column's SingleSummariesOnly
 * flag. It then ticks the entries that already have a summary in the band's collection and enables
 * only the types the column's data type supports. SynchronizeSummaries writes the visible panel's
 * state back by adding or removing band summaries and reports whether anything changed. Column
 * must be set before the control is shown or its image and icon properties are used, since both
 * paths dereference it.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;


#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Internal Class.Summary control.
    /// </summary>
    internal class SummaryControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The column being edited; its Band.Summaries collection is read when the control is shown
        /// and changed by SynchronizeSummaries.
        /// </summary>
        private UltraGridColumn column;
        /// <summary>
        /// Null until DialogSettings first creates it from the column's layout; Dispose releases it
        /// and sets it back to null.
        /// </summary>
        private SummaryDialogSettings dialogSettings;
        /// <summary>
        /// Kept so the StyleLibraryName setter forwards to the styler only when the name actually
        /// changes; styleSetName below works the same way.
        /// </summary>
        private string styleLibraryName;
        private string styleSetName;

        /// <summary>
        /// Starts true; UseAppStyling forwards to the styler only when a different value is
        /// assigned.
        /// </summary>
        private bool useAppStyling = true;


        #region Component Designer generated code

        /// <summary>
        /// Styles the standard Windows Forms controls below; InitializeComponent gives each control
        /// its own style settings, and the Assign* methods change the styler's defaults.
        /// </summary>
        protected Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        /// <summary>
        /// The styler is created with this container, so disposing the container in Dispose
        /// releases the styler as well.
        /// </summary>
        private System.ComponentModel.IContainer components;
        

        /// <summary>
        /// Hosts both option panels and the OK and Cancel buttons; it is the only child added
        /// directly to this control.
        /// </summary>
        protected System.Windows.Forms.Panel backgroundPanel;
        protected System.Windows.Forms.Button cancelButton; 
        protected System.Windows.Forms.Button okButton;


        /// <summary>
        /// Holds the five check boxes used when a column may carry several summaries at once.
        /// </summary>
        protected System.Windows.Forms.Panel panelCheckboxes;
        /// <summary>
        /// Holds the radio buttons, including None, used when the column allows only one summary;
        /// only one of the two panels is visible at a time.
        /// </summary>
        protected System.Windows.Forms.Panel panelRadios;
        
        /// <summary>
        /// Check boxes and radios come in matched pairs per summary type and share the same text
        /// and image; only the set in the visible panel is read back.
        /// </summary>
        protected System.Windows.Forms.CheckBox sumCheckBox;
        protected System.Windows.Forms.CheckBox averageCheckBox;
        protected System.Windows.Forms.CheckBox maximumCheckBox;
        protected System.Windows.Forms.CheckBox minimumCheckBox;
        protected System.Windows.Forms.CheckBox countCheckBox;
        /// <summary>
        /// Has no summary type of its own: choosing it leaves the other five radios unchecked, so
        /// SynchronizeSummaries removes all five summary types for the column.
        /// </summary>
        protected System.Windows.Forms.RadioButton noneRadio;
        protected System.Windows.Forms.RadioButton sumRadio;
        protected System.Windows.Forms.RadioButton minimumRadio;
        protected System.Windows.Forms.RadioButton maximumRadio;
        protected System.Windows.Forms.RadioButton countRadio;
        protected System.Windows.Forms.RadioButton averageRadio;
        

        #endregion Component Designer generated code
      

        /// <summary>
        /// The child controls are built first because InitializeDialogStrings writes their Text;
        /// the column is only stored here and is not read until the control is shown or a settings
        /// property is used.
        /// </summary>
        public SummaryControl( UltraGridColumn column ) 
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();                       

            // Initialize dialog strings
            this.InitializeDialogStrings();

            // Save column reference.
            this.column = column;

            // Hook VisibleChanged event.
            this.VisibleChanged += new EventHandler( this.SummaryControl_VisibleChanged );
        }

        #region Properties

        #region CancelButton

        /// <summary>
        /// Gets the cancel button. This property is required to allow the dialog to correctly set the cancel button.
        /// </summary>
        internal virtual IButtonControl CancelButton
        {
            get
            {
                // InitializeComponent sets this button's DialogResult to Cancel, so a modal host
                // that uses it closes with that result.
                return cancelButton;
            }
        }

        #endregion CancelButton                

        #region Column
        /// <summary>
        /// Reference to the column
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal UltraGridColumn Column
        {
            get{ return this.column; }
            // Replacing the column does not reset dialogSettings, which stay built from the layout
            // of the column that first created them.
            set{ this.column = value; }
        }
		#endregion Column
        
        #region IconDialog

        /// <summary>
        /// Gets/sets the dialog's icon.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Icon IconDialog
        {
            get
            {
                // Reads IconDialogResolved rather than the IconDialog value the setter stores, so
                // a get need not return what was last set.
                return this.DialogSettings.IconDialogResolved;
            }
            set
            {
                this.DialogSettings.IconDialog = value;
            }
        }

        #endregion IconDialog        
        
        #region ImageAverage

        /// <summary>
        /// Gets/sets image for the average check box.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Image ImageAverage
        {
            get
            {
                // The image properties never touch the controls; images are copied onto the check
                // boxes and radios only in SummaryControl_VisibleChanged, so a change shows the
                // next time the control becomes visible.
                return this.DialogSettings.ImageAverage;
            }
            set
            {
                this.DialogSettings.ImageAverage = value;
            }
        }

        #endregion ImageAverage        
        
        #region ImageCount

        /// <summary>
        /// Gets/sets image for the count check box.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Image ImageCount
        {
            get
            {
                return this.DialogSettings.ImageCount;
            }
            set
            {
                this.DialogSettings.ImageCount = value;
            }
        }

        #endregion ImageCount        
        
        #region ImageMaximum

        /// <summary>
        /// Gets/sets image for the maximum check box.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Image ImageMaximum
        {
            get
            {
                return this.DialogSettings.ImageMaximum;
            }
            set
            {
                this.DialogSettings.ImageMaximum = value;
            }
        }

        #endregion ImageMaximum        
        
        #region ImageMinimum

        /// <summary>
        /// Gets/sets image for the minimum check box.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Image ImageMinimum
        {
            get
            {
                return this.DialogSettings.ImageMinimum;
            }
            set
            {
                this.DialogSettings.ImageMinimum = value;
            }
        }

        #endregion ImageMinimum                

        #region ImageNone

        /// <summary>
        /// Gets/sets image for the none radio button.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Image ImageNone
        {
            get
            {
                return this.DialogSettings.ImageNone;
            }
            set
            {
                this.DialogSettings.ImageNone = value;
            }
        }

        #endregion ImageNone

        #region ImageSum

        /// <summary>
        /// Gets/sets image for the sum check box.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal Image ImageSum
        {
            get
            {
                return this.DialogSettings.ImageSum;
            }
            set
            {
                this.DialogSettings.ImageSum = value;
            }
        }

        #endregion ImageSum                

        #region OKButton

		/// <summary>
		/// Gets the OK button.
		/// </summary>
		internal virtual IButtonControl OKButton
		{
            get
            {
                // InitializeComponent sets this button's DialogResult to OK, so a modal host
                // closes with OK when it is clicked.
                return this.okButton;
            }
        }

        #endregion OKButton

        #region StyleLibraryName

        /// <summary>
        /// Gets/sets the Style library name.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal string StyleLibraryName
        {
            get { return this.styleLibraryName; }
            set
            {
                // Strings compare by value, so assigning the same name again makes no call to the
                // styler.
                if ( value != this.styleLibraryName )
                {
                    this.styleLibraryName = value;

                    this.AssignStyleLibraryName( this.styleLibraryName );
                }
            }
        }

        #endregion StyleLibraryName        
        
        #region StyleSetName

        /// <summary>
        /// Gets/sets the Style set name.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal string StyleSetName
        {
            get { return this.styleSetName; }
            set
            {
                if ( value != this.styleSetName )
                {
                    this.styleSetName = value;

                    this.AssignStyleSetName( this.styleSetName );
                }
            }
        }

        #endregion StyleSetName        
        
        #region UseAppStyling

        /// <summary>
        /// Gets/sets if the AppStyling should be applied.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set
            {
                if ( value != this.useAppStyling )
                {
                    this.useAppStyling = value;

                    this.AssignUseAppStyling( this.useAppStyling );
                }
            }
        }

        #endregion UseAppStyling        

        #region DialogSettings
        /// <summary>
        /// Lazily creates the settings from the column's layout, so Column must be non-null the
        /// first time any image or icon property is read or written.
        /// </summary>
        private SummaryDialogSettings DialogSettings
        {
            get
            {
                if ( this.dialogSettings == null )
                    this.dialogSettings = new SummaryDialogSettings( this.Column.Layout );

                return this.dialogSettings;
            }
        }
        #endregion DialogSettings
        #endregion Properties

        /// <summary>
        /// Initializes default dialog strings.
        /// </summary>
        protected virtual void InitializeDialogStrings()
        {            
            // Set average strings
            this.averageCheckBox.Text = SR.GetString( "SummaryDialogAverage" );
    
            // Set count strings
			this.countCheckBox.Text = SR.GetString( "SummaryDialogCount" );

			// Set maximum strings
			this.maximumCheckBox.Text = SR.GetString( "SummaryDialogMaximum" );

			// Set minimum strings
			this.minimumCheckBox.Text = SR.GetString( "SummaryDialogMinimum" );

            // Set OK strings
            this.okButton.Text = SR.GetString( "SummaryDialog_Button_OK" );

			// Set sum strings
			this.sumCheckBox.Text = SR.GetString( "SummaryDialogSum" );

			// Set cancel strings
			this.cancelButton.Text = SR.GetString( "SummaryDialog_Button_Cancel" );

			// Set text of dialog.
			this.Text = SR.GetString( "LDR_SelectSummaries" );

            // Set single summaries strings.
			this.averageRadio.Text = SR.GetString( "SummaryDialogAverage" );
			// The radios reuse the same localized strings as the matching check boxes, so both
			// panels show identical labels.
			this.countRadio.Text = SR.GetString( "SummaryDialogCount" );
			this.maximumRadio.Text = SR.GetString( "SummaryDialogMaximum" );
			this.minimumRadio.Text = SR.GetString( "SummaryDialogMinimum" );
			this.sumRadio.Text = SR.GetString( "SummaryDialogSum" );
			this.noneRadio.Text = SR.GetString( "SummaryDialogNone" );

			// Accessibility
            base.AccessibleName = this.Text;
			base.AccessibleDescription = SR.GetString( "LDR_SelectSummaries_AccessibleDescription" );

            // Each accessible name copies the control's Text, so these assignments must stay after
            // the Text assignments above.
            this.averageCheckBox.AccessibleName = this.averageCheckBox.Text;
			this.averageCheckBox.AccessibleDescription = SR.GetString( "SummaryDialogAverage_AccessibleDescription" );


			// Accessibility
			this.averageRadio.AccessibleName = this.averageRadio.Text;
			this.averageRadio.AccessibleDescription = SR.GetString( "SummaryDialogAverage_AccessibleDescription" );


			// Accessibility
			this.countCheckBox.AccessibleName = this.countCheckBox.Text;
			this.countCheckBox.AccessibleDescription = SR.GetString( "SummaryDialogCount_AccessibleDescription" );


			// Accessibility
			this.countRadio.AccessibleName = this.countRadio.Text;
			this.countRadio.AccessibleDescription = SR.GetString( "SummaryDialogCount_AccessibleDescription" );


			// Accessibility
			this.maximumCheckBox.AccessibleName = this.maximumCheckBox.Text;
			this.maximumCheckBox.AccessibleDescription = SR.GetString( "SummaryDialogMaximum_AccessibleDescription" );


			// Accessibility
			this.maximumRadio.AccessibleName = this.maximumRadio.Text;
			this.maximumRadio.AccessibleDescription = SR.GetString( "SummaryDialogMaximum_AccessibleDescription" );


			// Accessibility
			this.minimumCheckBox.AccessibleName = this.minimumCheckBox.Text;
			this.minimumCheckBox.AccessibleDescription = SR.GetString( "SummaryDialogMinimum_AccessibleDescription" );


			// Accessibility
			this.minimumRadio.AccessibleName = this.minimumRadio.Text;
			this.minimumRadio.AccessibleDescription = SR.GetString( "SummaryDialogMinimum_AccessibleDescription" );


			// Accessibility
			this.sumCheckBox.AccessibleName = this.sumCheckBox.Text;
			this.sumCheckBox.AccessibleDescription = SR.GetString( "SummaryDialogSum_AccessibleDescription" );


			// Accessibility
			this.sumRadio.AccessibleName = this.sumRadio.Text;
			this.sumRadio.AccessibleDescription = SR.GetString( "SummaryDialogSum_AccessibleDescription" );


			// Accessibility
			this.noneRadio.AccessibleName = this.noneRadio.Text;
			this.noneRadio.AccessibleDescription = SR.GetString( "SummaryDialogNone_AccessibleDescription" );


			// Accessibility
			this.okButton.AccessibleName = this.okButton.Text;


			// Accessibility
			this.cancelButton.AccessibleName = this.cancelButton.Text;

        }

        /// <summary>
        /// Assigns the style library name.
        /// </summary>
        /// <param name="libraryName">The style library name.</param>
        protected virtual void AssignStyleLibraryName(string libraryName)
        {
            // Sets the default library for every control the styler handles; derived types may
            // override this to send styling elsewhere.
            this.inboxControlStyler1.DefaultStyleLibraryName = libraryName;
        }
        /// <summary>
        /// Assigns the style set name.
        /// </summary>
        /// <param name="styleSetName">The style set name.</param>
        protected virtual void AssignStyleSetName(string styleSetName)
        {
            this.inboxControlStyler1.DefaultStyleSetName = styleSetName;
        }
        /// <summary>
        /// Assigns the use app styling property.
        /// </summary>
        /// <param name="useAppStyling">The use app styling property.</param>
        protected virtual void AssignUseAppStyling(bool useAppStyling)
        {
            // True maps to UseDefault, which defers to the styler's default behavior rather than
            // forcing styling on; false maps to No.
            if (useAppStyling)
            {
                this.inboxControlStyler1.ApplyAppStyling = ApplyAppStyling.UseDefault;
            }
            else
            {
                this.inboxControlStyler1.ApplyAppStyling = ApplyAppStyling.No;
            }
        }        

        /// <summary>
        /// Makes the band's summaries agree with one control for one summary type and returns true
        /// only if a summary was added or removed. Example: box checked and no Average summary
        /// found adds one and returns true; box unchecked and a Sum summary found removes it; when
        /// control and collection already agree nothing changes and it returns false.
        /// </summary>
        private bool SyncSummaryWithCheckBox(bool checkBoxChecked, SummaryType summaryType)
        {
            bool changed = false;

            // Column is read on every call, so it must be non-null and belong to a band.
            UltraGridColumn column = this.Column;

            SummarySettingsCollection summaries = column.Band.Summaries;

            // The result of this lookup alone decides between adding, removing or leaving the
            // collection as it is.
            SummarySettings summary = summaries.FindSummary(column, summaryType, true);

            if (checkBoxChecked)
            {
                if (summary == null)
                {
                    // Passes no custom calculator and hands over the column both as the summarized
                    // column and as the position column, with the position taken from that column.
                    summaries.Add(summaryType, (ICustomSummaryCalculator)null, column, SummaryPosition.UseSummaryPositionColumn, column);
                    changed = true;
                }
            }
            else
            {
                if (summary != null)
                {
                    summaries.Remove(summary);
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Writes the visible panel's state back to the band and returns true if any summary was
        /// added or removed. The mode test is the same one SummaryControl_VisibleChanged uses to
        /// pick the panel, so the controls read here are the ones that were shown.
        /// </summary>
        internal bool SynchronizeSummaries()
        {
            bool changed = false;

            if (this.Column.SingleSummariesOnly)
            {
                // Uses |= instead of ||, so every type is synchronized even after an earlier call
                // returned true. Example: with a Sum summary present and averageRadio chosen, the
                // Average call adds one (true), the Sum call still runs and removes Sum (true),
                // the other three return false, and the method returns true.
                changed |= SyncSummaryWithCheckBox(this.averageRadio.Checked, SummaryType.Average);
                changed |= SyncSummaryWithCheckBox(this.sumRadio.Checked, SummaryType.Sum);
                changed |= SyncSummaryWithCheckBox(this.minimumRadio.Checked, SummaryType.Minimum);
                changed |= SyncSummaryWithCheckBox(this.maximumRadio.Checked, SummaryType.Maximum);
                changed |= SyncSummaryWithCheckBox(this.countRadio.Checked, SummaryType.Count);
            }
            else
            {
                // Check boxes are independent, so any combination of the five types can end up in
                // the collection.
                changed |= SyncSummaryWithCheckBox(this.averageCheckBox.Checked, SummaryType.Average);
                changed |= SyncSummaryWithCheckBox(this.sumCheckBox.Checked, SummaryType.Sum);
                changed |= SyncSummaryWithCheckBox(this.minimumCheckBox.Checked, SummaryType.Minimum);
                changed |= SyncSummaryWithCheckBox(this.maximumCheckBox.Checked, SummaryType.Maximum);
                changed |= SyncSummaryWithCheckBox(this.countCheckBox.Checked, SummaryType.Count);
            }

            return changed;
        }

        #region SummaryControl_VisibleChanged
        private void SummaryControl_VisibleChanged( object sender, EventArgs e )
        {
            // At design time none of the refresh below runs, so the designer shows the controls as
            // the resources lay them out.
            if ( this.DesignMode )
                return;

            // VisibleChanged also fires on hiding; only becoming visible refreshes the UI, so each
            // showing re-reads the current summaries.
            if ( !this.Visible )
                return;

            // Set images for the dialog.
            this.averageCheckBox.Image = this.averageRadio.Image = this.ImageAverage;
            this.countCheckBox.Image = this.countRadio.Image = this.ImageCount;
            this.maximumCheckBox.Image = this.maximumRadio.Image = this.ImageMaximum;
            this.minimumCheckBox.Image = this.minimumRadio.Image = this.ImageMinimum;
            this.noneRadio.Image = this.ImageNone;
            this.sumCheckBox.Image = this.sumRadio.Image = this.ImageSum;



            // The mode flag picks which panel is shown; the hidden panel's controls keep whatever
            // state they had and SynchronizeSummaries ignores them.
            bool singleSummariesOnly = this.Column.SingleSummariesOnly;

            this.panelCheckboxes.Visible = !singleSummariesOnly;
            this.panelRadios.Visible = singleSummariesOnly;


            UltraGridColumn column = this.Column;
            // With no data type nothing below runs, so the controls keep their previous checked
            // and enabled state.
            Type columnSummaryDataType = column != null ? column.DataType : null;

            // Everything except None starts disabled so the branches below only have to switch on
            // the allowed types; noneRadio is never disabled.
            if (column != null && null != columnSummaryDataType)
            {
                // Disable ALL summaries before enabling the appropriate ones.
                this.averageCheckBox.Enabled =
                    this.countCheckBox.Enabled =
                    this.minimumCheckBox.Enabled =
                    this.maximumCheckBox.Enabled =
                    this.sumCheckBox.Enabled =
                    this.averageRadio.Enabled =
                    this.countRadio.Enabled =
                    this.minimumRadio.Enabled =
                    this.maximumRadio.Enabled =
                    this.sumRadio.Enabled = false;


                // The same collection that SynchronizeSummaries later edits.
                SummarySettingsCollection summaries = column.Band.Summaries;


                // Checked state is set before, and apart from, the data-type checks, so a summary
                // already present for a type the data type would not allow shows checked on a
                // disabled control and is kept by SynchronizeSummaries.
                if (summaries != null)
                {
                    if (singleSummariesOnly)
                    {
                        this.averageRadio.Checked = summaries.FindSummary(column, SummaryType.Average, true) != null;
                        this.countRadio.Checked = summaries.FindSummary(column, SummaryType.Count, true) != null;
                        this.minimumRadio.Checked = summaries.FindSummary(column, SummaryType.Minimum, true) != null;
                        this.maximumRadio.Checked = summaries.FindSummary(column, SummaryType.Maximum, true) != null;
                        this.sumRadio.Checked = summaries.FindSummary(column, SummaryType.Sum, true) != null;
                        // Computed after the five lookups, so the radio group shows a choice even
                        // for a column with no summaries.
                        this.noneRadio.Checked =
                            !this.averageRadio.Checked &&
                            !this.countRadio.Checked &&
                            !this.maximumRadio.Checked &&
                            !this.minimumRadio.Checked &&
                            !this.sumRadio.Checked;
                    }
                    else
                    {
                        this.averageCheckBox.Checked = summaries.FindSummary(column, SummaryType.Average, true) != null;
                        this.countCheckBox.Checked = summaries.FindSummary(column, SummaryType.Count, true) != null;
                        this.minimumCheckBox.Checked = summaries.FindSummary(column, SummaryType.Minimum, true) != null;
                        this.maximumCheckBox.Checked = summaries.FindSummary(column, SummaryType.Maximum, true) != null;
                        this.sumCheckBox.Checked = summaries.FindSummary(column, SummaryType.Sum, true) != null;
                    }
                }


                // Enable summaries based on column datatype
                if (column.IsColumnNumeric)
                {
                    // Numeric columns allow all five types in whichever panel is active.
                    if (singleSummariesOnly)
                    {
                        this.averageRadio.Enabled =
                            this.countRadio.Enabled =
                            this.minimumRadio.Enabled =
                            this.maximumRadio.Enabled =
                            this.sumRadio.Enabled = true;
                    }
                    else
                    {
                        this.averageCheckBox.Enabled =
                            this.countCheckBox.Enabled =
                            this.minimumCheckBox.Enabled =
                            this.maximumCheckBox.Enabled =
                            this.sumCheckBox.Enabled = true;
                    }
                }
                else if (typeof(DateTime) == columnSummaryDataType)
                {
                    // DateTime allows count, minimum and maximum but not sum or average. DateTime
                    // also implements IComparable, so the next branch would reach the same result.
                    if (singleSummariesOnly)
                    {
                        this.countRadio.Enabled =
                            this.minimumRadio.Enabled =
                            this.maximumRadio.Enabled = true;
                    }
                    else
                    {
                        this.countCheckBox.Enabled =
                            this.minimumCheckBox.Enabled =
                            this.maximumCheckBox.Enabled = true;
                    }
                }
                else if (typeof(IComparable).IsAssignableFrom(columnSummaryDataType))
                {
                    // Any other comparable type, such as string, can be ordered, so minimum and
                    // maximum are offered alongside count.
                    if (singleSummariesOnly)
                    {
                        this.countRadio.Enabled =
                            this.minimumRadio.Enabled =
                            this.maximumRadio.Enabled = true;
                    }
                    else
                    {
                        this.countCheckBox.Enabled =
                            this.minimumCheckBox.Enabled =
                            this.maximumCheckBox.Enabled = true;
                    }

                }
                else
                {
                    // A type that is neither numeric nor comparable supports count only. Example:
                    // a column of a plain class type ends with Count and None enabled and the
                    // other four disabled.
                    if (singleSummariesOnly)
                    {
                        this.countRadio.Enabled = true;
                    }
                    else
                    {
                        this.countCheckBox.Enabled = true;
                    }
                }
            }
        }
        #endregion SummaryControl_VisibleChanged        

		/// <summary>
		/// The container, and with it the styler, is disposed only when disposing is true; the
		/// settings object is released and the field cleared so any later access would create a new
		/// one.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing && components != null )
            {
                components.Dispose();
            }

            if ( this.dialogSettings != null )
            {
                this.dialogSettings.Dispose();
                this.dialogSettings = null;
            }


            base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SummaryControl ) );


			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler( this.components );


			// Create panels and buttons for the dialog UI.
			this.backgroundPanel = new System.Windows.Forms.Panel();
			this.panelCheckboxes = new System.Windows.Forms.Panel();
			this.sumCheckBox = new System.Windows.Forms.CheckBox();
			this.averageCheckBox = new System.Windows.Forms.CheckBox();
			this.maximumCheckBox = new System.Windows.Forms.CheckBox();
			this.minimumCheckBox = new System.Windows.Forms.CheckBox();
			this.countCheckBox = new System.Windows.Forms.CheckBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.panelRadios = new System.Windows.Forms.Panel();
			this.noneRadio = new System.Windows.Forms.RadioButton();
			this.sumRadio = new System.Windows.Forms.RadioButton();
			this.minimumRadio = new System.Windows.Forms.RadioButton();
			this.maximumRadio = new System.Windows.Forms.RadioButton();
			this.countRadio = new System.Windows.Forms.RadioButton();
			this.averageRadio = new System.Windows.Forms.RadioButton();


  			( ( System.ComponentModel.ISupportInitialize )( this.inboxControlStyler1 ) ).BeginInit();
			this.backgroundPanel.SuspendLayout();
			this.panelCheckboxes.SuspendLayout();
			this.panelRadios.SuspendLayout();
            this.SuspendLayout();


            // 
            // backgroundPanel
            // 
            resources.ApplyResources( this.backgroundPanel, "backgroundPanel" );
			this.backgroundPanel.Controls.Add( this.panelCheckboxes );
			this.backgroundPanel.Controls.Add( this.cancelButton );
			this.backgroundPanel.Controls.Add( this.okButton );
			this.backgroundPanel.Controls.Add( this.panelRadios );
            this.backgroundPanel.Name = "backgroundPanel";
			this.inboxControlStyler1.SetStyleSettings( this.backgroundPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// panelCheckboxes
			// 
			resources.ApplyResources( this.panelCheckboxes, "panelCheckboxes" );
			this.panelCheckboxes.BackColor = System.Drawing.Color.Transparent;
			this.panelCheckboxes.Controls.Add( this.sumCheckBox );
			this.panelCheckboxes.Controls.Add( this.averageCheckBox );
			this.panelCheckboxes.Controls.Add( this.maximumCheckBox );
			this.panelCheckboxes.Controls.Add( this.minimumCheckBox );
			this.panelCheckboxes.Controls.Add( this.countCheckBox );
			this.panelCheckboxes.Name = "panelCheckboxes";
			this.inboxControlStyler1.SetStyleSettings( this.panelCheckboxes, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));


			// 
			// sumCheckBox
			// 
			resources.ApplyResources( this.sumCheckBox, "sumCheckBox" );
			this.sumCheckBox.Name = "sumCheckBox";
			this.inboxControlStyler1.SetStyleSettings( this.sumCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// averageCheckBox
			// 
			resources.ApplyResources( this.averageCheckBox, "averageCheckBox" );
			this.averageCheckBox.Name = "averageCheckBox";
			this.inboxControlStyler1.SetStyleSettings( this.averageCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// maximumCheckBox
			// 
			resources.ApplyResources( this.maximumCheckBox, "maximumCheckBox" );
			this.maximumCheckBox.Name = "maximumCheckBox";
			this.inboxControlStyler1.SetStyleSettings( this.maximumCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// minimumCheckBox
			// 
			resources.ApplyResources( this.minimumCheckBox, "minimumCheckBox" );
			this.minimumCheckBox.Name = "minimumCheckBox";
			this.inboxControlStyler1.SetStyleSettings( this.minimumCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// countCheckBox
			// 
			resources.ApplyResources( this.countCheckBox, "countCheckBox" );
			this.countCheckBox.Name = "countCheckBox";
			this.inboxControlStyler1.SetStyleSettings( this.countCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// cancelButton
			// 
			resources.ApplyResources( this.cancelButton, "cancelButton" );
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.inboxControlStyler1.SetStyleSettings( this.cancelButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// okButton
			// 
			resources.ApplyResources( this.okButton, "okButton" );
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.inboxControlStyler1.SetStyleSettings( this.okButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// panelRadios
			// 
			resources.ApplyResources( this.panelRadios, "panelRadios" );
			this.panelRadios.BackColor = System.Drawing.Color.Transparent;
			this.panelRadios.Controls.Add( this.noneRadio );
			this.panelRadios.Controls.Add( this.sumRadio );
			this.panelRadios.Controls.Add( this.minimumRadio );
			this.panelRadios.Controls.Add( this.maximumRadio );
			this.panelRadios.Controls.Add( this.countRadio );
			this.panelRadios.Controls.Add( this.averageRadio );
			this.panelRadios.Name = "panelRadios";
			this.inboxControlStyler1.SetStyleSettings( this.panelRadios, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));


			// 
			// noneRadio
			// 
			resources.ApplyResources( this.noneRadio, "noneRadio" );
			this.noneRadio.Name = "noneRadio";
			this.inboxControlStyler1.SetStyleSettings( this.noneRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// sumRadio
			// 
			resources.ApplyResources( this.sumRadio, "sumRadio" );
			this.sumRadio.Name = "sumRadio";
			this.inboxControlStyler1.SetStyleSettings( this.sumRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// minimumRadio
			// 
			resources.ApplyResources( this.minimumRadio, "minimumRadio" );
			this.minimumRadio.Name = "minimumRadio";
			this.inboxControlStyler1.SetStyleSettings( this.minimumRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// maximumRadio
			// 
			resources.ApplyResources( this.maximumRadio, "maximumRadio" );
			this.maximumRadio.Name = "maximumRadio";
			this.inboxControlStyler1.SetStyleSettings( this.maximumRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


  			// 
			// countRadio
			// 
			resources.ApplyResources( this.countRadio, "countRadio" );
			this.countRadio.Name = "countRadio";
			this.inboxControlStyler1.SetStyleSettings( this.countRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
			// averageRadio
			// 
			resources.ApplyResources( this.averageRadio, "averageRadio" );
			this.averageRadio.Name = "averageRadio";
			this.inboxControlStyler1.SetStyleSettings( this.averageRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			// 
            // SummaryControl
            // 

			resources.ApplyResources(this, "$this");

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add( this.backgroundPanel );
            this.Name = "SummaryControl";
			this.inboxControlStyler1.SetStyleSettings( this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));


			( ( System.ComponentModel.ISupportInitialize )( this.inboxControlStyler1 ) ).EndInit();
			this.backgroundPanel.ResumeLayout( false );
			this.panelCheckboxes.ResumeLayout( false );
			this.panelRadios.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion Component Designer generated code
    }
}
