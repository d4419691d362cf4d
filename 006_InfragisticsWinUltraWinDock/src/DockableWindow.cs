using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The control a <see cref="DockableControlPane"/> is shown in: its caption (text, pin and close
	/// buttons), drawn by a <see cref="PaneUIElement"/>, over the pane's control.
	/// </summary>
	[ToolboxItem( false )]
	public class DockableWindow : DockControlBase
	{
		private DockableControlPane pane;
		private DockableWindowUIElement controlElement;

		internal DockableWindow( DockableControlPane pane, UltraDockManager manager )
		{
			this.pane = pane;
			this.Owner = manager;
		}

		/// <summary>
		/// Initializes a pane window that a form's designer code makes with the pane's control in
		/// it; its manager (the Owner set next) takes it for the pane of that control when its
		/// initialization ends.
		/// </summary>
		public DockableWindow()
		{
		}

		/// <summary>The pane shown in the window.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		internal void SetPane( DockableControlPane pane )
		{
			this.pane = pane;
		}

		/// <summary>The main element of the window, which lays out and draws its caption.</summary>
		[Browsable( false )]
		public ControlUIElementBase MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>The main element of the window.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new DockableWindowUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>True once the main element was made.</summary>
		protected internal override bool HasControlUIElement
		{
			get { return null != this.controlElement; }
		}

		/// <summary>The height of the caption.</summary>
		internal int CaptionHeight
		{
			get { return null == this.pane || this.pane.SettingsResolved.ShowCaption == DefaultableBoolean.False ? 0 : this.Font.Height + 6; }
		}

		/// <summary>The rectangle the pane's control takes: all but the border and the caption.</summary>
		internal Rectangle PaneClientRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				rect.Inflate( -1, -1 );
				rect.Y += this.CaptionHeight;
				rect.Height -= this.CaptionHeight;
				return rect;
			}
		}

		/// <summary>Puts the pane's control under the caption.</summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );

			Control control = null != this.pane ? this.pane.Control : null;
			if ( null != control && control.Parent == this )
			{
				Rectangle rect = this.PaneClientRect;
				control.Bounds = new Rectangle( rect.X, rect.Y, Math.Max( 0, rect.Width ), Math.Max( 0, rect.Height ) );
			}

			if ( this.HasControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		/// <summary>Redraws the caption when the pane's text or state changes.</summary>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			if ( this.HasControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}
	}

	/// <summary>
	/// The main element of a <see cref="DockableWindow"/>: a <see cref="PaneUIElement"/> over the whole window.
	/// </summary>
	public class DockableWindowUIElement : ControlUIElementBase
	{
		private DockableWindow window;

		internal DockableWindowUIElement( DockableWindow window )
			: base( window, window.Owner as UltraDockManager, ProcessEvent.MouseDown | ProcessEvent.MouseMove | ProcessEvent.MouseUp | ProcessEvent.MouseLeave | ProcessEvent.Click | ProcessEvent.DoubleClick | ProcessEvent.MouseHover )
		{
			this.window = window;
		}

		/// <summary>The window.</summary>
		public DockableWindow Window
		{
			get { return this.window; }
		}

		/// <summary>Makes the pane element over the whole window.</summary>
		protected override void PositionChildElements()
		{
			PaneUIElement paneElement = null;
			if ( this.ChildElements.Count > 0 )
				paneElement = this.ChildElements[0] as PaneUIElement;

			if ( null == paneElement )
				paneElement = new PaneUIElement( this, this.window.Pane );

			this.ChildElements.Clear();
			paneElement.Rect = this.Rect;
			this.ChildElements.Add( paneElement );
		}

		/// <summary>The pane appearances (the pane's, then the manager's default), else the control's back color behind the pane.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockableControlPane pane = this.window.Pane;
			if ( null != pane )
			{
				pane.Settings.MergePaneAppearance( ref appearance, ref requestedProps );
				if ( null != pane.Manager && pane.Manager.HasDefaultPaneSettings )
					pane.Manager.DefaultPaneSettings.MergePaneAppearance( ref appearance, ref requestedProps );
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}
}
