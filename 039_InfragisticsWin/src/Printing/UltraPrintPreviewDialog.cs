using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A form that previews its <see cref="Document"/>: the page thumbnails at the left, the
	/// pages in an <see cref="UltraPrintPreviewControl"/> and buttons that zoom in and out. The
	/// preview is generated when the form loads.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPrintPreviewDialog : Form
	{
		private UltraPrintPreviewControl previewControl;
		private UltraPrintPreviewThumbnail thumbnail;
		private ToolStrip toolStrip;

		/// <summary>Creates the dialog.</summary>
		public UltraPrintPreviewDialog()
		{
			this.Text = "Print Preview";
			this.Size = new Size( 800, 600 );
			this.StartPosition = FormStartPosition.CenterParent;

			this.previewControl = new UltraPrintPreviewControl();
			this.previewControl.Dock = DockStyle.Fill;

			this.thumbnail = new UltraPrintPreviewThumbnail();
			this.thumbnail.Dock = DockStyle.Left;
			this.thumbnail.Width = 160;
			this.thumbnail.PreviewControl = this.previewControl;

			this.toolStrip = new ToolStrip();
			this.toolStrip.Dock = DockStyle.Top;
			this.toolStrip.Items.Add( new ToolStripButton( "Zoom In", null, delegate { this.previewControl.PerformAction( UltraPrintPreviewControlAction.ZoomIn ); } ) );
			this.toolStrip.Items.Add( new ToolStripButton( "Zoom Out", null, delegate { this.previewControl.PerformAction( UltraPrintPreviewControlAction.ZoomOut ); } ) );
			this.toolStrip.Items.Add( new ToolStripButton( "Close", null, delegate { this.Close(); } ) );

			this.Controls.Add( this.previewControl );
			this.Controls.Add( this.thumbnail );
			this.Controls.Add( this.toolStrip );
		}

		/// <summary>Creates the dialog in the container (disposed with it).</summary>
		public UltraPrintPreviewDialog( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The document previewed.</summary>
		[DefaultValue( null )]
		public PrintDocument Document
		{
			get { return this.previewControl.Document; }
			set { this.previewControl.Document = value; }
		}

		/// <summary>The control showing the pages.</summary>
		[Browsable( false )]
		public UltraPrintPreviewControl PrintPreviewControl
		{
			get { return this.previewControl; }
		}

		/// <summary>The control showing the page thumbnails.</summary>
		[Browsable( false )]
		public UltraPrintPreviewThumbnail PrintPreviewThumbnail
		{
			get { return this.thumbnail; }
		}

		/// <summary>The buttons: zoom in, zoom out, close.</summary>
		internal ToolStrip ToolStrip
		{
			get { return this.toolStrip; }
		}

		/// <summary>Generates the preview of the document.</summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			this.previewControl.GeneratePreview( false );
		}
	}
}
