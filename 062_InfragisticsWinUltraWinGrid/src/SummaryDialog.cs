using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using System.Resources;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Dialog for configuring summaries for an UltraGridColumn
	/// </summary>
	public class SummaryDialog : AppStyledDialogBase
	{
		/// <summary>
		/// The column for which we are presenting the summaries
		/// </summary>
		UltraGridColumn					column;
		SummaryControl					summaryControl;
		Icon							defaultIcon;

		/// <summary>
		/// This is static, so after one failed Ultra construction every later dialog in the process
		/// builds the plain control without retrying.
		/// </summary>
		static bool						UseInbox;

		#region Constructors

		internal SummaryDialog(UltraGridColumn column)
		{
			// Call the designer-generated method
			//
			this.InitializeComponent();

			// Initialize all the dialog strings.  The reason that this is Inside the SummaryDialog and not the SummaryBuilderCode
			// is that this configures the dialog that is shown from the Summaries collection editor.
			//
			InitializeDialogStrings();

			if (UseInbox)
			{
				this.summaryControl = new SummaryControl(column);
			}
			else
			{
				try
				{
					this.summaryControl = new SummaryControlUltra(column);
				}
				catch (Exception)
				{
					// The flag is set before the fallback so IsUsingInfragisticsControls reports
					// false from now on, for this and every later dialog.
					UseInbox = true;
					this.summaryControl = new SummaryControl(column);
				}
			}
				
			// The control fills the form. It is added only after the Accept and Cancel buttons are
			// wired.
			this.summaryControl.Dock = DockStyle.Fill;

			this.column = column;
			// AcceptButton and CancelButton are read from the control after it is built, so they
			// refer to whichever buttons it ended up with, Ultra or inbox.
			this.AcceptButton = this.summaryControl.OKButton;
			this.CancelButton = this.summaryControl.CancelButton;

			// Add the SummaryControl to the form
			//
			this.Controls.Add(this.summaryControl);
		}

		#endregion //Constructors

		#region Base Class Overrides

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the SummaryDialog and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// clean up managed resources
			//
			if( disposing )
			{
				// The form's Icon is cleared before defaultIcon is disposed, so the form never
				// holds a disposed icon.
				this.Icon = null;

				if (this.defaultIcon != null)
				{

					this.Icon = null;
					this.defaultIcon.Dispose();
					this.defaultIcon = null;
				}
			}

			// call the base class
			//
			base.Dispose(disposing);
		}
		#endregion //Dispose

		/// <summary>
		/// Handles StyleLibraryNameChanged notifications
		/// </summary>
		protected override void OnStyleLibraryNameChanged(string styleLibraryName)
		{
			this.summaryControl.StyleLibraryName = styleLibraryName;
		}

		/// <summary>
		/// Handles StyleSetNameChanged notifications
		/// </summary>
		protected override void OnStyleSetNameChanged(string styleSetName)
		{
			this.summaryControl.StyleSetName = styleSetName;
		}

		/// <summary>
		/// Handles UseAppStylingChanged notifications
		/// </summary>
		protected override void OnUseAppStylingChanged(bool useAppStyling)
		{
			this.summaryControl.UseAppStyling = useAppStyling;
		}
		
		#endregion //Base Class Overrides

		#region Methods

		#region ImageAverage

		/// <summary>
		/// Image used for the "Average" option
		/// </summary>
		/// <remarks>
		/// If this is not set, the default image will be used.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image ImageAverage
		{
			get { return this.summaryControl.ImageAverage; }
			set { this.summaryControl.ImageAverage = value; }
		}

		#endregion // ImageAverage

		#region ImageCount

		/// <summary>
		/// Image used for the Count option
		/// </summary>
		/// <remarks>
		/// If this is not set, the default image will be used.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image ImageCount
		{
			get { return this.summaryControl.ImageCount; }
			set { this.summaryControl.ImageCount = value; }
		}

		#endregion // ImageCount

		#region ImageMaximum

		/// <summary>
		/// Image used for the "Maximum" option
		/// </summary>
		/// <remarks>
		/// If this is not set, the default image will be used.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image ImageMaximum
		{
			get { return this.summaryControl.ImageMaximum; }
			set { this.summaryControl.ImageMaximum = value; }
		}

		#endregion // ImageMaximum

		#region ImageMinimum

		/// <summary>
		/// Image used for the "Minimum" option
		/// </summary>
		/// <remarks>
		/// If this is not set, the default image will be used.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image ImageMinimum
		{
			get { return this.summaryControl.ImageMinimum; }
			set { this.summaryControl.ImageMinimum = value; }
		}

		#endregion // ImageMinimum

		#region ImageNone

		/// <summary>
		/// Image used for the "None" option
		/// </summary>
		/// <remarks>
		/// If this is not set, the default image will be used.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image ImageNone
		{
			get { return this.summaryControl.ImageNone; }
			set { this.summaryControl.ImageNone = value; }
		}

		#endregion // ImageNone

		#region ImageSum

		/// <summary>
		/// Image used for the "Sum" option
		/// </summary>
		/// <remarks>
		/// If this is not set, the default image will be used.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image ImageSum
		{
			get { return this.summaryControl.ImageSum; }
			set { this.summaryControl.ImageSum = value; }
		}

		#endregion // ImageSum

		#endregion // Methods

		#region Properties (Internal)

		#region IsUsingInfragisticsControls
		/// <summary>
		/// Indicates whether Infragistics button controls are being used in the summary dialog.
		/// </summary>
		public bool IsUsingInfragisticsControls
		{
			// This reflects the static fallback flag, so it reports the process-wide choice, not
			// only this dialog's.
			get { return !UseInbox; }
		}
		#endregion //IsUsingInfragisticsControls

		#endregion // Properties (Internal)

		#region Private Methods
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryDialog));
			this.SuspendLayout();
			// 
			// SummaryDialog
			// 
			resources.ApplyResources(this, "$this");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SummaryDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion

		#region InitializeDialogStrings

		/// <summary>
		/// Locallizes all the strings in the dialog.
		/// Initializes all properties that are from resources.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.Text						= SR.GetString( "LDR_SelectSummaries" );
			// The accessible name follows the localized caption, so the two stay equal.
			this.AccessibleName				= this.Text;
			this.AccessibleDescription		= SR.GetString("LDR_SelectSummaries_AccessibleDescription");
		}

		#endregion // InitializeDialogStrings
		#endregion // Private Methods

		#region Internal Methods

		#region ShowSummaryDialog
		/// <summary>
		/// Shows the SummaryDialog.  Only allows showing the dialog through the wrapper class.
		/// </summary>
		/// <returns>True if the Dialog has been dirtied and need to be sychronized.</returns>
		internal bool ShowSummaryDialog()
		{
			// This always shows for the column given to the constructor.
			return this.Show( this.column );
		}
		#endregion // ShowSummaryDialog

		#region Show

		/// <summary>
        /// Shows the SummaryDialog for the specified <see cref="UltraGridColumn"/>.
		/// </summary>
		/// <param name="column">The column for which to show the summary dialog</param>
		/// <returns>True if the Dialog has been dirtied and need to be sychronized.</returns>
		internal bool Show( UltraGridColumn column )
		{
			// A null column, a column without a Band, or one without a DataType raises
			// ArgumentNullException before anything is shown.
			if ( null == column || null == column.Band || null == column.DataType)
			{
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_149"), SR.GetString("LE_ArgumentNullException_103") );
			}

			// initialize the column reference
			//
			this.summaryControl.Column = column;

			// Get the a handle for the parent window
			//
			IWin32Window parent = null;
			
			// Any failure walking from the column to the grid's form is swallowed. The parent then
			// stays null and ShowDialog picks its default owner.
			try
			{
				parent = column.Layout.Grid.EditorContainerControl.FindForm();
			}
			catch (Exception)
			{
			}

			// call the base class
			//
			this.Icon = this.summaryControl.IconDialog;

			// The icon assigned just above is whatever the control reports at this moment, so
			// later changes to the settings show on the next Show.
			DialogResult result = this.ShowDialog( parent );

			bool isDirty = false;

			// Only OK synchronizes the summaries. Cancel or closing the window returns false and
			// leaves the collection untouched.
			if (DialogResult.OK == result)
			{
				// Synchronize the summaries collection
				//
				isDirty = this.summaryControl.SynchronizeSummaries();
			}

			return isDirty;
		} 

		#endregion // Show

		#endregion // Internal Methods
	}

    /// <summary>
    /// Settable properties used by the SummaryDialog when it launches.
    /// </summary>
    public class SummaryDialogSettings : SubObjectBase
    {
        #region Member Variables

        /// <summary>
        /// Each option keeps a user value, an image loaded lazily from resources, and an Assigned
        /// flag. The Resolved getters and ShouldSerialize test the flag, not the value.
        /// </summary>
        private Icon iconDialog;
        private Icon iconDefault;
        private System.Drawing.Image imageUsedToCreateDefaultIcon;

        /// <summary>
        /// This is true only when the assigned icon differs from the default built from the
        /// layout's summary button image.
        /// </summary>
        private bool iconDialogAssigned;

        // SummaryDialog Images
        //
        private Image imageAverage;
        private Image imageAverageFromResource;
        private bool imageAverageAssigned;

        private Image imageCount;
        private Image imageCountFromResource;
        private bool imageCountAssigned;

        private Image imageMaximum;
        private Image imageMaximumFromResource;
        private bool imageMaximumAssigned;

        private Image imageMinimum;
        private Image imageMinimumFromResource;
        private bool imageMinimumAssigned;

        private Image imageNone;
        private Image imageNoneFromResource;
        private bool imageNoneAssigned;

        private Image imageSum;
        private Image imageSumFromResource;
        private bool imageSumAssigned;
        
        private UltraGridLayout             layout;

        #endregion //Member Variables

        /// <summary>
        /// Creates a new instance of SummaryDialogSettings
        /// </summary>
        /// <param name="layout"></param>
        public SummaryDialogSettings(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        /// <summary>
        /// Cleans up any resources being held onto.  Setting variables to null and dipose of
        /// any icons.
        /// </summary>
        protected override void OnDispose()
        {
            // lets not hold onto any images unnecessarily
            object prop = null;

            if (this.imageAverageFromResource != null)
            {
                // A resource image is disposed only when a cached value is found and it is a
                // different object. If the cache still returns this same image, or no value is
                // found, the field is only released. This way an image still handed out by the
                // cache is not disposed under it.
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageAverage, out prop) &&
                    !object.Equals(prop, this.imageAverageFromResource))
                {
                    this.imageAverageFromResource.Dispose();
                }

                // The field is nulled in every case, so a later getter call would load a fresh
                // resource image.
                this.imageAverageFromResource = null;
            }

            if (this.imageCountFromResource != null)
            {
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageCount, out prop) &&
                    !object.Equals(prop, this.imageCountFromResource))
                {
                    this.imageCountFromResource.Dispose();
                }

                this.imageCountFromResource = null;
            }

            if (this.imageMaximumFromResource != null)
            {
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageMaximum, out prop) &&
                    !object.Equals(prop, this.imageMaximumFromResource))
                {
                    this.imageMaximumFromResource.Dispose();
                }

                this.imageMaximumFromResource = null;
            }

            if (this.imageMinimumFromResource != null)
            {
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageMinimum, out prop) &&
                    !object.Equals(prop, this.imageMinimumFromResource))
                {
                    this.imageMinimumFromResource.Dispose();
                }

                this.imageMinimumFromResource = null;
            }

            if (this.imageNoneFromResource != null)
            {
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageNone, out prop) &&
                    !object.Equals(prop, this.imageNoneFromResource))
                {
                    this.imageNoneFromResource.Dispose();
                }

                this.imageNoneFromResource = null;
            }

            if (this.imageSumFromResource != null)
            {
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageSum, out prop) &&
                    !object.Equals(prop, this.imageSumFromResource))
                {
                    this.imageSumFromResource.Dispose();
                }

                this.imageSumFromResource = null;
            }

            if (this.iconDefault != null)
            {
                // The default icon follows the same rule as the images: it is disposed only when
                // the cache holds something else.
                if (StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogIcon , out prop) &&
                    !object.Equals(prop, this.iconDefault))
                {
                    this.iconDefault.Dispose();
                }

                this.iconDefault = null;
            }

            this.iconDialog								= null;
            this.imageUsedToCreateDefaultIcon			= null;
            this.imageAverage							= null;
            this.imageCount								= null;
            this.imageMaximum							= null;
            this.imageMinimum							= null;
            this.imageNone								= null;
            this.imageSum								= null;
            // The layout is dropped last because every cache lookup above needs it.
            this.layout									= null;

            base.OnDispose();
        }

        #region IconDialog

        /// <summary>
        /// Gets or sets the icon for the SummaryDialog as a property on the dialog.
        /// </summary>
        public Icon IconDialog
        {
            get
            {
                return this.IconDialogResolved;
            }
            set
            {
                // Assigning a value equal to the default counts as unassigned. It stores null, so
                // the property is not serialized. Assigning null does count as assigned, and then
                // the default is not offered as the fallback.
                this.iconDialogAssigned = !object.Equals(value, this.IconDefault);
                this.iconDialog = this.iconDialogAssigned ? value : null;
                // The layout's cached resolved values are marked dirty so the next Resolved read
                // sees the new value.
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the IconDialog property to its default value.
        /// </summary>
        public void ResetIconDialog()
        {
            this.iconDialogAssigned = false;
            this.iconDialog = null;
        }

        /// <summary>
        /// Determines if the IconDialog should be serialized.
        /// </summary>
        /// <returns>Returns true if the IconDialog property has been assigned off of the default value.</returns>
        public bool ShouldSerializeIconDialog()
        {
            // This returns the flag, not whether iconDialog is non-null, so a null that was
            // deliberately assigned is still serialized.
            return true == this.iconDialogAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the IconDialog property.
        /// </summary>
        public Icon IconDialogResolved
        {
            get
            {
                // The default is passed only when nothing was assigned, so an assigned value, even
                // null, is never replaced by the default here.
                return (Icon)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogIcon, this.iconDialog, null, this.iconDialogAssigned ? null : this.IconDefault);
            }
        }
        #endregion //IconDialog

        #region ImageAverage

        /// <summary>
        /// Image used for the "Average" option.
        /// </summary>
        /// <remarks>
        /// If this is not set, the default image will be used.
        /// </remarks>
        public Image ImageAverage
        {
            get
            {
                return this.ImageAverageResolved;
            }
            set
            {
                // Comparing against ImageAverageFromResource loads the resource image on the first
                // set if it was not already loaded.
                this.imageAverageAssigned = !object.Equals(value, this.ImageAverageFromResource);
                this.imageAverage = this.imageAverageAssigned ? value : null;
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the ImageAverage property to its default value.
        /// </summary>
        public void ResetImageAverage()
        {
            this.imageAverageAssigned = false;
            this.imageAverage = null;
        }

        /// <summary>
        /// Determines if the ImageAverage should be serialized.
        /// </summary>
        /// <returns>Returns true if the ImageAverage property has been assigned off of the default value.</returns>
        public bool ShouldSerializeImageAverage()
        {
            return this.imageAverageAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the ImageAverage property.
        /// </summary>
        public Image ImageAverageResolved
        {
            get
            {
                // Same resolution as the icon: the resource image is the fallback only while the
                // property is unassigned.
                return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageAverage, this.imageAverage, null, this.imageAverageAssigned ? null : this.ImageAverageFromResource);
            }
        }
        #endregion ImageAverage

        #region ImageCount

        /// <summary>
        /// Image used for the Count option.
        /// </summary>
        /// <remarks>
        /// If this is not set, the default image will be used.
        /// </remarks>
        public Image ImageCount
        {
            get
            {
                return this.ImageCountResolved;
            }
            set
            {
                // Same rule as ImageAverage: assigning the resource image itself resets to
                // unassigned.
                this.imageCountAssigned = !object.Equals(value, this.ImageCountFromResource);
                this.imageCount = this.imageCountAssigned ? value : null;
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the ImageCount property to its default value.
        /// </summary>
        public void ResetImageCount()
        {
            this.imageCountAssigned = false;
            this.imageCount = null;
        }

        /// <summary>
        /// Determines if the ImageCount should be serialized.
        /// </summary>
        /// <returns>Returns true if the ImageCount property has been assigned off of the default value.</returns>
        public bool ShouldSerializeImageCount()
        {
            return this.imageCountAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the ImageCount property.
        /// </summary>
        public Image ImageCountResolved
        {
            get
            {
                return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageCount, this.imageCount, null, this.imageCountAssigned ? null : this.ImageCountFromResource);
            }
        }
        #endregion ImageCount

        #region ImageMaximum

        /// <summary>
        /// Image used for the "Maximum" option.
        /// </summary>
        /// <remarks>
        /// If this is not set, the default image will be used.
        /// </remarks>
        public Image ImageMaximum
        {
            get
            {
                return this.ImageMaximumResolved;
            }
            set
            {
                // Same rule as ImageAverage: assigning the resource image itself resets to
                // unassigned.
                this.imageMaximumAssigned = !object.Equals(value, this.ImageMaximumFromResource);
                this.imageMaximum = this.imageMaximumAssigned ? value : null;
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the ImageMaximum property to its default value.
        /// </summary>
        public void ResetImageMaximum()
        {
            this.imageMaximumAssigned = false;
            this.imageMaximum = null;
        }

        /// <summary>
        /// Determines if the ImageMaximum should be serialized.
        /// </summary>
        /// <returns>Returns true if the ImageMaximum property has been assigned off of the default value.</returns>
        public bool ShouldSerializeImageMaximum()
        {
            return this.imageMaximumAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the ImageMaximum property.
        /// </summary>
        public Image ImageMaximumResolved
        {
            get
            {
                return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageMaximum, this.imageMaximum, null, this.imageMaximumAssigned ? null : this.ImageMaximumFromResource);
            }
        }
        #endregion ImageMaximum

        #region ImageMinimum

        /// <summary>
        /// Image used for the "Minimum" option.
        /// </summary>
        /// <remarks>
        /// If this is not set, the default image will be used.
        /// </remarks>
        public Image ImageMinimum
        {
            get
            {
                return this.ImageMinimumResolved;
            }
            set
            {
                // Same rule as ImageAverage: assigning the resource image itself resets to
                // unassigned.
                this.imageMinimumAssigned = !object.Equals(value, this.ImageMinimumFromResource);
                this.imageMinimum = this.imageMinimumAssigned ? value : null;
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the ImageMinimum property to its default value.
        /// </summary>
        public void ResetImageMinimum()
        {
            this.imageMinimumAssigned = false;
            this.imageMinimum = null;
        }

        /// <summary>
        /// Determines if the ImageMinimum should be serialized.
        /// </summary>
        /// <returns>Returns true if the ImageMinimum property has been assigned off of the default value.</returns>
        public bool ShouldSerializeImageMinimum()
        {
            return this.imageMinimumAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the ImageMinimum property.
        /// </summary>
        public Image ImageMinimumResolved
        {
            get
            {
                return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageMinimum, this.imageMinimum, null, this.imageMinimumAssigned ? null : this.ImageMinimumFromResource);
            }
        }
        #endregion ImageMinimum

        #region ImageNone

        /// <summary>
        /// Image used for the "None" option.
        /// </summary>
        /// <remarks>
        /// If this is not set, the default image will be used.
        /// </remarks>
        public Image ImageNone
        {
            get
            {
                return this.ImageNoneResolved;
            }
            set
            {
                // Same rule as ImageAverage: assigning the resource image itself resets to
                // unassigned.
                this.imageNoneAssigned = !object.Equals(value, this.ImageNoneFromResource);
                this.imageNone = this.imageNoneAssigned ? value : null;
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the ImageNone property to its default value.
        /// </summary>
        public void ResetImageNone()
        {
            this.imageNoneAssigned = false;
            this.imageNone = null;
        }

        /// <summary>
        /// Determines if the ImageNone should be serialized.
        /// </summary>
        /// <returns>Returns true if the ImageNone property has been assigned off of the default value.</returns>
        public bool ShouldSerializeImageNone()
        {
            return this.imageNoneAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the ImageNone property.
        /// </summary>
        public Image ImageNoneResolved
        {
            get
            {
                return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageNone, this.imageNone, null, this.imageNoneAssigned ? null : this.ImageNoneFromResource);
            }
        }
        #endregion ImageNone

        #region ImageSum

        /// <summary>
        /// Image used for the "Sum" option.
        /// </summary>
        /// <remarks>
        /// If this is not set, the default image will be used.
        /// </remarks>
        public Image ImageSum
        {
            get
            {
                return this.ImageSumResolved;
            }
            set
            {
                // Same rule as ImageAverage: assigning the resource image itself resets to
                // unassigned.
                this.imageSumAssigned = !object.Equals(value, this.ImageSumFromResource);
                this.imageSum = this.imageSumAssigned ? value : null;
                StyleUtils.DirtyCachedPropertyVals(this.layout);
            }
        }

        /// <summary>
        /// Resets the ImageSum property to its default value.
        /// </summary>
        public void ResetImageSum()
        {
            this.imageSumAssigned = false;
            this.imageSum = null;
        }

        /// <summary>
        /// Determines if the ImageSum should be serialized.
        /// </summary>
        /// <returns>Returns true if the ImageSum property has been assigned off of the default value.</returns>
        public bool ShouldSerializeImageSum()
        {
            return this.imageSumAssigned;
        }

        /// <summary>
        /// Gets the resolved value of the ImageSum property.
        /// </summary>
        public Image ImageSumResolved
        {
            get
            {
                return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageSum, this.imageSum, null, this.imageSumAssigned ? null : this.ImageSumFromResource);
            }
        }
        #endregion ImageSum

        #region IconDefault
        private Icon IconDefault
        {
            get
            {
                // The icon is rebuilt only when the layout returns a different SummaryButtonImage
                // object than the one last used. Otherwise the existing iconDefault is returned.
                Image currentImageButtonImage = this.layout.SummaryButtonImage;

                // we don't have be too strict with our cache comparrison because
                // we're holding onto the last image which makes our default icon
                if (!object.Equals(this.imageUsedToCreateDefaultIcon, currentImageButtonImage))
                {
                    // The work happens on a copy, so MakeTransparent does not alter the layout's
                    // image. The copy is disposed when this block ends, after GetHicon has
                    // produced the icon handle.
                    using (Bitmap orgBmp = new Bitmap(currentImageButtonImage))
                    {
                        // With no argument, MakeTransparent takes the colour of the bitmap's
                        // lower-left pixel as the transparent colour.
                        orgBmp.MakeTransparent();
                        this.iconDefault = Icon.FromHandle(orgBmp.GetHicon());
                        // The source image is recorded only after the icon is created. If the
                        // Bitmap constructor throws, the next read tries again.
                        this.imageUsedToCreateDefaultIcon = currentImageButtonImage;
                    }
                }

                return this.iconDefault;
            }
        }
        #endregion IconDefault

        #region Images not owned by the grid

        #region ImageAverageFromResource
        private Image ImageAverageFromResource
        {
            get
            {
                // Each resource image loads once per settings instance and is reused until
                // OnDispose.
                if (null == this.imageAverageFromResource)
                    this.imageAverageFromResource = UltraGridLayout.GetImageFromResourse("Images.SummaryDialog_Average.png");

                return this.imageAverageFromResource;
            }
        }
        #endregion ImageAverageFromResource

        #region ImageCountFromResource
        private Image ImageCountFromResource
        {
            get
            {
                if (null == this.imageCountFromResource)
                    this.imageCountFromResource = UltraGridLayout.GetImageFromResourse("Images.SummaryDialog_Count.png");

                return this.imageCountFromResource;
            }
        }
        #endregion ImageCountFromResource

        #region ImageMaximumFromResource
        private Image ImageMaximumFromResource
        {
            get
            {
                if (null == this.imageMaximumFromResource)
                    this.imageMaximumFromResource = UltraGridLayout.GetImageFromResourse("Images.SummaryDialog_Max.png");

                return this.imageMaximumFromResource;
            }
        }
        #endregion ImageMaximumFromResource

        #region ImageMinimumFromResource
        private Image ImageMinimumFromResource
        {
            get
            {
                if (null == this.imageMinimumFromResource)
                    this.imageMinimumFromResource = UltraGridLayout.GetImageFromResourse("Images.SummaryDialog_Min.png");

                return this.imageMinimumFromResource;
            }
        }
        #endregion ImageMinimumFromResource
        #region ImageNoneFromResource
        private Image ImageNoneFromResource
        {
            get
            {
                if (null == this.imageNoneFromResource)
                    this.imageNoneFromResource = UltraGridLayout.GetImageFromResourse("Images.SummaryDialog_None.png");

                return this.imageNoneFromResource;
            }
        }
        #endregion ImageNoneFromResource

        #region ImageSumFromResource
        private Image ImageSumFromResource
        {
            get
            {
                if (null == this.imageSumFromResource)
                    this.imageSumFromResource = UltraGridLayout.GetImageFromResourse("Images.SummaryDialog_Sum.png");

                return this.imageSumFromResource;
            }
        }
        #endregion ImageSumFromResource

        #endregion Images not owned by the grid

    }

    #region FixedSummaryAreaUIElement

    /// <summary>
    /// Used while browsing rows to display the summaries in the fixed summaries area of the grid.
    /// </summary>
    public class FixedSummaryAreaUIElement : UIElement
    {
        #region Constructor

        internal FixedSummaryAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructor

        #region Properties

		#region Rows

        private RowsCollection Rows
		{
			get { return (RowsCollection) this.GetContext( typeof(RowsCollection), true); }
		}

		#endregion //Rows

		#region SummaryValues

		internal SummaryValuesCollection SummaryValues
		{
			get { return (SummaryValuesCollection)this.GetContext(typeof(SummaryValuesCollection), true); }
		}

		#endregion //SummaryValues

		#region SummaryDisplayAreaContext
		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get { return (SummaryDisplayAreaContext)this.GetContext(typeof(SummaryDisplayAreaContext)) ; }
		}
		#endregion //SummaryDisplayAreaContext
        
		#endregion Properties

        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance of this object.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {

        }

        #endregion // InitAppearance

        #region BorderStyle

        /// <summary>
        /// Gets the border style for the element. Here we are returning 'None' border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Called to draw the background colors for the element.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            
        }

        #endregion //DrawBackColor

        #region PositionChildElements

        /// <summary>
        /// Posiitons the SummaryArea child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Get the UIElements collection so we can reuse them if possible.
            UIElementsCollection oldChildElements = childElementsCollection;
            // The existing children are set aside and the collection nulled so matching line
            // elements can be taken back one by one with ExtractExistingElement. The leftovers are
            // cleared at the end.
            childElementsCollection = null;

            // Get the Rows collection of the current row-collection.
            RowsCollection rows = this.Rows;
            // With no rows, no summaries on the band, or no summary values, the method returns
            // with the collection nulled, so the area shows no lines.
            if (null == rows)
				return;

            // Get the band which will have the fixed summary values cached in it.
			UltraGridBand band = rows.Band;
			if (!band.HasSummaries )
				return;

            // Get the SummaryValueCollection which contains the cached summary values for the rows 
			// collection being displayed
			SummaryValuesCollection summaryValues = rows.SummaryValues;										
			if (null == summaryValues)
				return;

            // Get the rect of the summary area excluding the borders.
            Rectangle rectRemaining = this.RectInsideBorders;

            // Loop over the cached SummaryValues.
            int line = 0;
			// Lines are numbered from 0 and the loop stops at the first line whose height is zero
			// or negative. If line 0 has no height, no children are made.
			while (true)
			{				
				int height = summaryValues.GetFixedSummaryLineHeight(this.SummaryDisplayAreaContext, line);
				if( height <= 0 )
					break;
                
                FixedSummaryLineUIElement oldElement = (FixedSummaryLineUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(FixedSummaryLineUIElement), true);

				// Get the new UIelement.
				if (null == oldElement)
				{
                    // A new element is created only when no old one is left to reuse. A reused one
                    // is re-pointed at this line number.
                    oldElement = new FixedSummaryLineUIElement(this, line);
				}
				else
				{
					//Reinitialize the UIelement for the next summary value.
					oldElement.Initialize(line);
				}
				
				// Get the new rect for the summary value UIElement.
				Rectangle rectNew = rectRemaining;
				// The line starts at the top of what is left and takes the cached height for that
				// line.
				rectNew.Height = height;

				// Do not use border-style if this is not the first summary in the overall summaries area in
				// order to avoid double-borders being drawn next to each other.
				
				if (0 != line)
				{
					if (band.Layout.CanMergeAdjacentBorders(band.BorderStyleSummaryValueResolved))
					{
						int borderThickness = band.Layout.GetBorderThickness(band.BorderStyleSummaryValueResolved);
						// Example: with a border thickness of 1, a second line that would start at
						// y=50 starts at 49, so its top border overlaps the bottom border of the
						// line above instead of drawing beside it.
						rectNew.Y -= borderThickness;
					}
				}

                // If this was the last summary then the height may not be the cached max summary height because the area height was truncated.
				if (0 >= summaryValues.GetFixedSummaryLineHeight(this.SummaryDisplayAreaContext, line + 1))
				{
					// The last line is stretched or cut to reach the bottom of the area. For
					// example, with the area bottom at 100 and the line top at 70, its height
					// becomes 30 whatever the cached height was.
					rectNew.Height = rectRemaining.Bottom - rectNew.Top;
				}

				// Calculate the bottom area rect.
				rectRemaining.Height = rectRemaining.Bottom - rectNew.Bottom;
				// The remaining area begins at the bottom of the line just placed. The overlap
				// shift above therefore carries into every later line.
				rectRemaining.Y = rectNew.Bottom;

				// Position the summary value element.
				oldElement.Rect = rectNew;
				this.ChildElements.Add(oldElement);
                

				line++;

			}

            // Clear any remaining elements in our cached collection.
			if (null != oldChildElements)
			{
				// Elements that were not reused are cleared here.
				oldChildElements.Clear();
			}
        }

        #endregion //PositionChildElements

        #endregion // Base Class Overrides
    }
    #endregion // FixedSummaryAreaUIElement

    #region FreeFormSummaryAreaUIElement

    /// <summary>
    /// Used for Displaying SummaryValues in the FreeFormSummaryArea while browsing rows
    /// </summary>
    public class FreeFormSummaryAreaUIElement : UIElement
    {
        #region Constructor
      
        internal FreeFormSummaryAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion // Constructor

        #region Properties

		#region Rows

        private RowsCollection Rows
		{
			get { return (RowsCollection)this.GetContext(typeof(RowsCollection), true); }
		}

		#endregion //Rows

		#region SummaryValues

		internal SummaryValuesCollection SummaryValues
		{
			get { return (SummaryValuesCollection)this.GetContext(typeof(SummaryValuesCollection), true); }
		}

		#endregion //SummaryValues

		#region SummaryDisplayAreaContext
		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get { return (SummaryDisplayAreaContext)this.GetContext(typeof(SummaryDisplayAreaContext)); }
		}
		#endregion //SummaryDisplayAreaContext

		#endregion Properties

        #region Base Class Overrides

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance of this object.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            
        }

        #endregion // InitAppearance

        #region BorderStyle
        /// <summary>
        /// Gets the border style for the element. Here we are returning 'None' border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion BorderStyle

        #region DrawBackColor
        /// <summary>
        /// Called to draw the background colors for the element.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            
        }

        #endregion //DrawBackColor

        #region PositionChildElements

        /// <summary>
        /// Called while creating child elements. Here we are adding FreeFormSummaryAreaLineUIElements
        /// into the child elements collection.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Get the UIElements collection so we can reuse them if possible.
            UIElementsCollection oldChildElements = childElementsCollection;
            // The existing children are set aside for reuse, exactly as in
            // FixedSummaryAreaUIElement. Whatever is not taken back is cleared at the end.
            childElementsCollection = null;

			// Get the Rows collection of the current row-collection.
			RowsCollection rows = this.Rows;
            // With no rows, no summaries on the band, or no summary values, the method returns
            // with no lines.
            if( null == rows )
				return;

            // Get the band which will have the fixed summary values cached in it.
			UltraGridBand band = rows.Band;
			if ( !band.HasSummaries )
                return;

            // Get the SummaryValueCollection which contains the cached summary values for the rows 
			// collection being displayed
			SummaryValuesCollection summaryValues = rows.SummaryValues;	
            if ( null == summaryValues )
				return;

			// Get the rect of the summary area excluding the borders.
            Rectangle rectRemaining = this.RectInsideBorders;

			// Loop over the cached SummaryValues.
			int line = 0;	
			// The loop stops at the first free-form line whose height is zero or negative.
			while ( true )
			{				
				int height = summaryValues.GetFreeFormSummaryLineHeight( this.SummaryDisplayAreaContext, line );
				if( height <= 0 )
					break;

                FreeFormSummaryLineUIElement oldElement = (FreeFormSummaryLineUIElement)UIElement.ExtractExistingElement(
					oldChildElements, typeof(FreeFormSummaryLineUIElement), true );                   
            
				// Get the new UIelement.
				if ( null == oldElement) 
				{
                    // A new element is created only when none is left to reuse. A reused one is
                    // re-pointed at this line.
                    oldElement = new FreeFormSummaryLineUIElement(this, line);
				}
				else
				{
					//Reinitialize the UIelement for the next summary value.
					oldElement.Initialize(line);
				}
				
				// Get the new rect for the summary value UIElement.
				Rectangle rectNew = rectRemaining;
				rectNew.Height = height;

				// Do not apply border-style if this is not the first summary in the overall summaries area in
				// order to avoid double borders being drawn next to each other.
				if (0 != line) 
				{
					if ( band.Layout.CanMergeAdjacentBorders(band.BorderStyleSummaryValueResolved) )
					{
						int borderThickness = band.Layout.GetBorderThickness(band.BorderStyleSummaryValueResolved);
						// Lines after the first move up by the border thickness so mergeable
						// borders overlap instead of doubling.
						rectNew.Y -= borderThickness;
					}
				}

				// If this was the last summary then the height may not be the cached max summary height because the area height was truncated.

                if (0 >= summaryValues.GetFreeFormSummaryLineHeight(this.SummaryDisplayAreaContext, line + 1))
				{
					// The last line takes all the remaining height, so the lines always end at the
					// bottom of the area.
					rectNew.Height = rectRemaining.Bottom - rectNew.Top;
				}

				// Calculate the bottom area rect.
				rectRemaining.Height = rectRemaining.Bottom - rectNew.Bottom;
				// The next line starts where this one ends, including any overlap shift.
				rectRemaining.Y = rectNew.Bottom;

				// Position the summary value element.
				oldElement.Rect = rectNew;
				this.ChildElements.Add(oldElement);

				line++;

			}

			// Clear any remaining elements in our cached collection.
			if (null != oldChildElements)
			{
				// Elements that were not reused are cleared here.
				oldChildElements.Clear();
			}  
           
        }

        #endregion //PositionChildElements

        #endregion // Base Class Overrides
    }

    #endregion //FreeFormSummaryAreaUIElement
}
