using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Shows the pages of its <see cref="Document"/>: <see cref="GeneratePreview"/> prints the
	/// document through an <see cref="UltraPrintPreviewController"/> and the control shows the
	/// page images one under the other at <see cref="Zoom"/>, scrolled with its scroll bars, the
	/// wheel or the keys of its <see cref="KeyActionMappings"/>.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPrintPreviewControl : UltraPrintPreviewControlBase
	{
		private const double ZoomStep = 1.25;
		private const double MinimumZoom = 0.1;
		private const double MaximumZoom = 5.0;

		private PrintDocument document;
		private UltraPreviewPageInfoCollection previewPages;
		private double zoom = 1.0;
		private bool displayPreviewStatus = true;
		private PreviewControlKeyActionMappingsCollection keyActionMappings;

		/// <summary>Raised after a preview was generated.</summary>
		public event EventHandler PreviewGenerated;

		/// <summary>The document previewed.</summary>
		[DefaultValue( null )]
		public PrintDocument Document
		{
			get { return this.document; }
			set
			{
				this.document = value;
				this.previewPages = null;
				this.DirtyPreview();
			}
		}

		/// <summary>Whether the control shows that a preview is being generated.</summary>
		[DefaultValue( true )]
		public bool DisplayPreviewStatus
		{
			get { return this.displayPreviewStatus; }
			set { this.displayPreviewStatus = value; }
		}

		/// <summary>The scale of the pages: 1 shows them at their printed size on a 96 dpi screen.</summary>
		[DefaultValue( 1.0 )]
		public double Zoom
		{
			get { return this.zoom; }
			set
			{
				this.zoom = Math.Max( MinimumZoom, Math.Min( MaximumZoom, value ) );
				this.DirtyPreview();
			}
		}

		/// <summary>The page (1-based) at the top of the view; setting it scrolls that page to the top.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int CurrentPage
		{
			get { return this.GetTopPageNumber(); }
			set { this.ScrollTo( this.Metrics.VerticalScrollInfo, this.GetPageScrollPosition( value ) ); }
		}

		/// <summary>The number of pages of the preview.</summary>
		[Browsable( false )]
		public int PageCount
		{
			get { return null == this.previewPages ? 0 : this.previewPages.Count; }
		}

		internal override UltraPreviewPageInfoCollection PreviewPages
		{
			get { return this.previewPages; }
		}

		internal override double GetPageScale( int availableWidth )
		{
			return this.zoom * 96 / 100;
		}

		/// <summary>Prints the document into page images (again when asked, or when none were made yet).</summary>
		public void GeneratePreview( bool forceRegeneration )
		{
			if ( null == this.document || ( null != this.previewPages && false == forceRegeneration ) )
				return;

			UltraPrintPreviewController controller = new UltraPrintPreviewController();
			PrintController oldController = this.document.PrintController;
			try
			{
				this.document.PrintController = controller;
				this.document.Print();
			}
			finally
			{
				this.document.PrintController = oldController;
			}

			this.previewPages = controller.PreviewPages;
			this.Metrics.VerticalScrollInfo.Value = 0;
			this.Metrics.HorizontalScrollInfo.Value = 0;
			this.DirtyPreview();

			EventHandler handler = this.PreviewGenerated;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		/// <summary>The keys the control takes and the actions they run.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PreviewControlKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new PreviewControlKeyActionMappingsCollection();
				return this.keyActionMappings;
			}
		}

		/// <summary>The control's state the key mappings are matched against.</summary>
		[Browsable( false )]
		public UltraPrintPreviewControlStates CurrentState
		{
			get
			{
				int count = this.PageCount;
				if ( count == 0 )
					return UltraPrintPreviewControlStates.None;

				UltraPrintPreviewControlStates state = UltraPrintPreviewControlStates.Pages;
				int page = this.CurrentPage;
				if ( page < count )
					state |= UltraPrintPreviewControlStates.HasNextPage;
				if ( page > 1 )
					state |= UltraPrintPreviewControlStates.HasPreviousPage;
				return state;
			}
		}

		/// <summary>Runs the action; false when it does not apply (no view history is kept).</summary>
		public bool PerformAction( UltraPrintPreviewControlAction action )
		{
			switch ( action )
			{
				case UltraPrintPreviewControlAction.ZoomIn:
					this.Zoom = this.zoom * ZoomStep;
					return true;
				case UltraPrintPreviewControlAction.ZoomOut:
					this.Zoom = this.zoom / ZoomStep;
					return true;
				case UltraPrintPreviewControlAction.ScrollToFirstPage:
					this.CurrentPage = 1;
					return true;
				case UltraPrintPreviewControlAction.ScrollToLastPage:
					this.CurrentPage = this.PageCount;
					return true;
				case UltraPrintPreviewControlAction.ScrollToNextPage:
					this.CurrentPage = Math.Min( this.PageCount, this.CurrentPage + 1 );
					return true;
				case UltraPrintPreviewControlAction.ScrollToPreviousPage:
					this.CurrentPage = Math.Max( 1, this.CurrentPage - 1 );
					return true;
				case UltraPrintPreviewControlAction.NextView:
				case UltraPrintPreviewControlAction.PreviousView:
				case UltraPrintPreviewControlAction.ClearViewHistory:
					return false;
				default:
					return this.PerformScroll( action );
			}
		}
	}
}
