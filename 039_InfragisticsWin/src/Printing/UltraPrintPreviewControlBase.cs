using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// The base of the print preview control and its thumbnail: shows the pages of a preview, one
	/// under the other, centred, at the control's page scale, with scroll bars (drawn as elements)
	/// when they do not fit.
	/// </summary>
	public abstract class UltraPrintPreviewControlBase : UltraControlBase, ISupportInitialize
	{
		internal const int PageSpacing = 10;

		private UltraPrintPreviewControlUIElement controlElement;
		private PreviewSettings settings = new PreviewSettings();
		private PreviewMetrics metrics;
		private bool isVerticalScrollBarVisible;
		private bool isHorizontalScrollBarVisible;

		/// <summary>Creates the control with the dark back color pages show on.</summary>
		protected UltraPrintPreviewControlBase()
		{
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			this.BackColor = SystemColors.ControlDark;
			this.metrics = new PreviewMetrics( this );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraPrintPreviewControlUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The back color (set by the designer's code).</summary>
		[Browsable( false )]
		public Color BackColorInternal
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		/// <summary>The border and focus settings.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PreviewSettings Settings
		{
			get { return this.settings; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.settings.BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.settings.BorderStyle; }
		}

		internal PreviewMetrics Metrics
		{
			get { return this.metrics; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>The pages shown, or null before a preview was generated.</summary>
		internal abstract UltraPreviewPageInfoCollection PreviewPages { get; }

		/// <summary>Pixels per hundredth of an inch of the pages, for the width the pages get.</summary>
		internal abstract double GetPageScale( int availableWidth );

		internal virtual void ResolveMainElemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#region Layout

		internal int VerticalScrollBarWidth
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		internal int HorizontalScrollBarHeight
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		internal bool IsVerticalScrollBarVisible
		{
			get
			{
				this.CalculateLayout();
				return this.isVerticalScrollBarVisible;
			}
		}

		internal bool IsHorizontalScrollBarVisible
		{
			get
			{
				this.CalculateLayout();
				return this.isHorizontalScrollBarVisible;
			}
		}

		private Rectangle ClientAreaInsideBorders
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				int border = UIElement.GetBorderWidth( this.BorderStyleResolved );
				rect.Inflate( -border, -border );
				return rect;
			}
		}

		/// <summary>The page area: inside the borders, less the scroll bars shown.</summary>
		internal Rectangle PageAreaRect
		{
			get
			{
				this.CalculateLayout();
				Rectangle rect = this.ClientAreaInsideBorders;
				if ( this.isVerticalScrollBarVisible )
					rect.Width -= this.VerticalScrollBarWidth;
				if ( this.isHorizontalScrollBarVisible )
					rect.Height -= this.HorizontalScrollBarHeight;
				return rect;
			}
		}

		/// <summary>The size of the pages laid out one under the other, with the spacing around them.</summary>
		private Size GetContentSize( double scale )
		{
			UltraPreviewPageInfoCollection pages = this.PreviewPages;
			int width = 0, height = PageSpacing;

			for ( int i = 0; null != pages && i < pages.Count; i++ )
			{
				Size size = ScaleSize( pages[ i ].PhysicalSize, scale );
				width = Math.Max( width, size.Width + 2 * PageSpacing );
				height += size.Height + PageSpacing;
			}

			return new Size( width, height );
		}

		private static Size ScaleSize( Size size, double scale )
		{
			return new Size( Math.Max( 1, (int)Math.Round( size.Width * scale ) ), Math.Max( 1, (int)Math.Round( size.Height * scale ) ) );
		}

		/// <summary>Decides which scroll bars show and sets their ranges from the pages' size.</summary>
		private void CalculateLayout()
		{
			Rectangle area = this.ClientAreaInsideBorders;
			Size content = this.GetContentSize( this.GetPageScale( area.Width ) );

			bool vertical = content.Height > area.Height;
			if ( vertical )
				content = this.GetContentSize( this.GetPageScale( area.Width - this.VerticalScrollBarWidth ) );
			bool horizontal = content.Width > area.Width - ( vertical ? this.VerticalScrollBarWidth : 0 );
			if ( horizontal && false == vertical )
				vertical = content.Height > area.Height - this.HorizontalScrollBarHeight;

			this.isVerticalScrollBarVisible = vertical;
			this.isHorizontalScrollBarVisible = horizontal;

			int viewWidth = Math.Max( 1, area.Width - ( vertical ? this.VerticalScrollBarWidth : 0 ) );
			int viewHeight = Math.Max( 1, area.Height - ( horizontal ? this.HorizontalScrollBarHeight : 0 ) );
			SetRange( this.metrics.VerticalScrollInfo, content.Height, viewHeight );
			SetRange( this.metrics.HorizontalScrollInfo, content.Width, viewWidth );
		}

		private static void SetRange( ScrollBarInfo info, int content, int view )
		{
			info.Minimum = 0;
			info.Maximum = Math.Max( 0, content - 1 );
			info.LargeChange = view;
			info.Value = Math.Max( 0, Math.Min( info.Value, info.MaximumDragValue ) );
			if ( content <= view )
				info.Value = 0;
		}

		/// <summary>The pages and their rectangles in the control, after scrolling.</summary>
		internal List<KeyValuePair<UltraPreviewPageInfo, Rectangle>> GetPageRects()
		{
			List<KeyValuePair<UltraPreviewPageInfo, Rectangle>> result = new List<KeyValuePair<UltraPreviewPageInfo, Rectangle>>();
			UltraPreviewPageInfoCollection pages = this.PreviewPages;
			if ( null == pages )
				return result;

			Rectangle area = this.PageAreaRect;
			double scale = this.GetPageScale( area.Width );
			int contentWidth = Math.Max( area.Width, this.GetContentSize( scale ).Width );
			int y = area.Y + PageSpacing - this.metrics.VerticalScrollInfo.Value;

			for ( int i = 0; i < pages.Count; i++ )
			{
				Size size = ScaleSize( pages[ i ].PhysicalSize, scale );
				int x = area.X + ( contentWidth - size.Width ) / 2 - this.metrics.HorizontalScrollInfo.Value;
				result.Add( new KeyValuePair<UltraPreviewPageInfo, Rectangle>( pages[ i ], new Rectangle( x, y, size.Width, size.Height ) ) );
				y += size.Height + PageSpacing;
			}

			return result;
		}

		/// <summary>The scroll position that shows the page (1-based) at the top.</summary>
		internal int GetPageScrollPosition( int pageNumber )
		{
			List<KeyValuePair<UltraPreviewPageInfo, Rectangle>> rects = this.GetPageRects();
			if ( pageNumber < 1 || pageNumber > rects.Count )
				return this.metrics.VerticalScrollInfo.Value;

			return rects[ pageNumber - 1 ].Value.Y - this.PageAreaRect.Y - PageSpacing + this.metrics.VerticalScrollInfo.Value;
		}

		/// <summary>The page (1-based) nearest the top of the view; 0 without pages.</summary>
		internal int GetTopPageNumber()
		{
			int top = this.PageAreaRect.Y;
			int current = 0;

			foreach ( KeyValuePair<UltraPreviewPageInfo, Rectangle> page in this.GetPageRects() )
			{
				if ( current == 0 || page.Value.Top <= top + PageSpacing )
					current = page.Key.PageNumber;
			}

			return current;
		}

		/// <summary>Scrolls to the position, within the range.</summary>
		internal void ScrollTo( ScrollBarInfo info, int value )
		{
			this.CalculateLayout();
			info.Value = Math.Max( info.Minimum, Math.Min( value, info.MaximumDragValue ) );
		}

		/// <summary>Lays the pages out again and repaints.</summary>
		internal void DirtyPreview()
		{
			this.ControlUIElement.DirtyChildElements( true );
			this.Invalidate();
		}

		#endregion Layout

		/// <summary>The wheel scrolls the pages.</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			ScrollBarInfo info = this.metrics.VerticalScrollInfo;
			this.ScrollTo( info, info.Value - e.Delta / 120 * SystemInformation.MouseWheelScrollLines * 16 );
		}

		/// <summary>Takes the arrow and page keys for the key mappings.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
				case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			this.DirtyPreview();
		}

		/// <summary>
		/// Runs a scroll action on the scroll bars (the thumbnail's scroll actions have the same
		/// values as the control's); false for actions that are no scroll.
		/// </summary>
		internal bool PerformScroll( UltraPrintPreviewControlAction action )
		{
			ScrollBarInfo vertical = this.metrics.VerticalScrollInfo;
			ScrollBarInfo horizontal = this.metrics.HorizontalScrollInfo;
			int line = 16;

			switch ( action )
			{
				case UltraPrintPreviewControlAction.ScrollUp: this.ScrollTo( vertical, vertical.Value - line ); return true;
				case UltraPrintPreviewControlAction.ScrollDown: this.ScrollTo( vertical, vertical.Value + line ); return true;
				case UltraPrintPreviewControlAction.ScrollLeft: this.ScrollTo( horizontal, horizontal.Value - line ); return true;
				case UltraPrintPreviewControlAction.ScrollRight: this.ScrollTo( horizontal, horizontal.Value + line ); return true;
				case UltraPrintPreviewControlAction.ScrollPageUp: this.ScrollTo( vertical, vertical.Value - vertical.LargeChange ); return true;
				case UltraPrintPreviewControlAction.ScrollPageDown: this.ScrollTo( vertical, vertical.Value + vertical.LargeChange ); return true;
				case UltraPrintPreviewControlAction.ScrollPageLeft: this.ScrollTo( horizontal, horizontal.Value - horizontal.LargeChange ); return true;
				case UltraPrintPreviewControlAction.ScrollPageRight: this.ScrollTo( horizontal, horizontal.Value + horizontal.LargeChange ); return true;
				case UltraPrintPreviewControlAction.ScrollToTop: this.ScrollTo( vertical, vertical.Minimum ); return true;
				case UltraPrintPreviewControlAction.ScrollToBottom: this.ScrollTo( vertical, vertical.MaximumDragValue ); return true;
				case UltraPrintPreviewControlAction.ScrollToLeft: this.ScrollTo( horizontal, horizontal.Minimum ); return true;
				case UltraPrintPreviewControlAction.ScrollToRight: this.ScrollTo( horizontal, horizontal.MaximumDragValue ); return true;
			}

			return false;
		}
	}

	/// <summary>The border and focus settings of a print preview control.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class PreviewSettings
	{
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private bool acceptsFocus = true;

		/// <summary>The control's border; Default draws a solid one.</summary>
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>Whether a click gives the control the focus.</summary>
		[DefaultValue( true )]
		public bool AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set { this.acceptsFocus = value; }
		}
	}

	/// <summary>The scroll bars of a print preview control.</summary>
	internal class PreviewMetrics
	{
		private ScrollBarInfo verticalScrollInfo;
		private ScrollBarInfo horizontalScrollInfo;

		internal PreviewMetrics( UltraPrintPreviewControlBase control )
		{
			this.verticalScrollInfo = new ScrollBarInfo( control, Orientation.Vertical, null );
			this.horizontalScrollInfo = new ScrollBarInfo( control, Orientation.Horizontal, null );
			this.verticalScrollInfo.ValueChanged += delegate { control.DirtyPreview(); };
			this.horizontalScrollInfo.ValueChanged += delegate { control.DirtyPreview(); };
		}

		internal ScrollBarInfo VerticalScrollInfo { get { return this.verticalScrollInfo; } }

		internal ScrollBarInfo HorizontalScrollInfo { get { return this.horizontalScrollInfo; } }
	}
}
