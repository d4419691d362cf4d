using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The control the <see cref="DragDropIndicatorManager"/> moves with the mouse while dragging:
	/// it shows a picture of the dragged elements (or a given image), cut to their shape.
	/// </summary>
	[ToolboxItem( false )]
	public class DragIndicatorControl : Control
	{
		private Image image;

		/// <summary>
		/// Creates a drag indicator that shows nothing until it is initialized.
		/// </summary>
		public DragIndicatorControl()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
		}

		/// <summary>
		/// Shows a picture of the element; null clears the indicator.
		/// </summary>
		public void Initialize( UIElement element )
		{
			this.Initialize( null == element ? null : new UIElement[] { element } );
		}

		/// <summary>
		/// Shows a picture of the elements, drawn by their control, in the rectangle that holds them
		/// all and cut to the elements' own rectangles; null or no elements clear the indicator.
		/// </summary>
		public void Initialize( UIElement[] elements )
		{
			Rectangle bounds = Rectangle.Empty;
			ControlUIElementBase controlElement = null;

			if ( null != elements )
			{
				foreach ( UIElement element in elements )
				{
					if ( null == element || element.Rect.Width <= 0 || element.Rect.Height <= 0 )
						continue;

					if ( null == controlElement )
						controlElement = element.ControlElement;

					bounds = bounds.IsEmpty ? element.Rect : Rectangle.Union( bounds, element.Rect );
				}
			}

			if ( null == controlElement || bounds.IsEmpty )
			{
				this.Initialize( null, null );
				return;
			}

			Bitmap bitmap = new Bitmap( bounds.Width, bounds.Height );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				g.TranslateTransform( -bounds.X, -bounds.Y );
				controlElement.Draw( g, bounds, false, AlphaBlendMode.Disabled );
			}

			Region region = new Region( Rectangle.Empty );
			foreach ( UIElement element in elements )
			{
				if ( null == element || element.Rect.Width <= 0 || element.Rect.Height <= 0 )
					continue;

				Rectangle rect = element.Rect;
				rect.Offset( -bounds.X, -bounds.Y );
				region.Union( rect );
			}

			this.Initialize( bitmap, region );
		}

		/// <summary>
		/// Shows the image, cut to the region when one is given; with neither the indicator is cleared.
		/// </summary>
		public void Initialize( Image image, Region imageRegion )
		{
			this.image = image;

			Region oldRegion = this.Region;
			this.Region = imageRegion;
			if ( null != oldRegion && oldRegion != imageRegion )
				oldRegion.Dispose();

			if ( null != image )
				this.Size = image.Size;
			else if ( null != imageRegion )
			{
				using ( Graphics g = this.CreateGraphics() )
					this.Size = Size.Ceiling( imageRegion.GetBounds( g ).Size );
			}
			else
				this.Size = Size.Empty;

			this.Invalidate();
		}

		/// <summary>
		/// Draws the image.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			if ( null != this.image )
				e.Graphics.DrawImage( this.image, new Rectangle( Point.Empty, this.image.Size ) );
			else
				base.OnPaint( e );
		}
	}
}
