/*
 * Presents a picker in which the user chooses a web location, either as a virtual path browsed in
 * a tree or as a typed absolute URL, and exposes the choice through SelectedDirectory. The Load
 * handler inspects the start path and checks one of the two radio buttons. Checking the relative
 * option builds a tree of virtual directories whose nodes carry physical paths in Tag, while
 * checking the absolute option swaps the tree for a URL box. Tree nodes gain child folders when
 * first selected, and each selection writes its virtual path into the read-only preview box, which
 * OK copies into the result.
 */
namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Globalization;

	/// <summary>
	/// Summary description for SelectDirectoryForm.
	/// </summary>
	public class SelectDirectoryForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tvwDirectory;
		internal System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.TextBox txtPreview;
		private System.Windows.Forms.RadioButton radioAbsUrl;
		private System.Windows.Forms.TextBox txtAbsUrl;
		private System.Windows.Forms.Label lblPreview;
		private System.Windows.Forms.RadioButton radioRelUrl;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Start location with backslashes turned into forward slashes; the Load handler reads it
		/// to pick a mode, and the tree builder uses it as the first path to select.
		/// </summary>
		string startPath;
		/// <summary>
		/// Result read through SelectedDirectory; it stays empty unless OK is clicked.
		/// </summary>
		string selectedDirectory;

		/// <summary>
		/// The Replace call runs first, so a null startPath throws here. allowUrl false only
		/// disables the absolute URL radio button.
		/// </summary>
		public SelectDirectoryForm(string startPath, bool allowUrl)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// convert the path to the virtual path if there is one
			startPath = startPath.Replace("\\", "/");
			this.startPath = startPath;
			selectedDirectory = "";

			// if Absolute Urls aren't allowed, don't show option for URL
			if ( ! allowUrl)
			{
				this.radioAbsUrl.Enabled = false;
			}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectDirectoryForm));
			this.tvwDirectory = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.txtPreview = new System.Windows.Forms.TextBox();
			this.radioAbsUrl = new System.Windows.Forms.RadioButton();
			this.radioRelUrl = new System.Windows.Forms.RadioButton();
			this.txtAbsUrl = new System.Windows.Forms.TextBox();
			this.lblPreview = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tvwDirectory
			// 
			this.tvwDirectory.AccessibleDescription = ((string)(resources.GetObject("tvwDirectory.AccessibleDescription")));
			this.tvwDirectory.AccessibleName = ((string)(resources.GetObject("tvwDirectory.AccessibleName")));
			this.tvwDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvwDirectory.Anchor")));
			this.tvwDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvwDirectory.BackgroundImage")));
			this.tvwDirectory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvwDirectory.Dock")));
			this.tvwDirectory.Enabled = ((bool)(resources.GetObject("tvwDirectory.Enabled")));
			this.tvwDirectory.Font = ((System.Drawing.Font)(resources.GetObject("tvwDirectory.Font")));
			this.tvwDirectory.ImageIndex = ((int)(resources.GetObject("tvwDirectory.ImageIndex")));
			this.tvwDirectory.ImageList = this.imageList;
			this.tvwDirectory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvwDirectory.ImeMode")));
			this.tvwDirectory.Indent = ((int)(resources.GetObject("tvwDirectory.Indent")));
			this.tvwDirectory.ItemHeight = ((int)(resources.GetObject("tvwDirectory.ItemHeight")));
			this.tvwDirectory.Location = ((System.Drawing.Point)(resources.GetObject("tvwDirectory.Location")));
			this.tvwDirectory.Name = "tvwDirectory";
			this.tvwDirectory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvwDirectory.RightToLeft")));
			this.tvwDirectory.SelectedImageIndex = ((int)(resources.GetObject("tvwDirectory.SelectedImageIndex")));
			this.tvwDirectory.Size = ((System.Drawing.Size)(resources.GetObject("tvwDirectory.Size")));
			this.tvwDirectory.TabIndex = ((int)(resources.GetObject("tvwDirectory.TabIndex")));
			this.tvwDirectory.Text = resources.GetString("tvwDirectory.Text");
			this.tvwDirectory.Visible = ((bool)(resources.GetObject("tvwDirectory.Visible")));
			this.tvwDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDirectory_AfterSelect);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdCancel
			// 
			this.cmdCancel.AccessibleDescription = ((string)(resources.GetObject("cmdCancel.AccessibleDescription")));
			this.cmdCancel.AccessibleName = ((string)(resources.GetObject("cmdCancel.AccessibleName")));
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCancel.Anchor")));
			this.cmdCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundImage")));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCancel.Dock")));
			this.cmdCancel.Enabled = ((bool)(resources.GetObject("cmdCancel.Enabled")));
			this.cmdCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdCancel.FlatStyle")));
			this.cmdCancel.Font = ((System.Drawing.Font)(resources.GetObject("cmdCancel.Font")));
			this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
			this.cmdCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdCancel.ImageAlign")));
			this.cmdCancel.ImageIndex = ((int)(resources.GetObject("cmdCancel.ImageIndex")));
			this.cmdCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdCancel.ImeMode")));
			this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdCancel.RightToLeft")));
			this.cmdCancel.Size = ((System.Drawing.Size)(resources.GetObject("cmdCancel.Size")));
			this.cmdCancel.TabIndex = ((int)(resources.GetObject("cmdCancel.TabIndex")));
			this.cmdCancel.Text = resources.GetString("cmdCancel.Text");
			this.cmdCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdCancel.TextAlign")));
			this.cmdCancel.Visible = ((bool)(resources.GetObject("cmdCancel.Visible")));
			// 
			// cmdOK
			// 
			this.cmdOK.AccessibleDescription = ((string)(resources.GetObject("cmdOK.AccessibleDescription")));
			this.cmdOK.AccessibleName = ((string)(resources.GetObject("cmdOK.AccessibleName")));
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdOK.Anchor")));
			this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdOK.Dock")));
			this.cmdOK.Enabled = ((bool)(resources.GetObject("cmdOK.Enabled")));
			this.cmdOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdOK.FlatStyle")));
			this.cmdOK.Font = ((System.Drawing.Font)(resources.GetObject("cmdOK.Font")));
			this.cmdOK.Image = ((System.Drawing.Image)(resources.GetObject("cmdOK.Image")));
			this.cmdOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdOK.ImageAlign")));
			this.cmdOK.ImageIndex = ((int)(resources.GetObject("cmdOK.ImageIndex")));
			this.cmdOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdOK.ImeMode")));
			this.cmdOK.Location = ((System.Drawing.Point)(resources.GetObject("cmdOK.Location")));
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdOK.RightToLeft")));
			this.cmdOK.Size = ((System.Drawing.Size)(resources.GetObject("cmdOK.Size")));
			this.cmdOK.TabIndex = ((int)(resources.GetObject("cmdOK.TabIndex")));
			this.cmdOK.Text = resources.GetString("cmdOK.Text");
			this.cmdOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdOK.TextAlign")));
			this.cmdOK.Visible = ((bool)(resources.GetObject("cmdOK.Visible")));
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// txtPreview
			// 
			this.txtPreview.AccessibleDescription = ((string)(resources.GetObject("txtPreview.AccessibleDescription")));
			this.txtPreview.AccessibleName = ((string)(resources.GetObject("txtPreview.AccessibleName")));
			this.txtPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPreview.Anchor")));
			this.txtPreview.AutoSize = ((bool)(resources.GetObject("txtPreview.AutoSize")));
			this.txtPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPreview.BackgroundImage")));
			this.txtPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPreview.Dock")));
			this.txtPreview.Enabled = ((bool)(resources.GetObject("txtPreview.Enabled")));
			this.txtPreview.Font = ((System.Drawing.Font)(resources.GetObject("txtPreview.Font")));
			this.txtPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPreview.ImeMode")));
			this.txtPreview.Location = ((System.Drawing.Point)(resources.GetObject("txtPreview.Location")));
			this.txtPreview.MaxLength = ((int)(resources.GetObject("txtPreview.MaxLength")));
			this.txtPreview.Multiline = ((bool)(resources.GetObject("txtPreview.Multiline")));
			this.txtPreview.Name = "txtPreview";
			this.txtPreview.PasswordChar = ((char)(resources.GetObject("txtPreview.PasswordChar")));
			this.txtPreview.ReadOnly = true;
			this.txtPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPreview.RightToLeft")));
			this.txtPreview.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPreview.ScrollBars")));
			this.txtPreview.Size = ((System.Drawing.Size)(resources.GetObject("txtPreview.Size")));
			this.txtPreview.TabIndex = ((int)(resources.GetObject("txtPreview.TabIndex")));
			this.txtPreview.Text = resources.GetString("txtPreview.Text");
			this.txtPreview.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPreview.TextAlign")));
			this.txtPreview.Visible = ((bool)(resources.GetObject("txtPreview.Visible")));
			this.txtPreview.WordWrap = ((bool)(resources.GetObject("txtPreview.WordWrap")));
			// 
			// radioAbsUrl
			// 
			this.radioAbsUrl.AccessibleDescription = ((string)(resources.GetObject("radioAbsUrl.AccessibleDescription")));
			this.radioAbsUrl.AccessibleName = ((string)(resources.GetObject("radioAbsUrl.AccessibleName")));
			this.radioAbsUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioAbsUrl.Anchor")));
			this.radioAbsUrl.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioAbsUrl.Appearance")));
			this.radioAbsUrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioAbsUrl.BackgroundImage")));
			this.radioAbsUrl.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAbsUrl.CheckAlign")));
			this.radioAbsUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioAbsUrl.Dock")));
			this.radioAbsUrl.Enabled = ((bool)(resources.GetObject("radioAbsUrl.Enabled")));
			this.radioAbsUrl.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioAbsUrl.FlatStyle")));
			this.radioAbsUrl.Font = ((System.Drawing.Font)(resources.GetObject("radioAbsUrl.Font")));
			this.radioAbsUrl.Image = ((System.Drawing.Image)(resources.GetObject("radioAbsUrl.Image")));
			this.radioAbsUrl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAbsUrl.ImageAlign")));
			this.radioAbsUrl.ImageIndex = ((int)(resources.GetObject("radioAbsUrl.ImageIndex")));
			this.radioAbsUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioAbsUrl.ImeMode")));
			this.radioAbsUrl.Location = ((System.Drawing.Point)(resources.GetObject("radioAbsUrl.Location")));
			this.radioAbsUrl.Name = "radioAbsUrl";
			this.radioAbsUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioAbsUrl.RightToLeft")));
			this.radioAbsUrl.Size = ((System.Drawing.Size)(resources.GetObject("radioAbsUrl.Size")));
			this.radioAbsUrl.TabIndex = ((int)(resources.GetObject("radioAbsUrl.TabIndex")));
			this.radioAbsUrl.Text = resources.GetString("radioAbsUrl.Text");
			this.radioAbsUrl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAbsUrl.TextAlign")));
			this.radioAbsUrl.Visible = ((bool)(resources.GetObject("radioAbsUrl.Visible")));
			this.radioAbsUrl.CheckedChanged += new System.EventHandler(this.radioAbsUrl_CheckedChanged);
			// 
			// radioRelUrl
			// 
			this.radioRelUrl.AccessibleDescription = ((string)(resources.GetObject("radioRelUrl.AccessibleDescription")));
			this.radioRelUrl.AccessibleName = ((string)(resources.GetObject("radioRelUrl.AccessibleName")));
			this.radioRelUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioRelUrl.Anchor")));
			this.radioRelUrl.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioRelUrl.Appearance")));
			this.radioRelUrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioRelUrl.BackgroundImage")));
			this.radioRelUrl.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRelUrl.CheckAlign")));
			this.radioRelUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioRelUrl.Dock")));
			this.radioRelUrl.Enabled = ((bool)(resources.GetObject("radioRelUrl.Enabled")));
			this.radioRelUrl.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioRelUrl.FlatStyle")));
			this.radioRelUrl.Font = ((System.Drawing.Font)(resources.GetObject("radioRelUrl.Font")));
			this.radioRelUrl.Image = ((System.Drawing.Image)(resources.GetObject("radioRelUrl.Image")));
			this.radioRelUrl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRelUrl.ImageAlign")));
			this.radioRelUrl.ImageIndex = ((int)(resources.GetObject("radioRelUrl.ImageIndex")));
			this.radioRelUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioRelUrl.ImeMode")));
			this.radioRelUrl.Location = ((System.Drawing.Point)(resources.GetObject("radioRelUrl.Location")));
			this.radioRelUrl.Name = "radioRelUrl";
			this.radioRelUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioRelUrl.RightToLeft")));
			this.radioRelUrl.Size = ((System.Drawing.Size)(resources.GetObject("radioRelUrl.Size")));
			this.radioRelUrl.TabIndex = ((int)(resources.GetObject("radioRelUrl.TabIndex")));
			this.radioRelUrl.Text = resources.GetString("radioRelUrl.Text");
			this.radioRelUrl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRelUrl.TextAlign")));
			this.radioRelUrl.Visible = ((bool)(resources.GetObject("radioRelUrl.Visible")));
			this.radioRelUrl.CheckedChanged += new System.EventHandler(this.radioRelUrl_CheckedChanged);
			// 
			// txtAbsUrl
			// 
			this.txtAbsUrl.AccessibleDescription = ((string)(resources.GetObject("txtAbsUrl.AccessibleDescription")));
			this.txtAbsUrl.AccessibleName = ((string)(resources.GetObject("txtAbsUrl.AccessibleName")));
			this.txtAbsUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtAbsUrl.Anchor")));
			this.txtAbsUrl.AutoSize = ((bool)(resources.GetObject("txtAbsUrl.AutoSize")));
			this.txtAbsUrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtAbsUrl.BackgroundImage")));
			this.txtAbsUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtAbsUrl.Dock")));
			this.txtAbsUrl.Enabled = ((bool)(resources.GetObject("txtAbsUrl.Enabled")));
			this.txtAbsUrl.Font = ((System.Drawing.Font)(resources.GetObject("txtAbsUrl.Font")));
			this.txtAbsUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtAbsUrl.ImeMode")));
			this.txtAbsUrl.Location = ((System.Drawing.Point)(resources.GetObject("txtAbsUrl.Location")));
			this.txtAbsUrl.MaxLength = ((int)(resources.GetObject("txtAbsUrl.MaxLength")));
			this.txtAbsUrl.Multiline = ((bool)(resources.GetObject("txtAbsUrl.Multiline")));
			this.txtAbsUrl.Name = "txtAbsUrl";
			this.txtAbsUrl.PasswordChar = ((char)(resources.GetObject("txtAbsUrl.PasswordChar")));
			this.txtAbsUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtAbsUrl.RightToLeft")));
			this.txtAbsUrl.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtAbsUrl.ScrollBars")));
			this.txtAbsUrl.Size = ((System.Drawing.Size)(resources.GetObject("txtAbsUrl.Size")));
			this.txtAbsUrl.TabIndex = ((int)(resources.GetObject("txtAbsUrl.TabIndex")));
			this.txtAbsUrl.Text = resources.GetString("txtAbsUrl.Text");
			this.txtAbsUrl.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtAbsUrl.TextAlign")));
			this.txtAbsUrl.Visible = ((bool)(resources.GetObject("txtAbsUrl.Visible")));
			this.txtAbsUrl.WordWrap = ((bool)(resources.GetObject("txtAbsUrl.WordWrap")));
			this.txtAbsUrl.TextChanged += new System.EventHandler(this.txtAbsUrl_TextChanged);
			this.txtAbsUrl.VisibleChanged += new System.EventHandler(this.txtAbsUrl_VisibleChanged);
			// 
			// lblPreview
			// 
			this.lblPreview.AccessibleDescription = ((string)(resources.GetObject("lblPreview.AccessibleDescription")));
			this.lblPreview.AccessibleName = ((string)(resources.GetObject("lblPreview.AccessibleName")));
			this.lblPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPreview.Anchor")));
			this.lblPreview.AutoSize = ((bool)(resources.GetObject("lblPreview.AutoSize")));
			this.lblPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPreview.Dock")));
			this.lblPreview.Enabled = ((bool)(resources.GetObject("lblPreview.Enabled")));
			this.lblPreview.Font = ((System.Drawing.Font)(resources.GetObject("lblPreview.Font")));
			this.lblPreview.Image = ((System.Drawing.Image)(resources.GetObject("lblPreview.Image")));
			this.lblPreview.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPreview.ImageAlign")));
			this.lblPreview.ImageIndex = ((int)(resources.GetObject("lblPreview.ImageIndex")));
			this.lblPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPreview.ImeMode")));
			this.lblPreview.Location = ((System.Drawing.Point)(resources.GetObject("lblPreview.Location")));
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPreview.RightToLeft")));
			this.lblPreview.Size = ((System.Drawing.Size)(resources.GetObject("lblPreview.Size")));
			this.lblPreview.TabIndex = ((int)(resources.GetObject("lblPreview.TabIndex")));
			this.lblPreview.Text = resources.GetString("lblPreview.Text");
			this.lblPreview.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPreview.TextAlign")));
			this.lblPreview.Visible = ((bool)(resources.GetObject("lblPreview.Visible")));
			// 
			// SelectDirectoryForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPreview,
																		  this.txtAbsUrl,
																		  this.radioRelUrl,
																		  this.radioAbsUrl,
																		  this.txtPreview,
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.tvwDirectory});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SelectDirectoryForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.SelectDirectoryForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public string SelectedDirectory
		{
			// Returns the final selected directory
			get
			{
				return selectedDirectory;
			}
		}



		/// <summary>
		/// A start path beginning with "/" checks the relative radio button, whose CheckedChanged
		/// handler builds the virtual tree. An http or https start path is shown in the URL box
		/// instead. Any other start path checks neither button here.
		/// </summary>
		void SelectDirectoryForm_Load(object sender, System.EventArgs e)
		{
			if (startPath.StartsWith("/"))
			{
				this.radioRelUrl.Checked = true;
			}
			else if (startPath.StartsWith("http://") || startPath.StartsWith("https://"))
			{
				// we already address ourselves by da url
				this.txtAbsUrl.Visible = true;
				// Showing the box first fires its VisibleChanged handler, which hides the tree.
				// Setting Text then fires TextChanged, which copies the URL into the preview.
				this.txtAbsUrl.Text = this.startPath;
				this.radioAbsUrl.Checked = true;
			}
		}



		/// <summary>
		/// cmdOK's DialogResult closes the form after this handler, so the preview text at this
		/// moment becomes the result: a "/..." path from the tree or the typed URL.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.selectedDirectory = this.txtPreview.Text;
		}


		private void radioRelUrl_CheckedChanged(object sender, System.EventArgs e)
		{
			// start building the tree.
			
			// determine the virtual HostRoot)
			if (radioRelUrl.Checked)
			{
				// Holds repainting while the tree is cleared and refilled, including the nested
				// selections that populate nodes.
				this.tvwDirectory.BeginUpdate();


				if (tvwDirectory.SelectedNode == null)
				{
					BuildVirtualTree(startPath);
				}
				else
				{
					// The current node's Tag is a physical folder, so it is turned back into a
					// virtual path before the rebuild clears the tree, which keeps the user's
					// position.
					BuildVirtualTree(VirtualDirectoryInfo.ConvertPhysicalToVirtualPath(tvwDirectory.SelectedNode.Tag.ToString()));
				}


				tvwDirectory.EndUpdate();



			}
			

		}

		private void radioAbsUrl_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only toggles the box; its VisibleChanged handler swaps the tree and updates the
			// preview.
			txtAbsUrl.Visible = radioAbsUrl.Checked;
		}

		private void txtAbsUrl_VisibleChanged(object sender, System.EventArgs e)
		{
			// The tree and the URL box are never shown together. When the URL box appears, its
			// existing text goes into the preview at once, because TextChanged does not fire for
			// text that is already there.
			tvwDirectory.Visible = ! txtAbsUrl.Visible;
			if ( txtAbsUrl.Visible)
			{
				txtPreview.Text = txtAbsUrl.Text;
			}

		}

		private void txtAbsUrl_TextChanged(object sender, System.EventArgs e)
		{
			txtPreview.Text = txtAbsUrl.Text;
		}

		/// <summary>
		/// Runs for user clicks and also for every SelectedNode assignment made in code, so the
		/// select-by-path routines fill each level as they descend. A node with no children is
		/// scanned again on each selection, since an empty folder looks the same as an unscanned
		/// one.
		/// </summary>
		private void tvwDirectory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// populate the node
			if (tvwDirectory.SelectedNode.Nodes.Count == 0)
			{
				// for current selected node, get all the directories
				AddSubFolders(tvwDirectory.SelectedNode);
			}

			tvwDirectory.SelectedNode.Expand();
			

			string path = tvwDirectory.SelectedNode.Tag.ToString();

			txtPreview.Text = GetVirtualPath(tvwDirectory.SelectedNode);

		}

		/// <summary>
		/// Each child gets its own full physical path as Tag, so it can be scanned in turn. Any
		/// failure, such as an unreadable folder, is swallowed and leaves the parent with whatever
		/// children were added before it.
		/// </summary>
		void AddSubFolders(TreeNode parent)
		{
			// now, add all the subdirectories...
			string[] dirs = null;

			try
			{
				dirs = System.IO.Directory.GetDirectories(parent.Tag.ToString());



				foreach (string dir in dirs)
				{
					TreeNode node = new TreeNode(GetFilename(dir), 0, 1);
					node.Tag = dir;
					parent.Nodes.Add(node);
				}
			}

			catch
			{
				// do nothing
			}
		}
		/// <summary>
		/// Any exception, including one thrown while selecting the start path, shows the warning
		/// and leaves the tree empty.
		/// </summary>
		void BuildVirtualTree(string path)
		{
			tvwDirectory.Nodes.Clear();
			try
            {
                System.Collections.ArrayList verDirs = VirtualDirectoryInfo.GetVirtualDirectories();


				foreach (PathData pathData in verDirs)
				{
					// strip off the slash in the virtual path
					string displayText = pathData.Name.Remove(0, 1);
					// if it's actually the root, put in machine name
					if (displayText == "")
					{
						// The root entry's name is just "/", so removing its first character
						// leaves an empty name, which is shown as the machine name. GetVirtualPath
						// relies on this text to know where to stop.
						displayText = System.Environment.MachineName;
					}
					TreeNode node = new TreeNode(displayText,
						6, 7);
					// the Tag will be the physical path to the directory
					// (but we'll still display the virtual path)
					node.Tag = pathData.LocalPath;
					tvwDirectory.Nodes.Add(node);


				}

				SelectVirtualNode(path);
            }
			catch
			{
				System.Windows.Forms.MessageBox.Show("There was a problem obtaining the Virtual Directories on this system.\r\nYou can set a virtual directory directly, without using this browser.", "Error with Virtual Directories", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tvwDirectory.Nodes.Clear();

			}

			}



		/// <summary>
		/// appVirtualRoot stays empty if no entry is named "/". The path is resolved against the
		/// current directory, and the current directory itself is the fallback.
		/// </summary>
		private void BuildTree(string path)
		{
			// build the tree of directories.  Relative to our application root
			tvwDirectory.Nodes.Clear();

			// first thing, find the virtual root on the web site
			string appVirtualRoot = "";

			foreach (PathData path2 in VirtualDirectoryInfo.GetVirtualDirectories())
			{
				// the root virtual directory holds the local path
				if (path2.Name == "/")
				{
					appVirtualRoot = path2.LocalPath;
					break;
				}
			}

			// path is relative to the current directory
			try
			{
				System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(System.Environment.CurrentDirectory + "\\" + path);
				path = dir.FullName;
			}
			catch
			{
				// default to root directory
				path = System.Environment.CurrentDirectory;
			}
				
			// Create root node
			TreeNode root = new TreeNode(appVirtualRoot.ToLower(CultureInfo.InvariantCulture), 3, 3);
			root.Tag = appVirtualRoot;
			tvwDirectory.Nodes.Add(root); 

			// select the root directory
			if (!SelectNode(path))
			{
				// everything failed, just start at the root
				SelectNode(System.Environment.CurrentDirectory);
			}	
		}

		/// <summary>
		/// Matches the first backslash segment against the top-level node texts, ignoring case,
		/// then descends one segment at a time. A segment with no matching child leaves the
		/// selection where it is, and later segments are tried under that node. True therefore
		/// means only that a top-level selection existed, not that the whole path was found.
		/// </summary>
		private bool SelectNode(string path)
		{
			// going to have to go through it one directory at a time
			string[] dirs = path.Split('\\');

			try
			{
				// find first root node
				foreach (TreeNode node in tvwDirectory.Nodes)
				{
					if (node.Text.ToLower(CultureInfo.InvariantCulture) == dirs[0].ToLower(CultureInfo.InvariantCulture))
					{
						tvwDirectory.SelectedNode = node;
						break;
					}
				}
				// if couldn't find the root node, return false
				if (tvwDirectory.SelectedNode != null)
				{
					// start at 1, cause The 0 element IS THE ROOT
					for (int i = 1; i < dirs.Length; i++)
					{
						foreach (TreeNode node in tvwDirectory.SelectedNode.Nodes)
						{
							if (node.Text.ToLower(CultureInfo.InvariantCulture) == dirs[i].ToLower(CultureInfo.InvariantCulture))
							{
								tvwDirectory.SelectedNode = node;
								break;
							}
						}
					}
				}
				else
					return false;


			}
			catch
			{
				// some prob with the path
				return false;
			}
			return true;
		}

		/// <summary>
		/// Drops the leading "/" and first looks for a top-level node whose text equals the whole
		/// remainder, so "/images" matches a node shown as "images". Otherwise it selects the first
		/// node and prefixes "ROOT/": "/site/img" becomes "ROOT/site/img", and the walk matches
		/// "site" and then "img" beneath that node. Index 0 is skipped because it stands for the
		/// node already selected.
		/// </summary>
		void SelectVirtualNode(string path)
		{
            // virtual path starts with a "/"
			path = path.Substring(1);

			// find first root node
			foreach (TreeNode node in tvwDirectory.Nodes)
			{
				if (node.Text.ToLower(CultureInfo.InvariantCulture) == path.ToLower(CultureInfo.InvariantCulture))
				{
					tvwDirectory.SelectedNode = node;
					// need to make sure it's visible
					node.EnsureVisible();
					return;
				}
			}

			// couldn't find it, so just select the root machine name directory
            if (tvwDirectory.SelectedNode == null)
            {
                // Nodes[0] throws if the list was empty, and the caller's catch turns that into
                // the warning. Selecting it also fills its children through AfterSelect before the
                // walk below.
                tvwDirectory.SelectedNode = tvwDirectory.Nodes[0];
                path = "ROOT/" + path;
            }


			// going to have to go through it one directory at a time
			string[] dirs = path.Split('/');

			// start at 1, cause The 0 element IS THE ROOT
			for (int i = 1; i < dirs.Length; i++)
			{
				foreach (TreeNode node in tvwDirectory.SelectedNode.Nodes)
				{
					if (node.Text.ToLower(CultureInfo.InvariantCulture) == dirs[i].ToLower(CultureInfo.InvariantCulture))
					{
						tvwDirectory.SelectedNode = node;
						break;
					}
				}
			}


		}

		/// <summary>
		/// Returns the virtual path of the node
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
        string GetVirtualPath(TreeNode node)
        {
            // For "img" under a top-level "site", the walk reaches the top, Parent becomes null,
            // and the exception ends the loop with "site/img", giving "/site/img". For "css" under
            // the machine-name node, it builds "machine-name/css", strips the prefix and returns
            // "/css". The machine-name node itself gives "/".
            string virtualPath;

            if (node.Text.ToLower(CultureInfo.InvariantCulture) == System.Environment.MachineName.ToLower(CultureInfo.InvariantCulture)) 
            {
                // don't need any virtual path
                virtualPath = "";
            }
            else 
            {
                virtualPath = node.Text;
                try
                {
                    while (node.Text.ToLower(CultureInfo.InvariantCulture) != System.Environment.MachineName.ToLower(CultureInfo.InvariantCulture))
                    {
                        // while we are not the top
                        node = node.Parent;
                        virtualPath = node.Text + "/" + virtualPath;
                    }
                }
                catch
                {
                    // do nothing
                }
            }
            // don't want to include the computer name in the path
            if (virtualPath.StartsWith(System.Environment.MachineName + "/"))
            {
                virtualPath = virtualPath.Substring(System.Environment.MachineName.Length + 1);
            }

            // always need the leading "/"
            virtualPath = "/" + virtualPath;

            return virtualPath;
		}

		// Returns the relative path of the 2nd param to the 1st.
		string GetRelativePath(string relativeTo, string path)
		{
			// if target starts with from, return that only
			string shortPath = "";

			// "C:\a\b" relative to "C:\a" gives "b". Otherwise both paths must share their first
			// three characters, ignoring case, or the result is empty.
			if (path.StartsWith(relativeTo))
			{
				shortPath = path.Substring(relativeTo.Length);
				if (shortPath.StartsWith("\\"))
				{
					// strip off the "\" 
					shortPath = shortPath.Substring(1);
				} 
			}
			else
			{
				// need to eliminate common directories.
				// first make sure the drive letters aren't identical 
				try
				{
					if (relativeTo.Substring(0, 3).ToLower(CultureInfo.InvariantCulture) != path.Substring(0, 3).ToLower(CultureInfo.InvariantCulture))
					{
						return "";
					}
				}
				catch
				{
					return "";
				}

				// first, eliminate common directories
				int slash = relativeTo.IndexOf("\\");

				// add an extra "\"
				path = path + "\\";

				// Strips matching leading segments from both paths. Trace "C:\a\b" against
				// "C:\a\c": path becomes "C:\a\c\", then "C:\" and "a\" are removed, leaving "b"
				// and "c\". One "..\" is added for "b", the trailing backslash is dropped, and the
				// result is "..\c".
				while (path.Length > slash && slash > -1 && relativeTo.Substring(0, slash+1).ToLower(CultureInfo.InvariantCulture) == path.Substring(0, slash+1).ToLower(CultureInfo.InvariantCulture))
				{
					relativeTo = relativeTo.Remove(0, slash + 1);
					path = path.Remove(0, slash + 1);
					slash = relativeTo.IndexOf("\\");
				}

				foreach (string path2 in relativeTo.Split('\\'))
				{
					if (path2.Length > 0)
					{
						shortPath += "..\\";
					}
				}

				// the trailing "\" is always a problem.
				if (path.EndsWith("\\"))
				{
					path = path.Remove(path.Length-1, 1);
				}

				shortPath = shortPath + path;
			}
			return shortPath;
		}



		/// <summary>
		/// Takes the text after whichever separator comes last. With no separator, -1 plus one
		/// returns the whole string; a trailing separator gives an empty name.
		/// </summary>
		string GetFilename(string path)
		{
			int slash = path.LastIndexOf("\\");
			int slash2 = path.LastIndexOf("/");
			if (slash2 > slash)
			{
				slash = slash2;
			}
			return path.Substring(slash+1);
		}
	
	}
}
