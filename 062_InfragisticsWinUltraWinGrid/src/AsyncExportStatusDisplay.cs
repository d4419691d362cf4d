/*
 * Shows a half-transparent overlay with progress and completion panels for an UltraGrid's
 * asynchronous export. Assigning Grid registers the overlay with AsynchronousExportManager or
 * removes it, and copies the completion image and cancel-button setting from the grid's layout.
 * UpdateStatus copies the phase and row count from an AsyncExportOperation, and then VerifyUI lets
 * UpdateUI set the label text and the display mode. Setting the display mode swaps which of the
 * two panels is visible. Unless a custom image is assigned, the completion check mark is recolored
 * to the completion label's resolved fore color and cached until that color changes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraActivityIndicator;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	#region AsyncExportStatusDisplay class
	internal class AsyncExportStatusDisplay : System.Windows.Forms.Control
	{
		#region Private Vars

		/// <summary>
		/// Registration with AsynchronousExportManager follows this field going between null and
		/// non-null; the cancel button also uses it to find the running operation.
		/// </summary>
		private UltraGrid grid = null;
		private int rowCount = 0;
		/// <summary>
		/// Null until the first status arrives; UpdateUI sends null to its default branch, so the
		/// label texts stay as the designer left them.
		/// </summary>
		private AsyncExportOperation.AsyncExportPhase? status = null;
		/// <summary>
		/// Starts true so that the first VerifyUI call runs UpdateUI; the Status and RowCount
		/// setters raise it again on a change.
		/// </summary>
		private bool needsUpdate = true;

		private System.ComponentModel.IContainer components = null;

		private Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator ultraActivityIndicator1;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraLabel lblStatus;

		/// <summary>
		/// Holds the check mark loaded from the resource; it is only copied when recolored and
		/// never drawn on.
		/// </summary>
		private Image exportCompleteImage;

		/// <summary>
		/// Recolored copy of the default check mark, built for the color held in
		/// lastResolvedCompleteImageForeColor; null forces a rebuild on the next read.
		/// </summary>
		private Image exportCompleteImageResolved = null;
		private Color lastResolvedCompleteImageForeColor = Color.Empty;
		private Image asyncExportCompleteImage = null;

		private UltraPanel upProgress;
		private UltraLabel lblStatusComplete;
		private UltraPanel upProgressComplete;

		/// <summary>
		/// Uninitialized differs from both real modes, so the first assignment always applies panel
		/// visibility and animation.
		/// </summary>
		private DisplayMode currentDisplayMode = DisplayMode.Uninitialized;

		private string exportDocumentType = null;
		#endregion

		#region Constructor
		internal AsyncExportStatusDisplay()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// WinForms rejects a BackColor with alpha below 255 unless this style is on, so it
			// must be set before the next line, whose alpha 128 gives a half-see-through black
			// overlay.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.FromArgb(128, 0, 0, 0);
		}
		#endregion

		#region DefaultExportCompleteImage

		private Image DefaultExportCompleteImage
		{
			get
			{
				if (this.exportCompleteImage == null)
					this.exportCompleteImage = UltraGridLayout.GetImageFromResourse("Images.AsyncExportCompletedCheckMark.png");

				return this.exportCompleteImage;
			}
		}
		#endregion

		#region CurrentDisplayMode
		private DisplayMode CurrentDisplayMode
		{
			get
			{
				return this.currentDisplayMode;
			}

			set
			{
				// UpdateUI sets the mode on every status update, and this check keeps repeated
				// Normal assignments from toggling visibility or restarting the animation.
				if (this.currentDisplayMode != value)
				{
					this.currentDisplayMode = value;

					switch (this.currentDisplayMode)
					{
						case DisplayMode.Normal:
							{
								this.upProgress.Visible = true;
								this.upProgressComplete.Visible = false;
								this.ultraActivityIndicator1.AnimationEnabled = true;

								break;
							}
						case DisplayMode.Complete:
							{
								this.ultraActivityIndicator1.AnimationEnabled = false;

								// LayoutChildControls positions only upProgress, so the completion
								// panel borrows its current bounds to appear in the same place.
								this.upProgressComplete.SetBounds(this.upProgress.Left, this.upProgress.Top, this.upProgress.Width, this.upProgress.Height);

								this.upProgressComplete.Visible = true;
								this.upProgress.Visible = false;
								break;
							}
						default:
							{
								// Reached only when Uninitialized is assigned, which the mode
								// never returns to.
								System.Diagnostics.Debug.Assert(false, "Should never get here.");
								break;
							}
					}
				}
			}
		}
		#endregion //CurrentDisplayMode

		#region ExportCompleteImageResolved
		private Image ExportCompleteImageResolved
		{
			get
			{
				// A user-supplied image is shown as it is, with no recoloring and no caching.
				if (this.asyncExportCompleteImage != null)
					return this.asyncExportCompleteImage;

				Color c = this.GetResolvedCompleteImageForeColor();

				// A changed fore color, for example after the host restyles the label, drops the
				// cached bitmap so it is rebuilt below.
				if (!IsSameColor(c, this.lastResolvedCompleteImageForeColor))
				{
					this.exportCompleteImageResolved = null;
					this.lastResolvedCompleteImageForeColor = c;
				}

				if (this.exportCompleteImageResolved == null)
				{
					Image img				= this.DefaultExportCompleteImage;
					// Copying into a new Bitmap leaves the resource image untouched; the copy is
					// then overdrawn with the remap applied.
					Bitmap bmp				= new Bitmap(img);

					using (Graphics graphics = Graphics.FromImage(bmp))
					{
						using (ImageAttributes imgAttr = new ImageAttributes())
						{
							ColorMap[] remapTable	= new ColorMap[1];
							remapTable[0]			= new ColorMap();
							// Only pixels exactly equal to opaque black are remapped; with a red
							// fore color the black check mark becomes red, while pixels of any
							// other color keep their value.
							remapTable[0].OldColor	= Color.Black;
							remapTable[0].NewColor	= c;

							imgAttr.SetRemapTable(remapTable);

							Rectangle dest			= new Rectangle(0, 0, img.Width, img.Height);

							graphics.DrawImage(img, dest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttr);
						}
					}

					this.exportCompleteImageResolved = bmp;
				}

				return this.exportCompleteImageResolved;
			}
		}
		#endregion

		#region ExportDocumentType

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal string ExportDocumentType
		{
			get { return this.exportDocumentType; }
			set
			{
				this.exportDocumentType = value;
			}
		}
		#endregion //ExportDocumentType

		#region RowCount
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int RowCount
		{
			get { return this.rowCount; }
			set
			{
				if (this.rowCount != value)
				{
					this.rowCount = value;
					// Only a real change flags the UI; the same count pushed again leaves
					// needsUpdate as it is.
					this.needsUpdate = true;
				}
			}
		}
		#endregion

		#region Status
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal AsyncExportOperation.AsyncExportPhase? Status
		{
			get { return this.status; }
			set
			{
				if (this.status != value)
				{
					this.status = value;
					this.needsUpdate = true;

					// Fires only when the phase actually changes, and before UpdateStatus copies
					// the new row count.
					this.OnStatusChanged(EventArgs.Empty);
				}
			}
		}
		#endregion
		#region AsyncExportCompleteImage		

		[DefaultValue((string)null)]
		public System.Drawing.Image AsyncExportCompleteImage
		{
			get
			{
				return this.asyncExportCompleteImage;
			}
			set		
			{
				// for equality we check reference equality here, since users may make changes to the image without
				// re-assigning it too us, and we would miss image property changes if we did the comparison by value.
				if (value != this.asyncExportCompleteImage)
				{
					if (this.asyncExportCompleteImage != value)
					{
						this.asyncExportCompleteImage = value;
						// Rebuilds or swaps the completion label's image at once, so a newly
						// assigned image shows without waiting for a status change.
						this.UpdateCompletedImage();
					}
				}
			}
		}
		#endregion //AsyncExportCompleteImage

		#region Grid
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGrid Grid
		{
			get { return this.grid; }
			set
			{
				if (this.grid != value)
				{
					UltraGrid priorGrid = this.grid;
					this.grid = value;
					
					// Registration changes only on null transitions; moving straight from one grid
					// to another keeps the existing registration.
					if (this.grid == null)
						AsynchronousExportManager.RemoveExportStatusControl(this);
					else if (priorGrid == null)
						AsynchronousExportManager.AddExportStatusControl(this);

					if ( null != this.grid )
					{
						// The layout settings are read once, when the grid is assigned; changing
						// them on the layout later does not reach this control through this
						// setter.
						this.AsyncExportCompleteImage = grid.DisplayLayout.AsyncExportCompleteImage;
						
						this.ShowCancelButton = this.grid.DisplayLayout.AllowCancelAsyncExport;
					}
				}
			}
		}
		#endregion

		#region ShowCancelButton
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowCancelButton
		{
			// Control.Visible reports false while any ancestor is hidden, so this can read false
			// after being set true.
			get { return this.btnCancel.Visible; }
			set
			{
				this.btnCancel.Visible = value;
			}
		}
		#endregion
		#region Private methods

		#region GetExportCompleteImageResolvedForeColor

		private Color GetResolvedCompleteImageForeColor()
		{
			AppearanceData appData= new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor;

			// We have to resolve the appearance of our lblStatusCommplete control as it can have it's
			// fore color overriden by our hosting control.
			this.lblStatusComplete.ResolveAppearance(ref appData, ref flags);

			// A ForeColor bit cleared from flags means the appearance chain supplied a color; if
			// the bit is still set, ControlText is used instead.
			Color c = (long)AppearancePropFlags.ForeColor != ((long)AppearancePropFlags.ForeColor & (long)flags) ? appData.ForeColor : SystemColors.ControlText;

			c = Utilities.GetNonSystemColor(c);

			return c;
		}

		#endregion //GetExportCompleteImageResolvedForeColor	

		#region IsSameColor
		private static bool IsSameColor(Color color1, Color color2)
		{
			// convert any system colors to normal colors just so we are comparing similar data
			color1 = Utilities.GetNonSystemColor(color1);
			color2 = Utilities.GetNonSystemColor(color2);

			// Comparing ARGB values ignores color names: Color.Red and Color.FromArgb(255, 255, 0,
			// 0) count as equal here, though Color's == operator treats them as different.
			return color1.ToArgb() == color2.ToArgb();
		}
		#endregion //IsSameColor

		#region LayoutChildControls
		private void LayoutChildControls()
		{
			// The margins and sizes are scaled to the grid's DPI so the panel keeps its
			// proportions on high-DPI displays.
			Size marginSize = DpiUtilities.ConvertToScaledDpi(this.grid, new Size(12, 14));
			var vertSpacing = DpiUtilities.ConvertToScaledDpi(this.grid, 6);
			var horzMargin = DpiUtilities.ConvertToScaledDpi(this.grid, 50);
			var indicatorHeight = DpiUtilities.ConvertToScaledDpi( this.grid, 17 );
			var progressWidth = base.Width - horzMargin * 2;
			// At unscaled DPI, with a 14-pixel label and a 23-pixel button: 14 + 17 + 6 + 14 + 6 +
			// 23 + 14 = 94 pixels high; a 401-pixel-wide overlay gives a width of 401 - 100 = 301.
			var progressHeight = marginSize.Height + indicatorHeight + vertSpacing + lblStatus.PreferredSize.Height + vertSpacing + btnCancel.PreferredSize.Height + marginSize.Height;

			// Centers the panel vertically: a 331-pixel overlay and the 94-pixel panel above give
			// top = (331 - 94) / 2 = 118.
			this.upProgress.SetBounds( horzMargin, ( base.Height - progressHeight ) / 2, progressWidth, progressHeight );

			var indicatorWidth = progressWidth - marginSize.Width * 2;

			// Each child keeps a Top|Left anchor only while it is moved, and then gets its
			// designer anchor back so later resizes of the panel still stretch it.
			var anchorStore = StoreAnchor( this.ultraActivityIndicator1 );
			this.ultraActivityIndicator1.SetBounds( 
				marginSize.Width, marginSize.Height, indicatorWidth, indicatorHeight, 
				BoundsSpecified.Location | BoundsSpecified.Width | BoundsSpecified.Height );
			this.RestoreAnchor( this.ultraActivityIndicator1, anchorStore );

			anchorStore = StoreAnchor( this.lblStatus );
			this.lblStatus.SetBounds(
				marginSize.Width, this.ultraActivityIndicator1.Bounds.Bottom + vertSpacing, indicatorWidth, lblStatus.PreferredSize.Height );
			this.RestoreAnchor( this.lblStatus, anchorStore );

			anchorStore = StoreAnchor( this.btnCancel );
			// Pins the button to the panel's bottom-right corner inside the margins: a 90-pixel
			// button in a 301-pixel panel gets left = 301 - (90 + 12) = 199.
			this.btnCancel.SetBounds(
				progressWidth - ( btnCancel.PreferredSize.Width + marginSize.Width ),
				progressHeight - ( btnCancel.PreferredSize.Height + marginSize.Height ),
				btnCancel.PreferredSize.Width, btnCancel.PreferredSize.Height );
			this.RestoreAnchor( this.btnCancel, anchorStore );
		}
		#endregion

		#region LocalizeStrings
		private void LocalizeStrings()
		{
			this.btnCancel.Text = SR.GetString("Async_Export_Status_Cancel_Button");
		}

		#endregion

		#region StoreAnchor
		private AnchorStyles StoreAnchor(Control control)
		{
			AnchorStyles storage = control.Anchor;

			// we need to set the anchor before moving or sizing it or we 
			// will get an exception.
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			return storage;
		}
		#endregion //StoreAnchor

		#region RestoreAnchor
		private void RestoreAnchor(Control control, AnchorStyles anchorStyles)
		{
			control.Anchor = anchorStyles;
		}
		#endregion //RestoreAnchor

		#region UpdateCompletedImage
		private void UpdateCompletedImage()
		{
			// Reads the resolved image each time, so a fore color change since the last call
			// yields a freshly recolored check mark.
			Image img = this.ExportCompleteImageResolved;
			this.lblStatusComplete.Appearance.Image = img;
			this.lblStatusComplete.ImageSize = img.Size;
		}
		#endregion

		#region UpdateStatus
		internal void UpdateStatus(AsyncExportOperation asyncExportOperation)
		{
			// Status is set before RowCount, so StatusChanged handlers still see the previous row
			// count.
			this.Status = asyncExportOperation.CurrentAsyncExportPhase;
			this.RowCount = asyncExportOperation.RowCount;
			this.VerifyUI();
		}
		#endregion

		#region UpdateUI

		#region UpdateUI

		private void UpdateUI()
		{
			switch (this.Status)
			{
				case AsyncExportOperation.AsyncExportPhase.Pending:
					{
						this.lblStatus.Text = SR.GetString("Async_Export_Status_Waiting");
						this.CurrentDisplayMode = DisplayMode.Normal;
						break;
					}
				case AsyncExportOperation.AsyncExportPhase.PrepareForExport:
				case AsyncExportOperation.AsyncExportPhase.AutoSizeColumns:
					{
						this.lblStatus.Text = SR.GetString("Async_Export_Status_Preparing", this.ExportDocumentType);
						this.CurrentDisplayMode = DisplayMode.Normal;
						break;
					}
				case AsyncExportOperation.AsyncExportPhase.BeginExport:
				case AsyncExportOperation.AsyncExportPhase.ProcessRows:
				case AsyncExportOperation.AsyncExportPhase.EndExport:
					{
						// Zero and counts above one use the plural text; only exactly one row uses
						// the singular.
						if (this.RowCount != 1)
							this.lblStatus.Text = SR.GetString("Async_Export_Status_InProgress_Plural", this.ExportDocumentType, this.RowCount);
						else
							this.lblStatus.Text = SR.GetString("Async_Export_Status_InProgress_Singular", this.ExportDocumentType, this.RowCount);

						this.CurrentDisplayMode = DisplayMode.Normal;
						break;
					}
				case AsyncExportOperation.AsyncExportPhase.Completed:
				// A cancelled export shows the same completion panel and row-count text as a
				// finished one.
				case AsyncExportOperation.AsyncExportPhase.Cancelled:
					{
						if (this.RowCount != 1)
							this.lblStatusComplete.Text = SR.GetString("Async_Export_Status_Complete_Plural", this.RowCount);
						else
							this.lblStatusComplete.Text = SR.GetString("Async_Export_Status_Complete_Singular", this.RowCount);

						this.CurrentDisplayMode = DisplayMode.Complete;
						break;
					}
				default:
					{
						break;
					}
			}
		}

		#endregion

		#region VerifyUI

		private void VerifyUI()
		{
			if (false == this.needsUpdate)
				return;

			this.UpdateUI();
		}
		#endregion

		#endregion

		#region Overrided Methods

		#region OnParentChanged
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// Layout needs the final size of the overlay and of its parent, so it is skipped while
			// unparented.
			if ( null == this.Parent )
				return;

			LayoutChildControls( );
		}
		#endregion

		#region OnVisibleChanged
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Refreshes the check mark on every show or hide, picking up fore color changes made
			// by the host while the overlay was hidden.
			this.UpdateCompletedImage();

			base.OnVisibleChanged(e);

			this.LocalizeStrings();
		}
		#endregion
		#endregion

		#endregion

		#region Events

		#region StatusChanged
		public event System.EventHandler StatusChanged;

		protected virtual void OnStatusChanged(EventArgs e)
		{
			if ( this.StatusChanged != null )
				this.StatusChanged(this, e);
		}
		#endregion 

		#region btnCancel Click
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The operation is looked up by grid at click time; if none is found, the click does
			// nothing.
			AsyncExportOperation asyncExportOperation = AsynchronousExportManager.FindExportOperation(this.Grid);

			if (asyncExportOperation != null)
				asyncExportOperation.Cancel();
		}
		#endregion

		#region lblStatusComplete SizeChanged
		private void lblStatusComplete_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the auto-sized label centered after text changes resize it: a 96-pixel label
			// in a 299-pixel panel sits at x = (299 - 96) / 2 = 101.
			this.lblStatusComplete.Location = new Point((this.upProgressComplete.Width - this.lblStatusComplete.Width) / 2,
				(this.upProgressComplete.Height - this.lblStatusComplete.Height) / 2);
		}
		#endregion
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Only the designer container is disposed here; child controls go with the
					// base Control's disposal of its Controls collection.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Embedded classes

		#region DisplayMode
		/// <summary>
		/// Selects which of the two panels CurrentDisplayMode shows; Uninitialized exists only as
		/// the starting value.
		/// </summary>
		private enum DisplayMode
		{
			Uninitialized,
			Normal,
			Complete,
		}
		#endregion

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.ultraActivityIndicator1 = new Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.lblStatus = new Infragistics.Win.Misc.UltraLabel();
			this.upProgress = new Infragistics.Win.Misc.UltraPanel();
			this.upProgressComplete = new Infragistics.Win.Misc.UltraPanel();
			this.lblStatusComplete = new Infragistics.Win.Misc.UltraLabel();
			this.upProgress.ClientArea.SuspendLayout();
			this.upProgress.SuspendLayout();
			this.upProgressComplete.ClientArea.SuspendLayout();
			this.upProgressComplete.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraActivityIndicator1
			// 
			this.ultraActivityIndicator1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.ultraActivityIndicator1.CausesValidation = true;
			this.ultraActivityIndicator1.Location = new System.Drawing.Point(12, 14);
			this.ultraActivityIndicator1.Name = "ultraActivityIndicator1";
			this.ultraActivityIndicator1.Size = new System.Drawing.Size(275, 17);
			this.ultraActivityIndicator1.TabIndex = 0;
			this.ultraActivityIndicator1.TabStop = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(198, 63);
			this.btnCancel.AutoSize = true;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblStatus.Location = new System.Drawing.Point(13, 37);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(179, 49);
			this.lblStatus.TabIndex = 2;
			this.lblStatus.Text = "lblStatus";
			this.lblStatus.AutoSize = true;
			// 
			// upProgress
			// 
			this.upProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.SystemColors.Control;
			this.upProgress.Appearance = appearance1;
			// 
			// upProgress.ClientArea
			// 
			this.upProgress.ClientArea.Controls.Add(this.ultraActivityIndicator1);
			this.upProgress.ClientArea.Controls.Add(this.btnCancel);
			this.upProgress.ClientArea.Controls.Add(this.lblStatus);
			this.upProgress.Location = new System.Drawing.Point(51, 117);
			this.upProgress.Name = "upProgress";
			this.upProgress.Size = new System.Drawing.Size(299, 97);
			this.upProgress.TabIndex = 3;
			// 
			// upProgressComplete
			// 
			this.upProgressComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			appearance2.BackColor = System.Drawing.SystemColors.Control;
			this.upProgressComplete.Appearance = appearance2;
			// 
			// upProgressComplete.ClientArea
			// 
			this.upProgressComplete.ClientArea.Controls.Add(this.lblStatusComplete);
			this.upProgressComplete.Location = new System.Drawing.Point(51, 14);
			this.upProgressComplete.Name = "upProgressComplete";
			this.upProgressComplete.Size = new System.Drawing.Size(299, 85);
			this.upProgressComplete.TabIndex = 4;
			this.upProgressComplete.Visible = false;
			// 
			// lblStatusComplete
			// 
			this.lblStatusComplete.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance3.TextVAlignAsString = "Middle";
			this.lblStatusComplete.Appearance = appearance3;
			this.lblStatusComplete.AutoSize = true;
			this.lblStatusComplete.Location = new System.Drawing.Point(96, 36);
			this.lblStatusComplete.Name = "lblStatusComplete";
			this.lblStatusComplete.Size = new System.Drawing.Size(96, 14);
			this.lblStatusComplete.TabIndex = 2;
			this.lblStatusComplete.Text = "lblStatusComplete";
			this.lblStatusComplete.SizeChanged += new System.EventHandler(this.lblStatusComplete_SizeChanged);
			// 
			// AsyncExportStatusDisplay
			// 
			this.Controls.Add(this.upProgressComplete);
			this.Controls.Add(this.upProgress);
			this.Name = "AsyncExportStatusDisplay";
			this.Size = new System.Drawing.Size(401, 331);
			this.upProgress.ClientArea.ResumeLayout(false);
			this.upProgress.ResumeLayout(false);
			this.upProgressComplete.ClientArea.ResumeLayout(false);
			this.upProgressComplete.ClientArea.PerformLayout();
			this.upProgressComplete.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion //AsyncExportStatusDisplay class
}
