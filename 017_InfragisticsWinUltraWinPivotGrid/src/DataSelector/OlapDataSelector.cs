namespace Infragistics.Win.UltraWinPivotGrid.DataSelector
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Infragistics.Olap;
	using Infragistics.Olap.Core.Data;
	using Infragistics.Olap.Mdx;
	using Infragistics.Win.UltraWinPivotGrid.UIElements;

	/// <summary>
	/// The field list of an OLAP data source: its measures and the hierarchies of its dimensions,
	/// one line each. An item dragged (pressed here, let go over a pivot grid) onto one of the
	/// grid's drop areas is placed on that area's axis, and the grid shows the new result.
	/// </summary>
	[ToolboxItem( true )]
	public class OlapDataSelector : UltraControlBase
	{
		private OlapDataSelectorUIElement controlElement;
		private OlapDataSource dataSource;
		private bool showDimensions = true;
		private bool showMeasures = true;
		private IList<Catalog> catalogs;

		/// <summary>Creates an empty data selector.</summary>
		public OlapDataSelector()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
		}

		/// <summary>The data source whose measures and hierarchies are listed.</summary>
		[DefaultValue( null )]
		public OlapDataSource DataSource
		{
			get { return this.dataSource; }
			set
			{
				if ( this.dataSource != null )
				{
					this.dataSource.DataSourceChanged -= this.OnDataSourceChanged;
					if ( this.dataSource is MdxDataSource )
						this.HookCatalogEvents( (MdxDataSource)this.dataSource, false, this.OnGetCatalogsCompleted, this.OnSetCatalogCompleted );
				}
				this.dataSource = value;
				this.catalogs = null;
				if ( this.dataSource != null )
				{
					this.dataSource.DataSourceChanged += this.OnDataSourceChanged;
					if ( this.dataSource is MdxDataSource && this.SupportsCatalogs )
					{
						this.HookCatalogEvents( (MdxDataSource)this.dataSource, true, this.OnGetCatalogsCompleted, this.OnSetCatalogCompleted );
						this.GetCatalogsAsync( this );
					}
				}
				this.DirtyChildElements();
			}
		}

		#region Catalogs

		/// <summary>
		/// Hooks (or unhooks) the data source's catalog events; a selector without catalogs hooks
		/// none.
		/// </summary>
		protected virtual void HookCatalogEvents( MdxDataSource dataSource, bool hook, GetCatalogsAsyncCompletedHandler getCatalogsHandler, SetCatalogAsyncCompletedHandler setCatalogHandler )
		{
		}

		/// <summary>Asks the data source for its catalogs; a selector without catalogs asks nothing.</summary>
		protected virtual void GetCatalogsAsync( Control control = null )
		{
		}

		/// <summary>Switches the data source to the catalog; a selector without catalogs switches nothing.</summary>
		protected virtual void SetCatalogAsync( string catalogName, bool update = true, Control control = null )
		{
		}

		/// <summary>The data source's current catalog; none for a selector without catalogs.</summary>
		protected virtual Catalog Catalog
		{
			get { return null; }
		}

		/// <summary>Lists the catalogs above the fields.</summary>
		protected virtual bool ShowCatalogSelector
		{
			get { return false; }
		}

		/// <summary>Shows the current cube above the fields.</summary>
		protected virtual bool ShowCubeSelector
		{
			get { return false; }
		}

		/// <summary>True when the data source's catalogs are listed and switched.</summary>
		protected virtual bool SupportsCatalogs
		{
			get { return false; }
		}

		private void OnGetCatalogsCompleted( object sender, GetCatalogsAsyncCompletedEventArgs e )
		{
			this.catalogs = e.Catalogs;
			this.DirtyChildElements();
		}

		private void OnSetCatalogCompleted( object sender, SetCatalogAsyncCompletedEventArgs e )
		{
			this.DirtyChildElements();
		}

		/// <summary>
		/// The catalog and cube lines shown above the fields: each catalog (the current one
		/// marked) when the catalog selector shows, then the current cube.
		/// </summary>
		internal IList<DataSelectorCatalogLine> GetCatalogLines()
		{
			var lines = new List<DataSelectorCatalogLine>();
			if ( this.ShowCatalogSelector && this.catalogs != null )
			{
				Catalog current = this.Catalog;
				foreach ( Catalog catalog in this.catalogs )
					lines.Add( new DataSelectorCatalogLine( catalog.Name, false, current != null && current.Name == catalog.Name ) );
			}

			if ( this.ShowCubeSelector && this.dataSource != null && this.dataSource.IsInitialized && this.dataSource.DataSourceInternal.Cube != null )
				lines.Add( new DataSelectorCatalogLine( this.dataSource.DataSourceInternal.Cube.Caption ?? this.dataSource.DataSourceInternal.Cube.Name, true, true ) );

			return lines;
		}

		/// <summary>A click on a catalog line: the data source reads that catalog.</summary>
		internal void SelectCatalog( string catalogName )
		{
			this.SetCatalogAsync( catalogName, true, this );
		}

		#endregion Catalogs

		/// <summary>Lists the hierarchies of the dimensions.</summary>
		[DefaultValue( true )]
		public bool ShowDimensions
		{
			get { return this.showDimensions; }
			set { this.showDimensions = value; this.DirtyChildElements(); }
		}

		/// <summary>Lists the measures.</summary>
		[DefaultValue( true )]
		public bool ShowMeasures
		{
			get { return this.showMeasures; }
			set { this.showMeasures = value; this.DirtyChildElements(); }
		}

		private void OnDataSourceChanged( object sender, DataSourceChangedEventArgs e )
		{
			this.DirtyChildElements();
		}

		/// <summary>
		/// The items listed, in order: the measures (when shown), then the hierarchies (when
		/// shown); each its unique name and caption. Empty until the data source is initialized.
		/// </summary>
		internal IList<DataSelectorItem> GetItems()
		{
			var items = new List<DataSelectorItem>();
			if ( this.dataSource == null || !this.dataSource.IsInitialized )
				return items;

			var cache = this.dataSource.DataSourceInternal.CubeCache;
			if ( this.showMeasures && cache.Measures != null )
				foreach ( var measure in cache.Measures )
					items.Add( new DataSelectorItem( measure.UniqueName, measure.Caption ?? measure.Name, true ) );

			if ( this.showDimensions && cache.HierarchyItems != null )
				foreach ( var hierarchy in cache.HierarchyItems )
					items.Add( new DataSelectorItem( hierarchy.UniqueName, hierarchy.Caption ?? hierarchy.Name, false ) );

			return items;
		}

		/// <summary>
		/// An item let go at the screen point: over a pivot grid's drop area of the same data
		/// source it is placed on that area's axis (a measure on the measures).
		/// </summary>
		internal bool DropItem( DataSelectorItem item, Point screenPoint )
		{
			Form form = this.FindForm();
			UltraPivotGrid grid = form == null ? null : FindGrid( form, screenPoint );
			if ( grid == null || grid.DataSource != this.dataSource || this.dataSource == null )
				return false;

			grid.UIElement.VerifyChildElements( true );
			UIElement element = grid.UIElement.ElementFromPoint( grid.PointToClient( screenPoint ) );
			while ( element != null && !( element is PivotGridDropAreaUIElement ) )
				element = element.Parent;
			PivotGridDropAreaUIElement area = (PivotGridDropAreaUIElement)element;
			if ( area == null || ( area.AxisType == null ) != item.IsMeasure )
				return false;

			if ( area.AxisType == AxisType.Filters && !grid.FilterDropArea.AcceptsDrop( this.dataSource.DataSourceInternal.CubeCache.FindHierarchy( item.UniqueName ) ) )
				return false;

			this.dataSource.AddToAxisAsync( area.AxisType ?? AxisType.Columns, item.UniqueName, grid );
			return true;
		}

		private static UltraPivotGrid FindGrid( Control parent, Point screenPoint )
		{
			foreach ( Control child in parent.Controls )
			{
				if ( !child.Visible )
					continue;
				UltraPivotGrid grid = child as UltraPivotGrid;
				if ( grid != null && grid.RectangleToScreen( grid.ClientRectangle ).Contains( screenPoint ) )
					return grid;
				grid = FindGrid( child, screenPoint );
				if ( grid != null )
					return grid;
			}
			return null;
		}

		/// <summary>The element of the control.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The element that draws the data selector.</summary>
		[Browsable( false )]
		public OlapDataSelectorUIElement UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new OlapDataSelectorUIElement( this );
				return this.controlElement;
			}
		}

		internal void DirtyChildElements()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );
			this.Invalidate();
		}
	}

	/// <summary>
	/// A measure or hierarchy the data selector lists.
	/// </summary>
	public class DataSelectorItem
	{
		internal DataSelectorItem( string uniqueName, string caption, bool isMeasure )
		{
			this.UniqueName = uniqueName;
			this.Caption = caption;
			this.IsMeasure = isMeasure;
		}

		/// <summary>The unique name of the measure or hierarchy.</summary>
		public string UniqueName { get; private set; }

		/// <summary>The caption shown.</summary>
		public string Caption { get; private set; }

		/// <summary>True for a measure.</summary>
		public bool IsMeasure { get; private set; }
	}

	/// <summary>
	/// A catalog or cube line of the data selector.
	/// </summary>
	public class DataSelectorCatalogLine
	{
		internal DataSelectorCatalogLine( string name, bool isCube, bool isCurrent )
		{
			this.Name = name;
			this.IsCube = isCube;
			this.IsCurrent = isCurrent;
		}

		/// <summary>The catalog's or cube's name.</summary>
		public string Name { get; private set; }

		/// <summary>True for the cube line.</summary>
		public bool IsCube { get; private set; }

		/// <summary>True for the catalog (or cube) read.</summary>
		public bool IsCurrent { get; private set; }
	}

	/// <summary>
	/// A catalog line (a click reads that catalog) or the cube line of the data selector.
	/// </summary>
	public class DataSelectorCatalogUIElement : UIElement
	{
		private DataSelectorCatalogLine line;

		/// <summary>Creates a catalog line element.</summary>
		public DataSelectorCatalogUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( DataSelectorCatalogLine line )
		{
			this.line = line;
			this.DirtyChildElements( false );
		}

		/// <summary>The line shown.</summary>
		public DataSelectorCatalogLine Line { get { return this.line; } }

		/// <summary>The control colour, as a heading.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>"Catalog: name" (checked when read) or "Cube: name".</summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			string text = ( this.line.IsCube ? "Cube: " : ( this.line.IsCurrent ? "\u2713 Catalog: " : "   Catalog: " ) ) + this.line.Name;
			PivotGridHeaderUIElement.PositionText( this, text, HAlign.Left, new Rectangle( rect.Left + 4, rect.Top, Math.Max( 0, rect.Width - 4 ), rect.Height ) );
		}

		/// <summary>A left click on a catalog reads it.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || this.line.IsCube )
				return false;

			( (OlapDataSelectorUIElement)this.Parent ).Selector.SelectCatalog( this.line.Name );
			return true;
		}
	}

	/// <summary>
	/// The element of the data selector: a line per item.
	/// </summary>
	public class OlapDataSelectorUIElement : ControlUIElementBase
	{
		/// <summary>Creates the element of the data selector.</summary>
		public OlapDataSelectorUIElement( OlapDataSelector selector )
			: base( selector, selector )
		{
		}

		internal OlapDataSelector Selector { get { return (OlapDataSelector)this.Control; } }

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>The window colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>A line per item, top down.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			int height = this.Selector.Font.Height + 6;
			int top = rect.Top;
			foreach ( DataSelectorCatalogLine line in this.Selector.GetCatalogLines() )
			{
				DataSelectorCatalogUIElement element = (DataSelectorCatalogUIElement)UIElement.ExtractExistingElement( existing, typeof( DataSelectorCatalogUIElement ), true )
					?? new DataSelectorCatalogUIElement( this );
				element.Initialize( line );
				element.Rect = new Rectangle( rect.Left, top, rect.Width, height );
				this.ChildElements.Add( element );
				top += height;
			}

			foreach ( DataSelectorItem item in this.Selector.GetItems() )
			{
				DataSelectorItemUIElement element = (DataSelectorItemUIElement)UIElement.ExtractExistingElement( existing, typeof( DataSelectorItemUIElement ), true )
					?? new DataSelectorItemUIElement( this );
				element.Initialize( item );
				element.Rect = new Rectangle( rect.Left, top, rect.Width, height );
				this.ChildElements.Add( element );
				top += height;
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}
	}

	/// <summary>
	/// A line of the data selector: a measure or hierarchy's caption. Pressed, it takes the mouse;
	/// let go over a pivot grid's drop area, the item goes to that area's axis.
	/// </summary>
	public class DataSelectorItemUIElement : UIElement
	{
		private DataSelectorItem item;

		/// <summary>Creates an item element.</summary>
		public DataSelectorItemUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( DataSelectorItem item )
		{
			this.item = item;
			this.DirtyChildElements( false );
		}

		/// <summary>The item shown.</summary>
		public DataSelectorItem Item { get { return this.item; } }

		/// <summary>The caption, indented under the measures' and hierarchies' marks.</summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			string text = ( this.item.IsMeasure ? "\u03A3 " : "\u25A6 " ) + this.item.Caption;
			PivotGridHeaderUIElement.PositionText( this, text, HAlign.Left, new Rectangle( rect.Left + 4, rect.Top, Math.Max( 0, rect.Width - 4 ), rect.Height ) );
		}

		/// <summary>A left press starts dragging the item.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			captureMouseForElement = this;
			return true;
		}

		/// <summary>Let go: the item is dropped where the mouse is.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left || this.item == null )
				return false;

			OlapDataSelector selector = ( (OlapDataSelectorUIElement)this.Parent ).Selector;
			selector.DropItem( this.item, selector.PointToScreen( e.Location ) );
			return true;
		}
	}
}
