/*
 * Shows a borderless drop-down that lists a toolbars manager's option sets. It lets the user add a
 * set by name with an allow-all-up flag, and remove the selected set through the context menu or
 * the Delete key. The constructor sets localized captions, stores the manager, then fills the list
 * and preselects the given key. Adding and removing change the manager's OptionSets collection
 * first; the list row is only touched after that call returns. A left click in the list closes the
 * form, and SelectedOptionSet then gives the caller the chosen key.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	internal class OptionSetTypeEditorForm : System.Windows.Forms.Form
	{
		#region Private Members
		
		private System.Windows.Forms.Button cmdNew;
		private System.Windows.Forms.Button cmdClose;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ColumnHeader name;
		private System.Windows.Forms.ColumnHeader AllowAllUp;
		private System.Windows.Forms.ListView lvOptionSets;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chAllowAllUp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Panel pnlAddNew;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ContextMenuStrip contextMenu1;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveOptionSet;
		/// <summary>
		/// Its OptionSets collection is what the list shows and what add and remove change.
		/// </summary>
		private UltraToolbarsManager ultraToolbarsManager;
		#endregion Private Members

		internal OptionSetTypeEditorForm( UltraToolbarsManager ultraToolbarsManager, string existingOptionSet )
		{
			this.InitializeComponent( );
			this.cmdNew.Text = Shared.SR.GetString("OptionSetTypeEditFrmAddNew");
			this.cmdClose.Text = Shared.SR.GetString("OptionSetTypeEditFrmClose");
			name.Text = Shared.SR.GetString("OptionSetTypeEditFrmNameColHeader");
			AllowAllUp.Text =Shared.SR.GetString("OptionSetTypeEditFrmAllowAllUpNoSpace");
			chAllowAllUp.Text =Shared.SR.GetString("OptionSetTypeEditFrmAllowAllUp");
			label1.Text =Shared.SR.GetString("OptionSetTypeEditFrmName");
			
			cmdEnter.Text = Shared.SR.GetString("OptionSetTypeEditFrmEnter");
			// Has to be set before LoadOptionSets, which enumerates this manager's OptionSets.
			this.ultraToolbarsManager = ultraToolbarsManager;
			this.LoadOptionSets( existingOptionSet );
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdNew = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.lvOptionSets = new System.Windows.Forms.ListView();
			this.name = new System.Windows.Forms.ColumnHeader();
			this.AllowAllUp = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip();
			this.mnuRemoveOptionSet = new System.Windows.Forms.ToolStripMenuItem();
			this.chAllowAllUp = new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlAddNew = new System.Windows.Forms.Panel();
			this.cmdEnter = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlAddNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdNew
			// 
			this.cmdNew.Enabled = false;
			this.cmdNew.Location = new System.Drawing.Point(8, 48);
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.Size = new System.Drawing.Size(224, 24);
			this.cmdNew.TabIndex = 4;
			this.cmdNew.Text = "&Add New Option Set";
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdClose.Location = new System.Drawing.Point(128, 240);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 24);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.TabStop = false;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// lvOptionSets
			// 
			this.lvOptionSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.name,
																						   this.AllowAllUp});
			this.lvOptionSets.ContextMenuStrip = this.contextMenu1;
			this.lvOptionSets.FullRowSelect = true;
			this.lvOptionSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvOptionSets.HideSelection = false;
			this.lvOptionSets.Location = new System.Drawing.Point(8, 8);
			this.lvOptionSets.MultiSelect = false;
			this.lvOptionSets.Name = "lvOptionSets";
			this.lvOptionSets.Size = new System.Drawing.Size(240, 96);
			this.lvOptionSets.TabIndex = 0;
			this.lvOptionSets.View = System.Windows.Forms.View.Details;
			this.lvOptionSets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvOptionSets_MouseUp);
			this.lvOptionSets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvOptionSets_KeyUp);
			// 
			// name
			// 
			this.name.Text = "Name";
			this.name.Width = 115;
			// 
			// AllowAllUp
			// 
			this.AllowAllUp.Text = "AllowAllUp";
			this.AllowAllUp.Width = 120;
			// 
			// contextMenu1
			// 
			this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				this.mnuRemoveOptionSet});
			this.contextMenu1.Opened += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// mnuRemoveOptionSet
			// 
			this.mnuRemoveOptionSet.Text = "Remove OptionSet...";
			this.mnuRemoveOptionSet.Click += new System.EventHandler(this.mnuRemoveOptionSet_Click);
			// 
			// chAllowAllUp
			// 
			this.chAllowAllUp.Checked = true;
			this.chAllowAllUp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAllowAllUp.Enabled = false;
			this.chAllowAllUp.Location = new System.Drawing.Point(104, 21);
			this.chAllowAllUp.Name = "chAllowAllUp";
			this.chAllowAllUp.Size = new System.Drawing.Size(128, 16);
			this.chAllowAllUp.TabIndex = 3;
			this.chAllowAllUp.Text = "Allow All &Up";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 19);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(88, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Name";
			// 
			// pnlAddNew
			// 
			this.pnlAddNew.BackColor = System.Drawing.SystemColors.Control;
			this.pnlAddNew.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chAllowAllUp,
																					this.cmdNew,
																					this.txtName,
																					this.label1});
			this.pnlAddNew.Location = new System.Drawing.Point(8, 120);
			this.pnlAddNew.Name = "pnlAddNew";
			this.pnlAddNew.Size = new System.Drawing.Size(240, 80);
			this.pnlAddNew.TabIndex = 7;
			// 
			// cmdEnter
			// 
			this.cmdEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdEnter.Location = new System.Drawing.Point(16, 240);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(88, 24);
			this.cmdEnter.TabIndex = 8;
			this.cmdEnter.TabStop = false;
			this.cmdEnter.Text = "Enter";
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(0, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(247, 1);
			this.label2.TabIndex = 9;
			// 
			// OptionSetTypeEditorForm
			// 
			this.AcceptButton = this.cmdEnter;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(256, 208);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.cmdEnter,
																		  this.pnlAddNew,
																		  this.lvOptionSets,
																		  this.cmdClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(256, 208);
			this.Name = "OptionSetTypeEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.OptionSetTypeEditorForm_Load);
			this.pnlAddNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Internal Properties

		/// <summary>
		/// Accessor property for selected option set name.
		/// 
		/// Returns String.Empty if no item is selected  from the option sets
		/// </summary>
		internal string SelectedOptionSet
		{
			get
			{
				// MultiSelect is false, so at most one index is selected. The row's Text is the
				// option set key that LoadOptionSets or AddOptionSet wrote.
				if (lvOptionSets.SelectedIndices.Count < 1 )
				{
					return String.Empty;
				}
				return lvOptionSets.Items[lvOptionSets.SelectedIndices[0]].Text;
			}
		}
		#endregion Internal Properties

		#region Private Methods

		#region IniUtil Methods
		
		/// <summary>
		/// There are three failure paths: an empty name, an existing key, or an exception from Add.
		/// Each shows a message, puts focus back in the name box and returns without touching the
		/// list.
		/// </summary>
		private void AddOptionSet( )
		{
			if ( ToolbarsManagerUtilities.IsNullOrEmpty( txtName.Text ) )
			{
				string msg = Shared.SR.GetString( "OptionSetEditorNameError" );
				UltraMessageBox.UltraMessageBoxManager.Show(this,
					msg,
					Shared.SR.GetString( "OptionSetEditorNameErrorTitle" ), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				ToolbarsManagerUtilities.FocusControl( this.txtName );
				return;
			}
			if ( this.ultraToolbarsManager.OptionSets.Exists( this.txtName.Text ) )
			{
				string msg = Shared.SR.GetString( "OptionSetEditorNameExistsError",
					this.txtName.Text );
				UltraMessageBox.UltraMessageBoxManager.Show(this,
					msg,
					Shared.SR.GetString( "OptionSetEditorNameExistsErrorTitle" ), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				ToolbarsManagerUtilities.FocusControl( this.txtName );
				return;
			}
			try
			{
				this.ultraToolbarsManager.OptionSets.Add( this.chAllowAllUp.Checked,
					this.txtName.Text );
			}
			catch
			{
				string msg = Shared.SR.GetString( "OptionSetEditorAddError" );
				UltraMessageBox.UltraMessageBoxManager.Show(this,
					msg,
					Shared.SR.GetString( "OptionSetEditorAddErrorTitle" ), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Stop  );
				ToolbarsManagerUtilities.FocusControl( this.txtName );
				return;
			}
			// The list row is added only after the manager accepted the new set. The second column
			// holds the flag as "True" or "False".
			ListViewItem item = this.lvOptionSets.Items.Add( this.txtName.Text );
			item.SubItems.Add( this.chAllowAllUp.Checked.ToString( ) ) ;
			item.Selected = true;
			this.lvOptionSets.EnsureVisible( item.Index );
			// Clearing the text fires txtName_TextChanged, which disables cmdNew and chAllowAllUp
			// again until a new name is typed.
			this.txtName.Text = "";
		}
		
		
		/// <summary>
		/// Each color channel is lowered by amount and clamped at zero, while alpha is kept. For
		/// example, (200, 150, 10) with amount 20 gives (180, 130, 0).
		/// </summary>
		private static Color DarkenColor( Color color, int amount )
		{
			return Color.FromArgb( color.A, 
				Math.Max( color.R - amount, 0 ),
				Math.Max( color.G - amount, 0 ),
				Math.Max( color.B - amount, 0 ) );
		}
		
		private void LoadOptionSets( string existingOptionSet )
		{
			this.lvOptionSets.BeginUpdate( );
			try
			{
				foreach ( OptionSet optionSet in this.ultraToolbarsManager.OptionSets )
				{
					ListViewItem item = this.lvOptionSets.Items.Add( optionSet.Key );
					item.SubItems.Add( optionSet.AllowAllUp.ToString( ) ) ;
					// Only an exact key match is preselected. A null or empty existingOptionSet
					// selects nothing.
					if ( !ToolbarsManagerUtilities.IsNullOrEmpty( existingOptionSet ) && 
						existingOptionSet == optionSet.Key )
						item.Selected = true;
				}
				// sort our items
				this.lvOptionSets.Sorting = SortOrder.Ascending;
				// Sorting happens after all rows are added. Selection belongs to the item, so the
				// preselected row stays selected.
				this.lvOptionSets.Sort();
			}
			finally
			{
				// Removing the try-catch causes an exception on MainMenu OptionSet switch
				// i.e. the lvOptionSets.EndUpdate( ) throws an exception
				try
				{
					this.lvOptionSets.EndUpdate( );
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Needs exactly one selected row and an OK answer to the confirmation. It then looks up
		/// the set by the row's text and removes it from the manager, and after that removes the
		/// row.
		/// </summary>
		private void RemoveOptionSet( )
		{			
			if (this.lvOptionSets.SelectedItems.Count != 1)
				return;

			// Verify that properties should be removed
			string msg = Shared.SR.GetString( "OptionSetEditorConfirmDelete",  this.lvOptionSets.SelectedItems[0].Text);
			DialogResult yes = UltraMessageBox.UltraMessageBoxManager.Show(this,
				msg,
				Shared.SR.GetString( "OptionSetEditorConfirmDeleteTitle" ), 
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Question );
			if (yes != DialogResult.OK)
				return;

			// Remove the item
			this.ultraToolbarsManager.OptionSets.Remove(this.ultraToolbarsManager.OptionSets[this.lvOptionSets.SelectedItems[0].Text]);
			// The index is saved before RemoveAt, because after removal nothing is selected.
			int count = this.lvOptionSets.SelectedIndices[0];
			this.lvOptionSets.Items.RemoveAt(this.lvOptionSets.SelectedIndices[0]);

			// The row that moved into the removed slot is selected, or the new last row if the
			// removed row was last. With 3 rows and index 2 removed, count is 2 and 3 <= 2 fails,
			// so row 1 is selected. With index 0 removed, the new row 0 is selected.
			if (count+1 <= lvOptionSets.Items.Count)
			{
				this.lvOptionSets.Items[count].Selected = true;
			}
			else if (lvOptionSets.Items.Count > 0)
			{
				this.lvOptionSets.Items[lvOptionSets.Items.Count-1].Selected = true;
			}
		}

		#endregion 
		
		#region Event Handlers

		private void cmdClose_Click( object sender, EventArgs e )
		{
			this.Close( );
		}

		private void OptionSetTypeEditorForm_Load( object sender, EventArgs e )
		{
			// The second column fills the rest of the client width. For example, a client width of
			// 236 with a first column of 115 leaves 121.
			this.lvOptionSets.Columns[ 1 ].Width = lvOptionSets.ClientRectangle.Width - this.lvOptionSets.Columns[ 0 ].Width;
			// The add panel is drawn 20 units darker on each channel than its starting control
			// color.
			this.pnlAddNew.BackColor = this.pnlAddNew.BackColor = OptionSetTypeEditorForm.DarkenColor( this.pnlAddNew.BackColor, 20 );
			// With no option sets there is nothing to pick, so the name box gets focus.
			if ( this.lvOptionSets.Items.Count < 1 ) 
				ToolbarsManagerUtilities.FocusControl( this.txtName );
			this.mnuRemoveOptionSet.Text = Shared.SR.GetString("RemoveOptionSetContextMenuItem");
		}

		private void cmdNew_Click( object sender, EventArgs e )
		{
			this.AddOptionSet( );
		}

		#endregion 

		#region Private Members

		/// <summary>
		/// Left-button release closes the form, so clicking a row acts as choosing it for
		/// SelectedOptionSet.
		/// </summary>
		private void lvOptionSets_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if (e.Button == MouseButtons.Left)
				this.Close( );

		}

        /// <summary>
        /// This button is the form's AcceptButton, so pressing Enter comes here. When focus is in
        /// the add panel and a name has been typed, it adds the set and leaves the form open; in
        /// every other case it closes the form.
        /// </summary>
        private void cmdEnter_Click(object sender, System.EventArgs e)
        {
			// if the txt and button are focuse then save if there is a value.
			// otherwise if there is nothing in the name, simply close
			if( (this.txtName.Focused || this.chAllowAllUp.Focused || this.cmdNew.Focused) )
			{
				if (this.txtName.Text.ToString().Length > 0)
				{
					this.AddOptionSet();
					return;
				}
			}
			this.Close();
        }

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			// The add button and the flag checkbox are enabled only while the name box has text.
			this.cmdNew.Enabled = this.chAllowAllUp.Enabled = txtName.Text.ToString().Length>0;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// Enabled only with exactly one selected row, which matches what RemoveOptionSet
			// requires.
			this.mnuRemoveOptionSet.Enabled = this.lvOptionSets.SelectedItems.Count == 1;
		}

		private void mnuRemoveOptionSet_Click(object sender, System.EventArgs e)
		{
			this.RemoveOptionSet();
		}

		private void lvOptionSets_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete goes through the same confirmation as the context menu.
			if (e.KeyCode == Keys.Delete)
				RemoveOptionSet();
		}
		#endregion Private Members
		#endregion
	}
}
