using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// The root element of an open radial menu: the menu's circle, with the ring of tool wedges and
	/// the centre button, or an open numeric tool's value arc around its image, text and value.
	/// </summary>
	internal class RadialMenuUIElement : ControlUIElementBase
	{
		internal static readonly Color MenuBackColor = Color.White;
		internal static readonly Color RingLineColor = Color.FromArgb( 190, 190, 190 );
		internal static readonly Color HotTrackColor = Color.FromArgb( 214, 232, 250 );
		internal static readonly Color ArcTrackColor = Color.FromArgb( 225, 225, 225 );
		internal static readonly Color ArcValueColor = Color.FromArgb( 30, 120, 215 );

		internal RadialMenuUIElement( RadialMenuForm form ) : base( form, null )
		{
		}

		internal UltraRadialMenu RadialMenu
		{
			get { return ( (IUltraRadialMenuForm)this.Control ).RadialMenu; }
		}

		#region Geometry

		internal Point Center
		{
			get
			{
				Rectangle rect = this.Rect;
				// Integer halves: a rect 201 pixels wide has its centre at X + 100.
				return new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );
			}
		}

		internal int OuterRadius
		{
			// Half the shorter side less 2 pixels keeps the outline drawn on the circle inside the
			// rect, and the result is never below 1. A 200 by 160 rect gives 78.
			get { return Math.Max( 1, Math.Min( this.Rect.Width, this.Rect.Height ) / 2 - 2 ); }
		}

		internal int InnerRadius
		{
			// Thirty per cent of the outer radius, truncated: 78 gives 23.
			get { return this.OuterRadius * 3 / 10; }
		}

		internal Rectangle CircleRect( int radius )
		{
			Point center = this.Center;
			return new Rectangle( center.X - radius, center.Y - radius, radius * 2, radius * 2 );
		}

		internal double DistanceFromCenter( Point point )
		{
			Point center = this.Center;
			double dx = point.X - center.X, dy = point.Y - center.Y;
			return Math.Sqrt( dx * dx + dy * dy );
		}

		/// <summary>The angle of the point around the centre: degrees clockwise from the top, 0 to 360.</summary>
		internal double AngleOf( Point point )
		{
			Point center = this.Center;
			// Atan2 is given x and the upward distance. On screen y grows downward, so 0 is the
			// top and angles grow clockwise: right of centre gives 90, below gives 180, left gives
			// -90.
			double degrees = Math.Atan2( point.X - center.X, center.Y - point.Y ) * 180 / Math.PI;
			// Negative angles wrap, so the result lies in [0, 360): left of centre becomes 270.
			// The centre itself gives 0.
			return degrees < 0 ? degrees + 360 : degrees;
		}

		/// <summary>The point at the angle (clockwise from the top) and distance from the centre.</summary>
		internal Point PointAt( double degrees, double radius )
		{
			Point center = this.Center;
			double radians = degrees * Math.PI / 180;
			// This is the inverse of AngleOf: sine for x and minus cosine for y, rounded to whole
			// pixels.
			return new Point( center.X + (int)Math.Round( Math.Sin( radians ) * radius ), center.Y - (int)Math.Round( Math.Cos( radians ) * radius ) );
		}

		internal bool InRing( Point point )
		{
			double distance = this.DistanceFromCenter( point );
			// Both ends are inclusive. The centre element takes only points strictly inside the
			// inner radius, so the inner circle belongs to the ring.
			return distance >= this.InnerRadius && distance <= this.OuterRadius;
		}

		/// <summary>The ring between the inner and outer circles from the angle over the sweep (clockwise from the top).</summary>
		internal GraphicsPath CreateWedgePath( double startDegrees, double sweepDegrees )
		{
			GraphicsPath path = new GraphicsPath();
			// A full sweep is two circles. Under GraphicsPath's default alternate fill the inner
			// circle stays unfilled, which leaves a ring.
			if ( sweepDegrees >= 360 )
			{
				path.AddEllipse( this.CircleRect( this.OuterRadius ) );
				path.AddEllipse( this.CircleRect( this.InnerRadius ) );
				return path;
			}

			// GDI+ measures angles clockwise from the x axis.
			float start = (float)( startDegrees - 90 );
			path.AddArc( this.CircleRect( this.OuterRadius ), start, (float)sweepDegrees );
			// The inner arc runs backwards from the end angle, so closing the figure gives a wedge
			// outline rather than a crossed one.
			path.AddArc( this.CircleRect( this.InnerRadius ), start + (float)sweepDegrees, (float)-sweepDegrees );
			path.CloseFigure();
			return path;
		}

		#endregion Geometry

		/// <summary>The tools view: a wedge per tool and the centre; the numeric view: the arc and the tool's centre.</summary>
		protected override void PositionChildElements()
		{
			// Existing children are reused by type. Whatever is still in this list at the end is
			// disposed.
			ArrayList oldElements = new ArrayList( this.ChildElements );
			this.ChildElements.Clear();

			UltraRadialMenu menu = this.RadialMenu;
			Rectangle ringRect = this.CircleRect( this.OuterRadius );
			Rectangle centerRect = this.CircleRect( this.InnerRadius );
			RadialMenuNumericTool numericTool = menu.OpenNumericTool;

			// An open numeric tool replaces the ring of tools with its value arc.
			if ( null != numericTool )
			{
				NumericToolArcUIElement arc = (NumericToolArcUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NumericToolArcUIElement ), true );
				if ( null == arc )
					arc = new NumericToolArcUIElement( this );
				arc.Tool = numericTool;
				arc.Rect = ringRect;
				this.ChildElements.Add( arc );

				NumericToolImageAndTextUIElement toolCenter = (NumericToolImageAndTextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NumericToolImageAndTextUIElement ), true );
				if ( null == toolCenter )
					toolCenter = new NumericToolImageAndTextUIElement( this, numericTool );
				toolCenter.Tool = numericTool;
				toolCenter.Rect = centerRect;
				// Lays out its children again for the tool and rect just set.
				toolCenter.DirtyChildElements( false );
				this.ChildElements.Add( toolCenter );
			}
			else
			{
				int count = menu.Tools.Count;
				for ( int i = 0; i < count; i++ )
				{
					RadialMenuToolUIElement wedge = (RadialMenuToolUIElement)UIElement.ExtractExistingElement( oldElements, typeof( RadialMenuToolUIElement ), true );
					if ( null == wedge )
						wedge = new RadialMenuToolUIElement( this );
					// Equal wedges run clockwise from the top: with 4 tools they start at 0, 90,
					// 180 and 270, each 90 wide. A single tool sweeps the full 360, and with no
					// tools only the centre is left.
					wedge.Initialize( menu.Tools[ i ], 360.0 * i / count, 360.0 / count );
					// Every wedge gets the whole ring's rect. Contains decides which wedge a point
					// hits, by its angle.
					wedge.Rect = ringRect;
					this.ChildElements.Add( wedge );
				}

				RadialMenuCenterUIElement center = (RadialMenuCenterUIElement)UIElement.ExtractExistingElement( oldElements, typeof( RadialMenuCenterUIElement ), true );
				if ( null == center )
					center = new RadialMenuCenterUIElement( this );
				center.Rect = centerRect;
				this.ChildElements.Add( center );
			}

			// Old elements that were not reused above.
			foreach ( UIElement element in oldElements )
				element.Dispose();
		}

		/// <summary>The control's colour around the menu's circle, which is filled and outlined.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Base fills the whole rect with the control's colour, and the circle is then painted
			// over it.
			base.DrawBackColor( ref drawParams );

			Graphics g = drawParams.Graphics;
			// The Graphics is shared by every element's drawing, so the smoothing mode is restored
			// afterwards.
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle circle = this.CircleRect( this.OuterRadius );
			using ( Brush brush = new SolidBrush( MenuBackColor ) )
				g.FillEllipse( brush, circle );
			using ( Pen pen = new Pen( RingLineColor ) )
				g.DrawEllipse( pen, circle );
			g.SmoothingMode = mode;
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.RadialMenu, StyleUtils.Role.RadialMenu ); }
		}

		/// <summary>Draws an image and a text centred on the point, the image above the text.</summary>
		internal static void DrawImageAndText( ref UIElementDrawParams drawParams, Image image, string text, Point center, int width )
		{
			// Two pixels separate the image from the text.
			int imageHeight = null != image ? image.Height + 2 : 0;
			int textHeight = drawParams.Font.Height;
			// Image and text are centred together. A 16-pixel image (18 with the gap) and a
			// 13-pixel font make 31, so the image's top is center.Y - 15.
			int top = center.Y - ( imageHeight + textHeight ) / 2;

			if ( null != image )
				drawParams.DrawImage( image, new Rectangle( center.X - image.Width / 2, top, image.Width, image.Height ), false );

			ImageAndTextUIElement.DrawText( ref drawParams, text, new Rectangle( center.X - width / 2, top + imageHeight, width, textHeight ), HAlign.Center, VAlign.Middle, false, HotkeyPrefix.None );
		}
	}

	/// <summary>A tool's wedge of the ring: lit under the mouse; a click raises the tool's click.</summary>
	internal class RadialMenuToolUIElement : UIElement
	{
		private RadialMenuTool tool;
		private double startAngle;
		private double sweepAngle;

		internal RadialMenuToolUIElement( RadialMenuUIElement parent ) : base( parent )
		{
		}

		internal void Initialize( RadialMenuTool tool, double startAngle, double sweepAngle )
		{
			this.tool = tool;
			this.startAngle = startAngle;
			this.sweepAngle = sweepAngle;
		}

		/// <summary>The tool the wedge shows.</summary>
		internal RadialMenuTool Tool
		{
			get { return this.tool; }
		}

		private RadialMenuUIElement MenuElement
		{
			get { return (RadialMenuUIElement)this.Parent; }
		}

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.tool ) )
				return this.tool;

			return base.GetContext( type, checkParentElementContexts );
		}

		public override bool Enabled
		{
			// A disabled tool's wedge is never lit.
			get { return this.tool.Enabled && base.Enabled; }
		}

		/// <summary>Only the wedge itself, not its bounding rectangle.</summary>
		public override bool Contains( Point point )
		{
			RadialMenuUIElement menu = this.MenuElement;
			if ( !menu.InRing( point ) )
				return false;

			double angle = menu.AngleOf( point );
			// The range is half-open, so an angle on a boundary falls in one wedge only.
			return angle >= this.startAngle && angle < this.startAngle + this.sweepAngle;
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// A wedge is lit only while it is under the mouse and enabled.
			if ( !this.IsMouseOver || !this.Enabled )
				return;

			Graphics g = drawParams.Graphics;
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using ( GraphicsPath path = this.MenuElement.CreateWedgePath( this.startAngle, this.sweepAngle ) )
			using ( Brush brush = new SolidBrush( RadialMenuUIElement.HotTrackColor ) )
				g.FillPath( brush, path );
			g.SmoothingMode = mode;
		}

		/// <summary>The line between this wedge and the one before it.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// A lone tool's full ring has no divider.
			if ( this.sweepAngle >= 360 )
				return;

			RadialMenuUIElement menu = this.MenuElement;
			using ( Pen pen = new Pen( RadialMenuUIElement.RingLineColor ) )
				drawParams.Graphics.DrawLine( pen, menu.PointAt( this.startAngle, menu.InnerRadius ), menu.PointAt( this.startAngle, menu.OuterRadius ) );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			RadialMenuUIElement menu = this.MenuElement;
			// The image and text sit halfway across the ring, at the wedge's middle angle: radii
			// of 23 and 78 give 50.5.
			Point middle = menu.PointAt( this.startAngle + this.sweepAngle / 2, ( menu.InnerRadius + menu.OuterRadius ) / 2.0 );
			// The text may span the ring's width.
			RadialMenuUIElement.DrawImageAndText( ref drawParams, this.tool.Image, this.tool.Text, middle, menu.OuterRadius - menu.InnerRadius );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Only the left button counts as a press.
			return e.Button == MouseButtons.Left;
		}

		protected override void OnMouseEnter()
		{
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.Invalidate();
		}

		protected internal override void OnClick()
		{
			this.MenuElement.RadialMenu.OnToolClicked( this.tool );
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.MenuElement.RadialMenu, StyleUtils.Role.RadialMenuTool ); }
		}
	}

	/// <summary>The centre button of the ring of tools: a click closes the menu.</summary>
	internal class RadialMenuCenterUIElement : UIElement
	{
		internal RadialMenuCenterUIElement( RadialMenuUIElement parent ) : base( parent )
		{
		}

		private RadialMenuUIElement MenuElement
		{
			get { return (RadialMenuUIElement)this.Parent; }
		}

		public override bool Contains( Point point )
		{
			// The test is strict, so a point on the inner circle goes to the ring.
			return this.MenuElement.DistanceFromCenter( point ) < this.MenuElement.InnerRadius;
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			RadialMenuCenterUIElement.DrawCenter( ref drawParams, this.Rect, this.IsMouseOver );
		}

		/// <summary>A ring-lined circle, lit under the mouse.</summary>
		internal static void DrawCenter( ref UIElementDrawParams drawParams, Rectangle rect, bool hot )
		{
			Graphics g = drawParams.Graphics;
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using ( Brush brush = new SolidBrush( hot ? RadialMenuUIElement.HotTrackColor : RadialMenuUIElement.MenuBackColor ) )
				g.FillEllipse( brush, rect );
			using ( Pen pen = new Pen( RadialMenuUIElement.RingLineColor ) )
				g.DrawEllipse( pen, rect );
			g.SmoothingMode = mode;
		}

		/// <summary>A cross: the button closes the menu.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Point center = this.MenuElement.Center;
			// The arms scale with the button, with a minimum of 2 pixels: a button 46 pixels wide
			// gives 5.
			int arm = Math.Max( 2, this.Rect.Width / 8 );
			using ( Pen pen = new Pen( drawParams.TextColor, 2 ) )
			{
				drawParams.Graphics.DrawLine( pen, center.X - arm, center.Y - arm, center.X + arm, center.Y + arm );
				drawParams.Graphics.DrawLine( pen, center.X - arm, center.Y + arm, center.X + arm, center.Y - arm );
			}
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return e.Button == MouseButtons.Left;
		}

		protected override void OnMouseEnter()
		{
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.Invalidate();
		}

		protected internal override void OnClick()
		{
			this.MenuElement.RadialMenu.OnCenterClicked();
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.MenuElement.RadialMenu, StyleUtils.Role.RadialMenuCenter ); }
		}
	}

	/// <summary>
	/// An open numeric tool's value arc: the ring stands for the tool's range clockwise from the
	/// top, filled up to its value; pressing or dragging on it sets the value the angle stands for.
	/// </summary>
	internal class NumericToolArcUIElement : UIElement
	{
		private RadialMenuNumericTool tool;
		private bool dragging;

		internal NumericToolArcUIElement( RadialMenuUIElement parent ) : base( parent )
		{
		}

		internal RadialMenuNumericTool Tool
		{
			get { return this.tool; }
			set { this.tool = value; }
		}

		private RadialMenuUIElement MenuElement
		{
			get { return (RadialMenuUIElement)this.Parent; }
		}

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.tool ) )
				return this.tool;

			return base.GetContext( type, checkParentElementContexts );
		}

		public override bool Contains( Point point )
		{
			return this.MenuElement.InRing( point );
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			RadialMenuUIElement menu = this.MenuElement;
			Graphics g = drawParams.Graphics;
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// The full track is drawn first, then the value's part over it.
			using ( GraphicsPath track = menu.CreateWedgePath( 0, 360 ) )
			using ( Brush brush = new SolidBrush( RadialMenuUIElement.ArcTrackColor ) )
				g.FillPath( brush, track );

			// A Fraction of 0.25 fills 90 degrees, from the top to the right. A fraction of 1 or
			// more fills the whole ring, and nothing is filled at zero or below.
			double sweep = this.tool.Fraction * 360;
			if ( sweep > 0 )
			{
				using ( GraphicsPath arc = menu.CreateWedgePath( 0, sweep ) )
				using ( Brush brush = new SolidBrush( RadialMenuUIElement.ArcValueColor ) )
					g.FillPath( brush, arc );
			}

			g.SmoothingMode = mode;
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			// Capturing the mouse keeps the drag going when the pointer leaves the ring. The press
			// itself already sets a value.
			this.dragging = true;
			captureMouseForElement = this;
			this.SetValueFromPoint( e.Location );
			return true;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			// Moves count only after a left press on the arc.
			if ( this.dragging )
				this.SetValueFromPoint( e.Location );
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			// Releasing any button ends the drag.
			this.dragging = false;
			return true;
		}

		private void SetValueFromPoint( Point point )
		{
			// The tool maps the clockwise-from-top angle to a value.
			this.tool.SetValueFromAngle( this.MenuElement.AngleOf( point ) );
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.MenuElement.RadialMenu, StyleUtils.Role.RadialMenuNumericToolArc ); }
		}
	}
}
