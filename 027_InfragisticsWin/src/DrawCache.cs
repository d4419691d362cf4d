using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Pens and brushes that drawing code asks for while painting, made once per color (and pen
	/// type) and kept until the cache is disposed. In monochrome rendering every color is drawn
	/// as black or white.
	/// </summary>
	public interface IDrawCache
	{
		/// <summary>A pen of the given type for <paramref name="color"/> (owned by the cache).</summary>
		Pen GetPen( DrawCache.PenType penType, Color color );

		/// <summary>A solid brush for a back color (owned by the cache).</summary>
		Brush GetBackBrush( Color color );

		/// <summary>The color the cache really draws for the back color <paramref name="color"/>.</summary>
		Color GetNearestBackColor( Color color );

		/// <summary>A hatch brush (owned by the cache).</summary>
		HatchBrush GetHatchBrush( HatchStyle hatchStyle, Color foreColor, Color backColor );
	}

	/// <summary>
	/// The draw cache of a paint: see <see cref="IDrawCache"/>.
	/// </summary>
	public class DrawCache : IDrawCache, IDisposable
	{
		/// <summary>The kinds of pen the drawing code asks for.</summary>
		public enum PenType
		{
			/// <summary>A 1 pixel solid pen of the color.</summary>
			Solid,
			/// <summary>A second 1 pixel solid pen (for a second border color).</summary>
			Solid2,
			/// <summary>A 2 pixel solid pen.</summary>
			Thick,
			/// <summary>A dashed pen.</summary>
			Dashed,
			/// <summary>A dotted pen.</summary>
			Dotted,
			/// <summary>The dark shade of a 3D base color.</summary>
			ControlDark,
			/// <summary>The darkest shade of a 3D base color.</summary>
			ControlDarkDark,
			/// <summary>The light shade of a 3D base color.</summary>
			ControlLight,
			/// <summary>The lightest shade of a 3D base color.</summary>
			ControlLightLight,
			/// <summary>A dark shade of the color.</summary>
			Dark,
			/// <summary>A darker shade of the color.</summary>
			DarkDark,
			/// <summary>A light shade of the color.</summary>
			Light,
			/// <summary>A lighter shade of the color.</summary>
			LightLight,
			/// <summary>Solid pens kept apart from the others (each its own slot).</summary>
			SolidPen0,
			/// <summary>See SolidPen0.</summary>
			SolidPen1,
			/// <summary>See SolidPen0.</summary>
			SolidPen2,
			/// <summary>See SolidPen0.</summary>
			SolidPen3,
			/// <summary>See SolidPen0.</summary>
			SolidPen4,
			/// <summary>See SolidPen0.</summary>
			SolidPen5,
			/// <summary>See SolidPen0.</summary>
			SolidPen6,
		}

		private readonly Dictionary<KeyValuePair<PenType, int>, Pen> pens = new Dictionary<KeyValuePair<PenType, int>, Pen>();
		private readonly Dictionary<int, Brush> backBrushes = new Dictionary<int, Brush>();
		private readonly List<HatchBrush> hatchBrushes = new List<HatchBrush>();
		private readonly ColorRenderMode colorRenderMode;
		private readonly bool isPrint;
		private Graphics graphics;

		/// <summary>A cache for drawing on <paramref name="graphics"/>.</summary>
		public DrawCache( Graphics graphics, ColorRenderMode colorRenderMode, bool isPrint )
		{
			this.graphics = graphics;
			this.colorRenderMode = colorRenderMode;
			this.isPrint = isPrint;
		}

		/// <summary>True when drawing for print.</summary>
		public bool IsPrint { get { return this.isPrint; } }

		/// <summary>Color or monochrome.</summary>
		public ColorRenderMode ColorRenderMode { get { return this.colorRenderMode; } }

		/// <summary>The graphics drawn on.</summary>
		public Graphics Graphics { get { return this.graphics; } }

		/// <summary>See <see cref="IDrawCache.GetNearestBackColor"/>.</summary>
		public Color GetNearestBackColor( Color color )
		{
			if ( this.colorRenderMode != ColorRenderMode.Monochrome || color.IsEmpty || color.A == 0 )
				return color;

			return color.GetBrightness() < 0.5f ? Color.Black : Color.White;
		}

		/// <summary>See <see cref="IDrawCache.GetPen"/>.</summary>
		public Pen GetPen( PenType penType, Color color )
		{
			KeyValuePair<PenType, int> key = new KeyValuePair<PenType, int>( penType, color.ToArgb() );
			Pen pen;
			if ( this.pens.TryGetValue( key, out pen ) )
				return pen;

			Color penColor;
			switch ( penType )
			{
				case PenType.ControlDark:
				case PenType.Dark:
					penColor = ControlPaint.Dark( color );
					break;
				case PenType.ControlDarkDark:
				case PenType.DarkDark:
					penColor = ControlPaint.DarkDark( color );
					break;
				case PenType.ControlLight:
				case PenType.Light:
					penColor = ControlPaint.Light( color );
					break;
				case PenType.ControlLightLight:
				case PenType.LightLight:
					penColor = ControlPaint.LightLight( color );
					break;
				default:
					penColor = color;
					break;
			}

			pen = new Pen( this.GetNearestBackColor( penColor ), penType == PenType.Thick ? 2f : 1f );
			if ( penType == PenType.Dashed )
				pen.DashStyle = DashStyle.Dash;
			else if ( penType == PenType.Dotted )
				pen.DashStyle = DashStyle.Dot;

			this.pens[ key ] = pen;
			return pen;
		}

		/// <summary>See <see cref="IDrawCache.GetBackBrush"/>.</summary>
		public Brush GetBackBrush( Color color )
		{
			Brush brush;
			int key = color.ToArgb();
			if ( !this.backBrushes.TryGetValue( key, out brush ) )
			{
				brush = new SolidBrush( this.GetNearestBackColor( color ) );
				this.backBrushes[ key ] = brush;
			}

			return brush;
		}

		/// <summary>See <see cref="IDrawCache.GetHatchBrush"/>.</summary>
		public HatchBrush GetHatchBrush( HatchStyle hatchStyle, Color foreColor, Color backColor )
		{
			foreach ( HatchBrush existing in this.hatchBrushes )
			{
				if ( existing.HatchStyle == hatchStyle && existing.ForegroundColor == foreColor && existing.BackgroundColor == backColor )
					return existing;
			}

			HatchBrush brush = new HatchBrush( hatchStyle, foreColor, backColor );
			this.hatchBrushes.Add( brush );
			return brush;
		}

		/// <summary>Disposes the pens and brushes made.</summary>
		public virtual void Dispose()
		{
			foreach ( Pen pen in this.pens.Values )
				pen.Dispose();
			foreach ( Brush brush in this.backBrushes.Values )
				brush.Dispose();
			foreach ( HatchBrush brush in this.hatchBrushes )
				brush.Dispose();

			this.pens.Clear();
			this.backBrushes.Clear();
			this.hatchBrushes.Clear();
			this.graphics = null;
		}
			/// <summary>
		/// How far a button's text shifts in its state: one pixel right and down while a push
		/// button is pressed (or a state button is down) in the classic 3D and popup styles, which
		/// draw a sunken face; none for the flat and themed styles, whose face does not sink.
		/// </summary>
		internal static Size GetButtonTextOffset( UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type )
		{
			bool pressed = ( state & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver ||
				( type == UIElementButtonType.StateButton && ( state & UIElementButtonState.StateButtonDown ) != 0 );

			if ( !pressed )
				return Size.Empty;

			switch ( style )
			{
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.PopupBorderless:
				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Borderless:
					return new Size( 1, 1 );
				default:
					return Size.Empty;
			}
		}
	}

	/// <summary>
	/// A draw cache for one drawing call that has none (used in a using block).
	/// </summary>
	internal class TempDrawCache : DrawCache
	{
		internal TempDrawCache( Graphics graphics, ColorRenderMode colorRenderMode )
			: base( graphics, colorRenderMode, false )
		{
		}
	}
}
