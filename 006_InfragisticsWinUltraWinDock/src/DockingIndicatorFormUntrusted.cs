using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win;
using System.Security;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Form that is used to show docking indicators.
	/// </summary>
	internal class DockingIndicatorFormUntrusted : System.Windows.Forms.Form, IOwnedForm
	{
		#region Initialization and Cleanup

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DockingIndicatorDefinition indicatorDefinition;
		private DockTarget prevDockTarget;
		private DockingIndicatorPosition position;
		private DockingIndicatorManager manager;

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DockingIndicatorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "DockingIndicatorForm";

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region DockingIndicatorForm(DockingIndicatorManager manager, DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicatorForm)

		/// <summary>
		/// initializes new instance of the DockingIndicatorForm class
		/// </summary>
		/// <param name="manager">
		/// DockingIndicatorManager instance that owns this form.
		/// </param>
		/// <param name="position">
		/// DockingIndicatorPosition corresponding to this form.
		/// </param>
		/// <param name="centerIndicatorForm">
		/// An instance of the DockingIndicatorForm class that corresponds to the
		/// DockingIndicatorPosition.Center position.
		/// </param>
		internal DockingIndicatorFormUntrusted(DockingIndicatorManager manager,
			DockingIndicatorPosition position,
			DockingIndicatorFormUntrusted centerIndicatorForm )
		{
			// Chooses the shared definition instance for the resolved drag indicator style;
			// unknown styles fall back to the 2005 style.
			switch( manager.DockManager.DragIndicatorStyleResolved )
			{
				case DragIndicatorStyle.VisualStudio2005:
				default:
					this.indicatorDefinition = DockingIndicatorVS2005Definition.Instance;
					break;
				case DragIndicatorStyle.VisualStudio2008XP:
					this.indicatorDefinition = DockingIndicatorVS2008XPDefinition.Instance;
					break;
				case DragIndicatorStyle.VisualStudio2008Vista:
					this.indicatorDefinition = DockingIndicatorVS2008VistaDefinition.Instance;
					break;
			}
			// Sets RightToLeft on the shared definition instance, so the latest form to be
			// constructed decides it for every form using that definition.
			this.indicatorDefinition.RightToLeft = manager.DockManager.IsHostRightToLeftLayoutResolved;

			this.InitializeComponent();

			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.AutoScaleMode = AutoScaleMode.None;

			this.Manager = manager;
			this.position = position;
			this.StartPosition = FormStartPosition.Manual;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopLevel = true;
			// Sized from the definition's cached image before the handle exists, so CreateHandle
			// and the region work with the final size.
			this.Size = this.indicatorDefinition.GetIndicatorSize(this);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			
			// Forms that are not fully trusted keep their minimum size at the indicator size.
			if (!this.IsFullyTrusted)
				this.MinimumSize = this.Size;
		}

		#endregion

		#region DockTarget DockTarget

		/// <summary>
		/// Returns the docking target indicated by the current form.
		/// </summary>
		internal DockTarget DockTarget
		{
			get { return this.indicatorDefinition.GetDockTarget(this); }
		}
		#endregion

		#region Point CurrentMousePosition

		/// <summary>
		/// Gets the current location of the mouse cursor.
		/// </summary>
		public Point CurrentMousePosition
		{
			get
			{
				if (this.manager == null)
					return Control.MousePosition;

				return this.manager.CurrentMousePosition;
			}
		}

		#endregion

		#region bool IsCenterIndicator

		internal bool IsCenterIndicator
		{
			get { return this.Position == DockingIndicatorPosition.Center; }
		}

		#endregion

		#region bool IsFullyTrusted

		internal virtual bool IsFullyTrusted
		{
			get { return false; }
		}

		#endregion

		#region DockingIndicatorManager Manager

		internal DockingIndicatorManager Manager
		{
			get { return this.manager; }
			set { this.manager = value; }
		}
		#endregion

		#region DockingIndicatorPosition Position

		internal DockingIndicatorPosition Position
		{
			get { return this.position; }
		}
		#endregion

		#region DockingIndicatorDefinition IndicatorDefinition

		protected DockingIndicatorDefinition IndicatorDefinition
		{
			get { return this.indicatorDefinition; }
		}

		#endregion

		#region ProcessMouseMove()

		/// <summary>
		/// Processes the MouseMove event for the form by performing hit testing and repainting the form.
		/// </summary>
		internal void ProcessMouseMove()
		{
			DockTarget currentDockTarget = this.DockTarget;

			// Repainting happens only when the hit-tested target changes, not on every mouse move.
			if (this.prevDockTarget != currentDockTarget)
			{
				this.prevDockTarget = currentDockTarget;

				// Before and after calls wrap every repaint of an indicator, including the
				// transparency update.
				this.manager.BeforeIndicatorFormPaint();
				this.Invalidate();

				if (this.indicatorDefinition.SupportsTransparency)
					this.UpdateTransparency();

				// Forces a synchronous paint when a reversible frame is used, so drawing is
				// finished before the frame is drawn again.
				if (this.manager.DockManager.DragManager.UseReversibleFrame)
					this.Update();

				this.manager.AfterIndicatorFormPaint();
			}
		}

		#endregion

		#region UpdateTransparency()

		protected virtual void UpdateTransparency()
		{
			// implemented in the fully-trusted form only
		}

		#endregion

		#region OnPaint(PaintEventArgs e)

		/// <summary>
		/// Called when the form has to be redrawn.
		/// </summary>
		/// <param name="e">Information about the event.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.indicatorDefinition.DrawIndicator(this, e.Graphics);
		}

		#endregion

		#region CreateHandle()

		/// <summary>
		/// Called when the form's handle has to be created.
		/// </summary>
		protected override void CreateHandle()
		{
			base.CreateHandle();

			Region produced = this.indicatorDefinition.CreateIndicatorRegion(this);

			// A null region leaves the window rectangular.
			if (produced == null)
				return;

			try
			{
				this.Region = produced;
			}
			catch (SecurityException)
			{
				// this should only happen if its loaded in a partially trusted domain
			}
		}

		#endregion

		#region IsHottrackingAllowed

		internal bool IsHottrackingAllowed
		{
			// Without a manager, hot tracking is allowed.
			get { return this.Manager == null || this.Manager.CanIndicatorParticipate(this); }
		}
		#endregion

		#region IOwnedForm Members

		Control IOwnedForm.Owner
		{
			get
			{
				return this.Manager != null ? this.Manager.DockManager.HostControl : null;
			}
		}

		#endregion
	}
}
