using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The layout of a grid: the bands made for its data source, with their columns, and the
	/// override settings its rows and cells resolve.
	/// </summary>
	[Serializable()]
	public partial class UltraGridLayout : KeyedSubObjectBase, ISerializable
	{
		private UltraGridBase grid;
		private BandsCollection bands;
		private UltraGridOverride overrideObj;
		private DefaultableBoolean captionVisible = DefaultableBoolean.Default;
		private int maxColScrollRegions;
		private int maxRowScrollRegions;
		private RowSelectorImageInfo rowSelectorImageInfo;
		private Image filterDropDownButtonImage;
		[NonSerialized]
		private Image defaultFilterDropDownButtonImage;
		[NonSerialized]
		private Hashtable cachedPropertyValues;

		/// <summary>Creates a layout.</summary>
		public UltraGridLayout()
		{
		}

		/// <summary>Reads a layout saved by <see cref="ISerializable.GetObjectData"/>.</summary>
		protected UltraGridLayout( SerializationInfo info, StreamingContext context )
		{
			this.Key = info.GetString( "Key" );
			this.captionVisible = (DefaultableBoolean)info.GetValue( "CaptionVisible", typeof( DefaultableBoolean ) );
			this.maxColScrollRegions = info.GetInt32( "MaxColScrollRegions" );
			this.maxRowScrollRegions = info.GetInt32( "MaxRowScrollRegions" );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "Key", this.Key );
			info.AddValue( "CaptionVisible", this.captionVisible );
			info.AddValue( "MaxColScrollRegions", this.maxColScrollRegions );
			info.AddValue( "MaxRowScrollRegions", this.maxRowScrollRegions );
		}

		/// <summary>The grid the layout belongs to.</summary>
		[Browsable( false )]
		public UltraGridBase Grid
		{
			get { return this.grid; }
		}

		/// <summary>The images the row selectors show for the active row, a changed row and the add row.</summary>
		public RowSelectorImageInfo RowSelectorImageInfo
		{
			get
			{
				if ( null == this.rowSelectorImageInfo )
					this.rowSelectorImageInfo = new RowSelectorImageInfo( this );
				return this.rowSelectorImageInfo;
			}
		}

		/// <summary>The image of the filter drop-down buttons in the column headers (by default a funnel).</summary>
		public Image FilterDropDownButtonImage
		{
			get
			{
				if ( null != this.filterDropDownButtonImage )
					return this.filterDropDownButtonImage;
				if ( null == this.defaultFilterDropDownButtonImage )
				{
					Bitmap bitmap = new Bitmap( 13, 13 );
					using ( Graphics g = Graphics.FromImage( bitmap ) )
					using ( SolidBrush brush = new SolidBrush( SystemColors.ControlText ) )
					{
						g.Clear( Color.White );
						g.FillPolygon( brush, new Point[] { new Point( 1, 2 ), new Point( 11, 2 ), new Point( 7, 7 ), new Point( 7, 11 ), new Point( 5, 11 ), new Point( 5, 7 ) } );
					}
					this.defaultFilterDropDownButtonImage = bitmap;
				}
				return this.defaultFilterDropDownButtonImage;
			}
			set
			{
				this.filterDropDownButtonImage = value;
				StyleUtils.DirtyCachedPropertyVals( this );
				this.DirtyGridElement();
			}
		}

		/// <summary>
		/// The image of the grid's resources with the name ("Images.X.png"), or a blank 16 by 16
		/// placeholder when the build holds no such resource.
		/// </summary>
		internal static Image GetImageFromResourse( string name )
		{
			System.IO.Stream stream = typeof( UltraGridLayout ).Assembly.GetManifestResourceStream( typeof( UltraGridLayout ).Namespace + "." + name );
			if ( null == stream )
				return new Bitmap( 16, 16 );
			using ( stream )
				return new Bitmap( Image.FromStream( stream ) );
		}

		/// <summary>The size of the active row's arrow image.</summary>
		internal Size ACTIVEROW_INDICATOR_SIZE
		{
			get { return new Size( 9, 13 ); }
		}

		/// <summary>The size of the add row's star image.</summary>
		internal Size ADDROW_INDICATOR_SIZE
		{
			get { return new Size( 13, 13 ); }
		}

		/// <summary>The size of a changed row's pencil image.</summary>
		internal Size DATACHANGED_INDICATOR_SIZE
		{
			get { return new Size( 13, 13 ); }
		}

		/// <summary>The resolved style values (StyleUtils) of the grid's objects.</summary>
		internal Hashtable CachedPropertyValues
		{
			get
			{
				if ( null == this.cachedPropertyValues )
					this.cachedPropertyValues = new Hashtable();
				return this.cachedPropertyValues;
			}
		}

		/// <summary>The grid's active cell.</summary>
		[Browsable( false )]
		public UltraGridCell ActiveCell
		{
			get { return null != this.grid ? this.grid.ActiveCell : null; }
		}

		internal void InitGrid( UltraGridBase grid )
		{
			this.grid = grid;
		}

		/// <summary>The bands: the data source's list first, then the lists its rows relate to.</summary>
		public BandsCollection Bands
		{
			get
			{
				if ( null == this.bands )
					this.bands = new BandsCollection( this );
				return this.bands;
			}
		}

		/// <summary>The root band, or null before the grid is bound.</summary>
		public UltraGridBand BandZero
		{
			get { return this.Bands.Count > 0 ? this.Bands[ 0 ] : null; }
		}

		/// <summary>The settings every band's rows and cells take unless a band sets its own.</summary>
		public UltraGridOverride Override
		{
			get
			{
				if ( null == this.overrideObj )
					this.overrideObj = new UltraGridOverride( this );
				return this.overrideObj;
			}
		}

		/// <summary>Whether the grid's caption shows (the default: when the grid has a text).</summary>
		public DefaultableBoolean CaptionVisible
		{
			get { return this.captionVisible; }
			set
			{
				this.captionVisible = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>The most column scroll regions the user may split the grid into (0: no limit).</summary>
		public int MaxColScrollRegions
		{
			get { return this.maxColScrollRegions; }
			set { this.maxColScrollRegions = value; }
		}

		/// <summary>The most row scroll regions the user may split the grid into (0: no limit).</summary>
		public int MaxRowScrollRegions
		{
			get { return this.maxRowScrollRegions; }
			set { this.maxRowScrollRegions = value; }
		}

		internal bool CaptionVisibleResolved
		{
			get
			{
				if ( this.captionVisible != DefaultableBoolean.Default )
					return this.captionVisible == DefaultableBoolean.True;
				return null != this.grid && !( this.grid is UltraDropDownBase ) && !string.IsNullOrEmpty( this.grid.Text );
			}
		}

		internal void DirtyGridElement()
		{
			if ( null != this.grid )
				this.grid.DirtyGridElement();
		}

		/// <summary>Shows the layout in a property grid as an expandable object.</summary>
		public class DisplayLayoutTypeConverter : ExpandableObjectConverter
		{
		}
	}

	/// <summary>The settings the rows and cells of the bands resolve.</summary>
	public partial class UltraGridOverride : SubObjectBase
	{
		private UltraGridLayout layout;
		private DefaultableBoolean allowUpdate = DefaultableBoolean.Default;
		private CellClickAction cellClickAction = CellClickAction.Default;
		private DefaultableBoolean rowSelectors = DefaultableBoolean.Default;
		private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
		private FilterUIType filterUIType = FilterUIType.Default;
		private SummaryDisplayAreas summaryDisplayArea = SummaryDisplayAreas.Default;
		private AllowAddNew allowAddNew = AllowAddNew.Default;

		internal UltraGridOverride( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>Whether cells may be edited (the default: yes).</summary>
		public DefaultableBoolean AllowUpdate
		{
			get { return this.allowUpdate; }
			set { this.allowUpdate = value; }
		}

		/// <summary>What a click on a cell does.</summary>
		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set { this.cellClickAction = value; }
		}

		/// <summary>Whether the user can filter the rows (the default: no).</summary>
		public DefaultableBoolean AllowRowFiltering
		{
			get { return this.allowRowFiltering; }
			set
			{
				this.allowRowFiltering = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>How the user filters the rows when <see cref="AllowRowFiltering"/> is on.</summary>
		public FilterUIType FilterUIType
		{
			get { return this.filterUIType; }
			set
			{
				this.filterUIType = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>Where the summaries show.</summary>
		public SummaryDisplayAreas SummaryDisplayArea
		{
			get { return this.summaryDisplayArea; }
			set
			{
				this.summaryDisplayArea = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>Whether and where the user can add rows.</summary>
		public AllowAddNew AllowAddNew
		{
			get { return this.allowAddNew; }
			set
			{
				this.allowAddNew = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>Whether the add row shows over the rows (else under them), when there is one.</summary>
		internal bool AddRowOnTop
		{
			get
			{
				return this.allowAddNew == AllowAddNew.TemplateOnTop || this.allowAddNew == AllowAddNew.TemplateOnTopWithTabRepeat ||
					this.allowAddNew == AllowAddNew.FixedAddRowOnTop || this.allowAddNew == AllowAddNew.TemplateOnTopWithoutSpecialRecordCues;
			}
		}

		/// <summary>Whether an add row shows (Yes and DefaultYes add rows through the add-new box, with no add row).</summary>
		internal bool AddRowVisible
		{
			get { return this.allowAddNew != AllowAddNew.Default && this.allowAddNew != AllowAddNew.No && this.allowAddNew != AllowAddNew.Yes && this.allowAddNew != AllowAddNew.DefaultYes; }
		}

		internal bool FilterRowVisible
		{
			get { return this.allowRowFiltering == DefaultableBoolean.True && this.filterUIType == FilterUIType.FilterRow; }
		}

		/// <summary>Whether the summaries show over the rows (else under them).</summary>
		internal bool SummariesOnTop
		{
			get { return 0 != ( this.summaryDisplayArea & ( SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed ) ); }
		}

		/// <summary>Whether the rows show row selectors on their left (the default: yes).</summary>
		public DefaultableBoolean RowSelectors
		{
			get { return this.rowSelectors; }
			set
			{
				this.rowSelectors = value;
				this.layout.DirtyGridElement();
			}
		}
	}
}
