/*
 * Hosts a messages panel inside the canvas frame. LoadUserControls builds one MessagesCanvasUC,
 * docks it to fill pnlMain and pairs it with one MessagesOptionsUC that becomes the options
 * control. The desktop alert methods forward to that panel. A container made in the constructor is
 * handed to the panel and released in Dispose.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	public class MessagesCanvas : CanvasBase
	{
		#region Members

		private System.ComponentModel.IContainer components;

        private MessagesCanvasUC messagesUC;
        private MessagesOptionsUC messagesOptions;

		#endregion Members

		#region Constructor

		public MessagesCanvas()
		{
			this.InitializeComponent();

            this.Text = SR.GetString("Canvases_Messages_Title");

            // Created after InitializeComponent and passed to MessagesCanvasUC's constructor, so
            // it must exist before LoadUserControls runs.
            this.components = new System.ComponentModel.Container();
		}

		#endregion Constructor

		#region Base class overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

        public override bool LoadUserControls()
        {
            bool baseRetVal = base.LoadUserControls();
            
            // If the base load fails, nothing is created and false is returned.
            if (baseRetVal)
            {
                if (this.messagesUC == null)
                {
                    this.messagesUC = new MessagesCanvasUC(this.components);
                    this.pnlMain.Controls.Add(this.messagesUC);
                    this.messagesUC.Dock = System.Windows.Forms.DockStyle.Fill;
                }

                // Built after the panel so the options control receives a non-null
                // MessagesCanvasUC reference.
                if (this.messagesOptions == null)
                {
                    this.messagesOptions = new MessagesOptionsUC();
                    this.messagesOptions.MessagesCanvasUC = this.messagesUC;
                    this.OptionsControl = this.messagesOptions;
                }

                return true;
            }

            return false;
        }

        public void HideDesktopAlert()
        {
            // Does nothing until LoadUserControls has created the panel and its window handle
            // exists.
            if (this.messagesUC != null && this.messagesUC.IsHandleCreated)
            {
                this.messagesUC.HideDesktopAlert();
            }
        }

        public void ShowDesktopAlert()
        {
            if (this.messagesUC != null && this.messagesUC.IsHandleCreated)
            {
                this.messagesUC.ShowDesktopAlert();
            }
        }
		#endregion Base class overrides

		#region InitializeComponent

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplittersCanvas));
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.SuspendLayout();
			// 
			// resources from SplittersCanvas
			// 
			resources.ApplyResources(this, "$this");
			// 
			// MessagesCanvas
			// 
			this.Name = "MessagesCanvas";
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
