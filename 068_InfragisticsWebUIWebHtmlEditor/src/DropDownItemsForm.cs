/*
 * Dialog that edits a copy of a toolbar drop-down item collection. The list box shows each item's
 * text, and the property grid edits the selected copy. Add, Remove and the move buttons change the
 * list box and the working copy together, keeping list positions equal to collection indices. OK
 * writes back by clearing the caller's collection and refilling it with the working items; Cancel
 * leaves the caller's collection as it was.
 */
namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class DropDownItemsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdMoveDown;
		private System.Windows.Forms.ImageList imageList20x20;
		private System.Windows.Forms.Button cmdMoveUp;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.ListBox lstDropDownItems;
		private System.Windows.Forms.Button cmdRemoveDropDownItem;
		private System.Windows.Forms.Button cmdAddDropDownItem;
		private System.Windows.Forms.PropertyGrid propDropDownItem;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// items is the caller's collection, refilled in place on OK. workingItems holds cloned
		/// items, and every edit goes to it.
		/// </summary>
		private ToolbarDropDownItemCollection items, workingItems;

		/// <summary>
		/// Constructor overload
		/// </summary>
		/// <param name="items">Items to edit</param>
		public DropDownItemsForm(ToolbarDropDownItemCollection items)
		{
			InitializeComponent();

			this.workingItems = Clone(items);
			this.items = items;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DropDownItemsForm));
			this.cmdMoveDown = new System.Windows.Forms.Button();
			this.imageList20x20 = new System.Windows.Forms.ImageList(this.components);
			this.cmdMoveUp = new System.Windows.Forms.Button();
			this.cmdRemoveDropDownItem = new System.Windows.Forms.Button();
			this.cmdAddDropDownItem = new System.Windows.Forms.Button();
			this.propDropDownItem = new System.Windows.Forms.PropertyGrid();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lstDropDownItems = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveDown.Image")));
			this.cmdMoveDown.ImageIndex = 1;
			this.cmdMoveDown.ImageList = this.imageList20x20;
			this.cmdMoveDown.Location = new System.Drawing.Point(136, 28);
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Size = new System.Drawing.Size(20, 20);
			this.cmdMoveDown.TabIndex = 4;
			this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
			// 
			// imageList20x20
			// 
			this.imageList20x20.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList20x20.ImageSize = new System.Drawing.Size(20, 20);
			this.imageList20x20.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList20x20.ImageStream")));
			this.imageList20x20.TransparentColor = System.Drawing.Color.White;
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveUp.Image")));
			this.cmdMoveUp.ImageIndex = 0;
			this.cmdMoveUp.ImageList = this.imageList20x20;
			this.cmdMoveUp.Location = new System.Drawing.Point(136, 4);
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Size = new System.Drawing.Size(20, 20);
			this.cmdMoveUp.TabIndex = 3;
			this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
			// 
			// cmdRemoveDropDownItem
			// 
			this.cmdRemoveDropDownItem.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdRemoveDropDownItem.Location = new System.Drawing.Point(72, 208);
			this.cmdRemoveDropDownItem.Name = "cmdRemoveDropDownItem";
			this.cmdRemoveDropDownItem.Size = new System.Drawing.Size(60, 24);
			this.cmdRemoveDropDownItem.TabIndex = 2;
			this.cmdRemoveDropDownItem.Text = "Remove";
			this.cmdRemoveDropDownItem.Click += new System.EventHandler(this.cmdRemoveDropDownItem_Click);
			// 
			// cmdAddDropDownItem
			// 
			this.cmdAddDropDownItem.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdAddDropDownItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdAddDropDownItem.Location = new System.Drawing.Point(4, 208);
			this.cmdAddDropDownItem.Name = "cmdAddDropDownItem";
			this.cmdAddDropDownItem.Size = new System.Drawing.Size(60, 24);
			this.cmdAddDropDownItem.TabIndex = 1;
			this.cmdAddDropDownItem.Text = "Add";
			this.cmdAddDropDownItem.Click += new System.EventHandler(this.cmdAddDropDownItem_Click);
			// 
			// propDropDownItem
			// 
			this.propDropDownItem.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.propDropDownItem.CommandsVisibleIfAvailable = true;
			this.propDropDownItem.LargeButtons = false;
			this.propDropDownItem.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propDropDownItem.Location = new System.Drawing.Point(164, 4);
			this.propDropDownItem.Name = "propDropDownItem";
			this.propDropDownItem.Size = new System.Drawing.Size(288, 228);
			this.propDropDownItem.TabIndex = 5;
			this.propDropDownItem.Text = "propertyGrid1";
			this.propDropDownItem.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propDropDownItem.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdCancel.Location = new System.Drawing.Point(380, 240);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(70, 24);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdOK.Location = new System.Drawing.Point(304, 240);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(70, 24);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lstDropDownItems
			// 
			this.lstDropDownItems.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.lstDropDownItems.HorizontalScrollbar = true;
			this.lstDropDownItems.IntegralHeight = false;
			this.lstDropDownItems.Location = new System.Drawing.Point(4, 4);
			this.lstDropDownItems.Name = "lstDropDownItems";
			this.lstDropDownItems.Size = new System.Drawing.Size(128, 196);
			this.lstDropDownItems.TabIndex = 0;
			this.lstDropDownItems.SelectedIndexChanged += new System.EventHandler(this.lstDropDownItems_SelectedIndexChanged);
			// 
			// DropDownItemsForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(456, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdMoveUp,
																		  this.cmdRemoveDropDownItem,
																		  this.cmdAddDropDownItem,
																		  this.propDropDownItem,
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.lstDropDownItems,
																		  this.cmdMoveDown});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DropDownItemsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DropDown Items";
			this.Load += new System.EventHandler(this.DropDownItemsForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Items
		/// </summary>
		public ToolbarDropDownItemCollection Items
		{
			// Returns the same collection object that was passed to the constructor, refilled if
			// OK was pressed.
			get { return this.items; }
		}

		#region Events

		private void DropDownItemsForm_Load(object sender, System.EventArgs e)
		{
			foreach(ToolbarDropDownItem item in this.workingItems)
			{
				this.lstDropDownItems.Items.Add(item.Text);
			}

			if(this.lstDropDownItems.Items.Count>0)
				this.lstDropDownItems.SelectedIndex = 0;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Clearing and then adding keeps the caller's collection object while replacing its
			// contents with the working copies in their current order.
			this.items.Clear();
			foreach(ToolbarDropDownItem item in this.workingItems)
			{
				this.items.Add(item);
			}
		}

		private void lstDropDownItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.lstDropDownItems.SelectedItems.Count>0)
			{
				// The list index is used directly as the collection index because both are kept in
				// the same order.
				this.propDropDownItem.SelectedObject = this.workingItems[this.lstDropDownItems.SelectedIndex];
			}
			else
			{
				this.propDropDownItem.SelectedObject = null;
			}
		}

		private void cmdAddDropDownItem_Click(object sender, System.EventArgs e)
		{
			NewDropDownItemForm newForm = new NewDropDownItemForm();
			if(newForm.ShowDialog() == DialogResult.OK)
			{
				// A new item gets the entered text and an empty second argument. It is appended to
				// both the collection and the list, so the two stay aligned.
				this.workingItems.Add(new ToolbarDropDownItem(newForm.txtText.Text, ""));
				this.lstDropDownItems.Items.Add(newForm.txtText.Text);
			}
		}

		private void cmdRemoveDropDownItem_Click(object sender, System.EventArgs e)
		{
			if(this.lstDropDownItems.SelectedItems.Count > 0)
			{
				// The collection entry is removed first because removing the list entry changes
				// SelectedIndex; reversing the two lines would read a different index.
				this.workingItems.RemoveAt(this.lstDropDownItems.SelectedIndex);
				this.lstDropDownItems.Items.RemoveAt(this.lstDropDownItems.SelectedIndex);
			}
		}

		private void cmdMoveUp_Click(object sender, System.EventArgs e)
		{
			// Swaps the selected item with the one above it by moving the upper item below it. For
			// example, with A, B, C and B selected (index 1), A is removed from position 0, giving
			// B, C, and reinserted at 1, giving B, A, C; the collection gets the same change.
			if(this.lstDropDownItems.SelectedItem != null && this.lstDropDownItems.SelectedIndex > 0)
			{
				int itemIndex = this.lstDropDownItems.SelectedIndex;
				ToolbarDropDownItem temp = (ToolbarDropDownItem)this.workingItems[itemIndex -1];

				this.lstDropDownItems.Items.RemoveAt(itemIndex -1);
				this.lstDropDownItems.Items.Insert(itemIndex, temp.Text);

				this.workingItems.Remove(temp);
				this.workingItems.Insert(itemIndex, temp);								
			}
		}

		private void cmdMoveDown_Click(object sender, System.EventArgs e)
		{
			// Skips the last item. For example, with A, B, C and B selected (index 1), C is
			// removed from position 2 and reinserted at 1, giving A, C, B in both the list and the
			// collection.
			if(this.lstDropDownItems.SelectedItem != null && this.lstDropDownItems.SelectedIndex < this.lstDropDownItems.Items.Count -1)
			{
				int itemIndex = this.lstDropDownItems.SelectedIndex;
				
				ToolbarDropDownItem temp = (ToolbarDropDownItem)this.workingItems[itemIndex + 1];

				this.lstDropDownItems.Items.RemoveAt(itemIndex + 1);
				this.lstDropDownItems.Items.Insert(itemIndex, temp.Text);

				this.workingItems.Remove(temp);
				this.workingItems.Insert(itemIndex, temp);
			}
		}
		#endregion

		/// <summary>
		/// Copies each item through its own Clone, so the working set can be edited and reordered
		/// without touching the caller's items.
		/// </summary>
		private ToolbarDropDownItemCollection Clone(ToolbarDropDownItemCollection source)
		{
			ToolbarDropDownItemCollection c = new ToolbarDropDownItemCollection();
			foreach(ToolbarDropDownItem t in source)
			{
				c.Add(t.Clone());
			}
			return c;
		}	
	}
}
