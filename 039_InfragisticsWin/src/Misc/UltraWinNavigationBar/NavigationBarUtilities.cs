using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>Drawing and layout helpers of the navigation bar's elements.</summary>
	internal static class NavigationBarUtilities
	{
		/// <summary>The cursor's screen position moved below the cursor, where a tool tip goes.</summary>
		internal static Point CursorLocationWithToolTipOffset
		{
			get
			{
				Point pt = Cursor.Position;
				pt.Offset( 0, Cursor.Current != null ? Cursor.Current.Size.Height / 2 + 2 : 18 );
				return pt;
			}
		}

		internal static class Draw
		{
			/// <summary>Aligns rect within the container as the alignments say (its size is kept).</summary>
			internal static void AdjustRect( ref Rectangle rect, Rectangle container, HAlign hAlign, VAlign vAlign )
			{
				switch ( hAlign )
				{
					case HAlign.Center:
						rect.X = container.X + ( container.Width - rect.Width ) / 2;
						break;
					case HAlign.Right:
						rect.X = container.Right - rect.Width;
						break;
				}

				switch ( vAlign )
				{
					case VAlign.Top:
						rect.Y = container.Y;
						break;
					case VAlign.Bottom:
						rect.Y = container.Bottom - rect.Height;
						break;
					default:
						rect.Y = container.Y + ( container.Height - rect.Height ) / 2;
						break;
				}
			}

			/// <summary>Draws a location button's borders (nothing while it is neither hot tracked nor pressed).</summary>
			internal static void DrawButtonBordersHelper( Graphics g, Rectangle rect, Color outerColor, Color middleColor, Color innerColor, bool pressed, bool hotTracked, bool drawsOuterRightBorder )
			{
				DrawButtonBordersHelper( g, rect, outerColor, middleColor, innerColor, pressed, hotTracked, true, true, drawsOuterRightBorder );
			}

			/// <summary>Draws a button's outer, middle (pressed) and inner borders on the sides asked for.</summary>
			internal static void DrawButtonBordersHelper( Graphics g, Rectangle rect, Color outerColor, Color middleColor, Color innerColor, bool pressed, bool hotTracked, bool drawLeftBorder, bool drawInnerRightBorder, bool drawOuterRightBorder )
			{
				if ( !pressed && !hotTracked )
					return;

				Rectangle outer = new Rectangle( rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
				DrawRectSides( g, outer, outerColor, drawLeftBorder, drawOuterRightBorder );

				Rectangle inner = outer;
				inner.Inflate( -1, -1 );

				if ( pressed && !middleColor.IsEmpty )
				{
					DrawRectSides( g, inner, middleColor, drawLeftBorder, drawInnerRightBorder );
					inner.Inflate( -1, -1 );
				}

				DrawRectSides( g, inner, innerColor, drawLeftBorder, drawInnerRightBorder );
			}

			private static void DrawRectSides( Graphics g, Rectangle rect, Color color, bool left, bool right )
			{
				if ( color.IsEmpty || color == Color.Transparent || rect.Width <= 0 || rect.Height <= 0 )
					return;

				using ( Pen pen = new Pen( color ) )
				{
					g.DrawLine( pen, rect.Left, rect.Top, rect.Right, rect.Top );
					g.DrawLine( pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom );
					if ( left )
						g.DrawLine( pen, rect.Left, rect.Top, rect.Left, rect.Bottom );
					if ( right )
						g.DrawLine( pen, rect.Right, rect.Top, rect.Right, rect.Bottom );
				}
			}

			/// <summary>Draws a list item's border; the outer one with its corners left out, as rounded.</summary>
			internal static void DrawLocationListItemBorders( Graphics g, Rectangle rect, Color color, bool outer )
			{
				if ( rect.Width <= 0 || rect.Height <= 0 )
					return;

				using ( Pen pen = new Pen( color ) )
				{
					int c = outer ? 1 : 0;
					g.DrawLine( pen, rect.Left + c, rect.Top, rect.Right - c, rect.Top );
					g.DrawLine( pen, rect.Left + c, rect.Bottom, rect.Right - c, rect.Bottom );
					g.DrawLine( pen, rect.Left, rect.Top + c, rect.Left, rect.Bottom - c );
					g.DrawLine( pen, rect.Right, rect.Top + c, rect.Right, rect.Bottom - c );
				}
			}
		}
	}

	/// <summary>The colors the bar's borders and separators are derived from their base colors with.</summary>
	internal static class VistaColorScheme
	{
		private static Color Blend( Color color, Color with, double amount )
		{
			return Color.FromArgb( color.A,
				(int)( color.R + ( with.R - color.R ) * amount ),
				(int)( color.G + ( with.G - color.G ) * amount ),
				(int)( color.B + ( with.B - color.B ) * amount ) );
		}

		internal static class _LocationButton
		{
			internal static Color GetPressedBorderColorMiddle( Color baseColor )
			{
				return Blend( baseColor, Color.Black, 0.15 );
			}

			internal static Color GetPressedBorderColorInner( Color baseColor )
			{
				return Blend( baseColor, Color.Black, 0.05 );
			}

			internal static Color GetHotTrackBorderColorInner( Color baseColor )
			{
				return Blend( baseColor, Color.White, 0.6 );
			}
		}

		internal static class _LocationsDropDownList
		{
			/// <summary>The two lines of a separator: a darker one and a lighter one beside it.</summary>
			internal static void GetSeparatorColors( Color backColor, out Color startColor, out Color endColor )
			{
				if ( backColor.IsEmpty )
					backColor = SystemColors.Window;

				startColor = Blend( backColor, Color.White, 0.8 );
				endColor = Blend( backColor, Color.Black, 0.12 );
			}
		}
	}

	/// <summary>The images the bar draws itself (the drop-down arrows), drawn in black and recolored.</summary>
	internal static class NavigationBarImageManager
	{
		private static Image dropDownArrow;
		private static Image dropDownArrowExpanded;

		internal static Image GetImage( ImageName imageName )
		{
			if ( imageName == ImageName.DropDownArrowExpanded )
			{
				if ( null == dropDownArrowExpanded )
					dropDownArrowExpanded = CreateArrow( true );
				return dropDownArrowExpanded;
			}

			if ( null == dropDownArrow )
				dropDownArrow = CreateArrow( false );
			return dropDownArrow;
		}

		private static Image CreateArrow( bool down )
		{
			Size size = GetImageSize( ImageName.DropDownArrow );
			Bitmap bmp = new Bitmap( size.Width, size.Height );
			using ( Graphics g = Graphics.FromImage( bmp ) )
			{
				g.Clear( Color.Transparent );
				Point[] points = down
					? new Point[] { new Point( 0, 2 ), new Point( 6, 2 ), new Point( 3, 5 ) }
					: new Point[] { new Point( 2, 0 ), new Point( 5, 3 ), new Point( 2, 6 ) };
				g.FillPolygon( Brushes.Black, points );
			}
			return bmp;
		}

		/// <summary>Maps the image's black to the given color.</summary>
		internal static ColorMap[] GetColorMaps( ImageName imageName, Color foreColor )
		{
			ColorMap map = new ColorMap();
			map.OldColor = Color.Black;
			map.NewColor = foreColor.IsEmpty ? SystemColors.ControlText : foreColor;
			return new ColorMap[] { map };
		}

		internal static Size GetImageSize( ImageName imageName )
		{
			return new Size( 7, 7 );
		}
	}

	/// <summary>The app-styling role of a navigation bar.</summary>
	public class UltraNavigationBarRole : UltraControlRole
	{
		public UltraNavigationBarRole( UltraNavigationBar navigationBar )
			: base( navigationBar, "UltraNavigationBar" )
		{
		}

		/// <summary>The role of one of the bar's parts.</summary>
		internal UIRole FromRoleId( UltraNavigationBarApplicationStylingRole roleId )
		{
			return this.GetRole( roleId.ToString() );
		}
	}

	/// <summary>The owner of a navigation bar sub-object (an action button): the bar it belongs to.</summary>
	internal interface ISubObjectOwner
	{
		UltraNavigationBar Control { get; }
	}
}
