/*
 * Computes and caches the pixel sizes used to lay out the pivot grid. Heights for drop-area items,
 * column headers and row headers are measured from resolved appearance fonts. Ideal column widths
 * come from header captions and cell text, and CalcLayout places the drop areas and the origins of
 * the header and cell areas. Cached heights and widths are nullable fields filled on first read
 * and cleared together by Dirty, which runs on data source changes and on property changes other
 * than active-cell and selection changes. TouchElementSizes maps each small glyph to a base size
 * and padding, enlarging the size when touch metrics were on at its creation.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Infragistics.Win.UltraWinPivotGrid.Data;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Infragistics.Olap.Core;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Helper class to assist with metrics and UIElement layout
	/// </summary>
	internal class Metrics
	{
		/// <summary>
		/// Base glyph sizes and horizontal paddings read by TouchElementSizes; in touch mode only
		/// the size is scaled, never the padding.
		/// </summary>
		static readonly internal Size ExpansionIndicatorSize = new Size( 13, 13 );
		static readonly internal Padding ExpansionIndicatorPadding = new Padding( 2, 0, 2, 0 );

		static readonly internal Size SortIndicatorSize = new Size( 13, 9 );
		static readonly internal Padding SortIndicatorPadding = new Padding( 2, 0, 2, 0 );

		static readonly internal Size DropAreaItemRemoveButtonSize = new Size( 11, 11 );
		static readonly internal Padding DropAreaItemRemoveButtonPadding = new Padding( 1, 0, 1, 0 );

		static readonly internal Size DropAreaItemFilterButtonSize = new Size( 12, 9 );
		static readonly internal Padding DropAreaItemFilterButtonPadding = new Padding( 1, 0, 1, 0 );

		/// <summary>
		/// DefaultHeaderSize picks one of these, and its width is also the fallback ideal column
		/// width when measuring yields zero.
		/// </summary>
		static readonly internal Size DefaultHeaderSizeNormal = new Size( 120, 25 );
		static readonly private Size DefaultHeaderSizeTouch = new Size( 200, 25 );
		/// <summary>
		/// Padding.Size is the total extent on each axis, so HeaderPadding adds 6 to a width and 10
		/// to a height.
		/// </summary>
		static readonly public Padding HeaderPadding = new Padding( 3, 5, 3, 5 );    
		static readonly public Padding CellPadding = new Padding( 3, 1, 3, 1 );
		static readonly public Padding DropAreaItemPadding = new Padding( 2 );
		static readonly public Padding DropAreaPadding = new Padding( 3 );
		static readonly public Padding ImagePadding = new Padding( 3, 3, 3, 3 );

		static readonly public Size TextPadding = new Size( 5, 1 );

		public const int BetweenDropAreaItems = 3;
		/// <summary>
		/// Raw base width; the DropAreaScrollButtonAreaWidth property returns this value after
		/// touch adjustment.
		/// </summary>
		internal const int _DropAreaScrollButtonAreaWidth = 15;

		public const int BorderWidth = 1;

		#region Layout class

		/// <summary>
		/// Holds the rectangles and origins filled by CalcLayout, all relative to the control's
		/// top-left corner because CalcLayout starts from Point.Empty.
		/// </summary>
		internal class Layout
		{
			public Rectangle FilterDropAreaBounds;
			public Rectangle MeasureDropAreaBounds;
			public Rectangle ColumnDropAreaBounds;
			public Rectangle RowDropAreaBounds;
			public Point RowAreaOrigin;
			public Point ColAreaOrigin;
			public Point CellAreaOrigin;
			public Rectangle EmptyDataAreaBounds;
		}

		#endregion // Layout class

		#region ctor

		internal Metrics( UltraPivotGrid control )
		{
			this.control = control;
		}
		#endregion ctor

		#region Properties

		internal UltraPivotGrid Control
		{
			get
			{
				return this.control;
			}
		}

		public System.Drawing.Size DefaultHeaderSize 
		{
			get
			{
				return this.Control.AreTouchMetricsEnabled ? Metrics.DefaultHeaderSizeTouch : Metrics.DefaultHeaderSizeNormal;
			}
		}

		/// <summary>
		/// Padding for this element is empty, so the width is just the 15-pixel base, enlarged only
		/// when touch metrics are on.
		/// </summary>
		internal int DropAreaScrollButtonAreaWidth 
		{ 
			get 
			{
				Size unscaledSize;
				Padding unscaledPadding;
				return this.TouchElementSizes.GetElementSize( TouchElement.DropAreaScrollButtonAreaWidth, out unscaledSize, out unscaledPadding )
					.Width;
			} 
		}

		// Add support for Touch UI metrics.
		// 
		internal TouchElementSizes TouchElementSizes
		{
			// Created lazily with the touch flag read at that moment; a later change to
			// AreTouchMetricsEnabled has no effect until DirtyTouchElementSizes drops this
			// instance. Dirty does not clear it.
			get
			{
				if ( null == this.touchElementSizes )
				{
					this.touchElementSizes = new TouchElementSizes( this.Control.AreTouchMetricsEnabled );
				}

				return this.touchElementSizes;
			}
		}

		internal void DirtyTouchElementSizes( )
		{
			this.touchElementSizes = null;
		}

		#endregion // Properties

		#region public

		public int DropAreaItemHeight
		{
			get
			{
				// "Wj" gives a height covering ascender and descender; e.g. a 15-pixel measurement
				// with touch off becomes 15 + 4 (padding) + 2 (border) = 21, cached until Dirty.
				if( !this.dropAreaItemHeight.HasValue )
				{
					// the item height is based on the font of the item
					Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this.control, StyleUtils.Role.DropAreaItem );
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					this.control.AppearanceManager.ResolveDropAreaItemAppearance( ref appData, ref flags, null, UIStates.Normal, role );
					Size sz = this.MeasureString( "Wj", appData, null, null );
					int height = sz.Height;

					height = this.Control.AdjustForTouchMode( height );

					height += Metrics.DropAreaItemPadding.Size.Height;
					// border
					height += 2;

					this.dropAreaItemHeight = height;
				}

				return this.dropAreaItemHeight.Value;
			}
		}

		/// <summary>
		/// Not cached; e.g. item height 21 + 6 + 2 = 29, then raised to the column header height if
		/// that is larger, so drop areas line up with headers.
		/// </summary>
		public int DropAreaMinHeight
		{
			get
			{
				// Use the max of the drop area item height and the column header height.
				// 
				int minHeight = this.DropAreaItemHeight + Metrics.DropAreaPadding.Size.Height + 2;
				minHeight = Math.Max( minHeight, this.ColumnHeaderHeight );
				return minHeight;
			}
		}

		/// <summary>
		/// Same recipe as the drop-area item but with the column header font and HeaderPadding;
		/// e.g. 15 + 10 + 2 = 27 with touch off.
		/// </summary>
		public int ColumnHeaderHeight
		{
			get
			{
				if( !this.columnHeaderHeight.HasValue )
				{
					Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this.control, StyleUtils.Role.ColumnHeader );
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					this.control.AppearanceManager.ResolveColumnHeaderAppearance( ref appData, ref flags, null, null, UIStates.Normal, role );
					Size sz = this.MeasureString( "Wj", appData, null, null );
					int height = sz.Height;

					height = this.Control.AdjustForTouchMode( height );

					height += Metrics.HeaderPadding.Size.Height;
					// border
					height += 2;

					this.columnHeaderHeight = height;
				}
				return this.columnHeaderHeight.Value;
			}
		}

		/// <summary>
		/// Unlike the other heights, this one skips touch adjustment; GetMaxCellWidth also adds
		/// this value as extra width for cells showing a non-centered image.
		/// </summary>
		public int RowHeaderHeight
		{
			get
			{
				if( !this.rowHeaderHeight.HasValue )
				{
					Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this.control, StyleUtils.Role.RowHeader );
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					this.control.AppearanceManager.ResolveRowHeaderAppearance( ref appData, ref flags, null, null, UIStates.Normal, role );
					Size sz = this.MeasureString( "Wj", appData, null, null );

					int height = sz.Height;
					
					// Row header height is not adjusted by touch metrics.
					// 
					height += Metrics.HeaderPadding.Size.Height;
					// border
					height += 2;

					this.rowHeaderHeight = height;
				}
				return this.rowHeaderHeight.Value;
			}
		}

		/// <summary>
		/// Only releases the control reference; no cache or font is cleared here.
		/// </summary>
		public void Dispose()
		{
			this.control = null;
		}

		internal void OnPropertyChanged( PropChangeInfo pci )
		{
			if( this.ShouldDirty( pci ) )
				this.Dirty();
		}

		/// <summary>
		/// Dirtying is the default; only a trigger with the ActiveCell id, or one whose source is
		/// one of the three selection collections, leaves the caches intact.
		/// </summary>
		private bool ShouldDirty( PropChangeInfo pci )
		{
			PropChangeInfo trigger = pci.FindTrigger( null );
			bool dirtyMetrics = true;
			if( trigger.PropId is PropertyIds )
			{
				PropertyIds id = (PropertyIds)trigger.PropId;
				switch( id )
				{
					case PropertyIds.ActiveCell:
						dirtyMetrics = false;
						break;
				}
			}

			// don't dirty caption widths when simply the selection changes
			if( trigger.Source == this.control.Selection.Cells || 
				trigger.Source == this.control.Selection.Columns || 
				trigger.Source == this.control.Selection.Rows )
			{
				dirtyMetrics = false;
			}

			return dirtyMetrics;
		}

		internal void OnDataSourceChanged( Infragistics.Olap.DataSourceChangeType change )
		{
			this.Dirty();
		}

		/// <summary>
		/// Clears the three cached heights and all ideal widths, which in turn resets the data
		/// view's size info and dirties the UI elements, then dirties the scroll manager.
		/// </summary>
		internal void Dirty()
		{
			this.columnHeaderHeight = null;
			this.rowHeaderHeight = null;
			this.dropAreaItemHeight = null;
			
			// Whenever we dirty the metrics we need to dirty the ideal column width cache.
			// 
			this.DirtyIdealColumnWidth( null );

			this.control.ScrollManager.Dirty();
		}

		/// <summary>
		/// Uses the control font when no appearance or font data is given; otherwise builds a font
		/// from the appearance and disposes it in the finally block. Each call creates and disposes
		/// its own Graphics from the control.
		/// </summary>
		public Size MeasureString( string text, AppearanceData? appearance, int? constrainingWidth = null, int? maxLines = null )
		{
			Graphics g = null;
			Font measurementFont = null;
			Font font;

			if ( null == appearance || !appearance.Value.HasFontData )
			{
				// control font.
				font =  this.control.Font;
			}
			else
			{
				// appearance font.
				font = GetMeasurementFont( this.control.Font, appearance.Value, out measurementFont );
			}

			Size sz;
			try
			{
				g = this.control.CreateGraphics( );
				sz = this.MeasureString( g, text, font, constrainingWidth, maxLines );
			}
			finally
			{
				if ( null != measurementFont )
					measurementFont.Dispose( );

				if ( null != g )
					g.Dispose( );
			}

			return sz;
		}

		// only call this if you're already in a graphics loop
		private Size MeasureString( Graphics g, string text, Font font, int? constrainingWidth = null, int? maxLines = null )
		{
			// Null or empty text gives Size.Empty, so an empty caption contributes only padding
			// and border to a header width.
			if( string.IsNullOrEmpty( text ) || font == null )
			{
				return Size.Empty;
			}

			SizeF result = SizeF.Empty;
			StringFormat sfmt = StringFormat.GenericTypographic;

			// With a width limit the text wraps, and maxLines caps the height at font height times
			// lines, e.g. 15 × 2 = 30.
			if( constrainingWidth.HasValue )
			{
				// Measure the same way the string is rendered so that elided text is consistent.
				//
				result = DrawUtility.MeasureString( g, text, font, constrainingWidth.Value, sfmt );

				if( maxLines.HasValue )
				{
					int allowedHeight = font.Height * maxLines.Value;
					result.Height = Math.Min( result.Height, allowedHeight );
				}
			}
			else
			{
				// Measure the same way the string is rendered so that elided text is consistent.
				//
				result = DrawUtility.MeasureString( g, text, font, 0, sfmt );

				// Add some extra width based on the font height so the string isn't clipped.
				// 
				result.Width += font.Height / 2;
				
			}

			// Rounds up and keeps at least one line of height, so 87.3 × 12.2 with a 15-pixel font
			// becomes 88 × 15.
			int w = (int)Math.Ceiling( result.Width );
			int h = (int)Math.Ceiling( result.Height );
			h = Math.Max( h, font.Height );

			Size sz = new Size( w, h );
			return sz;
		}

		/// <summary>
		/// The out font is non-null only when the appearance built one, and the caller must dispose
		/// it; the returned font is either that font or the control font.
		/// </summary>
		static private Font GetMeasurementFont( Font controlFont, AppearanceData appearance, out Font measurementFont )
		{
			measurementFont = null;
			Font font = controlFont;

			if ( appearance.HasFontData )
			{
				measurementFont = appearance.CreateFont( font );
				if ( null != measurementFont )
					font = measurementFont;
			}

			return font;
		}

		/// <summary>
		/// Each entry is (left offset, width) as a running sum, e.g. widths 100, 80, 120 give
		/// (0,100), (100,80), (180,120).
		/// </summary>
		public static Tuple<int, int>[] GetColumnWidths( UltraPivotGrid control )
		{
			int count = control.Columns.Count;
			Tuple<int, int>[] columnWidths = new Tuple<int, int>[count];
			int accumulator = 0;
			for( int i = 0; i < count; i++ )
			{
				int width = PivotGridColumn.GetColumnWidth( control, i );
				columnWidths[i] = new Tuple<int, int>( accumulator, width );
				accumulator += width;
			}
			return columnWidths;
		}

		/// <summary>
		/// The right edge is the left offset of column gridX+spanX, or the end of the last column
		/// when that index runs past it. With the example widths, gridX 1 and spanX 2 give right
		/// 300, left 100, width 200. Passing null recomputes the widths.
		/// </summary>
		public static void GetColumnHeaderPosAndWidth( UltraPivotGrid control, Tuple<int, int>[] columnWidths, int gridX, int spanX, out int left, out int width )
		{
			left = width = 0;

			Tuple<int, int>[] columns = columnWidths != null ? columnWidths : Metrics.GetColumnWidths( control );

			left = columns[gridX].Item1;
			int maxColumnIndex = columns.Length - 1;
			int lastColumnExtent = gridX + spanX;
			int right = lastColumnExtent > maxColumnIndex
							? columns[maxColumnIndex].Item1 + columns[maxColumnIndex].Item2
							: columns[lastColumnExtent].Item1;
			width = right - left;
		}

		/// <summary>
		/// By default subtracts 2 pixels of border and one scrollbar thickness from each dimension,
		/// whether or not scrollbars are shown.
		/// </summary>
		internal Size GetControlSize( bool includeBorders = false, bool includeScrollbars = false )
		{
			Size sz = this.control.Size;

			if ( !includeBorders )
			{
				sz.Width = sz.Width - Metrics.BorderWidth * 2;
				sz.Height = sz.Height - Metrics.BorderWidth * 2;
			}

			if ( !includeScrollbars )
			{
				sz.Width = sz.Width - SystemInformation.VerticalScrollBarWidth;
				sz.Height = sz.Height - SystemInformation.HorizontalScrollBarHeight;
			}

			return sz;
		}

		/// <summary>
		/// Starts from the size without borders and scrollbars, then removes the filter and column
		/// drop-area heights and the column header height from the height, and the row header width
		/// from the width.
		/// </summary>
		internal Size CellAreaViewSize
		{
			get
			{
				var dataView = this.control.DataView;

				// We need to exclude scrollbar sizes to get the size of the cell area view.
				// 
				Size availableSize = this.GetControlSize(false, false);

				System.Drawing.Size controlSize = this.control.Size;
				Layout layout = this.CalcLayout(controlSize,
					dataView.ColumnHeaderAreaSize, dataView.RowHeaderAreaSize, this.DropAreaMinHeight);

				availableSize.Height -= layout.FilterDropAreaBounds.Height;
				availableSize.Height -= layout.ColumnDropAreaBounds.Height;
				availableSize.Height = availableSize.Height - dataView.ColumnHeaderAreaSize.Height;
				availableSize.Width = availableSize.Width - dataView.RowHeaderAreaSize.Width;

				return availableSize;
			}
		}

		/// <summary>
		/// A flag counts only when all of its bits are set, so AllCells must be present in full.
		/// </summary>
		public int GetIdealColumnWidth( int columnIndex, ColumnAutoSizeFlags flags )
		{
			bool includeHeader = (flags & ColumnAutoSizeFlags.Header) == ColumnAutoSizeFlags.Header;
			bool includeCells = (flags & ColumnAutoSizeFlags.AllCells) == ColumnAutoSizeFlags.AllCells;
			return this.GetIdealColumnWidth(columnIndex, includeHeader, includeCells);
		}

		/// <summary>
		/// Out-of-range indexes return 0. The cache array is sized to the column count at first
		/// use, and once a column's value is cached it is returned for any flag combination until
		/// DirtyIdealColumnWidth clears it.
		/// </summary>
		public int GetIdealColumnWidth(int columnIndex, bool includeHeader, bool includeCells)
		{
			// We're making some assumptions about how data's loaded for this to actually have the data it requires.
			var dataView = this.control.DataView;
			int columnCount = this.control.Columns.Count;

			if (columnCount == 0 || columnIndex < 0 || columnIndex >= columnCount)
			{
				return 0;
			}
			
			if(this.idealColumnWidths == null)
			{
				this.idealColumnWidths = new int?[columnCount];
			}

			if( ! this.idealColumnWidths[columnIndex].HasValue )
			{
				int idealWidth = 0;

				// Caption width plus 6 padding and 2 border; an expandable header adds the
				// expansion indicator size and padding (13 + 4 with touch off), and a visible sort
				// indicator adds its combined width (17). E.g. 88 + 8 + 17 + 17 = 130.
				if ( includeHeader )
				{
					var headerCell = this.control.DataView.GetPrimaryColumnHeader( columnIndex );
					var caption = headerCell.Caption;

					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					this.control.AppearanceManager.ResolveColumnHeaderAppearance( ref appData, ref flags, null, null, UIStates.Normal, null );

					var textSize = this.control.Metrics.MeasureString( caption, appData );

					idealWidth = textSize.Width;
					idealWidth += Metrics.HeaderPadding.Size.Width;
					idealWidth += 2; // border

					if ( headerCell.IsExpandable )
					{
						// Use TouchElementSizes for metrics.
						// 
						Size unscaledSize; 
						Padding unscaledPadding;
						this.TouchElementSizes.GetElementSize( TouchElement.ExpansionIndicator, out unscaledSize, out unscaledPadding );
						idealWidth += unscaledSize.Width;
						idealWidth += unscaledPadding.Size.Width;
					}

					var sortVis = PivotGridColumn.GetSortIndicatorVisibility( this.control, columnIndex );
					if ( sortVis != SortIndicatorVisibility.Hidden )
					{
						// Use TouchElementSizes for metrics.
						// 
						Size unscaledSize;
						Padding unscaledPadding;
						Size size = this.TouchElementSizes.GetElementSize( TouchElement.SortIndicator, out unscaledSize, out unscaledPadding );
						idealWidth += size.Width;
					}
				}

				// Cell text wins only when wider than the header; if both give 0, the default
				// header width of 120 or 200 is used.
				if ( includeCells )
				{
					var cellMaxWidth = this.GetMaxCellWidth( columnIndex );
					idealWidth = Math.Max( idealWidth, cellMaxWidth );
				}

				if ( idealWidth == 0 )
					idealWidth = this.DefaultHeaderSize.Width;

				this.idealColumnWidths[columnIndex] = idealWidth;
			}
			return this.idealColumnWidths[columnIndex].Value;
		}

		/// <summary>
		/// Measures every row of the column with its resolved cell appearance, adds 6 for cell
		/// padding plus RowHeaderHeight for a non-centered image, and keeps the widest. With no
		/// rows it returns 0.
		/// </summary>
		private int GetMaxCellWidth( int columnIndex )
		{
			// We're making some assumptions about how data's loaded for this to actually have the data it requires.
			int rowCount = this.control.Rows.Count;
			int columnCount = this.control.Columns.Count;

			var cells = CellLayout.GetCellGrid( this.control.DataView.TableView.ResultCells, rowCount, columnCount );

			int cellPaddingWidth = this.control.Metrics.RowHeaderHeight;

			int widestCell = 0;

			for ( int r = 0; r < rowCount; r++ )
			{
				var resultCell = cells[r, columnIndex];
				string formattedValue = PivotGridCell.GetFormattedValue( this.control, r, columnIndex, resultCell );

				UIRole role = StyleUtils.GetRole( this.control, StyleUtils.Role.Cell );
				AppearanceData cellAppearance = new AppearanceData( );
				AppearancePropFlags flags = AppearanceManager.SizeFlags;
				this.control.AppearanceManager.ResolveCellAppearance( ref cellAppearance, ref flags, resultCell, r, columnIndex, role );

				Size textSize = this.control.Metrics.MeasureString( formattedValue, cellAppearance );

				textSize.Width += Metrics.CellPadding.Size.Width;

				if ( null != cellAppearance.Image && cellAppearance.ImageHAlign != HAlign.Center )
					textSize.Width += cellPaddingWidth;

				widestCell = Math.Max( widestCell, textSize.Width );
			}

			return widestCell;
		}


		/// <summary>
		/// Null clears every column, while an index outside the cache is ignored. In both cases the
		/// data view's size info is reset and the UI element tree is dirtied.
		/// </summary>
		internal void DirtyIdealColumnWidth( int? columnIndex )
		{
			if ( !columnIndex.HasValue )
			{
				this.idealColumnWidths = null;
			}
			else
			{
				if ( null != this.idealColumnWidths && columnIndex.Value >= 0 && columnIndex.Value < this.idealColumnWidths.Length )
					this.idealColumnWidths[columnIndex.Value] = null;
			}

			// We need to reset the tile width information when ideal column width goes dirty since the sorting
			// maybe dependent on that information.
			// 
			var dataView = this.control.DataView;
			if ( null != dataView )
				dataView.ResetSizeAndPositionInfo( false );

			this.control.UIElement.Dirty( true, true );		
		}
		#endregion public

		#region CalcLayout

		/// <summary>
		/// E.g. an 800×600 control with 17-pixel scrollbars and drop height 29, empty areas:
		/// available 783×583. Measure and row drop areas get 391 wide and the column drop area
		/// starts at x 391, 392 wide. Filter spans y 0–29, measure 29–58, row drop 58–87.
		/// </summary>
		public Layout CalcLayout( Size controlSize, Size colAreaSize, Size rowAreaSize, int dropAreaMinHeight )
		{
			Rectangle availableArea = new Rectangle( Point.Empty, controlSize );
			availableArea.Width -= SystemInformation.VerticalScrollBarWidth;
			availableArea.Height -= SystemInformation.HorizontalScrollBarHeight;

			Layout layout = new Layout( );

			Point availableAreaOrigin = availableArea.Location;
			int halfAreaWidth = availableArea.Width / 2;
			int colAreaOriginX = availableAreaOrigin.X + ( rowAreaSize.IsEmpty ? halfAreaWidth : rowAreaSize.Width );

			layout.FilterDropAreaBounds = new Rectangle( availableAreaOrigin.X, availableAreaOrigin.Y, availableArea.Width, dropAreaMinHeight );

			int measureAreaWidth = rowAreaSize.IsEmpty ? halfAreaWidth : rowAreaSize.Width;
			layout.MeasureDropAreaBounds = new Rectangle( availableAreaOrigin.X, layout.FilterDropAreaBounds.Bottom, measureAreaWidth, dropAreaMinHeight );

			int colDropAreaWidth = availableArea.Width - measureAreaWidth;
			layout.ColumnDropAreaBounds = new Rectangle( colAreaOriginX, layout.FilterDropAreaBounds.Bottom, colDropAreaWidth, dropAreaMinHeight );

			int rowDropAreaWidth = rowAreaSize.IsEmpty ? halfAreaWidth : rowAreaSize.Width;
			// When there are column headers, the row drop area takes their height so the row
			// headers start level with the cells.
			int rowDropAreaHeight = colAreaSize.IsEmpty ? dropAreaMinHeight : colAreaSize.Height;
			layout.RowDropAreaBounds = new Rectangle( availableAreaOrigin.X, layout.MeasureDropAreaBounds.Bottom, rowDropAreaWidth, rowDropAreaHeight );

			layout.RowAreaOrigin = new Point( availableAreaOrigin.X, layout.RowDropAreaBounds.Bottom );
			layout.ColAreaOrigin = new Point( colAreaOriginX, layout.ColumnDropAreaBounds.Bottom );
			// Cells start right of the row header area at the row area's top; with no row headers
			// this is x 0.
			layout.CellAreaOrigin = new Point( layout.RowAreaOrigin.X + rowAreaSize.Width, layout.RowAreaOrigin.Y );

			// With both areas empty, the data area fills the rest below the three stacked drop
			// areas, e.g. y 87 and height 583 − 87 = 496.
			if ( rowAreaSize.IsEmpty && colAreaSize.IsEmpty )
			{
				layout.EmptyDataAreaBounds = availableArea;

				int extraSpace = layout.FilterDropAreaBounds.Height +
					layout.MeasureDropAreaBounds.Height +
					layout.RowDropAreaBounds.Height;
				layout.EmptyDataAreaBounds.Y += extraSpace;
				layout.EmptyDataAreaBounds.Height -= extraSpace;
			}
			else
			{
				layout.EmptyDataAreaBounds = Rectangle.Empty;
			}

			return layout;
		}
		#endregion CalcLayout

		#region Caches

		// Cache of the ideal width of each column.
		//
		private int?[] idealColumnWidths;

		#endregion

		#region Member Vars

		private UltraPivotGrid control;
		/// <summary>
		/// Null means not yet measured; each height getter fills its field and Dirty resets all
		/// three.
		/// </summary>
		private int? columnHeaderHeight = null;
		private int? rowHeaderHeight = null;
		private int? dropAreaItemHeight = null;

		// Add support for Touch UI metrics.
		// 
		private TouchElementSizes touchElementSizes;

		#endregion // Member Vars
	}

	#region TouchElementSizes

	/// <summary>
	/// Gives glyph sizes, including padding, for the current touch setting, fixed at construction.
	/// </summary>
	internal class TouchElementSizes
	{
		#region Constructor

		internal TouchElementSizes( bool touchEnabled )
		{
			this.TouchEnabled = touchEnabled;
		}

		#endregion // Constructor

		#region Properties

		private bool TouchEnabled
		{
			get;
			set;
		}

		#endregion // Properties

		#region GetElementSize
		
		/// <summary>
		/// Returns size plus padding, e.g. SortIndicator 17×9 with touch off, and also hands back
		/// the size and padding separately. The size out value is already touch-adjusted. An
		/// unexpected element asserts in debug builds and yields zero.
		/// </summary>
		public Size GetElementSize( TouchElement element, out Size size, out Padding padding )
		{
			size = Size.Empty;
			padding = Padding.Empty;

			bool touchMode = this.TouchEnabled;

			switch ( element )
			{
				case TouchElement.DropAreaItemRemoveButton:
					size = Metrics.DropAreaItemRemoveButtonSize;
					padding = Metrics.DropAreaItemRemoveButtonPadding;
					break;
				case TouchElement.DropAreaScrollButtonAreaWidth:
					size = new Size( Metrics._DropAreaScrollButtonAreaWidth, 0 );
					padding = Padding.Empty;
					break;
				case TouchElement.DropAreaScrollButton:
					size = TriangularIndicatorUIElement.GetIdealSize( System.Windows.Forms.ArrowDirection.Left );
					padding = Padding.Empty;
					break;
				case TouchElement.ExpansionIndicator:
					size = Metrics.ExpansionIndicatorSize;
					padding = Metrics.ExpansionIndicatorPadding;
					break;
				case TouchElement.FilterButton:
					size = Metrics.DropAreaItemFilterButtonSize;
					padding = Metrics.DropAreaItemFilterButtonPadding;
					break;
				case TouchElement.SortIndicator:
					size = Metrics.SortIndicatorSize;
					padding = Metrics.SortIndicatorPadding;
					break;
				default:
					Debug.Assert( false, "Unexpected touch element for metrics calcuation." );
					break;
			}

			// Touch mode scales only the size; the scroll-button area scales just its width, and
			// its height stays 0.
			if ( touchMode )
			{
				switch ( element )
				{
					case TouchElement.DropAreaScrollButton:
					case TouchElement.DropAreaItemRemoveButton:
					case TouchElement.SortIndicator:
					case TouchElement.ExpansionIndicator:
					case TouchElement.FilterButton:
						size = Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode( touchMode, size );
						break;
					case TouchElement.DropAreaScrollButtonAreaWidth:
						size.Width = Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode( touchMode, size.Width, true, 0 );
						break;
				}
			}

			return new Size( size.Width + padding.Size.Width, size.Height + padding.Size.Height );
		}

		#endregion // GetElementSize
	}

	#endregion // TouchElementSizes
}
