/*
 * A base form for the styling canvases. It hosts a single group-box panel, `pnlMain`, which an
 * InboxControlStyler keeps out of app styling. Static members hold settings that every canvas
 * shares: the options object and the flag for loading user controls. `LoadUserControls` combines
 * the static flag with a per-instance override, but only once the window handle exists.
 * `AppStylistDialog` gives typed access to the MDI parent.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStylistSupport;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;


namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	public class CanvasBase : System.Windows.Forms.Form
	{
		#region Private Members

		/// <summary>
		/// Static, so setting it affects every canvas at once; `LoadUserControls` ORs it with each
		/// instance's `canLoadUserControlsOverride`.
		/// </summary>
		internal static bool CanLoadUserControls = false;
		internal static bool ShouldUseDefaults = false;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		/// <summary>
		/// Static backing field for `CanvasOptions`, so all canvas instances read and write one
		/// shared value.
		/// </summary>
		private static AppStylistOptions canvasOptions;

		#endregion Private Members

		#region Infragistics Members

		protected internal Infragistics.Win.Misc.UltraGroupBox pnlMain;

		#endregion // Infragistics Members

		#region System Members

		private System.ComponentModel.IContainer components;

		#endregion // System Members

		internal static AppStylistOptions CanvasOptions
		{
			get
			{
				return CanvasBase.canvasOptions;
			}
			set
			{
				CanvasBase.canvasOptions = value;
			}
		}

		public CanvasBase( ) : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public bool CanLoadUserControlsOverride
		{
			get
			{
				return this.canLoadUserControlsOverride;
			}
			set
			{
				if( this.canLoadUserControlsOverride != value )
				{
					this.canLoadUserControlsOverride = value;
				}
			}
		}

		/// <summary>
		/// This is a shortcut to the dialog.
		/// </summary>
		public AppStylistDialog AppStylistDialog
		{
			get
			{
				// Yields null when the form has no MDI parent or the parent is not an
				// AppStylistDialog.
				return this.MdiParent as AppStylistDialog;
			}
		}

		/// <summary>
		/// This method determines whether controls should be dynamically loaded, or
		/// if custom initialization/layout occur in OnFirstActivate.
		/// </summary>
		/// <returns>If this method returns false, then custom intialization/layout occur in OnFirstActivate.</returns>
		public virtual bool LoadUserControls()
		{
			// Before the handle is created the result is false whatever the two flags hold.
			if( !this.IsHandleCreated )
				return false;

			// For example, a static flag of false with an instance override of true returns true.
			return( CanvasBase.CanLoadUserControls || canLoadUserControlsOverride );
		}


		public System.Windows.Forms.Control OptionsControl
		{
			get
			{
				return this.optionsControl;
			}
			set
			{
				this.optionsControl = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{

			// Only managed disposal releases the designer container; the base call runs in both
			// cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Infragistics.Win.AppStyling.Runtime.Canvases.CanvasBase));
			this.pnlMain = new Infragistics.Win.Misc.UltraGroupBox();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColorInternal = System.Drawing.SystemColors.Control;
			this.pnlMain.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Form;
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.UseAppStyling = false;
			// 
			// CanvasBase
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.pnlMain);
			this.Name = "CanvasBase";
			this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.Default));
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Control optionsControl;

		private bool canLoadUserControlsOverride;
	}
}
