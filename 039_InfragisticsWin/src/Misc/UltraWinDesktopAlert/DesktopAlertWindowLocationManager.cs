using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Places desktop alert windows on the screen: in a corner of the working area, kept on the
	/// screen, and (when tiled) clear of the windows already open.
	/// </summary>
	internal static class DesktopAlertWindowLocationManager
	{
		/// <summary>The location of a window of the size in the corner the position names.</summary>
		internal static Point LocationFromScreenPosition( ScreenPosition screenPosition, Size size, Point manualLocation )
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;

			switch ( screenPosition )
			{
				case ScreenPosition.TopLeft: return area.Location;
				case ScreenPosition.TopRight: return new Point( area.Right - size.Width, area.Top );
				case ScreenPosition.BottomLeft: return new Point( area.Left, area.Bottom - size.Height );
				case ScreenPosition.BottomRight: return new Point( area.Right - size.Width, area.Bottom - size.Height );
				default: return manualLocation;
			}
		}

		/// <summary>Moves the location so that a window of the size is on the screen it is nearest to.</summary>
		internal static void VerifyScreenLocation( ref Point location, Size size )
		{
			Rectangle area = Screen.FromRectangle( new Rectangle( location, size ) ).WorkingArea;
			location.X = Math.Max( area.Left, Math.Min( location.X, area.Right - size.Width ) );
			location.Y = Math.Max( area.Top, Math.Min( location.Y, area.Bottom - size.Height ) );
		}

		/// <summary>
		/// Moves the location past every open window it overlaps (upwards, or downwards when
		/// <paramref name="fromBottom"/> is false and the window is in the upper half) and returns
		/// false when no place on the screen is left.
		/// </summary>
		internal static bool VerifyNoOverlap( ref Point location, Size size, UltraDesktopAlertWindowInfo windowInfo, List<UltraDesktopAlertWindowInfo> openWindows, bool fromBottom )
		{
			Rectangle area = Screen.FromRectangle( new Rectangle( location, size ) ).WorkingArea;
			bool upwards = fromBottom && location.Y + size.Height / 2 >= area.Top + area.Height / 2;

			for ( bool moved = true; moved; )
			{
				moved = false;
				Rectangle bounds = new Rectangle( location, size );

				foreach ( UltraDesktopAlertWindowInfo other in openWindows )
				{
					if ( other == windowInfo || false == other.IsOpen )
						continue;

					Rectangle otherBounds = new Rectangle( other.ScreenLocation, other.WindowSize );
					if ( false == bounds.IntersectsWith( otherBounds ) )
						continue;

					location.Y = upwards ? otherBounds.Top - size.Height : otherBounds.Bottom;
					moved = true;
					break;
				}

				if ( location.Y < area.Top || location.Y + size.Height > area.Bottom )
					return false;
			}

			return true;
		}

		/// <summary>The scroll direction for a window in the screen position: in from its edge on show, back out on close.</summary>
		internal static AnimationScrollDirection AnimationScrollDirectionFromScreenPosition( ScreenPosition screenPosition, bool isShow )
		{
			switch ( screenPosition )
			{
				case ScreenPosition.BottomLeft:
				case ScreenPosition.BottomRight:
					return isShow ? AnimationScrollDirection.BottomToTop : AnimationScrollDirection.TopToBottom;
				case ScreenPosition.TopLeft:
				case ScreenPosition.TopRight:
					return isShow ? AnimationScrollDirection.TopToBottom : AnimationScrollDirection.BottomToTop;
				default:
					return AnimationScrollDirection.Default;
			}
		}

		/// <summary>The scroll direction for a window with the bounds, from the half of the screen it is in.</summary>
		internal static AnimationScrollDirection AnimationScrollDirectionFromBounds( Rectangle bounds, bool isShow )
		{
			if ( bounds.IsEmpty )
				return AnimationScrollDirection.Default;

			Rectangle area = Screen.FromRectangle( bounds ).WorkingArea;
			bool lower = bounds.Top + bounds.Height / 2 >= area.Top + area.Height / 2;
			return AnimationScrollDirectionFromScreenPosition( lower ? ScreenPosition.BottomRight : ScreenPosition.TopRight, isShow );
		}
	}
}
