using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// The area a print preview control draws its pages in: each page white with its image and a
	/// border and shadow; in a thumbnail the preview's current page is framed and a click on a
	/// page selects it.
	/// </summary>
	public class PreviewPageAreaUIElement : UIElement
	{
		/// <summary>Creates the page area.</summary>
		public PreviewPageAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return (UltraPrintPreviewControlBase)this.Control; }
		}

		protected override bool ClipSelf
		{
			get { return true; }
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraPrintPreviewControlBase control = this.PreviewControl;
			UltraPrintPreviewThumbnail thumbnail = control as UltraPrintPreviewThumbnail;
			int selected = null != thumbnail ? thumbnail.SelectedPage : 0;
			Graphics g = drawParams.Graphics;
			Rectangle area = this.Rect;
			Region oldClip = g.Clip;
			g.SetClip( area, System.Drawing.Drawing2D.CombineMode.Intersect );

			try
			{
				foreach ( KeyValuePair<UltraPreviewPageInfo, Rectangle> page in control.GetPageRects() )
				{
					Rectangle rect = page.Value;
					if ( false == rect.IntersectsWith( area ) )
						continue;

					Rectangle shadow = rect;
					shadow.Offset( 3, 3 );
					g.FillRectangle( SystemBrushes.ControlDarkDark, shadow );
					g.FillRectangle( Brushes.White, rect );

					if ( null != page.Key.Image )
						g.DrawImage( page.Key.Image, rect );

					g.DrawRectangle( Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );

					if ( page.Key.PageNumber == selected )
					{
						Rectangle frame = rect;
						frame.Inflate( 2, 2 );
						using ( Pen pen = new Pen( SystemColors.Highlight, 3 ) )
							g.DrawRectangle( pen, frame );
					}
				}
			}
			finally
			{
				g.Clip = oldClip;
			}
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.PreviewControl as UltraPrintPreviewThumbnail;
			if ( null == thumbnail || e.Button != MouseButtons.Left )
				return false;

			foreach ( KeyValuePair<UltraPreviewPageInfo, Rectangle> page in thumbnail.GetPageRects() )
			{
				if ( page.Value.Contains( e.Location ) )
				{
					thumbnail.SelectPage( page.Key.PageNumber );
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>The square between a print preview control's two scroll bars.</summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
		/// <summary>Creates the square.</summary>
		public ScrollbarIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.Graphics.FillRectangle( SystemBrushes.Control, this.Rect );
		}
	}
}
