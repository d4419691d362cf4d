using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// The control the <see cref="DragDropIndicatorManager"/> shows where a dragged item would be
	/// dropped: a pair of opposing arrows at the ends of the drop line (small or large), a frame
	/// around the drop target, or the custom arrow images of its <see cref="DragDropIndicatorSettings"/>.
	/// The control is cut to the shape it draws, so what lies between the arrows stays visible.
	/// </summary>
	[ToolboxItem( false )]
	public class DropIndicatorControl : Control
	{
		private const int RectangleFrameWidth = 2;

		private ComponentRole componentRole;
		private Brush brush;
		private DragDropIndicatorSettings dragDropIndicatorSettings;
		private Orientation orientation = Orientation.Vertical;
		private Size itemSize = Size.Empty;
		private DragDropIndicatorManager.ArrowSize arrowSize = DragDropIndicatorManager.ArrowSize.Small;
		private DragDropIndicatorManager.IndicatorShape shape = DragDropIndicatorManager.IndicatorShape.Arrows;

		/// <summary>
		/// Creates a drop indicator for the component with the given app styling role (may be null).
		/// </summary>
		public DropIndicatorControl( ComponentRole componentRole )
		{
			this.componentRole = componentRole;

			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
		}

		#region Properties

		/// <summary>
		/// The brush the indicator is filled with; when null, the Color of the settings, else the
		/// system highlight color.
		/// </summary>
		public Brush Brush
		{
			get { return this.brush; }
			set
			{
				this.brush = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The settings with the custom arrow images and the color of the indicator.
		/// </summary>
		public DragDropIndicatorSettings DragDropIndicatorSettings
		{
			get
			{
				if ( null == this.dragDropIndicatorSettings )
					this.dragDropIndicatorSettings = new DragDropIndicatorSettings();

				return this.dragDropIndicatorSettings;
			}
			set
			{
				this.dragDropIndicatorSettings = value;
				this.UpdateShape();
			}
		}

		internal bool HasDragDropIndicatorSettings
		{
			get { return null != this.dragDropIndicatorSettings; }
		}

		/// <summary>
		/// Vertical: the arrows point down and up at the ends of a vertical drop line (between items
		/// side by side); Horizontal: they point right and left at the ends of a horizontal line.
		/// </summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if ( this.orientation == value )
					return;

				this.orientation = value;
				this.UpdateShape();
			}
		}

		/// <summary>
		/// The size of the drop target the indicator marks.
		/// </summary>
		public Size ItemSize
		{
			get { return this.itemSize; }
			set
			{
				if ( this.itemSize == value )
					return;

				this.itemSize = value;
				this.UpdateShape();
			}
		}

		/// <summary>
		/// The size of the built-in arrows.
		/// </summary>
		public DragDropIndicatorManager.ArrowSize DropIndicatorArrowSize
		{
			get { return this.arrowSize; }
			set
			{
				if ( this.arrowSize == value )
					return;

				this.arrowSize = value;
				this.UpdateShape();
			}
		}

		/// <summary>
		/// Whether arrows, a frame or the custom images are drawn.
		/// </summary>
		public DragDropIndicatorManager.IndicatorShape DropIndicatorShape
		{
			get { return this.shape; }
			set
			{
				if ( this.shape == value )
					return;

				this.shape = value;
				this.UpdateShape();
			}
		}

		#endregion // Properties

		#region GetDropIndicatorLocation

		/// <summary>
		/// Where the indicator goes for the drop target's rectangle: centred on the edge the alignment
		/// names (Top or Left the near edge, Bottom or Right the far one) with the arrows beyond the
		/// ends of the target; a frame sits on the target itself.
		/// </summary>
		public Point GetDropIndicatorLocation( Rectangle dropRect, IndicatorAlignment alignment )
		{
			if ( this.shape == DragDropIndicatorManager.IndicatorShape.Rectangle )
				return dropRect.Location;

			Size first, second;
			this.GetArrowSizes( out first, out second );

			bool farEdge = alignment == IndicatorAlignment.Bottom || alignment == IndicatorAlignment.Right;

			if ( this.orientation == Orientation.Vertical )
			{
				int lineX = farEdge ? dropRect.Right : dropRect.Left;
				return new Point( lineX - this.Width / 2, dropRect.Top - first.Height );
			}

			int lineY = farEdge ? dropRect.Bottom : dropRect.Top;
			return new Point( dropRect.Left - first.Width, lineY - this.Height / 2 );
		}

		#endregion // GetDropIndicatorLocation

		#region Layout and drawing

		private bool UsesCustomImages
		{
			get
			{
				return this.shape == DragDropIndicatorManager.IndicatorShape.CustomImage &&
					null != this.FirstImage && null != this.SecondImage;
			}
		}

		// The image before the drop line's start (top, or left) and after its end (bottom, or right).
		private Image FirstImage
		{
			get
			{
				if ( !this.HasDragDropIndicatorSettings )
					return null;

				return this.orientation == Orientation.Vertical ?
					this.dragDropIndicatorSettings.ImageTopResolved : this.dragDropIndicatorSettings.ImageLeftResolved;
			}
		}

		private Image SecondImage
		{
			get
			{
				if ( !this.HasDragDropIndicatorSettings )
					return null;

				return this.orientation == Orientation.Vertical ?
					this.dragDropIndicatorSettings.ImageBottomResolved : this.dragDropIndicatorSettings.ImageRightResolved;
			}
		}

		// The bounding sizes of the two arrows, as laid out (the depth along the drop line).
		private void GetArrowSizes( out Size first, out Size second )
		{
			if ( this.UsesCustomImages )
			{
				first = this.FirstImage.Size;
				second = this.SecondImage.Size;
				return;
			}

			int breadth = this.arrowSize == DragDropIndicatorManager.ArrowSize.Large ? 15 : 9;
			int depth = this.arrowSize == DragDropIndicatorManager.ArrowSize.Large ? 8 : 5;

			first = second = this.orientation == Orientation.Vertical ?
				new Size( breadth, depth ) : new Size( depth, breadth );
		}

		// The rectangles of the two arrows in the control.
		private void GetArrowRects( out Rectangle first, out Rectangle second )
		{
			Size firstSize, secondSize;
			this.GetArrowSizes( out firstSize, out secondSize );

			if ( this.orientation == Orientation.Vertical )
			{
				first = new Rectangle( new Point( ( this.Width - firstSize.Width ) / 2, 0 ), firstSize );
				second = new Rectangle( new Point( ( this.Width - secondSize.Width ) / 2, this.Height - secondSize.Height ), secondSize );
			}
			else
			{
				first = new Rectangle( new Point( 0, ( this.Height - firstSize.Height ) / 2 ), firstSize );
				second = new Rectangle( new Point( this.Width - secondSize.Width, ( this.Height - secondSize.Height ) / 2 ), secondSize );
			}
		}

		// The triangles of the built-in arrows, each pointing at the drop line.
		private GraphicsPath CreateArrowsPath()
		{
			Rectangle first, second;
			this.GetArrowRects( out first, out second );

			GraphicsPath path = new GraphicsPath();
			if ( this.orientation == Orientation.Vertical )
			{
				path.AddPolygon( new Point[] { new Point( first.Left, first.Top ), new Point( first.Right, first.Top ), new Point( first.Left + first.Width / 2, first.Bottom ) } );
				path.CloseFigure();
				path.AddPolygon( new Point[] { new Point( second.Left, second.Bottom ), new Point( second.Right, second.Bottom ), new Point( second.Left + second.Width / 2, second.Top ) } );
			}
			else
			{
				path.AddPolygon( new Point[] { new Point( first.Left, first.Top ), new Point( first.Left, first.Bottom ), new Point( first.Right, first.Top + first.Height / 2 ) } );
				path.CloseFigure();
				path.AddPolygon( new Point[] { new Point( second.Right, second.Top ), new Point( second.Right, second.Bottom ), new Point( second.Left, second.Top + second.Height / 2 ) } );
			}
			return path;
		}

		// Sizes the control for the shape and cuts it to what it draws.
		private void UpdateShape()
		{
			Region region;

			if ( this.shape == DragDropIndicatorManager.IndicatorShape.Rectangle )
			{
				this.Size = this.itemSize;

				Rectangle outer = new Rectangle( Point.Empty, this.itemSize );
				Rectangle inner = Rectangle.Inflate( outer, -RectangleFrameWidth, -RectangleFrameWidth );
				region = new Region( outer );
				if ( inner.Width > 0 && inner.Height > 0 )
					region.Exclude( inner );
			}
			else
			{
				Size first, second;
				this.GetArrowSizes( out first, out second );

				if ( this.orientation == Orientation.Vertical )
					this.Size = new Size( Math.Max( first.Width, second.Width ), first.Height + this.itemSize.Height + second.Height );
				else
					this.Size = new Size( first.Width + this.itemSize.Width + second.Width, Math.Max( first.Height, second.Height ) );

				if ( this.UsesCustomImages )
				{
					Rectangle firstRect, secondRect;
					this.GetArrowRects( out firstRect, out secondRect );
					region = new Region( firstRect );
					region.Union( secondRect );
				}
				else
				{
					using ( GraphicsPath path = this.CreateArrowsPath() )
						region = new Region( path );
				}
			}

			Region oldRegion = this.Region;
			this.Region = region;
			if ( null != oldRegion )
				oldRegion.Dispose();

			this.Invalidate();
		}

		/// <summary>
		/// Draws the arrows, the frame or the custom images.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			if ( this.UsesCustomImages && this.shape != DragDropIndicatorManager.IndicatorShape.Rectangle )
			{
				Rectangle first, second;
				this.GetArrowRects( out first, out second );
				e.Graphics.DrawImage( this.FirstImage, first );
				e.Graphics.DrawImage( this.SecondImage, second );
				return;
			}

			Brush fill = this.brush;
			SolidBrush ownBrush = null;
			if ( null == fill )
			{
				Color color = this.HasDragDropIndicatorSettings ? this.dragDropIndicatorSettings.Color : Color.Empty;
				fill = ownBrush = new SolidBrush( color.IsEmpty ? SystemColors.Highlight : color );
			}

			try
			{
				if ( this.shape == DragDropIndicatorManager.IndicatorShape.Rectangle )
					e.Graphics.FillRectangle( fill, this.ClientRectangle );
				else
				{
					using ( GraphicsPath path = this.CreateArrowsPath() )
						e.Graphics.FillPath( fill, path );
				}
			}
			finally
			{
				if ( null != ownBrush )
					ownBrush.Dispose();
			}
		}

		#endregion // Layout and drawing
	}
}
