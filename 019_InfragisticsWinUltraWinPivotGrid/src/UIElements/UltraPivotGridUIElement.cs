using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Olap;
using Infragistics.Olap.Core;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinPivotGrid.Data;
using Infragistics.Win.UltraWinPivotGrid.Internal;

namespace Infragistics.Win.UltraWinPivotGrid.UIElements
{
	/// <summary>
	/// The element of the pivot grid: the drop areas at the top (filters across, then measures
	/// and columns side by side, then the rows over the row headers), the column headers, the row
	/// headers and the result cells, scrolled by the scroll manager's position.
	/// </summary>
	public class UltraPivotGridUIElement : ControlUIElementBase
	{
		/// <summary>Creates the element of the pivot grid.</summary>
		public UltraPivotGridUIElement( UltraPivotGrid pivotGrid )
			: base( pivotGrid, pivotGrid )
		{
		}

		internal UltraPivotGrid PivotGrid { get { return (UltraPivotGrid)this.Control; } }

		/// <summary>Marks the child elements for a new layout and, when asked, repaints the control.</summary>
		internal void Dirty( bool childElements, bool invalidate )
		{
			if ( childElements )
				this.DirtyChildElements( true );
			if ( invalidate && this.Control != null )
				this.Control.Invalidate();
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>The grid's appearance, on the window colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraPivotGrid grid = this.PivotGrid;
			if ( grid.HasAppearance )
				grid.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The drop areas, headers and cells where the metrics' layout puts them.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			UltraPivotGrid grid = this.PivotGrid;
			OlapDataView view = grid.DataView;
			Metrics metrics = grid.Metrics;
			Rectangle inside = this.RectInsideBorders;

			// While a change is pending the result may already be the new one while the rows and
			// columns are still the old: nothing is laid out until the change ends.
			bool hasData = view != null && !view.IsLocked && view.Result != null && !view.IsEmpty;
			Size columnAreaSize = hasData ? view.ColumnHeaderAreaSize : Size.Empty;
			Size rowAreaSize = hasData ? view.RowHeaderAreaSize : Size.Empty;
			if ( hasData )
				grid.ScrollManager.Verify();
			Point scroll = grid.ScrollManager.ScrollPosition;

			Metrics.Layout layout = metrics.CalcLayout( inside.Size, columnAreaSize, rowAreaSize, metrics.DropAreaMinHeight );
			Point origin = inside.Location;

			if ( view != null )
			{
				this.AddDropArea( existing, AxisType.Filters, layout.FilterDropAreaBounds, origin );
				this.AddDropArea( existing, null, layout.MeasureDropAreaBounds, origin );
				this.AddDropArea( existing, AxisType.Columns, layout.ColumnDropAreaBounds, origin );
				this.AddDropArea( existing, AxisType.Rows, layout.RowDropAreaBounds, origin );
			}

			if ( hasData )
			{
				Rectangle clip = inside;
				foreach ( var pair in view.CellPositions )
				{
					Rectangle bounds = pair.Item2.Bounds;
					bounds.Offset( origin.X + layout.CellAreaOrigin.X - scroll.X, origin.Y + layout.CellAreaOrigin.Y - scroll.Y );
					if ( !bounds.IntersectsWith( clip ) )
						continue;
					PivotGridCellUIElement cell = (PivotGridCellUIElement)UIElement.ExtractExistingElement( existing, typeof( PivotGridCellUIElement ), true )
						?? new PivotGridCellUIElement( this );
					cell.Initialize( pair.Item1, pair.Item2.GridY, pair.Item2.GridX );
					cell.Rect = bounds;
					this.ChildElements.Add( cell );
				}

				foreach ( var pair in view.ColumnCellPositions )
				{
					Rectangle bounds = pair.Value.Bounds;
					bounds.Offset( origin.X + layout.ColAreaOrigin.X - scroll.X, origin.Y + layout.ColAreaOrigin.Y );
					this.AddHeader( existing, AxisType.Columns, pair.Key, pair.Value, bounds );
				}

				foreach ( var pair in view.RowCellPositions )
				{
					Rectangle bounds = pair.Value.Bounds;
					bounds.Offset( origin.X + layout.RowAreaOrigin.X, origin.Y + layout.RowAreaOrigin.Y - scroll.Y );
					this.AddHeader( existing, AxisType.Rows, pair.Key, pair.Value, bounds );
				}
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		private void AddDropArea( ArrayList existing, AxisType? axisType, Rectangle bounds, Point origin )
		{
			bounds.Offset( origin );
			PivotGridDropAreaUIElement area = (PivotGridDropAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( PivotGridDropAreaUIElement ), true )
				?? new PivotGridDropAreaUIElement( this );
			area.Initialize( axisType );
			area.Rect = bounds;
			this.ChildElements.Add( area );
		}

		private void AddHeader( ArrayList existing, AxisType axisType, TableViewHeaderCell header, CellPosition position, Rectangle bounds )
		{
			PivotGridHeaderUIElement element = (PivotGridHeaderUIElement)UIElement.ExtractExistingElement( existing, typeof( PivotGridHeaderUIElement ), true )
				?? new PivotGridHeaderUIElement( this );
			element.Initialize( axisType, header, position );
			element.Rect = bounds;
			this.ChildElements.Add( element );
		}
	}

	/// <summary>
	/// A drop area: the captions of the hierarchies (or measures) placed on its axis, in a row.
	/// A data selector item dropped on it places that item on the axis.
	/// </summary>
	public class PivotGridDropAreaUIElement : UIElement
	{
		private AxisType? axisType;

		/// <summary>Creates a drop area element.</summary>
		public PivotGridDropAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( AxisType? axisType )
		{
			this.axisType = axisType;
			this.DirtyChildElements( false );
		}

		/// <summary>The axis of the area; null for the measures.</summary>
		public AxisType? AxisType { get { return this.axisType; } }

		/// <summary>A thin border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>The control colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.ControlLight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// The items of the axis' elements: a filterable item per hierarchy, an item per measure.
		/// </summary>
		internal IList<PivotGridDropAreaItem> Items
		{
			get
			{
				UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
				OlapDataSource source = grid.OlapData;
				var items = new List<PivotGridDropAreaItem>();
				if ( source == null || !source.IsInitialized )
					return items;

				if ( this.axisType == Olap.AxisType.Filters )
					return grid.FilterDropArea.Items.ToList();

				var internalSource = source.DataSourceInternal;
				if ( this.axisType == null )
				{
					foreach ( var measure in internalSource.Measures )
						items.Add( new PivotGridDropAreaItem( measure ) );
					return items;
				}

				IList<Infragistics.Olap.Core.Data.ICoreOlapElement> axis = this.axisType == Olap.AxisType.Columns ? internalSource.ColumnAxis
					: this.axisType == Olap.AxisType.Rows ? internalSource.RowAxis : internalSource.Filters;
				foreach ( var element in axis )
				{
					if ( element is Olap.Core.Data.MeasureList )
						continue;
					items.Add( new PivotGridDropAreaFilterableItem( element ) );
				}
				return items;
			}
		}

		/// <summary>A box per item.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
			Rectangle rect = this.RectInsideBorders;
			int x = rect.Left + Metrics.DropAreaPadding.Left;
			int height = Math.Min( grid.Metrics.DropAreaItemHeight, Math.Max( 0, rect.Height - Metrics.DropAreaPadding.Vertical ) );
			foreach ( PivotGridDropAreaItem item in this.Items )
			{
				// Only the filters area's members are filtered by the data source (its slicer), so
				// only its items have a filter button.
				bool filterable = this.axisType == Olap.AxisType.Filters && item is PivotGridDropAreaFilterableItem;
				int width = grid.Metrics.MeasureString( item.Caption, null ).Width + Metrics.DropAreaItemPadding.Horizontal + 2;
				if ( filterable )
					width += Metrics.DropAreaItemFilterButtonSize.Width + Metrics.DropAreaItemFilterButtonPadding.Horizontal
						+ Metrics.DropAreaItemRemoveButtonSize.Width + Metrics.DropAreaItemRemoveButtonPadding.Horizontal;
				PivotGridDropAreaItemUIElement element = (PivotGridDropAreaItemUIElement)UIElement.ExtractExistingElement( existing, typeof( PivotGridDropAreaItemUIElement ), true )
					?? new PivotGridDropAreaItemUIElement( this );
				element.Initialize( item, filterable );
				element.Rect = new Rectangle( x, rect.Top + Metrics.DropAreaPadding.Top, width, height );
				this.ChildElements.Add( element );
				x += width + Metrics.BetweenDropAreaItems;
			}

			// An empty filters area says what may be dropped on it.
			if ( this.axisType == Olap.AxisType.Filters && grid.FilterDropArea.Items.Count == 0 )
			{
				TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
					?? new TextUIElement( this, string.Empty );
				text.Text = grid.FilterDropArea.Text;
				text.TextVAlign = VAlign.Middle;
				text.Rect = new Rectangle( x, rect.Top, Math.Max( 0, rect.Right - x ), rect.Height );
				this.ChildElements.Add( text );
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}
	}

	/// <summary>
	/// An item of a drop area: a raised box with the caption of a hierarchy or measure, and a
	/// filter button when its members can be filtered.
	/// </summary>
	public class PivotGridDropAreaItemUIElement : UIElement
	{
		private PivotGridDropAreaItem item;
		private bool filterable;

		/// <summary>Creates a drop area item element.</summary>
		public PivotGridDropAreaItemUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( PivotGridDropAreaItem item, bool filterable )
		{
			this.item = item;
			this.filterable = filterable;
			this.DirtyChildElements( false );
		}

		/// <summary>The item shown.</summary>
		public PivotGridDropAreaItem Item { get { return this.item; } }

		/// <summary>The caption shown.</summary>
		public string Caption { get { return this.item.Caption; } }

		/// <summary>A raised border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.RaisedSoft; } }

		/// <summary>The drop area item appearance.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent.Parent ).PivotGrid;
			grid.AppearanceManager.ResolveDropAreaItemAppearance( ref appearance, ref requestedProps, this.item, UIStates.Normal, StyleUtils.GetRole( grid, StyleUtils.Role.DropAreaItem ) );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The caption's text and the filter button.</summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			PivotGridFilterButtonUIElement button = null;
			PivotGridRemoveButtonUIElement remove = null;
			foreach ( UIElement child in this.ChildElements )
			{
				if ( child is PivotGridFilterButtonUIElement )
					button = (PivotGridFilterButtonUIElement)child;
				if ( child is PivotGridRemoveButtonUIElement )
					remove = (PivotGridRemoveButtonUIElement)child;
			}

			if ( this.filterable )
			{
				Size removeSize = Metrics.DropAreaItemRemoveButtonSize;
				Padding removePadding = Metrics.DropAreaItemRemoveButtonPadding;
				if ( remove == null )
				{
					remove = new PivotGridRemoveButtonUIElement( this );
					this.ChildElements.Add( remove );
				}
				remove.Rect = new Rectangle( rect.Right - removePadding.Right - removeSize.Width, rect.Top + ( rect.Height - removeSize.Height ) / 2, removeSize.Width, removeSize.Height );
				rect.Width -= removeSize.Width + removePadding.Horizontal;

				Size size = Metrics.DropAreaItemFilterButtonSize;
				Padding padding = Metrics.DropAreaItemFilterButtonPadding;
				if ( button == null )
				{
					button = new PivotGridFilterButtonUIElement( this );
					this.ChildElements.Add( button );
				}
				button.Rect = new Rectangle( rect.Right - padding.Right - size.Width, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
				rect.Width -= size.Width + padding.Horizontal;
			}
			else
			{
				foreach ( UIElement unused in new UIElement[] { button, remove } )
				{
					if ( unused == null )
						continue;
					this.ChildElements.Remove( unused );
					unused.Dispose();
				}
			}

			PivotGridHeaderUIElement.PositionText( this, this.Caption, HAlign.Left, new Rectangle( rect.Left + Metrics.DropAreaItemPadding.Left, rect.Top, Math.Max( 0, rect.Width - Metrics.DropAreaItemPadding.Horizontal ), rect.Height ) );
		}

		internal UltraPivotGrid PivotGrid { get { return ( (UltraPivotGridUIElement)this.Parent.Parent ).PivotGrid; } }
	}

	/// <summary>
	/// The remove button of a filter area item (a small cross): a click takes the hierarchy off
	/// the filters.
	/// </summary>
	public class PivotGridRemoveButtonUIElement : UIElement
	{
		/// <summary>Creates a remove button.</summary>
		public PivotGridRemoveButtonUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>The cross.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;
			using ( Pen pen = new Pen( SystemColors.ControlText, 1.5f ) )
			{
				drawParams.Graphics.DrawLine( pen, r.Left + 2, r.Top + 2, r.Right - 3, r.Bottom - 3 );
				drawParams.Graphics.DrawLine( pen, r.Right - 3, r.Top + 2, r.Left + 2, r.Bottom - 3 );
			}
		}

		/// <summary>A left click takes the item off its area.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			PivotGridDropAreaItemUIElement itemElement = (PivotGridDropAreaItemUIElement)this.Parent;
			itemElement.PivotGrid.FilterDropArea.RemoveItem( itemElement.Item );
			return true;
		}
	}

