using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Shows the pages of its <see cref="PreviewControl"/> small, fitted to its width, with the
	/// preview's current page framed; a click on a page scrolls the preview to it.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPrintPreviewThumbnail : UltraPrintPreviewControlBase
	{
		private UltraPrintPreviewControl previewControl;
		private PreviewThumbnailKeyActionMappingsCollection keyActionMappings;

		/// <summary>The preview control whose pages are shown.</summary>
		[DefaultValue( null )]
		public UltraPrintPreviewControl PreviewControl
		{
			get { return this.previewControl; }
			set
			{
				if ( null != this.previewControl )
				{
					this.previewControl.PreviewGenerated -= this.OnPreviewChanged;
					this.previewControl.Metrics.VerticalScrollInfo.ValueChanged -= this.OnPreviewChanged;
				}

				this.previewControl = value;

				if ( null != value )
				{
					value.PreviewGenerated += this.OnPreviewChanged;
					value.Metrics.VerticalScrollInfo.ValueChanged += this.OnPreviewChanged;
				}
				this.DirtyPreview();
			}
		}

		private void OnPreviewChanged( object sender, EventArgs e )
		{
			this.DirtyPreview();
		}

		internal override UltraPreviewPageInfoCollection PreviewPages
		{
			get { return null != this.previewControl ? this.previewControl.PreviewPages : null; }
		}

		/// <summary>The pages fill the width less the spacing.</summary>
		internal override double GetPageScale( int availableWidth )
		{
			UltraPreviewPageInfoCollection pages = this.PreviewPages;
			int widest = 1;
			for ( int i = 0; null != pages && i < pages.Count; i++ )
				widest = Math.Max( widest, pages[ i ].PhysicalSize.Width );

			return Math.Max( 1, availableWidth - 2 * PageSpacing ) / (double)widest;
		}

		/// <summary>The preview's current page (1-based), or 0.</summary>
		internal int SelectedPage
		{
			get { return null != this.previewControl ? this.previewControl.CurrentPage : 0; }
		}

		/// <summary>Scrolls the preview to the page.</summary>
		internal void SelectPage( int pageNumber )
		{
			if ( null != this.previewControl )
				this.previewControl.CurrentPage = pageNumber;
			this.DirtyPreview();
		}

		/// <summary>The keys the thumbnail takes and the actions they run.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PreviewThumbnailKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new PreviewThumbnailKeyActionMappingsCollection();
				return this.keyActionMappings;
			}
		}

		/// <summary>The thumbnail's state the key mappings are matched against.</summary>
		[Browsable( false )]
		public UltraPrintPreviewThumbnailStates CurrentState
		{
			get
			{
				UltraPreviewPageInfoCollection pages = this.PreviewPages;
				if ( null == pages || pages.Count == 0 )
					return UltraPrintPreviewThumbnailStates.None;

				UltraPrintPreviewThumbnailStates state = UltraPrintPreviewThumbnailStates.Pages;
				int page = this.SelectedPage;
				if ( page < pages.Count )
					state |= UltraPrintPreviewThumbnailStates.HasNextPage;
				if ( page > 1 )
					state |= UltraPrintPreviewThumbnailStates.HasPreviousPage;
				return state;
			}
		}

		/// <summary>Runs the action: page moves go to the preview, scrolls to the thumbnail, zooms to the preview.</summary>
		public bool PerformAction( UltraPrintPreviewThumbnailAction action )
		{
			UltraPreviewPageInfoCollection pages = this.PreviewPages;
			int count = null != pages ? pages.Count : 0;

			switch ( action )
			{
				case UltraPrintPreviewThumbnailAction.ScrollToNextPage:
					this.SelectPage( Math.Min( count, this.SelectedPage + 1 ) );
					return true;
				case UltraPrintPreviewThumbnailAction.ScrollToPreviousPage:
					this.SelectPage( Math.Max( 1, this.SelectedPage - 1 ) );
					return true;
				case UltraPrintPreviewThumbnailAction.ScrollToFirstPage:
					this.SelectPage( 1 );
					return true;
				case UltraPrintPreviewThumbnailAction.ScrollToLastPage:
					this.SelectPage( count );
					return true;
				case UltraPrintPreviewThumbnailAction.ZoomIn:
					return null != this.previewControl && this.previewControl.PerformAction( UltraPrintPreviewControlAction.ZoomIn );
				case UltraPrintPreviewThumbnailAction.ZoomOut:
					return null != this.previewControl && this.previewControl.PerformAction( UltraPrintPreviewControlAction.ZoomOut );
				default:
					return this.PerformScroll( (UltraPrintPreviewControlAction)(int)action );
			}
		}
	}
}
