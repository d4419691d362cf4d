using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridLayout
	{
		private AutoFitStyle autoFitStyle = AutoFitStyle.None;
		private int interBandSpacing = -1;
		private ScrollBounds scrollBounds = ScrollBounds.Scroll;
		private RowConnectorStyle rowConnectorStyle = RowConnectorStyle.Default;
		private ScrollStyle scrollStyle = ScrollStyle.Deferred;
		private int maxBandDepth = UltraGridBase.MaxBandDepth;
		private AppearanceBase appearance;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private TabNavigation tabNavigation = TabNavigation.NextCell;

		/// <summary>How the columns are sized to the grid's width.</summary>
		public AutoFitStyle AutoFitStyle { get { return this.autoFitStyle; } set { this.autoFitStyle = value; this.DirtyGridElement(); } }

		/// <summary>The space between bands (-1: the default).</summary>
		public int InterBandSpacing { get { return this.interBandSpacing; } set { this.interBandSpacing = value; } }

		/// <summary>How far the rows scroll.</summary>
		public ScrollBounds ScrollBounds { get { return this.scrollBounds; } set { this.scrollBounds = value; } }

		/// <summary>The lines joining child rows to their parent.</summary>
		public RowConnectorStyle RowConnectorStyle { get { return this.rowConnectorStyle; } set { this.rowConnectorStyle = value; } }

		/// <summary>Whether the rows move while the scroll thumb is dragged.</summary>
		public ScrollStyle ScrollStyle { get { return this.scrollStyle; } set { this.scrollStyle = value; } }

		/// <summary>The most levels of bands made from the data source's relations (at most 100).</summary>
		public int MaxBandDepth
		{
			get { return this.maxBandDepth; }
			set { this.maxBandDepth = System.Math.Max( 1, System.Math.Min( UltraGridBase.MaxBandDepth, value ) ); }
		}

		/// <summary>The grid's appearance.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set { this.appearance = value; this.DirtyGridElement(); }
		}

		/// <summary>The border style of the grid.</summary>
		public UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; this.DirtyGridElement(); } }

		/// <summary>Where Tab moves the focus.</summary>
		public TabNavigation TabNavigation { get { return this.tabNavigation; } set { this.tabNavigation = value; } }

	}

	public partial class UltraGridOverride
	{
		private ShowExpansionIndicator expansionIndicator = ShowExpansionIndicator.Default;
		private RowSizing rowSizing = RowSizing.Default;
		private AllowColSizing allowColSizing = AllowColSizing.Default;
		private AllowColMoving allowColMoving = AllowColMoving.Default;
		private DefaultableBoolean summaryFooterCaptionVisible = DefaultableBoolean.Default;
		private int summaryFooterSpacingAfter = -1;
		private int summaryFooterSpacingBefore = -1;
		private TipStyle tipStyleScroll = TipStyle.Default;
		private AppearanceBase activeRowAppearance;
		private AppearanceBase rowAppearance;
		private int minRowHeight = -1;

		/// <summary>When rows show their expansion indicators.</summary>
		public ShowExpansionIndicator ExpansionIndicator { get { return this.expansionIndicator; } set { this.expansionIndicator = value; } }

		/// <summary>How rows are sized.</summary>
		public RowSizing RowSizing { get { return this.rowSizing; } set { this.rowSizing = value; } }

		/// <summary>Whether the user can size columns.</summary>
		public AllowColSizing AllowColSizing { get { return this.allowColSizing; } set { this.allowColSizing = value; } }

		/// <summary>Whether the user can move columns.</summary>
		public AllowColMoving AllowColMoving { get { return this.allowColMoving; } set { this.allowColMoving = value; } }

		/// <summary>Whether summary footers show a caption.</summary>
		public DefaultableBoolean SummaryFooterCaptionVisible { get { return this.summaryFooterCaptionVisible; } set { this.summaryFooterCaptionVisible = value; } }

		/// <summary>The space after a summary footer (-1: the default).</summary>
		public int SummaryFooterSpacingAfter { get { return this.summaryFooterSpacingAfter; } set { this.summaryFooterSpacingAfter = value; } }

		/// <summary>The space before a summary footer (-1: the default).</summary>
		public int SummaryFooterSpacingBefore { get { return this.summaryFooterSpacingBefore; } set { this.summaryFooterSpacingBefore = value; } }

		/// <summary>Whether a tip shows the row while scrolling.</summary>
		public TipStyle TipStyleScroll { get { return this.tipStyleScroll; } set { this.tipStyleScroll = value; } }

		/// <summary>The appearance of the active row.</summary>
		public AppearanceBase ActiveRowAppearance
		{
			get
			{
				if ( null == this.activeRowAppearance )
					this.activeRowAppearance = new Infragistics.Win.Appearance();
				return this.activeRowAppearance;
			}
			set { this.activeRowAppearance = value; }
		}

		/// <summary>The appearance of the rows.</summary>
		public AppearanceBase RowAppearance
		{
			get
			{
				if ( null == this.rowAppearance )
					this.rowAppearance = new Infragistics.Win.Appearance();
				return this.rowAppearance;
			}
			set { this.rowAppearance = value; }
		}

		/// <summary>Merges the active row's appearance (for the active row) and the rows' appearance, where set.</summary>
		internal void MergeRowAppearances( UltraGridRow row, bool ignoreActive, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.activeRowAppearance && !ignoreActive && row.IsActiveRow )
				this.activeRowAppearance.MergeData( ref appearance, ref requestedProps );
			if ( null != this.rowAppearance )
				this.rowAppearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>The least height of a row (-1: the default).</summary>
		public int MinRowHeight { get { return this.minRowHeight; } set { this.minRowHeight = value; } }
	}

	public partial class UltraGridBand
	{
		private int indentation = -1;
		private bool colHeadersVisible = true;

		/// <summary>The indent of the band's rows (-1: the default).</summary>
		public int Indentation { get { return this.indentation; } set { this.indentation = value; } }

		/// <summary>Whether the band shows its column headers.</summary>
		public bool ColHeadersVisible { get { return this.colHeadersVisible; } set { this.colHeadersVisible = value; this.Layout.DirtyGridElement(); } }
	}
}
