/*
 * Shows a fixed-size dialog with the license details of a licensed component. The public
 * constructor checks the component and copies its assembly version, product name, component name
 * and product type into an UltraLicenseData. The internal constructor takes that data ready-made.
 * The Load handler moves the data into the labels, loads caption texts through SR, hides each
 * header/value pair whose header ends up blank, then fades the form in with a timer. The Layout
 * handler lines up the footer labels in a row, and the two link handlers open their URLs through
 * the shell.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// Summary for AboutDialog
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class AboutDialog : System.Windows.Forms.Form
	{
		////------------------------------------------
		////     Private / Internal Fields
		////------------------------------------------
		#region Private / Internal Fields

		private System.ComponentModel.Container components;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblComponentName;
		/// <summary>
		/// The only source the Load handler reads; filled by whichever constructor ran.
		/// </summary>
		private UltraLicenseData licenseData;
		private System.Windows.Forms.Label lblProductKey;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.Label lblExpirationDate;
		private System.Windows.Forms.Button cmdCxl;
		private System.Windows.Forms.Label lblCommentsTitle;
		private System.Windows.Forms.Label lblComment1Title;
		private System.Windows.Forms.Label lblComment2Title;
		private System.Windows.Forms.Label lblComment2Text;
		private System.Windows.Forms.Label lblComment3Text;
		private System.Windows.Forms.Label lblComment1Text;
		private System.Windows.Forms.Label lblComment3Title;
		private System.Windows.Forms.Label lblCommentsSummary;
		private System.Windows.Forms.Label lblComment1Bullet;
		private System.Windows.Forms.Label lblComment2Bullet;
		private System.Windows.Forms.Label lblComment3Bullet;
		private System.Windows.Forms.Label labelProductInformationHeader;
		private System.Windows.Forms.Label labelProductKeyHeader;
		private System.Windows.Forms.Label labelRegisteredToHeader;
		private System.Windows.Forms.Label labelVersionHeader;
		private System.Windows.Forms.Label labelStatusHeader;
		private System.Windows.Forms.Label labelExpirationHeader;
		private System.Windows.Forms.Label labelVisitUsAt;
		/// <summary>
		/// linkLabel1_LinkClicked opens this address; it is also the designer text of both link
		/// labels.
		/// </summary>
		private const string defaultInfragisticsURL = "http://www.infragistics.example";
		/// <summary>
		/// linkLabelSecondary_LinkClicked opens this address, whatever text the secondary link
		/// shows.
		/// </summary>
		private const string defaultJPInfragisticsURL = "http://jp.infragistics.example";
		private System.Windows.Forms.Panel panelProductInformation;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.LinkLabel linkLabelSecondary;
		private System.Windows.Forms.Label lblSecondaryLink;
		/// <summary>
		/// Created in FadeIn, not in InitializeComponent, and disposed by the tick handler once the
		/// form is fully opaque.
		/// </summary>
		private System.Windows.Forms.Timer fadeInTimer;

		#endregion Private / Internal Fields

		////------------------------------------------
		////     Public Methods
		////------------------------------------------
		#region Public Methods

		/// <summary>
		/// AboutDialog construcor
		/// </summary>
		/// <param name="licensedComponent">The instance this Dialog will display license information about. Must not be null</param>
		public AboutDialog(IUltraLicensedComponent licensedComponent)

		{
			// Checked first because every later step reads members of the component.
			if (licensedComponent == null)
				throw new ArgumentNullException("licensedComponent");

			// If HasSamePublicKey reports false for the component's runtime type, construction
			// stops before any license data is read.
			if (DisposableObject.HasSamePublicKey(licensedComponent.GetType()) == false)
				throw new System.NotSupportedException(SR.GetUncustomizedString("LE_NotSupportedException_0")); 

			// Filled in before the license check, but when that check throws, the half-built data
			// is dropped with the dialog.
			licenseData = new UltraLicenseData();
			UltraLicense license = licensedComponent.License;
			if (null == license)
				throw new System.NotSupportedException(SR.GetUncustomizedString("LE_NotSupportedException_1"));

			Assembly assembly = Assembly.GetAssembly(licensedComponent.GetType());
			licenseData.AssemblyVersion = assembly.GetName().Version.ToString();

			licenseData.ProductName = license.ProductInfo.ProductName;
			licenseData.ComponentName = license.ComponentName;

			// Decides which resource strings SetupComments loads for the three feature blurbs.
			licenseData.ProductType = license.ProductInfo.Type;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Skips all validation; a null licenseData here only fails later, in About_Load.
		/// </summary>
		internal AboutDialog(UltraLicenseData licenseData)
		{
			this.licenseData = licenseData;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion Public Methods

		////------------------------------------------
		////     Cleanup Operations
		////------------------------------------------
		#region Cleanup Operations

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Cleanup Operations

		////------------------------------------------
		////     Windows Form Designer generated code
		////------------------------------------------
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
			this.cmdOK = new System.Windows.Forms.Button();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.lblComponentName = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.lblCommentsTitle = new System.Windows.Forms.Label();
			this.lblComment2Text = new System.Windows.Forms.Label();
			this.lblComment3Text = new System.Windows.Forms.Label();
			this.lblComment1Text = new System.Windows.Forms.Label();
			this.lblCommentsSummary = new System.Windows.Forms.Label();
			this.lblComment1Title = new System.Windows.Forms.Label();
			this.lblComment2Title = new System.Windows.Forms.Label();
			this.lblComment3Title = new System.Windows.Forms.Label();
			this.panelProductInformation = new System.Windows.Forms.Panel();
			this.labelProductInformationHeader = new System.Windows.Forms.Label();
			this.labelProductKeyHeader = new System.Windows.Forms.Label();
			this.lblProductKey = new System.Windows.Forms.Label();
			this.labelRegisteredToHeader = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.labelVersionHeader = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.labelStatusHeader = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.labelExpirationHeader = new System.Windows.Forms.Label();
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.labelVisitUsAt = new System.Windows.Forms.Label();
			this.cmdCxl = new System.Windows.Forms.Button();
			this.lblComment1Bullet = new System.Windows.Forms.Label();
			this.lblComment2Bullet = new System.Windows.Forms.Label();
			this.lblComment3Bullet = new System.Windows.Forms.Label();
			this.lblSecondaryLink = new System.Windows.Forms.Label();
			this.linkLabelSecondary = new System.Windows.Forms.LinkLabel();
			this.panelHeader.SuspendLayout();
			this.panelProductInformation.SuspendLayout();
			this.SuspendLayout();
			
			this.cmdOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			this.cmdOK.BackColor = Color.Transparent;
			this.cmdOK.BackgroundImage = ((Image)(resources.GetObject("cmdOK.BackgroundImage")));
			this.cmdOK.Cursor = Cursors.Hand;
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.FlatAppearance.BorderSize = 0;
			this.cmdOK.FlatStyle = FlatStyle.Flat;
			this.cmdOK.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.cmdOK.ForeColor = Color.White;
			this.cmdOK.Location = new Point(487, 358);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(64, 21);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			
			this.panelHeader.BackColor = Color.FromArgb(((Int32)(((Byte)(236)))), ((Int32)(((Byte)(233)))), ((Int32)(((Byte)(216)))));
			this.panelHeader.BackgroundImage = ((Image)(resources.GetObject("panelHeader.BackgroundImage")));
			this.panelHeader.Controls.Add(this.lblComponentName);
			this.panelHeader.Controls.Add(this.lblProductName);
			this.panelHeader.Dock = DockStyle.Top;
			this.panelHeader.Location = new Point	(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new Size(562, 75);
			this.panelHeader.TabIndex = 0;
			this.panelHeader.Paint += new PaintEventHandler(this.panel1_Paint);
			
			this.lblComponentName.BackColor = Color.Transparent;
			this.lblComponentName.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComponentName.ForeColor = Color.White;
			this.lblComponentName.Location = new Point(12, 37);
			this.lblComponentName.Name = "lblComponentName";
			this.lblComponentName.Size = new Size(355, 21);
			this.lblComponentName.TabIndex = 2;
			this.lblComponentName.Text = "Component Name";
			this.lblComponentName.TextAlign = ContentAlignment.BottomLeft;
			
			this.lblProductName.BackColor = Color.Transparent;
			this.lblProductName.Font = new Font("Arial", 17F, FontStyle.Bold);
			this.lblProductName.ForeColor = Color.White;
			this.lblProductName.Location = new Point(9, 5);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new Size(416, 29);
			this.lblProductName.TabIndex = 1;
			this.lblProductName.Text = "Product Name";
			
			this.label1.Anchor = AnchorStyles.Top;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.label1.Location = new Point(228, 407);
			this.label1.Name = "label1";
			this.label1.Size = new Size(167, 20);
			this.label1.TabIndex = 3;
			this.label1.Text = "Infragistics, Inc.";
			
			this.linkLabel1.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.BackColor = Color.Transparent;
			this.linkLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.linkLabel1.ForeColor = Color.Black;
			this.linkLabel1.LinkColor = Color.FromArgb(((Int32)(((Byte)(30)))), ((Int32)(((Byte)(180)))), ((Int32)(((Byte)(239)))));
			this.linkLabel1.Location = new Point(68, 361);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(141, 13);
			this.linkLabel1.TabIndex = 4;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = defaultInfragisticsURL;
			this.linkLabel1.VisitedLinkColor = Color.FromArgb(((Int32)(((Byte)(30)))), ((Int32)(((Byte)(180)))), ((Int32)(((Byte)(239)))));
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.linkLabel1.MouseEnter += new EventHandler(this.linkLabel1_MouseEnter);
			this.linkLabel1.MouseLeave += new EventHandler(this.linkLabel1_MouseLeave);
			
			this.lblCommentsTitle.BackColor = Color.Transparent;
			this.lblCommentsTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.lblCommentsTitle.ForeColor = Color.Black;
			this.lblCommentsTitle.Location = new Point(12, 87);
			this.lblCommentsTitle.Name = "lblCommentsTitle";
			this.lblCommentsTitle.Size = new Size(322, 31);
			this.lblCommentsTitle.TabIndex = 7;
			this.lblCommentsTitle.Text = "All Infragistics WinForms components include support for:";
			
			this.lblComment2Text.BackColor = Color.Transparent;
			this.lblComment2Text.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComment2Text.ForeColor = Color.Black;
			this.lblComment2Text.Location = new Point(167, 173);
			this.lblComment2Text.Name = "lblComment2Text";
			this.lblComment2Text.Size = new Size(160, 40);
			this.lblComment2Text.TabIndex = 7;
			this.lblComment2Text.Text = "this is a multi-line description for feature 2 (up to 3 lines of text)";
			this.lblComment2Text.MouseEnter += new EventHandler(this.lblComment2Text_MouseEnter);
			this.lblComment2Text.MouseLeave += new EventHandler(this.lblComment2Text_MouseLeave);
			
			this.lblComment3Text.BackColor = Color.Transparent;
			this.lblComment3Text.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComment3Text.ForeColor = Color.Black;
			this.lblComment3Text.Location = new Point(167, 221);
			this.lblComment3Text.Name = "lblComment3Text";
			this.lblComment3Text.Size = new Size(160, 40);
			this.lblComment3Text.TabIndex = 7;
			this.lblComment3Text.Text = "this is a multi-line description for feature 3 (up to 3 lines of text)";
			this.lblComment3Text.MouseEnter += new EventHandler(this.lblComment3Text_MouseEnter);
			this.lblComment3Text.MouseLeave += new EventHandler(this.lblComment3Text_MouseLeave);
			
			this.lblComment1Text.BackColor = Color.Transparent;
			this.lblComment1Text.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComment1Text.ForeColor = Color.Black;
			this.lblComment1Text.Location = new Point(167, 125);
			this.lblComment1Text.Name = "lblComment1Text";
			this.lblComment1Text.Size = new Size(160, 40);
			this.lblComment1Text.TabIndex = 7;
			this.lblComment1Text.Text = "this is a multi-line description for feature 1.  (up to 3 lines of text)";
			this.lblComment1Text.MouseEnter += new EventHandler(this.lblComment1Text_MouseEnter);
			this.lblComment1Text.MouseLeave += new EventHandler(this.lblComment1Text_MouseLeave);
			
			this.lblCommentsSummary.BackColor = Color.Transparent;
			this.lblCommentsSummary.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblCommentsSummary.ForeColor = Color.Black;
			this.lblCommentsSummary.Location = new Point(12, 278);
			this.lblCommentsSummary.Name = "lblCommentsSummary";
			this.lblCommentsSummary.Size = new Size(322, 56);
			this.lblCommentsSummary.TabIndex = 7;
			this.lblCommentsSummary.Text = resources.GetString("lblCommentsSummary.Text");
			
			this.lblComment1Title.BackColor = Color.Transparent;
			this.lblComment1Title.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComment1Title.ForeColor = Color.Black;
			this.lblComment1Title.Location = new Point(39, 126);
			this.lblComment1Title.Name = "lblComment1Title";
			this.lblComment1Title.Size = new Size(120, 32);
			this.lblComment1Title.TabIndex = 7;
			this.lblComment1Title.Text = "Feature 1";
			this.lblComment1Title.MouseEnter += new EventHandler(this.lblComment1Title_MouseEnter);
			this.lblComment1Title.MouseLeave += new EventHandler(this.lblComment1Title_MouseLeave);
			
			this.lblComment2Title.BackColor = Color.Transparent;
			this.lblComment2Title.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComment2Title.ForeColor = Color.Black;
			this.lblComment2Title.Location = new Point(39, 174);
			this.lblComment2Title.Name = "lblComment2Title";
			this.lblComment2Title.Size = new Size(120, 32);
			this.lblComment2Title.TabIndex = 7;
			this.lblComment2Title.Text = "Feature 2";
			this.lblComment2Title.MouseEnter += new EventHandler(this.lblComment2Title_MouseEnter);
			this.lblComment2Title.MouseLeave += new EventHandler(this.lblComment2Title_MouseLeave);
			
			this.lblComment3Title.BackColor = Color.Transparent;
			this.lblComment3Title.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.lblComment3Title.ForeColor = Color.Black;
			this.lblComment3Title.Location = new Point(38, 222);
			this.lblComment3Title.Name = "lblComment3Title";
			this.lblComment3Title.Size = new Size(120, 32);
			this.lblComment3Title.TabIndex = 7;
			this.lblComment3Title.Text = "Feature 3";
			this.lblComment3Title.MouseEnter += new EventHandler(this.lblComment3Title_MouseEnter);
			this.lblComment3Title.MouseLeave += new EventHandler(this.lblComment3Title_MouseLeave);
			
			this.panelProductInformation.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.panelProductInformation.BackColor = Color.Transparent;
			this.panelProductInformation.Controls.Add(this.labelProductInformationHeader);
			this.panelProductInformation.Controls.Add(this.labelProductKeyHeader);
			this.panelProductInformation.Controls.Add(this.lblProductKey);
			this.panelProductInformation.Controls.Add(this.labelRegisteredToHeader);
			this.panelProductInformation.Controls.Add(this.lblUserName);
			this.panelProductInformation.Controls.Add(this.labelVersionHeader);
			this.panelProductInformation.Controls.Add(this.lblVersion);
			this.panelProductInformation.Controls.Add(this.lblStatus);
			this.panelProductInformation.Controls.Add(this.labelStatusHeader);
			this.panelProductInformation.Controls.Add(this.lblCompanyName);
			this.panelProductInformation.Controls.Add(this.labelExpirationHeader);
			this.panelProductInformation.Controls.Add(this.lblExpirationDate);
			this.panelProductInformation.Location = new Point(344, 90);
			this.panelProductInformation.Name = "panelProductInformation";
			this.panelProductInformation.Size = new Size(208, 244);
			this.panelProductInformation.TabIndex = 9;
			this.panelProductInformation.Paint += new PaintEventHandler(this.panel2_Paint);
			
			this.labelProductInformationHeader.BackColor = Color.Transparent;
			this.labelProductInformationHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.labelProductInformationHeader.ForeColor = Color.Black;
			this.labelProductInformationHeader.Location = new Point(8, 8);
			this.labelProductInformationHeader.Name = "labelProductInformationHeader";
			this.labelProductInformationHeader.Size = new Size(176, 16);
			this.labelProductInformationHeader.TabIndex = 7;
			this.labelProductInformationHeader.Text = "Product Information";
			
			this.labelProductKeyHeader.BackColor = Color.Transparent;
			this.labelProductKeyHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.labelProductKeyHeader.ForeColor = Color.Black;
			this.labelProductKeyHeader.Location = new Point(8, 134);
			this.labelProductKeyHeader.Name = "labelProductKeyHeader";
			this.labelProductKeyHeader.Size = new Size(144, 16);
			this.labelProductKeyHeader.TabIndex = 7;
			this.labelProductKeyHeader.Text = "PRODUCT KEY";
			
			this.lblProductKey.BackColor = Color.Transparent;
			this.lblProductKey.Font = new Font("Tahoma", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblProductKey.ForeColor = Color.Black;
			this.lblProductKey.Location = new Point(16, 150);
			this.lblProductKey.Name = "lblProductKey";
			this.lblProductKey.Size = new Size(184, 16);
			this.lblProductKey.TabIndex = 7;
			this.lblProductKey.Text = "N/A";
			
			this.labelRegisteredToHeader.BackColor = Color.Transparent;
			this.labelRegisteredToHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.labelRegisteredToHeader.ForeColor = Color.Black;
			this.labelRegisteredToHeader.Location = new Point(8, 168);
			this.labelRegisteredToHeader.Name = "labelRegisteredToHeader";
			this.labelRegisteredToHeader.Size = new Size(144, 16);
			this.labelRegisteredToHeader.TabIndex = 7;
			this.labelRegisteredToHeader.Text = "REGISTERED TO";
			
			this.lblUserName.BackColor = Color.Transparent;
			this.lblUserName.Font = new Font("Tahoma", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblUserName.ForeColor = Color.Black;
			this.lblUserName.Location = new Point(16, 184);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new Size(184, 16);
			this.lblUserName.TabIndex = 7;
			this.lblUserName.Text = "N/A";
			
			this.labelVersionHeader.BackColor = Color.Transparent;
			this.labelVersionHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.labelVersionHeader.ForeColor = Color.Black;
			this.labelVersionHeader.Location = new Point(8, 66);
			this.labelVersionHeader.Name = "labelVersionHeader";
			this.labelVersionHeader.Size = new Size(144, 16);
			this.labelVersionHeader.TabIndex = 7;
			this.labelVersionHeader.Text = "VERSION";
			
			this.lblVersion.BackColor = Color.Transparent;
			this.lblVersion.Font = new Font("Tahoma", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblVersion.ForeColor = Color.Black;
			this.lblVersion.Location = new Point(16, 82);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(184, 16);
			this.lblVersion.TabIndex = 7;
			this.lblVersion.Text = "9999.9999.9999.9999";
			
			this.lblStatus.BackColor = Color.Transparent;
			this.lblStatus.Font = new Font("Tahoma", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblStatus.ForeColor = Color.Black;
			this.lblStatus.Location = new Point(16, 48);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(184, 16);
			this.lblStatus.TabIndex = 7;
			this.lblStatus.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
			
			this.labelStatusHeader.BackColor = Color.Transparent;
			this.labelStatusHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.labelStatusHeader.ForeColor = Color.Black;
			this.labelStatusHeader.Location = new Point(8, 32);
			this.labelStatusHeader.Name = "labelStatusHeader";
			this.labelStatusHeader.Size = new Size(144, 16);
			this.labelStatusHeader.TabIndex = 7;
			this.labelStatusHeader.Text = "STATUS";
			
			this.lblCompanyName.BackColor = Color.Transparent;
			this.lblCompanyName.Font = new Font("Tahoma", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblCompanyName.ForeColor = Color.Black;
			this.lblCompanyName.Location = new Point(16, 200);
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new Size(184, 16);
			this.lblCompanyName.TabIndex = 7;
			
			this.labelExpirationHeader.BackColor = Color.Transparent;
			this.labelExpirationHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.labelExpirationHeader.ForeColor = Color.Black;
			this.labelExpirationHeader.Location = new Point(8, 100);
			this.labelExpirationHeader.Name = "labelExpirationHeader";
			this.labelExpirationHeader.Size = new Size(144, 16);
			this.labelExpirationHeader.TabIndex = 7;
			this.labelExpirationHeader.Text = "EXPIRATION";
			
			this.lblExpirationDate.BackColor = Color.Transparent;
			this.lblExpirationDate.Font = new Font("Tahoma", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblExpirationDate.ForeColor = Color.Black;
			this.lblExpirationDate.Location = new Point(16, 116);
			this.lblExpirationDate.Name = "lblExpirationDate";
			this.lblExpirationDate.Size = new Size(184, 16);
			this.lblExpirationDate.TabIndex = 7;
			this.lblExpirationDate.Text = "N/A";
			
			this.labelVisitUsAt.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.labelVisitUsAt.AutoSize = true;
			this.labelVisitUsAt.BackColor = Color.Transparent;
			this.labelVisitUsAt.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.labelVisitUsAt.ForeColor = Color.Black;
			this.labelVisitUsAt.Location = new Point(12, 361);
			this.labelVisitUsAt.Name = "labelVisitUsAt";
			this.labelVisitUsAt.Size = new Size(53, 13);
			this.labelVisitUsAt.TabIndex = 7;
			this.labelVisitUsAt.Text = "Visit us at";
			
			this.cmdCxl.DialogResult = DialogResult.Cancel;
			this.cmdCxl.Location = new Point(401, 404);
			this.cmdCxl.Name = "cmdCxl";
			this.cmdCxl.Size = new Size(80, 32);
			this.cmdCxl.TabIndex = 10;
			this.cmdCxl.TabStop = false;
			this.cmdCxl.Text = "Cancel";
			
			this.lblComment1Bullet.BackColor = Color.DarkGray;
			this.lblComment1Bullet.ForeColor = Color.Black;
			this.lblComment1Bullet.Location = new Point(23, 129);
			this.lblComment1Bullet.Name = "lblComment1Bullet";
			this.lblComment1Bullet.Size = new Size(8, 8);
			this.lblComment1Bullet.TabIndex = 11;
			
			this.lblComment2Bullet.BackColor = Color.DarkGray;
			this.lblComment2Bullet.ForeColor = Color.Black;
			this.lblComment2Bullet.Location = new Point(23, 177);
			this.lblComment2Bullet.Name = "lblComment2Bullet";
			this.lblComment2Bullet.Size = new Size(8, 8);
			this.lblComment2Bullet.TabIndex = 11;
			
			this.lblComment3Bullet.BackColor = Color.DarkGray;
			this.lblComment3Bullet.ForeColor = Color.Black;
			this.lblComment3Bullet.Location = new Point(22, 225);
			this.lblComment3Bullet.Name = "lblComment3Bullet";
			this.lblComment3Bullet.Size = new Size(8, 8);
			this.lblComment3Bullet.TabIndex = 11;
			
			this.lblSecondaryLink.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.lblSecondaryLink.AutoSize = true;
			this.lblSecondaryLink.BackColor = Color.Transparent;
			this.lblSecondaryLink.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.lblSecondaryLink.ForeColor = Color.Black;
			this.lblSecondaryLink.Location = new Point(222, 361);
			this.lblSecondaryLink.Name = "lblSecondaryLink";
			this.lblSecondaryLink.Size = new Size(53, 13);
			this.lblSecondaryLink.TabIndex = 12;
			this.lblSecondaryLink.Text = "Visit us at";
			
			this.linkLabelSecondary.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.linkLabelSecondary.AutoSize = true;
			this.linkLabelSecondary.BackColor = Color.Transparent;
			this.linkLabelSecondary.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.linkLabelSecondary.ForeColor = Color.Black;
			this.linkLabelSecondary.LinkColor = Color.FromArgb(((Int32)(((Byte)(30)))), ((Int32)(((Byte)(180)))), ((Int32)(((Byte)(239)))));
			this.linkLabelSecondary.Location = new Point(278, 361);
			this.linkLabelSecondary.Name = "linkLabelSecondary";
			this.linkLabelSecondary.Size = new Size(141, 13);
			this.linkLabelSecondary.TabIndex = 13;
			this.linkLabelSecondary.TabStop = true;
			this.linkLabelSecondary.Text = defaultInfragisticsURL;
			this.linkLabelSecondary.VisitedLinkColor = Color.Cyan;
			this.linkLabelSecondary.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSecondary_LinkClicked);

			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new Size(5, 13);

			this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
			
			this.CancelButton = this.cmdCxl;
			this.ClientSize = new Size(562, 390);
			this.Controls.Add(this.linkLabelSecondary);
			this.Controls.Add(this.lblSecondaryLink);
			this.Controls.Add(this.lblComment1Bullet);
			this.Controls.Add(this.cmdCxl);
			this.Controls.Add(this.panelProductInformation);
			this.Controls.Add(this.lblCommentsTitle);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.lblComment2Text);
			this.Controls.Add(this.lblComment3Text);
			this.Controls.Add(this.lblComment1Text);
			this.Controls.Add(this.lblCommentsSummary);
			this.Controls.Add(this.lblComment1Title);
			this.Controls.Add(this.lblComment2Title);
			this.Controls.Add(this.lblComment3Title);
			this.Controls.Add(this.labelVisitUsAt);
			this.Controls.Add(this.lblComment2Bullet);
			this.Controls.Add(this.lblComment3Bullet);
			this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "About";
			this.Load += new EventHandler(this.About_Load);
			this.Paint += new PaintEventHandler(this.AboutDialog_Paint);
			this.Layout += new LayoutEventHandler(this.AboutDialog_Layout);
			this.panelHeader.ResumeLayout(false);
			this.panelProductInformation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		////------------------------------------------
		////     Event Handlers
		////------------------------------------------
		#region Event Handlers

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// cmdOK also carries DialogResult.OK, so ShowDialog callers still see OK after this
			// Close.
			this.Close();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Marks the link visited so VisitedLinkColor applies.
			this.linkLabel1.LinkVisited = true;
			// UseShellExecute must be true for a URL to open in the default browser; on .NET Core
			// and later its default is false, and Start would then try to run the URL as a file.
			System.Diagnostics.Process.Start(new ProcessStartInfo(defaultInfragisticsURL) { UseShellExecute = true });
		}

		private void About_Load(object sender, EventArgs e)
		{
			// Data labels are filled first and InitializeLiterals runs last, so
			// HideEmptyLabelControl sees the final header texts.
			lblVersion.Text = licenseData.AssemblyVersion;

			lblProductName.Text = licenseData.ProductName;
			lblComponentName.Text = licenseData.ComponentName;
			// The window title is a resource format filled with the component name.
			this.Text = SR.GetUncustomizedString("AboutDialogDialogTitle", licenseData.ComponentName);
			SetProductInformationLiterals();
			SetupComments();

			InitializeLiterals();

			// Opacity is set to 0 before the first show, so the form appears transparent until the
			// timer raises it.
			this.Opacity = 0;
			FadeIn();
		}

		private void InitializeLiterals()
		{
			// Replaces the designer's English captions with resource strings.
			this.cmdOK.Text = SR.GetUncustomizedString("AboutDialogOkCaption");

			labelProductInformationHeader.Text = SR.GetUncustomizedString("AboutDialogProductInformationHeader");
			// These three headers are blanked, so the HideEmptyLabelControl calls below hide them
			// together with their value labels.
			labelExpirationHeader.Text = null;
			labelProductKeyHeader.Text = null;
			labelRegisteredToHeader.Text = null;
			labelStatusHeader.Text = SR.GetUncustomizedString("AboutDialogStatusHeader");
			labelVersionHeader.Text = SR.GetUncustomizedString("AboutDialogVersionHeader");
			labelVisitUsAt.Text = SR.GetUncustomizedString("AboutDialogVisitUsAtHeader");
			lblSecondaryLink.Text = SR.GetUncustomizedString("AboutDialogLink2Header");
			linkLabelSecondary.Text = SR.GetUncustomizedString("AboutDialogLink2URLDisplayText");

			// Each call hides a pair only when its header text is blank; a pair that is already
			// visible is never shown or hidden otherwise.
			HideEmptyLabelControl(this.labelStatusHeader, this.lblStatus);
			HideEmptyLabelControl(this.labelVersionHeader, this.lblVersion);
			HideEmptyLabelControl(this.labelExpirationHeader, this.lblExpirationDate);
			HideEmptyLabelControl(this.labelProductKeyHeader, this.lblProductKey);
			HideEmptyLabelControl(this.labelRegisteredToHeader, this.lblUserName);
			HideEmptyLabelControl(this.lblSecondaryLink, this.linkLabelSecondary); 

			// The company name has no header of its own, so it takes the visibility of the
			// registered-to value; with that header blanked above, both end up hidden.
			lblCompanyName.Visible = this.lblUserName.Visible;
		}

		/// <summary>
		/// Null, empty and whitespace-only header text all count as empty; the method only hides
		/// and never turns a control back on.
		/// </summary>
		private static void HideEmptyLabelControl(Label labelHeader, Label labelValue)
		{
			string headerText = labelHeader.Text;
			if (headerText == null ||  headerText.Trim().Length == 0)
			{
				labelHeader.Visible = false;
				labelValue.Visible = false;
			}
		}

		private void FadeIn()
		{
			// Putting the timer in components means Dispose releases it if the form closes before
			// the fade ends.
			if (this.components == null)
			{
				this.components = new System.ComponentModel.Container();
			}

			this.fadeInTimer = new System.Windows.Forms.Timer(this.components);
			this.fadeInTimer.Tick += new EventHandler(this.OnFadeInTimerTick);
			// Ticks every 100 ms.
			this.fadeInTimer.Interval = 100;
			this.fadeInTimer.Enabled = true;
		}

		private void OnFadeInTimerTick(Object source, System.EventArgs e)
		{
			// Opacity climbs 0, 0.15, 0.30 and so on, reaching 0.9 on the sixth tick; the seventh
			// tick brings it to 1 or more, about 0.7 s after Load.
			this.Opacity += .15;
			if (this.Opacity >= 1)
			{
				// Disabling, unhooking and disposing the timer stops all further ticks; the field
				// still refers to the disposed timer afterwards.
				fadeInTimer.Enabled = false;
				fadeInTimer.Tick -= new EventHandler(this.OnFadeInTimerTick);
				fadeInTimer.Dispose();
			}
		}

		private void SetupComments()
		{
			// There is no default branch, so any other product type keeps the designer placeholder
			// texts such as "Feature 1".
			switch (this.licenseData.ProductType)
			{
				case ProductType.WinFormsComponent:
					this.lblCommentsTitle.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle");
					this.lblComment1Title.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle1");
					this.lblComment1Text.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsBody1");
					this.lblComment2Title.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle2");
					this.lblComment2Text.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsBody2");
					this.lblComment3Title.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle3");
					this.lblComment3Text.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsBody3");
					this.lblCommentsSummary.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsSummary");
					break;

				case ProductType.WebFormsComponent:
					this.lblCommentsTitle.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle");
					this.lblComment1Title.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle1");
					this.lblComment1Text.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsBody1");
					this.lblComment2Title.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle2");
					this.lblComment2Text.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsBody2");
					this.lblComment3Title.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle3");
					this.lblComment3Text.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsBody3");
					this.lblCommentsSummary.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsSummary");
					break;
			}
		}

		private void SetProductInformationLiterals()
		{
			// The status line always shows the licensed description, whatever the license data
			// holds, and it uses SR.GetString rather than GetUncustomizedString.
			this.lblStatus.Text = SR.GetString("AboutDialogLicenseDescriptionLicensed");
		}

		private void AboutDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void linkLabel1_MouseEnter(object sender, System.EventArgs e)
		{

		}

		private void linkLabel1_MouseLeave(object sender, System.EventArgs e)
		{

		}

		private void panel2_Paint(object sender, PaintEventArgs e)
		{

		}
		/// <summary>
		/// Both the title and the text label of a comment route their mouse enter and leave events
		/// to the same Highlight method.
		/// </summary>
		private void lblComment1Title_MouseEnter(object sender, EventArgs e)
		{
			this.HighlightComment1(true);
		}

		private void lblComment1Title_MouseLeave(object sender, EventArgs e)
		{
			this.HighlightComment1(false);
		}

		/// <summary>
		/// The body is empty, so hovering over comment 1 changes nothing on screen; the same holds
		/// for HighlightComment2 and HighlightComment3.
		/// </summary>
		private void HighlightComment1(bool turnOn)
		{

		}

		private void HighlightComment2(bool turnOn)
		{

		}

		private void HighlightComment3(bool turnOn)
		{

		}

		private void lblComment2Title_MouseEnter(object sender, EventArgs e)
		{
			this.HighlightComment2(true);
		}

		private void lblComment2Title_MouseLeave(object sender, EventArgs e)
		{
			this.HighlightComment2(false);
		}

		private void lblComment1Text_MouseEnter(object sender, EventArgs e)
		{
			this.HighlightComment1(true);
		}

		private void lblComment1Text_MouseLeave(object sender, EventArgs e)
		{
			this.HighlightComment1(false);
		}

		private void lblComment2Text_MouseEnter(object sender, EventArgs e)
		{
			this.HighlightComment2(true);
		}

		private void lblComment2Text_MouseLeave(object sender, EventArgs e)
		{
			this.HighlightComment2(false);
		}

		private void lblComment3Title_MouseEnter(object sender, EventArgs e)
		{
			this.HighlightComment3(true);
		}

		private void lblComment3Title_MouseLeave(object sender, EventArgs e)
		{
			this.HighlightComment3(false);
		}

		private void lblComment3Text_MouseEnter(object sender, EventArgs e)
		{
			this.HighlightComment3(true);
		}

		private void lblComment3Text_MouseLeave(object sender, EventArgs e)
		{
			this.HighlightComment3(false);
		}

		private void AboutDialog_Layout(object sender, LayoutEventArgs e)
		{
			// Use a const for the offsetX
			const int offsetX = 10;

			// Chains the footer controls left to right on the row of labelVisitUsAt. With the
			// designer sizes, the label spans x 12 to 65, so linkLabel1 starts at 65 and ends at
			// 206, lblSecondaryLink starts at 216 (10 px gap) and ends at 269, and
			// linkLabelSecondary starts at 269. AutoSize can change these widths when the texts
			// change.
			int top = this.labelVisitUsAt.Top;
			this.linkLabel1.Location = new System.Drawing.Point(this.labelVisitUsAt.Right, top);
			this.lblSecondaryLink.Location = new Point(this.linkLabel1.Right + offsetX, top);
			this.linkLabelSecondary.Location = new Point(this.lblSecondaryLink.Right, top);
		}

		private void linkLabelSecondary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens defaultJPInfragisticsURL through the shell, like the primary link handler does
			// for its own URL.
			this.linkLabelSecondary.LinkVisited = true;
			System.Diagnostics.Process.Start(new ProcessStartInfo(defaultJPInfragisticsURL) { UseShellExecute = true });
		}

		#endregion Event Handlers
	}
}
