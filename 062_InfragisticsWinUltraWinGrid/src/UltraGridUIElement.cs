using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid's main element: the caption, then the lines of the rows from the first shown one,
	/// a header line over each island of a band's rows, and each row followed by the rows of its
	/// child bands when it is expanded.
	/// </summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		internal const int Indent = 18;
		internal const int RowSelectorWidth = 16;

		private UltraGridBase grid;
		private ArrayList lines = new ArrayList();

		internal UltraGridUIElement( UltraGridBase grid ) : base( grid.ControlForGridDisplay, grid )
		{
			this.grid = grid;
		}

		/// <summary>The grid.</summary>
		public UltraGridBase Grid { get { return this.grid; } }

		/// <summary>The height of a header line or a row: the font's, or the override's MinRowHeight when that is more.</summary>
		internal int LineHeight { get { return Math.Max( this.grid.Font.Height + 6, this.grid.DisplayLayout.Override.MinRowHeight ); } }

		/// <summary>The number of lines (headers and rows) with the expanded rows' children.</summary>
		internal int ItemCount
		{
			get
			{
				this.BuildLines();
				return this.lines.Count;
			}
		}

		/// <summary>The width left of a band's row selectors: an indent per level, and one for the expansion indicators.</summary>
		internal int GetPreRowAreaWidth( UltraGridBand band )
		{
			int width = band.HierarchicalLevel * Indent;
			if ( band.Layout.Bands.Count > 1 )
				width += Indent;
			return width;
		}

		internal int GetRowSelectorWidth()
		{
			return this.grid.DisplayLayout.Override.RowSelectors == DefaultableBoolean.False ? 0 : RowSelectorWidth;
		}

		/// <summary>The window background fills what the lines leave.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.grid.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.grid.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>A solid border round the grid.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		private void BuildLines()
		{
			this.lines.Clear();
			if ( this.grid.DisplayLayout.Bands.Count > 0 )
				this.AddLines( this.grid.Rows );
		}

		private void AddLines( RowsCollection rows )
		{
			if ( rows.Band.Hidden || 0 == rows.Count )
				return;

			if ( rows.Band.ColHeadersVisible && rows.Band.Groups.Count > 0 )
				this.lines.Add( new GroupHeadersLine( rows.Band ) );
			if ( rows.Band.ColHeadersVisible )
				this.lines.Add( rows.Band );
			UltraGridOverride settings = this.grid.DisplayLayout.Override;
			if ( settings.FilterRowVisible )
				this.lines.Add( rows.FilterRow );
			bool addRow = settings.AddRowVisible && rows.CanAddNew;
			if ( addRow && settings.AddRowOnTop )
				this.lines.Add( rows.TemplateAddRow );
			if ( settings.SummariesOnTop )
				this.AddSummaryLines( rows );
			foreach ( UltraGridRow row in rows )
			{
				if ( row.IsFilteredOut )
					continue;
				this.lines.Add( row );
				if ( !row.Expanded || ViewStyle.SingleBand == this.grid.DisplayLayout.ViewStyle )
					continue;
				foreach ( UltraGridBand childBand in row.Band.ChildBands )
					this.AddLines( row.GetChildRows( childBand ) );
			}
			if ( addRow && !settings.AddRowOnTop )
				this.lines.Add( rows.TemplateAddRow );
			if ( !settings.SummariesOnTop )
				this.AddSummaryLines( rows );
		}

		/// <summary>A footer line per summary of a column, as many as the column with the most has.</summary>
		private void AddSummaryLines( RowsCollection rows )
		{
			Hashtable perColumn = new Hashtable();
			int count = 0;
			foreach ( SummarySettings settings in rows.Band.Summaries )
			{
				int n = null != perColumn[ settings.SourceColumn ] ? (int)perColumn[ settings.SourceColumn ] + 1 : 1;
				perColumn[ settings.SourceColumn ] = n;
				count = Math.Max( count, n );
			}
			for ( int i = 0; i < count; i++ )
				this.lines.Add( new SummaryFooterLine( rows, i ) );
		}

		/// <summary>Lays out the caption, header lines and rows from the first shown line down.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = new UIElementsCollection();

			Rectangle area = this.RectInsideBorders;
			int top = area.Top;
			int lineHeight = this.LineHeight;

			UltraGridLayout layout = this.grid.DisplayLayout;
			if ( layout.CaptionVisibleResolved )
			{
				GridCaptionUIElement caption = (GridCaptionUIElement)ExtractExistingElement( old, typeof( GridCaptionUIElement ), true );
				if ( null == caption )
					caption = new GridCaptionUIElement( this );
				caption.Rect = new Rectangle( area.Left, top, area.Width, lineHeight );
				this.ChildElements.Add( caption );
				top += lineHeight;
			}

			// In a designer, a grid with no data source shows the designer's prompt area.
			if ( null != this.grid.Site && this.grid.Site.DesignMode && 0 == layout.Bands.Count )
			{
				DesignerPromptAreaUIElement prompt = (DesignerPromptAreaUIElement)ExtractExistingElement( old, typeof( DesignerPromptAreaUIElement ), true );
				if ( null == prompt )
					prompt = new DesignerPromptAreaUIElement( this );
				prompt.Rect = new Rectangle( area.Left, top, area.Width, area.Bottom - top );
				this.ChildElements.Add( prompt );
				return;
			}

			this.BuildLines();
			int visible = this.VisibleLineCount;
			if ( this.lines.Count > visible )
			{
				// Not all lines fit: a scroll bar on the right scrolls them.
				RowScrollRegion region = this.grid.ActiveRowScrollRegion;
				ScrollBarInfo info = region.ScrollBarInfo;
				info.Minimum = 0;
				// One line more than the lines: the top band's headers take one when scrolled.
				info.Maximum = this.lines.Count;
				info.LargeChange = visible;
				info.Value = this.grid.FirstVisibleItem;

				int width = SystemInformation.VerticalScrollBarWidth;
				RowScrollbarUIElement scrollbar = (RowScrollbarUIElement)ExtractExistingElement( old, typeof( RowScrollbarUIElement ), true );
				if ( null == scrollbar )
					scrollbar = new RowScrollbarUIElement( this, info );
				scrollbar.initialize( region, info );
				scrollbar.Rect = new Rectangle( area.Right - width, top, width, area.Bottom - top );
				this.ChildElements.Add( scrollbar );
				area.Width -= width;
			}

			// With ResizeAllColumns each band's columns share the width beside its indent and row selectors.
			if ( AutoFitStyle.ResizeAllColumns == layout.AutoFitStyle )
			{
				foreach ( UltraGridBand band in layout.Bands )
					FitColumns( band, area.Width - this.GetPreRowAreaWidth( band ) - this.GetRowSelectorWidth() );
			}

			// Scrolled past a band's header line, the rows on top keep their band's headers over them.
			int first = this.grid.FirstVisibleItem;
			if ( first > 0 && first < this.lines.Count && !( this.lines[ first ] is UltraGridBand ) && !( this.lines[ first ] is GroupHeadersLine ) )
			{
				UltraGridRow topRow = this.lines[ first ] as UltraGridRow;
				UltraGridBand topBand = null != topRow ? topRow.Band : ( (SummaryFooterLine)this.lines[ first ] ).Rows.Band;
				if ( topBand.ColHeadersVisible )
				{
					BandHeaderUIElement header = new BandHeaderUIElement( this, topBand );
					header.Rect = new Rectangle( area.Left, top, area.Width, lineHeight );
					this.ChildElements.Add( header );
					top += lineHeight;
				}
			}

			for ( int i = first; i < this.lines.Count && top < area.Bottom; i++ )
			{
				object line = this.lines[ i ];
				Rectangle rect = new Rectangle( area.Left, top, area.Width, lineHeight );
				UltraGridRow row = line as UltraGridRow;
				if ( null != row )
				{
					RowUIElement rowElement = (RowUIElement)ExtractExistingElement( old, typeof( RowUIElement ), false, row );
					if ( null == rowElement )
						rowElement = new RowUIElement( this );
					rowElement.Initialize( row );
					rowElement.Rect = rect;
					rowElement.DirtyChildElements( false );
					this.ChildElements.Add( rowElement );
				}
				else if ( line is SummaryFooterLine )
				{
					SummaryFooterUIElement footer = new SummaryFooterUIElement( this, (SummaryFooterLine)line );
					footer.Rect = rect;
					this.ChildElements.Add( footer );
				}
				else if ( line is GroupHeadersLine )
				{
					GroupHeadersUIElement groupHeaders = new GroupHeadersUIElement( this, ( (GroupHeadersLine)line ).Band );
					groupHeaders.Rect = rect;
					this.ChildElements.Add( groupHeaders );
				}
				else
				{
					BandHeaderUIElement header = new BandHeaderUIElement( this, (UltraGridBand)line );
					header.Rect = rect;
					this.ChildElements.Add( header );
				}
				top += lineHeight;
			}
		}

		// Scales the visible columns' widths in proportion so that they add up to the width.
		private static void FitColumns( UltraGridBand band, int width )
		{
			UltraGridColumn[] columns = band.GetOrderedVisibleColumns();
			int total = 0;
			foreach ( UltraGridColumn column in columns )
				total += column.Width;
			if ( 0 == total || width < columns.Length || total == width )
				return;
			for ( int i = 0, left = width; i < columns.Length; i++ )
			{
				int w = i == columns.Length - 1 ? left : Math.Max( 1, (int)( (long)columns[ i ].Width * width / total ) );
				if ( columns[ i ].Width != w )
					columns[ i ].Width = w;
				left -= w;
			}
		}

		/// <summary>The rows of the lines, in order, through the expanded rows' children.</summary>
		internal ArrayList GetShownRows()
		{
			this.BuildLines();
			ArrayList rows = new ArrayList();
			foreach ( object line in this.lines )
			{
				if ( line is UltraGridRow )
					rows.Add( line );
			}
			return rows;
		}

		/// <summary>The index of the row's line, -1 when it is not shown.</summary>
		internal int GetLineIndex( UltraGridRow row )
		{
			this.BuildLines();
			return this.lines.IndexOf( row );
		}

		/// <summary>How many lines fit under the caption.</summary>
		internal int VisibleLineCount
		{
			get
			{
				int height = this.RectInsideBorders.Height;
				if ( this.grid.DisplayLayout.CaptionVisibleResolved )
					height -= this.LineHeight;
				return Math.Max( 1, height / this.LineHeight );
			}
		}

		/// <summary>The grid's key mappings.</summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.grid.KeyActionMappings; }
		}

		/// <summary>The grid's state.</summary>
		protected override long CurrentState
		{
			get { return (long)this.grid.CurrentState; }
		}

		/// <summary>Runs the grid action of a key.</summary>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.grid.PerformAction( (UltraGridAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>The element of the cell if it is shown, else null.</summary>
		internal CellUIElement GetCellElement( UltraGridCell cell )
		{
			this.VerifyChildElements( true );
			foreach ( UIElement child in this.ChildElements )
			{
				RowUIElement rowElement = child as RowUIElement;
				if ( null == rowElement || rowElement.Row != cell.Row )
					continue;
				return (CellUIElement)rowElement.GetDescendant( typeof( CellUIElement ), cell );
			}
			return null;
		}
	}

	/// <summary>The grid's caption: its text.</summary>
	public class GridCaptionUIElement : UIElement
	{
		internal GridCaptionUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The caption's colors.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ActiveCaption;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ActiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Draws the grid's text centred.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ImageAndTextUIElement.DrawText( ref drawParams, this.Control.Text, this.Rect, HAlign.Center, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
		}
	}

	/// <summary>A band's header line: a header for each visible column, over the band's cells.</summary>
	public class BandHeaderUIElement : UIElement
	{
		private UltraGridBand band;

		internal BandHeaderUIElement( UIElement parent, UltraGridBand band ) : base( parent )
		{
			this.band = band;
		}

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The band is this element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.band ) )
				return this.band;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The grid's background shows left of the headers.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>A header for each visible column, from the band's cell area on.</summary>
		protected override void PositionChildElements()
		{
			UltraGridUIElement gridElement = (UltraGridUIElement)this.ControlElement;
			this.ChildElements.Clear();

			int x = this.Rect.Left + gridElement.GetPreRowAreaWidth( this.band );
			int selectorWidth = gridElement.GetRowSelectorWidth();
			if ( selectorWidth > 0 )
			{
				this.ChildElements.Add( new HeaderUIElement( this, null, new Rectangle( x, this.Rect.Top, selectorWidth, this.Rect.Height ) ) );
				x += selectorWidth;
			}
			foreach ( UltraGridColumn column in this.band.GetOrderedVisibleColumns() )
			{
				this.ChildElements.Add( new HeaderUIElement( this, column, new Rectangle( x, this.Rect.Top, column.Width, this.Rect.Height ) ) );
				x += column.Width;
			}
		}
	}

	/// <summary>The look the grid's column and group headers share: the control's colors and raised borders.</summary>
	public abstract class GridHeaderUIElementBase : UIElement
	{
		protected GridHeaderUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The header colors.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Raised borders.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}
	}

	/// <summary>
	/// A column header: its caption and sort indicator; a click sorts the band by the column, a
	/// drag of its right edge sizes the column, and a drag of the header moves the column to where
	/// the drop guide's arrows point among the band's headers.
	/// </summary>
	public partial class HeaderUIElement : GridHeaderUIElementBase
	{
		internal const int SizingAreaWidth = 4;
		internal const int MinimumColumnWidth = 10;

		private UltraGridColumn column;
		private bool leftButtonDown;
		private int sizingStartX = -1;
		private int sizingStartWidth;
		private int pressX;
		private bool moving;
		private int dropPosition = -1;

		internal HeaderUIElement( UIElement parent, UltraGridColumn column, Rectangle rect ) : base( parent )
		{
			this.column = column;
			this.Rect = rect;
		}

		/// <summary>The column header (null over the row selectors).</summary>
		public ColumnHeader Header { get { return null != this.column ? this.column.Header : null; } }

		/// <summary>The column and its header are this element's contexts.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != this.column && null != type )
			{
				if ( type.IsInstanceOfType( this.column ) )
					return this.column;
				if ( type.IsInstanceOfType( this.column.Header ) )
					return this.column.Header;
			}
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The caption, and a triangle for the sort direction on the right.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( null == this.column )
				return;

			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -2, 0 );
			rect.Width -= this.ButtonsWidth;
			SortIndicator sort = this.column.SortIndicator;
			if ( sort != SortIndicator.None )
			{
				int size = 4;
				int cx = rect.Right - size - 2, cy = rect.Top + rect.Height / 2;
				Point[] points = sort == SortIndicator.Ascending
					? new Point[] { new Point( cx - size, cy + size / 2 ), new Point( cx + size, cy + size / 2 ), new Point( cx, cy - size / 2 ) }
					: new Point[] { new Point( cx - size, cy - size / 2 ), new Point( cx + size, cy - size / 2 ), new Point( cx, cy + size / 2 ) };
				using ( SolidBrush brush = new SolidBrush( SystemColors.ControlDark ) )
					drawParams.Graphics.FillPolygon( brush, points );
				rect.Width -= 2 * size + 4;
			}
			ImageAndTextUIElement.DrawText( ref drawParams, this.column.Header.Caption, rect, HAlign.Left, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
		}

		/// <summary>The sizing cursor over the right edge of a column header.</summary>
		public override Cursor Cursor
		{
			get
			{
				Control control = this.Control;
				if ( null == this.column || null == control )
					return null;
				return this.IsOverSizingArea( control.PointToClient( Control.MousePosition ).X ) || this.sizingStartX >= 0 ? Cursors.VSplit : null;
			}
		}

		private bool IsOverSizingArea( int x )
		{
			return x >= this.Rect.Right - SizingAreaWidth && x <= this.Rect.Right;
		}

		/// <summary>The left button goes down on a column header: on its right edge it starts sizing the column.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || null == this.column )
				return false;
			if ( this.IsOverSizingArea( e.X ) )
			{
				this.sizingStartX = e.X;
				this.sizingStartWidth = this.column.Width;
			}
			else
			{
				this.leftButtonDown = true;
				this.pressX = e.X;
				this.moving = false;
			}
			captureMouseForElement = this;
			return true;
		}

		/// <summary>While sizing, the column follows the mouse; a header dragged away shows the drop guide where it would go.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.sizingStartX >= 0 )
				this.column.Width = Math.Max( MinimumColumnWidth, this.sizingStartWidth + e.X - this.sizingStartX );
			else if ( this.leftButtonDown && ( this.moving || Math.Abs( e.X - this.pressX ) > SystemInformation.DragSize.Width ) )
			{
				this.moving = true;
				this.ShowDropGuide( e.X );
			}
		}

		/// <summary>The drop guide at the boundary between the band's headers nearest the mouse.</summary>
		private void ShowDropGuide( int x )
		{
			UltraGrid grid = this.column.Band.Layout.Grid as UltraGrid;
			BandHeaderUIElement headers = this.Parent as BandHeaderUIElement;
			if ( null == grid || null == headers )
				return;

			// The boundaries: the left edge of each column header and the right edge of the last.
			UltraGridColumn[] columns = this.column.Band.GetOrderedVisibleColumns();
			int boundary = 0, boundaryX = int.MinValue;
			Rectangle last = Rectangle.Empty;
			int position = 0;
			foreach ( UIElement child in headers.ChildElements )
			{
				HeaderUIElement header = child as HeaderUIElement;
				if ( null == header || null == header.Header )
					continue;
				last = header.Rect;
				if ( boundaryX == int.MinValue || Math.Abs( x - header.Rect.Left ) < Math.Abs( x - boundaryX ) )
				{
					boundaryX = header.Rect.Left;
					boundary = position;
				}
				position++;
			}
			if ( Math.Abs( x - last.Right ) < Math.Abs( x - boundaryX ) )
			{
				boundaryX = last.Right;
				boundary = columns.Length;
			}

			this.dropPosition = boundary;
			Rectangle itemBounds = new Rectangle( grid.PointToScreen( new Point( boundaryX, this.Rect.Top ) ), new Size( 1, this.Rect.Height ) );
			grid.DropGuide.Display( itemBounds.Location, itemBounds, false );
		}

		/// <summary>The click ends on the header: the band is sorted by the column, ascending first, then the other way.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( this.sizingStartX >= 0 )
			{
				this.column.Width = Math.Max( MinimumColumnWidth, this.sizingStartWidth + e.X - this.sizingStartX );
				this.sizingStartX = -1;
				return true;
			}
			if ( !this.leftButtonDown )
				return false;
			this.leftButtonDown = false;

			if ( this.moving )
			{
				this.moving = false;
				UltraGrid grid = this.column.Band.Layout.Grid as UltraGrid;
				if ( null != grid )
					grid.DropGuide.Visible = false;

				// Dropped at a boundary: the column takes the place there (after the headers left
				// of it that are not the column itself).
				int current = Array.IndexOf( this.column.Band.GetOrderedVisibleColumns(), this.column );
				int target = this.dropPosition > current ? this.dropPosition - 1 : this.dropPosition;
				if ( target >= 0 && target != current )
					this.column.Header.VisiblePosition = target;
				return true;
			}

			if ( this.Rect.Contains( e.Location ) )
			{
				UltraGridBase grid = this.column.Band.Layout.Grid;
				if ( null == grid || grid.ExitEditMode( true ) )
					this.column.SortIndicator = this.column.SortIndicator == SortIndicator.Ascending ? SortIndicator.Descending : SortIndicator.Ascending;
			}
			return true;
		}
	}

	/// <summary>A line of a rows collection's summary footer: the index-th summary of each column.</summary>
	internal class SummaryFooterLine
	{
		internal readonly RowsCollection Rows;
		internal readonly int Index;

		internal SummaryFooterLine( RowsCollection rows, int index )
		{
			this.Rows = rows;
			this.Index = index;
		}
	}

	/// <summary>A summary footer line: each column's summary text under the column.</summary>
	public class SummaryFooterUIElement : UIElement
	{
		private SummaryFooterLine line;

		internal SummaryFooterUIElement( UIElement parent, SummaryFooterLine line ) : base( parent )
		{
			this.line = line;
		}

		/// <summary>The rows summarized.</summary>
		public RowsCollection Rows { get { return this.line.Rows; } }

		/// <summary>The rows are this element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.line.Rows ) )
				return this.line.Rows;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The grid's background shows left of the cells.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>A summary value element under each column that has this line's summary.</summary>
		protected override void PositionChildElements()
		{
			UltraGridUIElement gridElement = (UltraGridUIElement)this.ControlElement;
			UltraGridBand band = this.line.Rows.Band;
			this.ChildElements.Clear();

			int x = this.Rect.Left + gridElement.GetPreRowAreaWidth( band ) + gridElement.GetRowSelectorWidth();
			foreach ( UltraGridColumn column in band.GetOrderedVisibleColumns() )
			{
				int n = 0;
				foreach ( SummarySettings settings in band.Summaries )
				{
					if ( settings.SourceColumn != column )
						continue;
					if ( n++ == this.line.Index )
					{
						SummaryValueUIElement value = new SummaryValueUIElement( this, new SummaryValue( settings, this.line.Rows ) );
						value.Rect = new Rectangle( x, this.Rect.Top, column.Width, this.Rect.Height );
						this.ChildElements.Add( value );
					}
				}
				x += column.Width;
			}
		}
	}

	/// <summary>A summary's text under its column.</summary>
	public class SummaryValueUIElement : UIElement
	{
		private SummaryValue summaryValue;

		internal SummaryValueUIElement( UIElement parent, SummaryValue summaryValue ) : base( parent )
		{
			this.summaryValue = summaryValue;
		}

		/// <summary>The summary's value.</summary>
		public SummaryValue SummaryValue { get { return this.summaryValue; } }

		/// <summary>The header colors.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>The summary's text on the right.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -2, 0 );
			ImageAndTextUIElement.DrawText( ref drawParams, this.summaryValue.SummaryText, rect, HAlign.Right, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
		}
	}
}