	/// <summary>
	/// The filter button of a drop area item (a small down triangle): a click drops down the
	/// filter selector of the item's hierarchy.
	/// </summary>
	public class PivotGridFilterButtonUIElement : UIElement
	{
		/// <summary>Creates a filter button.</summary>
		public PivotGridFilterButtonUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>The down triangle.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;
			Point[] points = { new Point( r.Left + 1, r.Top + 2 ), new Point( r.Right - 1, r.Top + 2 ), new Point( r.Left + r.Width / 2, r.Bottom - 2 ) };
			using ( Brush brush = new SolidBrush( SystemColors.ControlText ) )
				drawParams.Graphics.FillPolygon( brush, points );
		}

		/// <summary>A left click drops the filter selector down under the item.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			PivotGridDropAreaItemUIElement itemElement = (PivotGridDropAreaItemUIElement)this.Parent;
			itemElement.PivotGrid.ShowFilterSelector( itemElement.Item as PivotGridDropAreaFilterableItem, itemElement.Rect );
			return true;
		}
	}

	/// <summary>
	/// A column or row header: an expansion indicator when its member has children, and its
	/// caption. A left click on a column header sorts the rows by the column.
	/// </summary>
	public class PivotGridHeaderUIElement : UIElement
	{
		private AxisType axisType;
		private TableViewHeaderCell header;
		private CellPosition position;

		/// <summary>Creates a header element.</summary>
		public PivotGridHeaderUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( AxisType axisType, TableViewHeaderCell header, CellPosition position )
		{
			this.axisType = axisType;
			this.header = header;
			this.position = position;
			this.DirtyChildElements( false );
		}

		/// <summary>The header cell of the table view.</summary>
		public TableViewHeaderCell Header { get { return this.header; } }

		/// <summary>The axis of the header.</summary>
		public AxisType AxisType { get { return this.axisType; } }

		/// <summary>The header is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.header ) )
				return this.header;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>A raised border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.RaisedSoft; } }

		/// <summary>The header appearance of its axis.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
			if ( this.axisType == Olap.AxisType.Columns )
				grid.AppearanceManager.ResolveColumnHeaderAppearance( ref appearance, ref requestedProps, this.header, null, UIStates.Normal, StyleUtils.GetRole( grid, StyleUtils.Role.ColumnHeader ) );
			else
				grid.AppearanceManager.ResolveRowHeaderAppearance( ref appearance, ref requestedProps, this.header, null, UIStates.Normal, StyleUtils.GetRole( grid, StyleUtils.Role.RowHeader ) );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The expansion indicator (for an expandable member), the sort indicator and the caption.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			if ( this.header.IsExpandable )
			{
				Size size = Metrics.ExpansionIndicatorSize;
				Padding padding = Metrics.ExpansionIndicatorPadding;
				PivotGridExpansionIndicatorUIElement indicator = (PivotGridExpansionIndicatorUIElement)UIElement.ExtractExistingElement( existing, typeof( PivotGridExpansionIndicatorUIElement ), true )
					?? new PivotGridExpansionIndicatorUIElement( this );
				indicator.Rect = new Rectangle( rect.Left + padding.Left, rect.Top + Math.Max( 0, ( rect.Height - size.Height ) / 2 ), size.Width, size.Height );
				this.ChildElements.Add( indicator );
				rect.X += size.Width + padding.Horizontal;
				rect.Width = Math.Max( 0, rect.Width - size.Width - padding.Horizontal );
			}

			string text = this.header.Caption;
			if ( this.axisType == Olap.AxisType.Columns && this.position.GridY + this.position.SpanY >= this.ColumnGridHeight )
			{
				UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
				if ( this.position.GridX < grid.Columns.Count )
				{
					SortIndicatorVisibility sort = PivotGridColumn.GetSortIndicatorVisibility( grid, this.position.GridX );
					if ( sort != SortIndicatorVisibility.Hidden )
						text += sort == SortIndicatorVisibility.Ascending ? " \u25B2" : " \u25BC";
				}
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();

			PositionText( this, text, HAlign.Left, new Rectangle( rect.Left + Metrics.HeaderPadding.Left, rect.Top, Math.Max( 0, rect.Width - Metrics.HeaderPadding.Horizontal ), rect.Height ) );
		}

		private int ColumnGridHeight
		{
			get
			{
				UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
				return grid.DataView.ColumnHeaderAreaSize.Height / Math.Max( 1, grid.Metrics.ColumnHeaderHeight );
			}
		}

		/// <summary>Adds (or keeps) a text element showing the text in the rectangle.</summary>
		internal static void PositionText( UIElement parent, string text, HAlign align, Rectangle rect )
		{
			TextUIElement textElement = null;
			foreach ( UIElement child in parent.ChildElements )
				if ( child is TextUIElement )
					textElement = (TextUIElement)child;

			if ( textElement == null )
			{
				textElement = new TextUIElement( parent, string.Empty );
				parent.ChildElements.Add( textElement );
			}

			textElement.Text = text ?? string.Empty;
			textElement.TextHAlign = align;
			textElement.TextVAlign = VAlign.Middle;
			textElement.Rect = rect;
		}

		/// <summary>A left click on a leaf column header sorts the rows by its column.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || this.axisType != Olap.AxisType.Columns )
				return false;

			UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
			grid.OnColumnHeaderClicked( this.position.GridX );
			return true;
		}

		internal void ToggleExpansion()
		{
			UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
			if ( this.header.IsExpanded )
				grid.DataView.Collapse( this.axisType, this.header.TupleIndex, this.header.MemberIndex, UIAction.Mouse );
			else
				grid.DataView.Expand( this.axisType, this.header.TupleIndex, this.header.MemberIndex, UIAction.Mouse );
		}
	}

	/// <summary>
	/// The box of an expandable member: a plus while collapsed, a minus while expanded; a click
	/// drills the member down or up.
	/// </summary>
	public class PivotGridExpansionIndicatorUIElement : UIElement
	{
		/// <summary>Creates an expansion indicator.</summary>
		public PivotGridExpansionIndicatorUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>True when the member is expanded.</summary>
		public bool IsExpanded { get { return ( (PivotGridHeaderUIElement)this.Parent ).Header.IsExpanded; } }

		/// <summary>The box with its plus or minus.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			rect.Width -= 1;
			rect.Height -= 1;
			Graphics g = drawParams.Graphics;
			using ( Pen pen = new Pen( SystemColors.ControlDarkDark ) )
			{
				g.DrawRectangle( pen, rect );
				int midY = rect.Top + rect.Height / 2;
				int midX = rect.Left + rect.Width / 2;
				g.DrawLine( pen, rect.Left + 2, midY, rect.Right - 2, midY );
				if ( !this.IsExpanded )
					g.DrawLine( pen, midX, rect.Top + 2, midX, rect.Bottom - 2 );
			}
		}

		/// <summary>A left click expands or collapses the member.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			( (PivotGridHeaderUIElement)this.Parent ).ToggleExpansion();
			return true;
		}
	}

	/// <summary>
	/// A result cell: its formatted value, right aligned.
	/// </summary>
	public class PivotGridCellUIElement : UIElement
	{
		private TableViewResultCell cell;
		private int row;
		private int column;

		/// <summary>Creates a cell element.</summary>
		public PivotGridCellUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( TableViewResultCell cell, int row, int column )
		{
			this.cell = cell;
			this.row = row;
			this.column = column;
			this.DirtyChildElements( false );
		}

		/// <summary>The result cell; null for an empty intersection.</summary>
		public TableViewResultCell Cell { get { return this.cell; } }

		/// <summary>The cell's row in the grid.</summary>
		public int Row { get { return this.row; } }

		/// <summary>The cell's column in the grid.</summary>
		public int Column { get { return this.column; } }

		/// <summary>The text shown.</summary>
		public string Text
		{
			get { return PivotGridCell.GetFormattedValue( ( (UltraPivotGridUIElement)this.Parent ).PivotGrid, this.row, this.column, this.cell ); }
		}

		/// <summary>Grid lines at the right and bottom.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>The border sides drawn: right and bottom.</summary>
		public override Border3DSide BorderSides { get { return Border3DSide.Right | Border3DSide.Bottom; } }

		/// <summary>The cell appearance.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraPivotGrid grid = ( (UltraPivotGridUIElement)this.Parent ).PivotGrid;
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = SystemColors.ControlLight;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			grid.AppearanceManager.ResolveCellAppearance( ref appearance, ref requestedProps, this.cell, this.row, this.column, StyleUtils.GetRole( grid, StyleUtils.Role.Cell ) );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The value's text.</summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			PivotGridHeaderUIElement.PositionText( this, this.Text, HAlign.Right, new Rectangle( rect.Left + Metrics.CellPadding.Left, rect.Top, Math.Max( 0, rect.Width - Metrics.CellPadding.Horizontal ), rect.Height ) );
		}
	}

	/// <summary>
	/// A small filled triangle pointing one way (the drop area's scroll buttons).
	/// </summary>
	public class TriangularIndicatorUIElement : UIElement
	{
		private readonly ArrowDirection direction;

		/// <summary>Creates a triangle pointing the given way.</summary>
		public TriangularIndicatorUIElement( UIElement parent, ArrowDirection direction )
			: base( parent )
		{
			this.direction = direction;
		}

		/// <summary>The size a triangle pointing that way needs: 5 by 9 across, 9 by 5 up or down.</summary>
		internal static Size GetIdealSize( ArrowDirection direction )
		{
			return direction == ArrowDirection.Left || direction == ArrowDirection.Right ? new Size( 5, 9 ) : new Size( 9, 5 );
		}

		/// <summary>The triangle.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;
			Point[] points;
			switch ( this.direction )
			{
				case ArrowDirection.Left: points = new[] { new Point( r.Right, r.Top ), new Point( r.Right, r.Bottom ), new Point( r.Left, r.Top + r.Height / 2 ) }; break;
				case ArrowDirection.Right: points = new[] { new Point( r.Left, r.Top ), new Point( r.Left, r.Bottom ), new Point( r.Right, r.Top + r.Height / 2 ) }; break;
				case ArrowDirection.Up: points = new[] { new Point( r.Left, r.Bottom ), new Point( r.Right, r.Bottom ), new Point( r.Left + r.Width / 2, r.Top ) }; break;
				default: points = new[] { new Point( r.Left, r.Top ), new Point( r.Right, r.Top ), new Point( r.Left + r.Width / 2, r.Bottom ) }; break;
			}
			using ( Brush brush = new SolidBrush( drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor ) )
				drawParams.Graphics.FillPolygon( brush, points );
		}
	}
}
