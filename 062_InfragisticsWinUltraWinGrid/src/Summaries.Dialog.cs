using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a summary shows in its footer.</summary>
	public enum SummaryPosition
	{
		/// <summary>The default: under the summarized column.</summary>
		Default,
		/// <summary>At the left of a free-form summary line.</summary>
		Left,
		/// <summary>In the middle of a free-form summary line.</summary>
		Center,
		/// <summary>At the right of a free-form summary line.</summary>
		Right,
		/// <summary>Under the summary's position column.</summary>
		UseSummaryPositionColumn,
	}

	/// <summary>Computes a summary of the code's own: begun, given each row, then ended for its value.</summary>
	public interface ICustomSummaryCalculator
	{
		/// <summary>Starts a calculation over the rows.</summary>
		void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows );

		/// <summary>Takes a row into the calculation.</summary>
		void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row );

		/// <summary>The calculated value.</summary>
		object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows );
	}

	/// <summary>The area a summary line is laid out for (null: the band's footer).</summary>
	internal class SummaryDisplayAreaContext
	{
		private SummaryDisplayAreas displayArea;

		internal SummaryDisplayAreaContext( SummaryDisplayAreas displayArea )
		{
			this.displayArea = displayArea;
		}

		/// <summary>The display area.</summary>
		internal SummaryDisplayAreas DisplayArea { get { return this.displayArea; } }
	}

	public partial class SummarySettings
	{
		private SummaryPosition summaryPosition = SummaryPosition.Default;
		private UltraGridColumn summaryPositionColumn;
		private ICustomSummaryCalculator customSummaryCalculator;

		/// <summary>Where the summary shows: under a column (fixed) or at the left, centre or right of its line (free-form).</summary>
		public SummaryPosition SummaryPosition
		{
			get { return this.summaryPosition; }
			set
			{
				this.summaryPosition = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The column the summary shows under when its position is UseSummaryPositionColumn (null: the source column).</summary>
		public UltraGridColumn SummaryPositionColumn
		{
			get { return this.summaryPositionColumn; }
			set
			{
				this.summaryPositionColumn = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The calculator of a summary computed by the code's own rule (null for the built-in ones).</summary>
		public ICustomSummaryCalculator CustomSummaryCalculator
		{
			get { return this.customSummaryCalculator; }
			set { this.customSummaryCalculator = value; }
		}

		/// <summary>Whether the summary shows under a column (else at a side of a free-form line).</summary>
		internal bool IsFixed
		{
			get { return SummaryPosition.Default == this.summaryPosition || SummaryPosition.UseSummaryPositionColumn == this.summaryPosition; }
		}

		/// <summary>The column the summary shows under.</summary>
		internal UltraGridColumn PositionColumnResolved
		{
			get { return SummaryPosition.UseSummaryPositionColumn == this.summaryPosition && null != this.summaryPositionColumn ? this.summaryPositionColumn : this.sourceColumn; }
		}
	}

	public partial class SummarySettingsCollection
	{
		/// <summary>Adds a summary of the source column at the position (under positionColumn when UseSummaryPositionColumn).</summary>
		public SummarySettings Add( SummaryType summaryType, ICustomSummaryCalculator customSummaryCalculator, UltraGridColumn sourceColumn, SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn )
		{
			SummarySettings settings = new SummarySettings( this.band, null, summaryType, sourceColumn );
			settings.CustomSummaryCalculator = customSummaryCalculator;
			settings.SummaryPosition = summaryPosition;
			settings.SummaryPositionColumn = summaryPositionColumn;
			this.InternalAdd( settings );
			this.band.Layout.DirtyGridElement();
			return settings;
		}

		/// <summary>Removes the summary.</summary>
		public void Remove( SummarySettings summary )
		{
			this.InternalRemove( summary );
			this.band.Layout.DirtyGridElement();
		}

		/// <summary>The first summary of the type over the column; with builtInOnly, one without a custom calculator.</summary>
		public SummarySettings FindSummary( UltraGridColumn sourceColumn, SummaryType summaryType, bool builtInOnly )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings summary = this[ i ];
				if ( summary.SourceColumn == sourceColumn && summary.SummaryType == summaryType && ( !builtInOnly || null == summary.CustomSummaryCalculator ) )
					return summary;
			}
			return null;
		}
	}

	public partial class SummaryValuesCollection
	{
		/// <summary>The height of the line-th line of summaries under the columns; 0 when there is no such line.</summary>
		internal int GetFixedSummaryLineHeight( SummaryDisplayAreaContext context, int line )
		{
			Hashtable perColumn = new Hashtable();
			int lines = 0;
			foreach ( SummarySettings settings in this.rows.Band.Summaries )
			{
				if ( !settings.IsFixed )
					continue;
				UltraGridColumn column = settings.PositionColumnResolved;
				int n = null != perColumn[ column ] ? (int)perColumn[ column ] + 1 : 1;
				perColumn[ column ] = n;
				lines = Math.Max( lines, n );
			}
			return line >= 0 && line < lines ? this.LineHeight : 0;
		}

		/// <summary>The height of the line-th free-form summary line (a summary at each of its left, centre and right); 0 when there is no such line.</summary>
		internal int GetFreeFormSummaryLineHeight( SummaryDisplayAreaContext context, int line )
		{
			int[] perPosition = new int[ 3 ];
			foreach ( SummarySettings settings in this.rows.Band.Summaries )
			{
				if ( !settings.IsFixed )
					perPosition[ (int)settings.SummaryPosition - (int)SummaryPosition.Left ]++;
			}
			int lines = Math.Max( perPosition[ 0 ], Math.Max( perPosition[ 1 ], perPosition[ 2 ] ) );
			return line >= 0 && line < lines ? this.LineHeight : 0;
		}

		private int LineHeight
		{
			get
			{
				UltraGridBase grid = this.rows.Band.Layout.Grid;
				return ( null != grid ? grid.Font.Height : Control.DefaultFont.Height ) + 6;
			}
		}
	}

	public partial class UltraGridBand
	{
		/// <summary>Whether the band has summaries.</summary>
		internal bool HasSummaries
		{
			get { return this.Summaries.Count > 0; }
		}

		/// <summary>The border style of the summary values.</summary>
		internal UIElementBorderStyle BorderStyleSummaryValueResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}
	}

	public partial class UltraGridColumn
	{
		/// <summary>The column's layout.</summary>
		public UltraGridLayout Layout
		{
			get { return this.Band.Layout; }
		}

		/// <summary>Whether the column's values are numbers.</summary>
		internal bool IsColumnNumeric
		{
			get
			{
				Type type = Nullable.GetUnderlyingType( this.DataType ) ?? this.DataType;
				return type.IsPrimitive && type != typeof( bool ) && type != typeof( char ) && type != typeof( IntPtr ) && type != typeof( UIntPtr ) || type == typeof( decimal );
			}
		}

		/// <summary>Whether the user picks one summary at most for the column (the summary dialog shows radio buttons).</summary>
		internal bool SingleSummariesOnly
		{
			get
			{
				AllowRowSummaries allow = this.Band.Layout.Override.AllowRowSummaries;
				return AllowRowSummaries.SingleSummary == allow || AllowRowSummaries.SingleSummaryBasedOnDataType == allow;
			}
		}

		/// <summary>Whether the column's header shows the button that opens the summary dialog.</summary>
		internal bool AllowRowSummariesResolved
		{
			get
			{
				switch ( this.Band.Layout.Override.AllowRowSummaries )
				{
					case AllowRowSummaries.True:
					case AllowRowSummaries.SingleSummary:
						return true;
					case AllowRowSummaries.BasedOnDataType:
					case AllowRowSummaries.SingleSummaryBasedOnDataType:
						return this.IsColumnNumeric;
					default:
						return false;
				}
			}
		}
	}

	/// <summary>Whether the column headers show the button that opens the summary dialog.</summary>
	public enum AllowRowSummaries
	{
		/// <summary>The default (no button).</summary>
		Default,
		/// <summary>No button.</summary>
		False,
		/// <summary>A button on every column's header.</summary>
		True,
		/// <summary>A button on the headers of numeric columns.</summary>
		BasedOnDataType,
		/// <summary>A button on every column's header; one summary at most per column.</summary>
		SingleSummary,
		/// <summary>A button on the headers of numeric columns; one summary at most per column.</summary>
		SingleSummaryBasedOnDataType,
	}

	public partial class UltraGridOverride
	{
		private AllowRowSummaries allowRowSummaries = AllowRowSummaries.Default;

		/// <summary>Whether the column headers show the button that opens the summary dialog.</summary>
		public AllowRowSummaries AllowRowSummaries
		{
			get { return this.allowRowSummaries; }
			set
			{
				this.allowRowSummaries = value;
				this.layout.DirtyGridElement();
			}
		}
	}

	public partial class UltraGridLayout
	{
		[NonSerialized]
		private Image summaryButtonImage;
		[NonSerialized]
		private Image defaultSummaryButtonImage;

		/// <summary>The image of the summary buttons in the column headers (by default a sigma).</summary>
		public Image SummaryButtonImage
		{
			get
			{
				if ( null != this.summaryButtonImage )
					return this.summaryButtonImage;
				if ( null == this.defaultSummaryButtonImage )
				{
					Bitmap bitmap = new Bitmap( 13, 13 );
					using ( Graphics g = Graphics.FromImage( bitmap ) )
					using ( Pen pen = new Pen( SystemColors.ControlText ) )
					{
						g.Clear( Color.White );
						g.DrawLines( pen, new Point[] { new Point( 10, 2 ), new Point( 2, 2 ), new Point( 6, 6 ), new Point( 2, 10 ), new Point( 10, 10 ) } );
					}
					this.defaultSummaryButtonImage = bitmap;
				}
				return this.defaultSummaryButtonImage;
			}
			set
			{
				this.summaryButtonImage = value;
				StyleUtils.DirtyCachedPropertyVals( this );
				this.DirtyGridElement();
			}
		}

		/// <summary>Whether two adjacent elements with the border style share one border line.</summary>
		internal bool CanMergeAdjacentBorders( UIElementBorderStyle borderStyle )
		{
			switch ( borderStyle )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Dotted:
					return true;
				default:
					return false;
			}
		}

		/// <summary>The width of a border of the style.</summary>
		internal int GetBorderThickness( UIElementBorderStyle borderStyle )
		{
			return Infragistics.Win.UIElement.GetBorderWidth( borderStyle );
		}
	}
}
