/*
 * A modal form that hosts a CustomRowFiltersControl. It uses the UltraButton variant when the
 * Infragistics.Win.Misc button type can be loaded, and otherwise the standard one, and a static
 * flag remembers a failed lookup. ShowDialog(columnFilter, rows) calls InitializeDialog, which
 * checks the column, sets the title, finds the owner form and prepares the control. It then calls
 * InternalShowDialog, which shows the form and, on OK, commits a pending cell edit and has the
 * control write back the filters. Closing validates Match and Like operands and keeps the form
 * open on a bad pattern. Styling and image properties pass through to the hosted control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Custom row filters dialog for the UltraWinGrid.
	/// </summary>
	public class CustomRowFiltersDialog : AppStyledDialogBase
	{
		#region Member Variables
		
		/// <summary>
		/// This container is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private CustomRowFiltersControl customRowFiltersControl;
		/// <summary>
		/// Set by InitializeDialog. When it is null, the dialog is shown with no explicit owner.
		/// </summary>
		private IWin32Window ownerWindow;

		/// <summary>
		/// This flag is static, so it is shared by every dialog. It only changes from false to
		/// true, so after one failed lookup, later dialogs skip the type probe.
		/// </summary>
		private static bool UseInbox = false;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CustomRowFiltersDialog( UltraGridBase ownerGrid ) : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// AccessibleName is copied from Text here. InitializeDialog later changes Text but not
			// AccessibleName.
			this.AccessibleName = this.Text;

			if ( UseInbox )
			{
				this.customRowFiltersControl = new CustomRowFiltersControl( ownerGrid );
			}
			else
			{
				// With throwOnError false, Type.GetType returns null when the assembly or type
				// cannot be loaded, and that selects the standard control.
				string assemblyQualifiedName = "Infragistics.Win.Misc.UltraButton, Infragistics.Win.Misc, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
				Type buttonType = Type.GetType( assemblyQualifiedName, false );

				if ( buttonType != null )
				{
					this.customRowFiltersControl = new CustomRowFiltersControlUltra( ownerGrid );
				}
				else
				{
					UseInbox = true;
					this.customRowFiltersControl = new CustomRowFiltersControl( ownerGrid );
				}
			}

			this.customRowFiltersControl.Dock = DockStyle.Fill;

			// If the control's button does not implement IButtonControl, the cast gives null and
			// the form has no accept or cancel button.
			this.AcceptButton = this.customRowFiltersControl.OKButton as IButtonControl;
			this.CancelButton = this.customRowFiltersControl.CancelButton as IButtonControl;

			// account for the touch size
			//
			bool touchEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( ownerGrid );
			if( touchEnabled )
			{
				// Adds twice the default touch element height to the form.
				this.Height += Win.Touch.TouchUtilities.GetTouchElementSize( this, Win.Touch.TouchElementSizes.Default ).Height * 2;
			}

			this.Controls.Add( this.customRowFiltersControl );

			if ( ! this.DesignMode )
				this.Hide();
		}		
		#endregion
		
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The icon came from the control's IconDialog; it is detached here, not disposed.
				this.Icon = null;

				if( null != this.components )
					this.components.Dispose();				
			}

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			//
			// CustomRowFiltersDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(572, 169);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(372, 205);
			this.Name = "CustomRowFiltersDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CustomRowFiltersDialog_Closing);
			this.ResumeLayout(false);
		}
		#endregion InitializeComponent


		#region Grid
		/// <summary>
		/// The associated grid that displays the custom row filters dialog.
		/// </summary>
		public UltraGrid Grid { get { return this.customRowFiltersControl.Grid; } }

		#endregion // Grid

		#region InitializeDialog

		/// <summary>
		/// Returns false and does nothing else if the column is null or missing from its band's
		/// Columns. The title, owner window, control and icon are set only for a valid column.
		/// </summary>
		internal bool InitializeDialog( UltraGridColumn column, ColumnFilter columnFilter, RowsCollection rows )
		{
			if ( column == null )
				return false;

			if ( column.Band == null ||
				!column.Band.Columns.Contains( column ) )
				return false;

			this.Text = SR.GetString( "FilterDialogTitle" );

			UltraGridBase grid = column.Layout.Grid;

			// If the grid's EditorContainerControl is itself a grid, the owner is the form of its
			// ControlForGridDisplay; otherwise it is the container's form. An exception leaves
			// ownerWindow unchanged.
			if( null != grid )
			{
				try
				{
					Control gridContainerControl = grid.EditorContainerControl;
					UltraGridBase gridForDisplay = gridContainerControl as UltraGridBase;
					
					if ( gridForDisplay != null )
						ownerWindow = gridForDisplay.ControlForGridDisplay.FindForm();
					else
						ownerWindow = gridContainerControl.FindForm();
				}
				catch ( System.Exception )
				{
				}				
			}

			this.customRowFiltersControl.InitializeDialog( column, columnFilter, rows );
			
			this.Icon = this.customRowFiltersControl.IconDialog;
			return true;
		}
		#endregion
		
		#region InternalShowDialog

		internal DialogResult InternalShowDialog()
		{
			try
			{
				// The condition label text is refreshed before each showing.
				this.customRowFiltersControl.UpdateConditionLabelText();

				DialogResult dr;
				
				if ( this.ownerWindow != null )
					dr = ShowDialog( this.ownerWindow );
				else
					dr = ShowDialog(  );

				if ( DialogResult.OK == dr )
				{
					// ensure that if someone has clicked ok while the grid is in edit mode that we'll exit edit mode and commit those changes
					try
					{
						if ( this.Grid != null )
						{
							UltraGridCell ac = this.Grid.ActiveCell;

							if ( ac != null && ac.IsInEditMode )
								ac.ExitEditMode( false, false );
						}
					}
					catch ( System.Exception )
					{
					}
					
					// This runs after the cell edit is committed, so a value still being typed is
					// included in the filters written back.
					this.customRowFiltersControl.GetColumnFilters();
				}
			
				return dr;
			}
			catch ( System.Exception )
			{
			}

			// Reached only when an exception escapes the block above. In that case the caller gets
			// DialogResult.None and no filters are applied.
			return DialogResult.None;
		}
		#endregion

		#region Show
		
		/// <summary>
		/// Displays the dialog box.
		/// </summary>
		public DialogResult ShowDialog( ColumnFilter columnFilter, RowsCollection rows )
		{			
			// The column comes from columnFilter, so a null columnFilter throws
			// NullReferenceException before anything is shown.
			InitializeDialog( columnFilter.Column, columnFilter, rows );
			return InternalShowDialog();
		}

		#endregion // Show

		#region ValidateInput
		/// <summary>
		/// Returns true when the grid's DataSource is not an ArrayList. Otherwise it checks each
		/// FilterConditionRow in order. For the first row whose Match operand is not a valid regex,
		/// or whose Like operand makes StrLike throw, it selects that row's Operand cell, shows the
		/// error and returns false. For example, the operand "a(" under Match makes the Regex
		/// constructor throw, so that row's cell is selected.
		/// </summary>
		private bool ValidateInput()
		{			
			// finalize editing on grid
			Grid.PerformAction( UltraGridAction.ExitEditMode, false, false );

			ArrayList filters = Grid.DataSource as ArrayList;

			// loop over data source
			for ( int i = 0; filters != null && i < filters.Count; i++ )
			{
				FilterConditionRow fcr = filters[i] as FilterConditionRow;

				if ( fcr != null &&
					fcr.Operator is FilterComparisionOperator )
				{
					// check on relational operators
					FilterComparisionOperator fco = (FilterComparisionOperator)fcr.Operator;
					if ( FilterComparisionOperator.Match == fco )
					{
						// s is the operand text used in the error message.
						string s = fcr.Operand != null ? fcr.Operand.ToString() : "";
						// try string as regular expression
						try
						{ 
							System.Text.RegularExpressions.Regex r = 
								new System.Text.RegularExpressions.Regex( fcr.Operand.ToString(), System.Text.RegularExpressions.RegexOptions.ExplicitCapture );
						}
						catch ( System.Exception e  )
						{
							this.Grid.ClearSelectedCells();
							this.Grid.Rows[i].Cells[ "Operand" ].Selected = true;

							// display a message box then return false
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this ,
								SR.GetString("RowFilterRegexError", new object [] { s }) + "\n" + e.Message,
								SR.GetString("RowFilterRegexErrorCaption"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);

							return false;
						}
					}
					if ( FilterComparisionOperator.Like == fco )
					{
						string s = fcr.Operand != null ? fcr.Operand.ToString() : "";
						// try string as like pattern
						try
						{
							// The pattern is matched against a fixed sample only to see whether it
							// throws; the result is ignored.
							Infragistics.Win.Utilities.StrLike( "testString", fcr.Operand.ToString(), true ); 
						}
						catch ( System.Exception e  )
						{
							this.Grid.ClearSelectedCells();
							this.Grid.Rows[i].Cells[ "Operand" ].Selected = true;

							// display a message box then return false
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this,
								SR.GetString("RowFilterPatternError", 
									new object[] { s }) + "\n" + e.Message,
									SR.GetString("RowFilterPatternCaption"),
									MessageBoxButtons.OK, MessageBoxIcon.Error);

							return false;
						}
					}
				}
			}

			return true;
		}
		#endregion ValidateInput
		#region CustomRowFiltersDialog_Closing
		/// <summary>
		/// Validation is skipped while the control's CancellingDialog flag is true. A failed check
		/// sets that flag and cancels this close, so a later close skips the check while the flag
		/// stays true.
		/// </summary>
		private void CustomRowFiltersDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( !customRowFiltersControl.CancellingDialog )
			{
				if ( !ValidateInput() )
				{
					customRowFiltersControl.CancellingDialog = true;
					e.Cancel = true;
				}
			}
		}
		#endregion CustomRowFiltersDialog_Closing
		#region Overrides
		
		#region OnStyleLibraryNameChanged
		/// <summary>
		/// Called when the associated <see cref="AppStyling.AppStyledBase.StyleLibraryName"/> property has changed.
		/// </summary>
		/// <param name="styleLibraryName">The new library name.</param>
		protected override void OnStyleLibraryNameChanged( string styleLibraryName)
		{
			// The hosted control receives the new value, and in the UltraButton variant its
			// overrides pass it on to the buttons and panel.
			this.customRowFiltersControl.StyleLibraryName = styleLibraryName;
		}
		#endregion OnStyleLibraryNameChanged
				
		#region OnStyleSetNameChanged
		/// <summary>
		/// Called when the associated <see cref="AppStyling.AppStyledBase.StyleSetName"/> property has changed.
		/// </summary>
		/// <param name="styleSetName">The new style name.</param>
		protected override void OnStyleSetNameChanged( string styleSetName )
		{
			this.customRowFiltersControl.StyleSetName = styleSetName;
		}
		#endregion OnStyleSetNameChanged
		
		#region OnUseAppStylingChanged
		/// <summary>
		/// Called when the associated <see cref="AppStyling.UsesAppStyling.UseAppStyling"/> property has changed.
		/// </summary>
		/// <param name="useAppStyling">The new value.</param>
		protected override void OnUseAppStylingChanged( bool useAppStyling )
		{
			this.customRowFiltersControl.UseAppStyling = useAppStyling;
		}
		#endregion OnUseAppStylingChanged
		#endregion // Overrides

		#region ImagesProperties

		#region ImageAddButton

		[DefaultValue( null )]
		public Image ImageAddButton
		{
			// Both image properties are stored on the hosted control. The UltraButton variant
			// applies them to its buttons each time it becomes visible.
			get { return this.customRowFiltersControl.ImageAddButton; }

			set { this.customRowFiltersControl.ImageAddButton = value; }
		}

		#endregion // ImageAddButton

		#region ImageDeleteButton

		[DefaultValue(null)]
		public Image ImageDeleteButton
		{
			get { return this.customRowFiltersControl.ImageDeleteButton; }

			set { this.customRowFiltersControl.ImageDeleteButton = value; }
		}

		#endregion // ImageDeleteButton

		#endregion // ImagesProperties

		/// <summary>
		/// Because UseInbox is static, this reports false for every dialog once any instance has
		/// failed to load the button type.
		/// </summary>
		public bool IsUsingInfragisticsControls { get { return ! UseInbox; } }
	}
}
