using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The back stage of the 2010 application menu: the navigation menu's items down its left side
	/// (a click on a button tool clicks it, on a popup control container tool shows its control) and
	/// the control of the active content tool on its right. Arrow keys, Tab, Enter and Space move and
	/// click through the items; Escape closes it.
	/// </summary>
	internal class BackStageViewControl : PopupControlBase
	{
		private readonly BackStageMenuAgent menuAgent;
		private readonly Panel contentArea;
		private readonly List<KeyValuePair<MenuItemBase, Rectangle>> itemRects = new List<KeyValuePair<MenuItemBase, Rectangle>>();
		private Control content;
		private Control contentOwner;
		private bool contentVisible;

		private BackStageViewControl( BackStageMenuAgent menuAgent ) : base( menuAgent )
		{
			this.menuAgent = menuAgent;
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			this.BackColor = SystemColors.Window;
			this.contentArea = new Panel();
			this.contentArea.BackColor = SystemColors.Window;
			this.Controls.Add( this.contentArea );
		}

		/// <summary>The back stage of the agent, its keyboard navigation started.</summary>
		internal static BackStageViewControl Create( BackStageMenuAgent menuAgent )
		{
			BackStageViewControl control = new BackStageViewControl( menuAgent );
			menuAgent.KeyNavigationManager.Initialize();
			control.RefreshContents();
			return control;
		}

		private NavigationMenu NavigationMenu
		{
			get { return this.menuAgent.ApplicationMenu2010.NavigationMenu; }
		}

		private int NavigationWidth
		{
			get { return Math.Min( this.NavigationMenu.MaxWidthResolved, this.Width ); }
		}

		/// <summary>The navigation menu's items (their places worked out again) and the active content tool's control.</summary>
		internal void RefreshContents()
		{
			this.LayoutItems();
			this.ShowContent( this.NavigationMenu.ActiveContentTool );
		}

		private void LayoutItems()
		{
			this.itemRects.Clear();
			int height = this.Font.Height + 16;
			int y = 8;
			MenuItemsCollection items = this.NavigationMenu.MenuItems;
			for ( int i = 0, count = items.Count; i < count; i++ )
			{
				MenuItemBase item = items[ i ];
				if ( item.Tool.InstanceProps.IsFirstInGroup && i > 0 )
					y += 9;

				this.itemRects.Add( new KeyValuePair<MenuItemBase, Rectangle>( item, new Rectangle( 0, y, this.NavigationWidth, height ) ) );
				y += height;
			}

			this.Invalidate();
		}

		/// <summary>Shows the tool's control on the right (a tool without one clears it).</summary>
		internal void ShowContent( PopupToolBase tool )
		{
			PopupControlContainerToolBase containerTool = tool as PopupControlContainerToolBase;
			Control control = null != containerTool ? containerTool.Control : null;
			if ( control == this.content )
				return;

			this.DetachContent();
			this.content = control;
			if ( null == control )
				return;

			IDictionary<Control, Size> initialSizes = this.menuAgent.InitialControlsSize;
			if ( !initialSizes.ContainsKey( control ) )
				initialSizes.Add( control, control.Size );

			this.contentOwner = control.Parent;
			this.contentVisible = control.Visible;
			control.Location = Point.Empty;
			control.Size = this.contentArea.ClientSize;
			control.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			this.contentArea.Controls.Add( control );
			control.Visible = true;
		}

		/// <summary>The content control shown, or null.</summary>
		internal Control Content
		{
			get { return this.content; }
		}

		/// <summary>The shown control goes back where it was, as visible as it was (it is not the back stage's to dispose).</summary>
		private void DetachContent()
		{
			if ( null != this.content && this.content.Parent == this.contentArea )
			{
				this.contentArea.Controls.Remove( this.content );
				this.content.Visible = this.contentVisible;
				if ( null != this.contentOwner && !this.contentOwner.IsDisposed )
					this.contentOwner.Controls.Add( this.content );
			}

			this.content = null;
			this.contentOwner = null;
		}

		/// <summary>Redraws the tool's item, the one with the focus.</summary>
		internal void BringIntoView( ToolBase tool )
		{
			this.Invalidate();
		}

		/// <summary>The item at the point, or null.</summary>
		internal MenuItemBase ItemFromPoint( Point point )
		{
			foreach ( KeyValuePair<MenuItemBase, Rectangle> pair in this.itemRects )
			{
				if ( pair.Value.Contains( point ) )
					return pair.Key;
			}

			return null;
		}

		/// <summary>The place of the tool's item, or an empty rectangle.</summary>
		internal Rectangle GetItemRect( ToolBase tool )
		{
			foreach ( KeyValuePair<MenuItemBase, Rectangle> pair in this.itemRects )
			{
				if ( pair.Key.Tool == tool )
					return pair.Value;
			}

			return Rectangle.Empty;
		}

		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );
			int left = this.NavigationWidth + 1;
			this.contentArea.Bounds = new Rectangle( left, 0, Math.Max( 0, this.Width - left ), this.Height );
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			this.LayoutItems();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			int navWidth = this.NavigationWidth;
			using ( Brush back = new SolidBrush( SystemColors.Highlight ) )
				g.FillRectangle( back, 0, 0, navWidth, this.Height );

			PopupToolBase active = this.NavigationMenu.ActiveContentTool;
			BackStageMenuAgent.KeyboardNavigationManager keyNav = this.menuAgent.HasKeyNavigationManager ? this.menuAgent.KeyNavigationManager : null;
			foreach ( KeyValuePair<MenuItemBase, Rectangle> pair in this.itemRects )
			{
				MenuItemBase item = pair.Key;
				Rectangle rect = pair.Value;
				if ( item.Tool.InstanceProps.IsFirstInGroup && rect.Y > 8 )
					g.DrawLine( SystemPens.HighlightText, rect.X + 8, rect.Y - 5, rect.Right - 8, rect.Y - 5 );

				if ( item.Tool == active )
					g.FillRectangle( SystemBrushes.ControlDark, rect );

				Color fore = item.Enabled ? SystemColors.HighlightText : SystemColors.GrayText;
				Rectangle textRect = Rectangle.Inflate( rect, -12, 0 );
				Image image = this.menuAgent.ShouldShowImages( item ) ? item.Tool.SharedProps.AppearancesSmall.ResolveImage() : null;
				if ( null != image )
				{
					Size imageSize = this.menuAgent.GetImageBaseSize( item );
					g.DrawImage( image, new Rectangle( textRect.X, rect.Y + ( rect.Height - imageSize.Height ) / 2, imageSize.Width, imageSize.Height ) );
					textRect.X += imageSize.Width + 6;
					textRect.Width -= imageSize.Width + 6;
				}

				TextRenderer.DrawText( g, item.Tool.SharedProps.Caption ?? string.Empty, this.Font, textRect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );

				if ( null != keyNav && keyNav.ShouldDrawFocused( item ) )
					ControlPaint.DrawFocusRectangle( g, Rectangle.Inflate( rect, -2, -2 ) );
			}
		}

		/// <summary>A click on an item: a popup tool shows its content, any other tool is clicked (closing the back stage first if it closes it).</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			if ( e.Button != MouseButtons.Left )
				return;

			MenuItemBase item = this.ItemFromPoint( e.Location );
			if ( null == item || !item.Enabled )
				return;

			item.Activate();
			if ( BackStageMenuAgent.KeyboardNavigationManager.CloseOnToolClick( item.Tool ) )
				this.menuAgent.ApplicationMenu2010.CloseDropDown();

			item.OnClick();
			if ( !this.IsDisposed )
				this.Invalidate();
		}

		/// <summary>The opened back stage takes the focus, so its keys move through its items.</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.Focus();
		}

		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Tab:
				case Keys.Enter:
				case Keys.Space:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>The input keys taken above move and click through the items.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( !e.Handled && this.menuAgent.ShouldHandleNavigationKey( e.KeyCode ) && this.menuAgent.ProcessNavigationKey( e.KeyCode ) )
				e.Handled = true;
		}

		protected override bool ProcessDialogKey( Keys keyData )
		{
			Keys keyCode = keyData & Keys.KeyCode;
			if ( this.menuAgent.ShouldHandleNavigationKey( keyCode ) && this.menuAgent.ProcessNavigationKey( keyCode ) )
				return true;

			return base.ProcessDialogKey( keyData );
		}

		protected override bool ProcessMnemonic( char charCode )
		{
			return this.menuAgent.ProcessMnemonic( charCode ) || base.ProcessMnemonic( charCode );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.DetachContent();

			base.Dispose( disposing );
		}
	}
}
