using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ribbon at the top of the manager's top dock area: the quick access toolbar's tools,
	/// the row of tabs, and the groups of the selected tab (tools over each group's caption),
	/// with the key tips shown over them.
	/// </summary>
	public class RibbonUIElement : UIElement
	{
		internal const int QatHeight = 24;
		internal const int TabRowHeight = 22;

		private readonly Ribbon ribbon;

		public RibbonUIElement( UIElement parent, Ribbon ribbon ) : base( parent )
		{
			this.ribbon = ribbon;
		}

		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		/// <summary>The height of the group area: a row of tools over the groups' captions.</summary>
		internal static int GetGroupAreaHeight( Font font )
		{
			// For example, a tool height of 22 and a font height of 13 give 47; the whole ribbon
			// is then 24 + 22 + 47 = 93.
			return UltraToolbarsDockArea.GetToolHeight( font ) + font.Height + 12;
		}

		/// <summary>The height of the whole ribbon.</summary>
		internal static int GetHeight( Font font )
		{
			return QatHeight + TabRowHeight + GetGroupAreaHeight( font );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlLight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			// The old children are kept and the collection is nulled, so ChildElements starts
			// empty. Existing elements are then taken from the old ones by type and context and
			// reused instead of recreated.
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;
			Font font = this.Control.Font;
			Rectangle rect = this.Rect;

			// The quick access toolbar's tools.
			int x = rect.X + 4;
			if ( this.ribbon.QuickAccessToolbar.Visible )
			{
				foreach ( ToolBase tool in this.ribbon.QuickAccessToolbar.Tools )
				{
					if ( !tool.SharedProps.Visible )
						continue;

					ToolUIElement element = (ToolUIElement)UIElement.ExtractExistingElement( old, typeof( ToolUIElement ), false, tool ) ?? new ToolUIElement( this, tool );
					int width = UltraToolbarsDockArea.MeasureTool( tool, null, font ).Width;
					element.Rect = new Rectangle( x, rect.Y + 1, width, QatHeight - 2 );
					this.ChildElements.Add( element );
					x += width;
				}
			}

			// The tabs, after the 2010 application menu's file menu button.
			x = rect.X + 4;
			if ( this.ribbon.FileMenuStyle == FileMenuStyle.ApplicationMenu2010 )
			{
				ApplicationMenu2010ButtonUIElement button = (ApplicationMenu2010ButtonUIElement)UIElement.ExtractExistingElement( old, typeof( ApplicationMenu2010ButtonUIElement ), true ) ?? new ApplicationMenu2010ButtonUIElement( this, this.ribbon );
				// Widths are measured without the mnemonic ampersand, plus 16 pixels of room.
				int width = TextRenderer.MeasureText( ToolUIElement.StripMnemonic( this.ribbon.FileMenuButtonCaptionResolved ), font ).Width + 16;
				button.Rect = new Rectangle( x, rect.Y + QatHeight, width, TabRowHeight );
				button.DirtyChildElements( false );
				this.ChildElements.Add( button );
				x += width + 2;
			}

			RibbonTab selected = this.ribbon.SelectedTab;
			foreach ( RibbonTab tab in this.ribbon.Tabs )
			{
				if ( !tab.Visible )
					continue;

				RibbonTabItemUIElement element = (RibbonTabItemUIElement)UIElement.ExtractExistingElement( old, typeof( RibbonTabItemUIElement ), false, tab ) ?? new RibbonTabItemUIElement( this, tab );
				int width = TextRenderer.MeasureText( ToolUIElement.StripMnemonic( tab.Caption ), font ).Width + 16;
				element.Rect = new Rectangle( x, rect.Y + QatHeight, width, TabRowHeight );
				element.DirtyChildElements( false );
				this.ChildElements.Add( element );
				x += width;
			}

			// The selected tab's groups.
			x = rect.X + 2;
			int groupTop = rect.Y + QatHeight + TabRowHeight;
			int groupHeight = GetGroupAreaHeight( font );
			// With no selected tab, no groups are shown.
			if ( null != selected )
			{
				foreach ( RibbonGroup group in selected.Groups )
				{
					RibbonGroupUIElement element = (RibbonGroupUIElement)UIElement.ExtractExistingElement( old, typeof( RibbonGroupUIElement ), false, group ) ?? new RibbonGroupUIElement( this, group );
					int width = element.MeasureWidth( font );
					// Groups are inset by 2 pixels top and bottom, with a 2-pixel gap between
					// them.
					element.Rect = new Rectangle( x, groupTop + 2, width, groupHeight - 4 );
					element.DirtyChildElements( false );
					this.ChildElements.Add( element );
					x += width + 2;
				}
			}

			// The key tips, over the tools and tabs they pick.
			foreach ( KeyTip keyTip in this.ribbon.KeyTipManager.KeyTips )
			{
				UIElement target = this.GetDescendant( keyTip.Target is RibbonTab ? typeof( RibbonTabItemUIElement ) : typeof( ToolUIElement ), keyTip.Target );
				if ( null == target )
					continue;

				KeyTipUIElement element = new KeyTipUIElement( this, keyTip );
				Size size = TextRenderer.MeasureText( keyTip.Value, font );
				size = new Size( size.Width + 4, size.Height + 2 );
				Rectangle targetRect = target.Rect;
				// The tip is centred on the target and straddles its bottom edge. For example, a
				// target at x 10 with width 40 and bottom 60, and text measuring 12 by 14, gives a
				// tip of 16 by 16 at x 22, y 50.
				element.Rect = new Rectangle( targetRect.X + ( targetRect.Width - size.Width ) / 2, targetRect.Bottom - size.Height / 2 - 2, size.Width, size.Height );
				this.ChildElements.Add( element );
			}
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			int y = rect.Y + QatHeight + TabRowHeight;
			drawParams.Graphics.DrawLine( SystemPens.ControlDark, rect.X, y, rect.Right, y );
		}
	}

	/// <summary>A tab in the ribbon's tab row: a click selects it.</summary>
	public class RibbonTabItemUIElement : UIElement
	{
		private readonly RibbonTab tab;

		public RibbonTabItemUIElement( UIElement parent, RibbonTab tab ) : base( parent )
		{
			this.tab = tab;
		}

		public RibbonTab Tab
		{
			get { return this.tab; }
		}

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// The tab is the context for any type it is an instance of; other types go to the
			// base.
			if ( null != type && type.IsInstanceOfType( this.tab ) )
				return this.tab;

			return base.GetContext( type, checkParentElementContexts );
		}

		private bool IsSelected
		{
			get { return this.tab.Ribbon.TabManager.SelectedTabItem == this.tab; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.IsSelected && 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( old, typeof( TextUIElement ), true ) ?? new TextUIElement( this, string.Empty );
			text.Text = ToolUIElement.StripMnemonic( this.tab.Caption );
			Rectangle rect = this.Rect;
			// The caption is inset 6 pixels at each side and 2 at top and bottom, within the 16
			// pixels the ribbon adds to the measured width.
			rect.Inflate( -6, -2 );
			text.Rect = rect;
			this.ChildElements.Add( text );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( !this.IsSelected )
				return;

			Rectangle rect = this.Rect;
			Graphics g = drawParams.Graphics;
			// Only the left, top and right sides are drawn, so the selected tab stays open to the
			// group area below. Right minus 1 is the last pixel inside the tab.
			g.DrawLine( SystemPens.ControlDark, rect.X, rect.Bottom, rect.X, rect.Y );
			g.DrawLine( SystemPens.ControlDark, rect.X, rect.Y, rect.Right - 1, rect.Y );
			g.DrawLine( SystemPens.ControlDark, rect.Right - 1, rect.Y, rect.Right - 1, rect.Bottom );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.tab.Ribbon.SelectedTab = this.tab;
			return true;
		}
	}

	/// <summary>A group of the selected tab: its tools in a row over its caption.</summary>
	public class RibbonGroupUIElement : UIElement
	{
		private readonly RibbonGroup group;

		public RibbonGroupUIElement( UIElement parent, RibbonGroup group ) : base( parent )
		{
			this.group = group;
		}

		public RibbonGroup Group
		{
			get { return this.group; }
		}

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.group ) )
				return this.group;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The width of the group: its tools' or its caption's, the wider.</summary>
		internal int MeasureWidth( Font font )
		{
			// The 8 pixels give 4 on each side of the tools, matching the 4-pixel start in
			// PositionChildElements. For example, tools 30 and 40 wide give 78; a caption
			// measuring 100 raises that to 112.
			int tools = 8;
			foreach ( ToolBase tool in this.group.Tools )
			{
				if ( tool.SharedProps.Visible )
					tools += UltraToolbarsDockArea.MeasureTool( tool, null, font ).Width;
			}

			return Math.Max( tools, TextRenderer.MeasureText( ToolUIElement.StripMnemonic( this.group.Caption ), font ).Width + 12 );
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;
			Font font = this.Control.Font;
			Rectangle rect = this.Rect;
			int toolHeight = UltraToolbarsDockArea.GetToolHeight( font );

			int x = rect.X + 4;
			foreach ( ToolBase tool in this.group.Tools )
			{
				if ( !tool.SharedProps.Visible )
					continue;

				ToolUIElement element = (ToolUIElement)UIElement.ExtractExistingElement( old, typeof( ToolUIElement ), false, tool ) ?? new ToolUIElement( this, tool );
				int width = UltraToolbarsDockArea.MeasureTool( tool, null, font ).Width;
				element.Rect = new Rectangle( x, rect.Y + 3, width, toolHeight );
				element.DirtyChildElements( false );
				this.ChildElements.Add( element );
				x += width;
			}

			TextUIElement caption = (TextUIElement)UIElement.ExtractExistingElement( old, typeof( TextUIElement ), true ) ?? new TextUIElement( this, string.Empty );
			caption.Text = ToolUIElement.StripMnemonic( this.group.Caption );
			// The caption sits in the bottom font height plus 2 pixels, 4 pixels above the group's
			// bottom.
			caption.Rect = new Rectangle( rect.X + 2, rect.Bottom - font.Height - 4, rect.Width - 4, font.Height + 2 );
			this.ChildElements.Add( caption );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.Graphics.DrawLine( SystemPens.ControlDark, rect.Right - 1, rect.Y + 2, rect.Right - 1, rect.Bottom - 2 );
		}
	}

	/// <summary>A key tip: its letters in a small box over the tool or tab it picks.</summary>
	public class KeyTipUIElement : UIElement
	{
		private readonly string value;

		internal KeyTipUIElement( UIElement parent, KeyTip keyTip ) : base( parent )
		{
			this.value = keyTip.Value;
		}

		/// <summary>The key tip's letters.</summary>
		public string Value
		{
			get { return this.value; }
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			Graphics g = drawParams.Graphics;
			g.FillRectangle( SystemBrushes.Info, rect );
			// Width and height are less 1 because DrawRectangle draws the outline one pixel wider
			// and taller than the given size.
			g.DrawRectangle( SystemPens.InfoText, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
			TextRenderer.DrawText( g, this.value, this.Control.Font, rect, SystemColors.InfoText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
		}
	}
}
