using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The control an unpinned pane slides out in: laid over the host's middle beside the unpinned
	/// tab area of the pane's side, showing the pane's window.
	/// </summary>
	[ToolboxItem( false )]
	public class AutoHideControl : DockControlBase
	{
		private AutoHideControlUIElement controlElement;
		private DockableControlPane pane;

		internal AutoHideControl( UltraDockManager manager )
		{
			this.Owner = manager;
			this.Visible = false;
		}

		/// <summary>
		/// Initializes the control that a form's designer code makes; its manager (the Owner set
		/// next) slides the unpinned panes out in it. Hidden until a pane slides out.
		/// </summary>
		public AutoHideControl()
		{
			this.Visible = false;
		}

		/// <summary>The pane slid out, or null.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		internal void SetPane( DockableControlPane pane )
		{
			this.pane = pane;
		}

		/// <summary>The main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new AutoHideControlUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>True once the main element was made.</summary>
		protected internal override bool HasControlUIElement
		{
			get { return null != this.controlElement; }
		}

		/// <summary>The pane's window fills the control.</summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );

			if ( null != this.pane && null != this.pane.DockableWindow && this.pane.DockableWindow.Parent == this )
				this.pane.DockableWindow.Bounds = this.ClientRectangle;
		}
	}

	/// <summary>The main element of the <see cref="AutoHideControl"/>: its background.</summary>
	public class AutoHideControlUIElement : ControlUIElementBase
	{
		internal AutoHideControlUIElement( AutoHideControl control )
			: base( control, control.Owner as UltraDockManager, ProcessEvent.None )
		{
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
	}
}
