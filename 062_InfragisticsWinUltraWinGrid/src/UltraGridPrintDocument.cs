using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Handles <see cref="UltraGrid.InitializePrint"/>.</summary>
	public delegate void InitializePrintEventHandler( object sender, CancelablePrintEventArgs e );

	/// <summary>How the printed pages are laid out.</summary>
	public class LogicalPageLayoutInfo
	{
		private int fitWidthToPages;
		private string pageHeader = string.Empty;
		private string pageFooter = string.Empty;

		/// <summary>The number of pages the grid's width is scaled to fit (0: not scaled).</summary>
		public int FitWidthToPages
		{
			get { return this.fitWidthToPages; }
			set { this.fitWidthToPages = value; }
		}

		/// <summary>The text at the top of each page.</summary>
		public string PageHeader
		{
			get { return this.pageHeader; }
			set { this.pageHeader = null != value ? value : string.Empty; }
		}

		/// <summary>The text at the bottom of each page; "[Page #]" is replaced by the page number.</summary>
		public string PageFooter
		{
			get { return this.pageFooter; }
			set { this.pageFooter = null != value ? value : string.Empty; }
		}
	}

	/// <summary>A print of a grid about to start: the page layout can be set, or the print cancelled.</summary>
	public class CancelablePrintEventArgs : CancelEventArgs
	{
		private LogicalPageLayoutInfo layoutInfo;
		private PrintDocument printDocument;

		/// <summary>Creates the arguments.</summary>
		public CancelablePrintEventArgs( LogicalPageLayoutInfo layoutInfo, PrintDocument printDocument )
		{
			this.layoutInfo = layoutInfo;
			this.printDocument = printDocument;
		}

		/// <summary>The layout of the pages.</summary>
		public LogicalPageLayoutInfo DefaultLogicalPageLayoutInfo { get { return this.layoutInfo; } }

		/// <summary>The document printing.</summary>
		public PrintDocument PrintDocument { get { return this.printDocument; } }
	}

	/// <summary>
	/// Prints a grid's rows as pages: the page header, then each band's column headers over its
	/// rows (with every row's child rows under it) and the summary footers, then the page footer;
	/// the rows go on to the next page when a page is full, under their band's headers again. The grid's
	/// <see cref="UltraGrid.InitializePrint"/> sets the page layout before the first page.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridPrintDocument : PrintDocument
	{
		private UltraGrid grid;
		private LogicalPageLayoutInfo layoutInfo;
		private ArrayList lines;
		private int nextLine;
		private int pageNumber;

		/// <summary>Creates the document.</summary>
		public UltraGridPrintDocument()
		{
		}

		/// <summary>Creates the document in the container.</summary>
		public UltraGridPrintDocument( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The grid printed.</summary>
		[DefaultValue( null )]
		public UltraGrid Grid
		{
			get { return this.grid; }
			set { this.grid = value; }
		}

		/// <summary>The lines are gathered and the grid's InitializePrint is raised.</summary>
		protected override void OnBeginPrint( PrintEventArgs e )
		{
			base.OnBeginPrint( e );
			this.layoutInfo = new LogicalPageLayoutInfo();
			this.lines = new ArrayList();
			this.nextLine = 0;
			this.pageNumber = 0;
			if ( null == this.grid )
				return;

			CancelablePrintEventArgs args = new CancelablePrintEventArgs( this.layoutInfo, this );
			this.grid.OnInitializePrint( args );
			if ( args.Cancel )
			{
				e.Cancel = true;
				return;
			}

			if ( this.grid.DisplayLayout.Bands.Count > 0 )
				this.AddLines( this.grid.Rows, 0 );
		}

		private void AddLines( RowsCollection rows, int level )
		{
			if ( rows.Band.Hidden || 0 == rows.Count )
				return;

			this.lines.Add( new PrintLine( rows.Band, null, null, level ) );
			foreach ( UltraGridRow row in rows )
			{
				if ( row.IsFilteredOut )
					continue;
				this.lines.Add( new PrintLine( rows.Band, row, null, level ) );
				foreach ( UltraGridBand childBand in rows.Band.ChildBands )
					this.AddLines( row.GetChildRows( childBand ), level + 1 );
			}
			foreach ( SummarySettings settings in rows.Band.Summaries )
				this.lines.Add( new PrintLine( rows.Band, null, new SummaryValue( settings, rows ), level ) );
		}

		/// <summary>Prints the page header, as many lines as fit, and the page footer.</summary>
		protected override void OnPrintPage( PrintPageEventArgs e )
		{
			base.OnPrintPage( e );
			this.pageNumber++;

			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			Font font = null != this.grid ? this.grid.Font : Control.DefaultFont;
			int lineHeight = font.Height + 6;

			if ( this.layoutInfo.PageHeader.Length > 0 )
			{
				TextRenderer.DrawText( g, this.layoutInfo.PageHeader, font, new Rectangle( area.Left, area.Top, area.Width, lineHeight ), Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
				area = Rectangle.FromLTRB( area.Left, area.Top + lineHeight, area.Right, area.Bottom );
			}
			if ( this.layoutInfo.PageFooter.Length > 0 )
			{
				string footer = this.layoutInfo.PageFooter.Replace( "[Page #]", this.pageNumber.ToString() );
				TextRenderer.DrawText( g, footer, font, new Rectangle( area.Left, area.Bottom - lineHeight, area.Width, lineHeight ), Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
				area = Rectangle.FromLTRB( area.Left, area.Top, area.Right, area.Bottom - lineHeight );
			}

			// The widest line is scaled to the page width when the layout asks to fit one page.
			float scale = 1f;
			int width = this.GetWidestLine();
			if ( this.layoutInfo.FitWidthToPages > 0 && width > area.Width * this.layoutInfo.FitWidthToPages )
				scale = (float)area.Width * this.layoutInfo.FitWidthToPages / width;

			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.TranslateTransform( area.Left, area.Top );
			g.ScaleTransform( scale, scale );
			int y = 0;
			int bottom = (int)( area.Height / scale );

			// A page that starts among a band's rows repeats the band's headers over them.
			if ( this.nextLine > 0 && this.nextLine < this.lines.Count && !( (PrintLine)this.lines[ this.nextLine ] ).IsHeader )
			{
				( (PrintLine)this.lines[ this.nextLine ] ).HeaderLine.Draw( g, font, y, lineHeight );
				y += lineHeight;
			}

			while ( this.nextLine < this.lines.Count && y + lineHeight <= bottom )
			{
				( (PrintLine)this.lines[ this.nextLine ] ).Draw( g, font, y, lineHeight );
				this.nextLine++;
				y += lineHeight;
			}
			g.Restore( state );

			e.HasMorePages = this.nextLine < this.lines.Count;
		}

		private int GetWidestLine()
		{
			int width = 0;
			foreach ( PrintLine line in this.lines )
				width = Math.Max( width, line.Width );
			return width;
		}

		/// <summary>A printed line: a band's headers, a row, or a summary.</summary>
		private class PrintLine
		{
			private UltraGridBand band;
			private UltraGridRow row;
			private SummaryValue summary;
			private int level;

			internal PrintLine( UltraGridBand band, UltraGridRow row, SummaryValue summary, int level )
			{
				this.band = band;
				this.row = row;
				this.summary = summary;
				this.level = level;
			}

			internal bool IsHeader
			{
				get { return null == this.row && null == this.summary; }
			}

			internal PrintLine HeaderLine
			{
				get { return new PrintLine( this.band, null, null, this.level ); }
			}

			internal int Width
			{
				get
				{
					int width = this.level * UltraGridUIElement.Indent;
					foreach ( UltraGridColumn column in this.band.GetOrderedVisibleColumns() )
						width += column.Width;
					return width;
				}
			}

			internal void Draw( Graphics g, Font font, int y, int height )
			{
				int x = this.level * UltraGridUIElement.Indent;
				foreach ( UltraGridColumn column in this.band.GetOrderedVisibleColumns() )
				{
					Rectangle rect = new Rectangle( x, y, column.Width, height );
					string text;
					if ( null != this.row )
						text = this.row.Cells[ column ].Text;
					else if ( null != this.summary )
						text = this.summary.SummarySettings.SourceColumn == column ? this.summary.SummaryText : string.Empty;
					else
					{
						text = column.Header.Caption;
						g.FillRectangle( Brushes.LightGray, rect );
					}

					g.DrawRectangle( Pens.Gray, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
					rect.Inflate( -2, 0 );
					TextRenderer.DrawText( g, text, font, rect, Color.Black, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix );
					x += column.Width;
				}
			}
		}
	}
}
