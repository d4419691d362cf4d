using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A container whose children live in its <see cref="ClientArea"/>, a control filling the
	/// panel that shows the panel's appearance (back color, background image); mouse moves over
	/// the client area are reported through <see cref="MouseMoveClient"/>.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPanel : UltraControlBase
	{
		private PanelUIElement controlElement;
		private AppearanceHolder appearanceHolder;
		private UltraPanelClientArea clientArea;

		/// <summary>Raised when the mouse moves over the client area.</summary>
		public event MouseEventHandler MouseMoveClient;

		/// <summary>Creates a panel with its client area.</summary>
		public UltraPanel()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ContainerControl, true );
			this.TabStop = false;
			this.clientArea = new UltraPanelClientArea( this );
			this.clientArea.Dock = DockStyle.Fill;
			this.Controls.Add( this.clientArea );
		}

		/// <summary>Whether the client area scrolls to show children outside it.</summary>
		public bool AutoScroll
		{
			get { return this.clientArea.AutoScroll; }
			set { this.clientArea.AutoScroll = value; }
		}

		/// <summary>The least size of the client area's contents before it scrolls.</summary>
		public Size AutoScrollMinSize
		{
			get { return this.clientArea.AutoScrollMinSize; }
			set { this.clientArea.AutoScrollMinSize = value; }
		}

		/// <summary>The control the panel's children are added to.</summary>
		public UltraPanelClientArea ClientArea
		{
			get { return this.clientArea; }
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new PanelUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The look of the panel: back color, background image ...</summary>
		public AppearanceBase Appearance
		{
			get { return UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance; }
			set
			{
				UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance = value;
				this.Invalidate( true );
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>Lays out the children on showing, as WinForms containers do: a layout held back
		/// between SuspendLayout and ResumeLayout(false) is done then.</summary>
		/// <summary>The client area takes the panel's size at once (also while the panel is hidden or its layout suspended), so its children are placed for it before it shows.</summary>
		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			this.clientArea.Bounds = this.DisplayRectangle;
		}

		/// <summary>The client area lays out its children too (its size may have been set while its layout was held back).</summary>
		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );
			this.clientArea.PerformLayout();
		}

		protected override void OnVisibleChanged( EventArgs e )
		{
			if ( this.Visible )
				this.PerformLayout();
			base.OnVisibleChanged( e );
		}

		/// <summary>Raises <see cref="MouseMoveClient"/>.</summary>
		protected virtual void OnMouseMoveClient( MouseEventArgs e )
		{
			MouseEventHandler handler = this.MouseMoveClient;
			if ( null != handler )
				handler( this, e );
		}

		internal void RaiseMouseMoveClient( MouseEventArgs e )
		{
			this.OnMouseMoveClient( e );
		}

		/// <summary>Draws the panel's element into the client area's graphics.</summary>
		internal void DrawClientArea( PaintEventArgs e )
		{
			System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
			try
			{
				Point offset = this.clientArea.Location;
				e.Graphics.TranslateTransform( -offset.X, -offset.Y );
				Rectangle clip = e.ClipRectangle;
				clip.Offset( offset );
				this.ControlUIElement.Draw( e.Graphics, clip, false, this.AlphaBlendMode );
			}
			finally
			{
				e.Graphics.Restore( state );
			}
		}

		/// <summary>The panel's element: its appearance over the control's colors.</summary>
		private class PanelUIElement : ControlUIElementBase
		{
			internal PanelUIElement( UltraPanel panel ) : base( panel, panel ) { }

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraPanel panel = (UltraPanel)this.Control;
				if ( panel.HasAppearance )
					panel.Appearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}
		}
	}

	/// <summary>
	/// The client area of an <see cref="UltraPanel"/>: it holds the panel's children, shows the
	/// panel's appearance and passes its mouse moves on to the panel.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraPanelClientArea : ScrollableControl
	{
		private UltraPanel panel;

		internal UltraPanelClientArea( UltraPanel panel )
		{
			this.panel = panel;
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
		}

		/// <summary>The panel the client area belongs to.</summary>
		public UltraPanel Panel
		{
			get { return this.panel; }
		}

		/// <summary>Paints the panel's appearance.</summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
			this.panel.DrawClientArea( e );
		}

		/// <summary>Reports the move to the panel's <see cref="UltraPanel.MouseMoveClient"/>.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			this.panel.RaiseMouseMoveClient( e );
		}
	}
}
