using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The area along an edge of the manager's container that holds the toolbars docked there, in
	/// rows (columns at the left and right edges); with no toolbar docked it takes no room. The
	/// toolbars and their tools are UI elements of the area: a click on a tool clicks it, and a
	/// drag of a toolbar's grab handle moves the toolbar (off the area, it floats).
	/// </summary>
	[ToolboxItem( false )]
	public class UltraToolbarsDockArea : UltraControlBase
	{
		/// <summary>The width of the grab handle at the start of a docked toolbar.</summary>
		internal const int GrabHandleWidth = 7;

		private DockedPosition dockedPosition = DockedPosition.Top;
		private UltraToolbarsManager toolbarsManager;
		private DockAreaUIElement controlElement;
		private Control parentForHiddenContainedControls;
		private readonly List<ToolbarLayout> layout = new List<ToolbarLayout>();

		public UltraToolbarsDockArea() : this( DockedPosition.Top )
		{
		}

		/// <summary>A dock area at the edge, or (Floating) filling a floating toolbar's window.</summary>
		public UltraToolbarsDockArea( DockedPosition dockedPosition )
		{
			this.SetStyle( ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.Size = Size.Empty;
			this.DockedPosition = dockedPosition;
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new DockAreaUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The edge the area is docked at.</summary>
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				switch ( value )
				{
					case DockedPosition.Left: this.Dock = DockStyle.Left; break;
					case DockedPosition.Right: this.Dock = DockStyle.Right; break;
					case DockedPosition.Bottom: this.Dock = DockStyle.Bottom; break;
					case DockedPosition.Floating: this.Dock = DockStyle.Fill; break;
					default: this.Dock = DockStyle.Top; break;
				}
			}
		}

		/// <summary>The manager whose toolbars the area holds.</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				if ( this.toolbarsManager == value )
					return;

				if ( null != this.toolbarsManager )
					this.toolbarsManager.UnregisterDockArea( this );

				this.toolbarsManager = value;

				if ( null != value )
					value.RegisterDockArea( this );
			}
		}

		internal bool IsHorizontal
		{
			get { return this.dockedPosition != DockedPosition.Left && this.dockedPosition != DockedPosition.Right; }
		}

		/// <summary>Lays the area's elements out again.</summary>
		internal void DirtyChildElements()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );
			this.Invalidate();
		}

		/// <summary>The number of toolbars docked in the area.</summary>
		internal int ToolbarCount
		{
			get { return this.layout.Count; }
		}

		/// <summary>The docked toolbar at the index (in row and column order).</summary>
		internal UltraToolbar GetToolbarAtIndex( int index )
		{
			return this.layout[ index ].Toolbar;
		}

		/// <summary>True when the manager's ribbon shows in this area (the top one).</summary>
		internal bool IsRibbonVisibleInDockArea
		{
			get
			{
				return this.dockedPosition == DockedPosition.Top && null != this.toolbarsManager &&
					null != this.toolbarsManager.RibbonIfCreated && this.toolbarsManager.RibbonIfCreated.IsShown;
			}
		}

		/// <summary>The ribbon's rectangle in the area (empty while it is not shown here).</summary>
		internal Rectangle RibbonRect
		{
			get { return this.IsRibbonVisibleInDockArea ? new Rectangle( 0, 0, this.Width, RibbonUIElement.GetHeight( this.Font ) ) : Rectangle.Empty; }
		}

		/// <summary>True when the manager's navigation toolbar shows in this area.</summary>
		internal bool IsNavigationToolbarVisibleInDockArea
		{
			get { return false; }
		}

		/// <summary>The menu agent showing the area in a drop-down, or null for an area on the container.</summary>
		internal MenuAgentBase OwningMenuAgent
		{
			get { return null; }
		}

		/// <summary>
		/// The control holding the container's controls the area hides (this area's parent when
		/// none was made); with <paramref name="create"/> false, null when none was made.
		/// </summary>
		internal Control GetParentForHiddenContainedControls( bool create )
		{
			if ( null == this.parentForHiddenContainedControls && create )
				return this.Parent;

			return this.parentForHiddenContainedControls;
		}

		internal void ClearParentForHiddenContainedControls()
		{
			this.parentForHiddenContainedControls = null;
		}

		/// <summary>The rectangle of the docked toolbar in the area, or empty.</summary>
		public Rectangle GetToolbarRect( UltraToolbar toolbar )
		{
			foreach ( ToolbarLayout item in this.layout )
			{
				if ( item.Toolbar == toolbar )
					return item.Rect;
			}

			return Rectangle.Empty;
		}

		/// <summary>
		/// Lays the area's docked toolbars out in rows (columns at the sides) by their DockedRow and
		/// DockedColumn, sizes the area to them and redraws it.
		/// </summary>
		internal void PerformToolbarLayout()
		{
			this.layout.Clear();

			List<UltraToolbar> docked = new List<UltraToolbar>();
			if ( null != this.toolbarsManager )
			{
				FloatingToolbarWindowBase window = this.Parent as FloatingToolbarWindowBase;
				foreach ( UltraToolbar toolbar in this.toolbarsManager.Toolbars )
				{
					if ( toolbar.Visible && toolbar.DockedPosition == this.dockedPosition && ( this.dockedPosition != DockedPosition.Floating || ( null != window && window.Toolbar == toolbar ) ) )
						docked.Add( toolbar );
				}
			}

			// Stable order: by row, then column; -1 goes after the others.
			List<UltraToolbar> ordered = new List<UltraToolbar>( docked );
			ordered.Sort( delegate( UltraToolbar a, UltraToolbar b )
			{
				int rowA = a.DockedRow < 0 ? int.MaxValue : a.DockedRow;
				int rowB = b.DockedRow < 0 ? int.MaxValue : b.DockedRow;
				if ( rowA != rowB )
					return rowA.CompareTo( rowB );

				int columnA = a.DockedColumn < 0 ? int.MaxValue : a.DockedColumn;
				int columnB = b.DockedColumn < 0 ? int.MaxValue : b.DockedColumn;
				if ( columnA != columnB )
					return columnA.CompareTo( columnB );

				return docked.IndexOf( a ).CompareTo( docked.IndexOf( b ) );
			} );

			bool horizontal = this.IsHorizontal;
			int offset = this.IsRibbonVisibleInDockArea ? RibbonUIElement.GetHeight( this.Font ) : 0;
			int rowExtent = 0;
			int position = 0;
			int lastRow = int.MinValue;
			foreach ( UltraToolbar toolbar in ordered )
			{
				int row = toolbar.DockedRow < 0 ? int.MaxValue : toolbar.DockedRow;
				Size size = this.MeasureToolbar( toolbar, horizontal );

				// A -1 row starts a row of its own, as does each new row number.
				if ( row != lastRow || toolbar.DockedRow < 0 )
				{
					offset += rowExtent;
					rowExtent = 0;
					position = 0;
					lastRow = row;
				}

				Rectangle rect = horizontal
					? new Rectangle( position, offset, size.Width, size.Height )
					: new Rectangle( offset, position, size.Width, size.Height );
				this.layout.Add( new ToolbarLayout( toolbar, rect ) );
				position += horizontal ? size.Width : size.Height;
				rowExtent = Math.Max( rowExtent, horizontal ? size.Height : size.Width );
			}

			offset += rowExtent;
			if ( this.dockedPosition == DockedPosition.Floating )
			{
			}
			else if ( horizontal )
				this.Height = offset;
			else
				this.Width = offset;

			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );
			this.Invalidate();
		}

		/// <summary>The size of the toolbar with its grab handle and tools.</summary>
		internal Size MeasureToolbar( UltraToolbar toolbar, bool horizontal )
		{
			return MeasureToolbar( toolbar, horizontal, this.Font );
		}

		/// <summary>The size of the toolbar with its grab handle and tools, its captions in the font.</summary>
		internal static Size MeasureToolbar( UltraToolbar toolbar, bool horizontal, Font font )
		{
			int length = GrabHandleWidth + 2;
			int thickness = 0;
			foreach ( ToolBase tool in toolbar.VisibleTools )
			{
				Size size = MeasureTool( tool, toolbar, font );
				if ( horizontal )
				{
					length += size.Width;
					thickness = Math.Max( thickness, size.Height );
				}
				else
				{
					length += size.Height;
					thickness = Math.Max( thickness, size.Width );
				}
			}

			thickness = Math.Max( thickness, GetToolHeight( font ) ) + 4;
			return horizontal ? new Size( length, thickness ) : new Size( thickness, length );
		}

		internal static int GetToolHeight( Font font )
		{
			return Math.Max( 22, font.Height + 8 );
		}

		/// <summary>The size of the tool on the toolbar: its caption (and image), and an arrow for a menu off the menu bar.</summary>
		internal Size MeasureTool( ToolBase tool, UltraToolbar toolbar )
		{
			return MeasureTool( tool, toolbar, this.Font );
		}

		internal static Size MeasureTool( ToolBase tool, UltraToolbar toolbar, Font font )
		{
			string text = ToolUIElement.GetDisplayText( tool );
			int width = TextRenderer.MeasureText( text, font ).Width + 8;
			if ( null != tool.ResolveSmallImage() )
				width += 19;
			if ( tool is PopupMenuTool && ( null == toolbar || !toolbar.IsMainMenuBar ) )
				width += 10;

			return new Size( width, GetToolHeight( font ) );
		}

		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraToolbarsManager.DockAreaAccessibleObject( this );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.ToolbarsManager = null;

			base.Dispose( disposing );
		}

		private struct ToolbarLayout
		{
			internal readonly UltraToolbar Toolbar;
			internal readonly Rectangle Rect;

			internal ToolbarLayout( UltraToolbar toolbar, Rectangle rect )
			{
				this.Toolbar = toolbar;
				this.Rect = rect;
			}
		}

		/// <summary>The area's element: one element per docked toolbar.</summary>
		private class DockAreaUIElement : ControlUIElementBase
		{
			internal DockAreaUIElement( UltraToolbarsDockArea dockArea ) : base( dockArea, dockArea )
			{
			}

			private UltraToolbarsDockArea DockArea
			{
				get { return (UltraToolbarsDockArea)this.Control; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraToolbarsManager manager = this.DockArea.toolbarsManager;
				if ( null != manager && manager.HasDockAreaAppearance )
					manager.DockAreaAppearance.MergeData( ref appearance, ref requestedProps );
				if ( null != manager )
					manager.MergeAppearance( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void PositionChildElements()
			{
				UIElementsCollection old = this.ChildElements;
				this.childElementsCollection = null;
				UltraToolbarsDockArea dockArea = this.DockArea;
				if ( dockArea.IsRibbonVisibleInDockArea )
				{
					RibbonUIElement ribbon = (RibbonUIElement)UIElement.ExtractExistingElement( old, typeof( RibbonUIElement ), true ) ?? new RibbonUIElement( this, dockArea.toolbarsManager.Ribbon );
					ribbon.Rect = new Rectangle( this.Rect.X, this.Rect.Y, this.Rect.Width, dockArea.RibbonRect.Height );
					ribbon.DirtyChildElements( false );
					this.ChildElements.Add( ribbon );
				}

				foreach ( ToolbarLayout item in this.DockArea.layout )
				{
					ToolbarUIElement element = null;
					foreach ( UIElement existing in old )
					{
						ToolbarUIElement candidate = existing as ToolbarUIElement;
						if ( null != candidate && candidate.Toolbar == item.Toolbar )
							element = candidate;
					}

					if ( null == element )
						element = new ToolbarUIElement( this, item.Toolbar );

					element.Rect = item.Rect;
					element.DirtyChildElements( false );
					this.ChildElements.Add( element );
				}
			}
		}
	}

	/// <summary>
	/// A docked toolbar: its grab handle (dragging it moves the toolbar) and its tools.
	/// </summary>
	public class ToolbarUIElement : UIElement
	{
		private readonly UltraToolbar toolbar;

		public ToolbarUIElement( UIElement parent, UltraToolbar toolbar ) : base( parent )
		{
			this.toolbar = toolbar;
		}

		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		private UltraToolbarsDockArea DockArea
		{
			get { return (UltraToolbarsDockArea)this.Control; }
		}

		/// <summary>The grab handle at the start of the toolbar.</summary>
		internal Rectangle GrabHandleRect
		{
			get
			{
				Rectangle rect = this.Rect;
				return this.DockArea.IsHorizontal
					? new Rectangle( rect.X, rect.Y, UltraToolbarsDockArea.GrabHandleWidth, rect.Height )
					: new Rectangle( rect.X, rect.Y, rect.Width, UltraToolbarsDockArea.GrabHandleWidth );
			}
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;

			UltraToolbarsDockArea dockArea = this.DockArea;
			bool horizontal = dockArea.IsHorizontal;
			Rectangle rect = this.Rect;
			int position = ( horizontal ? rect.X : rect.Y ) + UltraToolbarsDockArea.GrabHandleWidth + 2;
			foreach ( ToolBase tool in this.toolbar.VisibleTools )
			{
				Size size = dockArea.MeasureTool( tool, this.toolbar );
				ToolUIElement element = null;
				foreach ( UIElement existing in old )
				{
					ToolUIElement candidate = existing as ToolUIElement;
					if ( null != candidate && candidate.Tool == tool )
						element = candidate;
				}

				if ( null == element )
					element = new ToolUIElement( this, tool );

				element.Rect = horizontal
					? new Rectangle( position, rect.Y + 2, size.Width, rect.Height - 4 )
					: new Rectangle( rect.X + 2, position, rect.Width - 4, size.Height );
				element.DirtyChildElements( false );
				this.ChildElements.Add( element );
				position += horizontal ? size.Width : size.Height;
			}
		}

		/// <summary>Draws the grab handle's dotted lines.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle grab = this.GrabHandleRect;
			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
			{
				if ( this.DockArea.IsHorizontal )
				{
					for ( int y = grab.Y + 4; y < grab.Bottom - 4; y += 3 )
						drawParams.Graphics.DrawLine( pen, grab.X + 2, y, grab.X + 4, y );
				}
				else
				{
					for ( int x = grab.X + 4; x < grab.Right - 4; x += 3 )
						drawParams.Graphics.DrawLine( pen, x, grab.Y + 2, x, grab.Y + 4 );
				}
			}
		}

		/// <summary>A left button down on the grab handle starts a drag of the toolbar.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || !this.GrabHandleRect.Contains( e.Location ) || null == this.toolbar.ToolbarsManager )
				return false;

			this.toolbar.ToolbarsManager.BeginToolbarDrag( this.toolbar, this.DockArea.PointToScreen( e.Location ) );
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Letting go of a dragged toolbar docks it at the edge under the mouse or floats it there.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;
			if ( null == manager || manager.ToolbarBeingDragged != this.toolbar )
				return false;

			manager.EndToolbarDrag( this.DockArea.PointToScreen( e.Location ) );
			return true;
		}
	}

	/// <summary>
	/// A tool on a docked toolbar: its image and caption. A click clicks the tool (a state
	/// button toggles, a popup menu drops down below it); a checked state button shows pressed.
	/// </summary>
	public class ToolUIElement : ButtonUIElementBase
	{
		private readonly ToolBase tool;

		public ToolUIElement( UIElement parent, ToolBase tool ) : base( parent )
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}

		/// <summary>The caption shown, without its mnemonic ampersands.</summary>
		internal static string GetDisplayText( ToolBase tool )
		{
			return StripMnemonic( tool.CaptionResolved );
		}

		/// <summary>The text without its mnemonic ampersands (a doubled one shows as one).</summary>
		internal static string StripMnemonic( string caption )
		{
			return caption.Replace( "&&", "\u0001" ).Replace( "&", string.Empty ).Replace( "\u0001", "&" );
		}

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.tool ) )
				return this.tool;

			return base.GetContext( type, checkParentElementContexts );
		}

		private bool IsChecked
		{
			get
			{
				StateButtonTool stateButton = this.tool as StateButtonTool;
				return null != stateButton && stateButton.Checked;
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( !this.tool.SharedProps.Enabled && 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			UltraToolbarsManager manager = this.tool.ToolbarsManager;
			ToolbarUIElement toolbar = this.Parent as ToolbarUIElement;
			if ( null != manager )
				manager.ResolveToolAppearance( null != toolbar ? toolbar.Toolbar : null, this.tool, this.IsPressed || this.IsChecked, this.IsHotTracked, ref appearance, ref requestedProps );

			if ( this.IsChecked && 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlLightLight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( null != manager )
				manager.MergeAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.Rect;
			rect.Inflate( -3, -2 );
			Image image = this.tool.ResolveSmallImage();
			if ( null != image )
			{
				ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement( old, typeof( ImageUIElement ), true ) ?? new ImageUIElement( this, image );
				imageElement.Image = image;
				imageElement.Rect = new Rectangle( rect.X, rect.Y + ( rect.Height - 16 ) / 2, 16, 16 );
				this.ChildElements.Add( imageElement );
				rect.X += 19;
				rect.Width -= 19;
			}

			if ( this.tool is PopupMenuTool && !( this.Parent is ToolbarUIElement && ( (ToolbarUIElement)this.Parent ).Toolbar.IsMainMenuBar ) )
				rect.Width -= 10;

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( old, typeof( TextUIElement ), true ) ?? new TextUIElement( this, string.Empty );
			text.Text = GetDisplayText( this.tool );
			text.Rect = rect;
			this.ChildElements.Add( text );
		}

		private bool IsPressed
		{
			get { return ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver; }
		}

		private bool IsHotTracked
		{
			get { return 0 != ( this.ButtonState & UIElementButtonState.MouseOver ) && this.tool.SharedProps.Enabled; }
		}

		/// <summary>
		/// Draws a border while the mouse is over the tool or it is pressed or checked: 3D edges
		/// in the Standard and Office2000 styles, a flat line in the resolved border colour in the others.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			bool pressed = this.IsPressed;
			UltraToolbarsManager manager = this.tool.ToolbarsManager;
			if ( null != manager && manager.IsFlatStyle )
			{
				if ( pressed || this.IsChecked || this.IsHotTracked )
				{
					Color border = drawParams.AppearanceData.BorderColor.IsEmpty ? SystemColors.Highlight : drawParams.AppearanceData.BorderColor;
					Rectangle rect = this.Rect;
					using ( Pen pen = new Pen( border ) )
						drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
				}
				return;
			}

			if ( pressed || this.IsChecked )
				ControlPaint.DrawBorder3D( drawParams.Graphics, this.Rect, Border3DStyle.SunkenOuter );
			else if ( 0 != ( this.ButtonState & UIElementButtonState.MouseOver ) && this.tool.SharedProps.Enabled )
				ControlPaint.DrawBorder3D( drawParams.Graphics, this.Rect, Border3DStyle.RaisedInner );
		}

		/// <summary>The drop-down arrow of a popup menu off the menu bar.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ToolbarUIElement toolbar = this.Parent as ToolbarUIElement;
			if ( !( this.tool is PopupMenuTool ) || ( null != toolbar && toolbar.Toolbar.IsMainMenuBar ) )
				return;

			Rectangle rect = this.Rect;
			int x = rect.Right - 9;
			int y = rect.Y + rect.Height / 2 - 1;
			Point[] arrow = { new Point( x, y ), new Point( x + 5, y ), new Point( x + 2, y + 3 ) };
			drawParams.Graphics.FillPolygon( SystemBrushes.ControlText, arrow );
		}

		/// <summary>Alt and the left button on the tool start a quick drag of it (customizing at run time).</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraToolbarsManager manager = this.tool.ToolbarsManager;
			if ( null != manager && manager.ProcessQuickCustomizeMouseDown( this.tool, e.Button, Control.ModifierKeys ) )
			{
				captureMouseForElement = this;
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>Letting go ends a quick drag of the tool: it moves to the toolbar under the mouse.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			UltraToolbarsManager manager = this.tool.ToolbarsManager;
			if ( null != manager && manager.ProcessQuickCustomizeMouseUp( e ) )
				return true;

			return base.OnMouseUp( e );
		}

		/// <summary>Clicks the tool: a popup menu drops down below the element.</summary>
		protected internal override void OnClick()
		{
			if ( !this.tool.SharedProps.Enabled )
				return;

			PopupMenuTool menu = this.tool as PopupMenuTool;
			UltraToolbarsManager manager = this.tool.ToolbarsManager;
			if ( null != menu && null != manager )
			{
				Rectangle rect = this.Rect;
				manager.ShowPopup( menu, this.Control, new Point( rect.Left, rect.Bottom ) );
				return;
			}

			this.tool.PerformClick();
		}
	}
}
