using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The line of a band's group headers, over its column headers.</summary>
	internal class GroupHeadersLine
	{
		internal readonly UltraGridBand Band;

		internal GroupHeadersLine( UltraGridBand band )
		{
			this.Band = band;
		}
	}

	/// <summary>The group headers of a band, each over its columns, in the groups' visible order.</summary>
	public class GroupHeadersUIElement : UIElement
	{
		private UltraGridBand band;

		internal GroupHeadersUIElement( UIElement parent, UltraGridBand band ) : base( parent )
		{
			this.band = band;
		}

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The grid's background shows where no group is.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>A header per group, as wide as its visible columns (a group without any: the group's width).</summary>
		protected override void PositionChildElements()
		{
			UltraGridUIElement gridElement = (UltraGridUIElement)this.ControlElement;
			this.ChildElements.Clear();

			int x = this.Rect.Left + gridElement.GetPreRowAreaWidth( this.band ) + gridElement.GetRowSelectorWidth();
			Hashtable left = new Hashtable(), right = new Hashtable();
			foreach ( UltraGridColumn column in this.band.GetOrderedVisibleColumns() )
			{
				if ( null != column.Group )
				{
					if ( !left.ContainsKey( column.Group ) )
						left[ column.Group ] = x;
					right[ column.Group ] = x + column.Width;
				}
				x += column.Width;
			}
			foreach ( GroupHeader header in this.band.GetOrderedGroupHeadersClone() )
			{
				UltraGridGroup group = header.Group;
				int groupLeft = left.ContainsKey( group ) ? (int)left[ group ] : x;
				int groupRight = left.ContainsKey( group ) ? (int)right[ group ] : x + group.Width;
				if ( !left.ContainsKey( group ) )
					x = groupRight;
				this.ChildElements.Add( new GroupHeaderUIElement( this, header, new Rectangle( groupLeft, this.Rect.Top, groupRight - groupLeft, this.Rect.Height ) ) );
			}
		}
	}

	/// <summary>A group's header: its caption; dragged onto another group's header it moves the group there (through the grid's drag strategy for groups).</summary>
	public class GroupHeaderUIElement : GridHeaderUIElementBase
	{
		private GroupHeader header;
		private bool leftButtonDown;
		private int pressX;
		private DragStrategy dragStrategy;

		internal GroupHeaderUIElement( UIElement parent, GroupHeader header, Rectangle rect ) : base( parent )
		{
			this.header = header;
			this.Rect = rect;
		}

		/// <summary>The group header.</summary>
		public GroupHeader Header { get { return this.header; } }

		/// <summary>The group and its header are this element's contexts.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				if ( type.IsInstanceOfType( this.header ) )
					return this.header;
				if ( type.IsInstanceOfType( this.header.Group ) )
					return this.header.Group;
			}
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The group's key, centered.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -2, 0 );
			ImageAndTextUIElement.DrawText( ref drawParams, this.header.Group.Key, rect, HAlign.Center, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
		}

		/// <summary>The left button goes down: a drag may begin.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;
			this.leftButtonDown = true;
			this.pressX = e.X;
			this.dragStrategy = null;
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Dragged away, the header's drag begins; the drop guide shows where the group would go.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( !this.leftButtonDown )
				return;
			UltraGrid grid = this.header.Band.Layout.Grid as UltraGrid;
			if ( null == grid )
				return;
			if ( null == this.dragStrategy )
			{
				if ( Math.Abs( e.X - this.pressX ) <= SystemInformation.DragSize.Width )
					return;
				DragStrategy strategy = grid.CreateDragStrategy( this.header );
				if ( null == strategy || !strategy.BeginDrag( this.header ) )
				{
					this.leftButtonDown = false;
					return;
				}
				this.dragStrategy = strategy;
			}

			GroupHeaderUIElement target = this.GetTarget( e.Location );
			DropLocationInfo info = null != target ? new DropLocationInfo( target.header ) : null;
			if ( null == info || !this.dragStrategy.IsDropValid( e.Location, info, target.Rect ) )
			{
				grid.DropGuide.Visible = false;
				return;
			}
			int x = DropLocation.Before == info.DropLocation ? target.Rect.Left : target.Rect.Right;
			Rectangle itemBounds = new Rectangle( grid.PointToScreen( new Point( x, target.Rect.Top ) ), new Size( 1, target.Rect.Height ) );
			grid.DropGuide.Display( itemBounds.Location, itemBounds, false );
		}

		/// <summary>The drag ends over a group header: the group moves before or after it.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.leftButtonDown )
				return false;
			this.leftButtonDown = false;
			DragStrategy strategy = this.dragStrategy;
			this.dragStrategy = null;
			if ( null == strategy )
				return true;

			UltraGrid grid = this.header.Band.Layout.Grid as UltraGrid;
			if ( null != grid )
				grid.DropGuide.Visible = false;
			GroupHeaderUIElement target = this.GetTarget( e.Location );
			if ( null != target )
			{
				DropLocationInfo info = new DropLocationInfo( target.header );
				if ( strategy.IsDropValid( e.Location, info, target.Rect ) )
					strategy.Drop( e.Location, info, target.Rect );
			}
			return true;
		}

		// The group header of the same band under the point.
		private GroupHeaderUIElement GetTarget( Point point )
		{
			if ( null == this.Parent )
				return null;
			foreach ( UIElement child in this.Parent.ChildElements )
			{
				GroupHeaderUIElement groupHeader = child as GroupHeaderUIElement;
				if ( null != groupHeader && point.X >= groupHeader.Rect.Left && point.X < groupHeader.Rect.Right )
					return groupHeader;
			}
			return null;
		}
	}
}
