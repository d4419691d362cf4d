using System;
using System.Security;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Drawing;
using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

using System.Drawing.Imaging;
using Infragistics.Win.Touch;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms.Layout;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win
{
	/// <summary>
	/// Miscellaneous utilities.
	/// </summary>
    public partial class Utilities
    {
        #region Constants

        private const char DefaultSeparator = '+';

        #endregion // Constants

        #region OS Versions

        internal static readonly bool IsVista = Environment.OSVersion.Version.Major >= 6;

        /// <summary>
        /// Example: 6.1 gives false, while 6.2 and 10.0 give true.
        /// </summary>
        internal static readonly bool IsWin8OrLater = Environment.OSVersion.Version.Major > 6
            || ( Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 1 );

        #endregion // OS Versions

        #region Constructors

        /// <summary>
        /// Subscribes to SystemEvents.UserPreferenceChanged so the cached high-contrast state can
        /// be refreshed. Failures are ignored so the type still initializes; IsHighContrast is then
        /// computed once and never refreshed.
        /// </summary>
        static Utilities()
        {
            try
            {
                UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
                uiPermission.Assert();

                InitUserPreferenceChanged();
            }
            catch
            {
            }
        }

        private Utilities()
        {
        }

        #endregion // Constructors

        #region KeyDescription

        /// <summary>
        /// Pairs a key with the name the keyboard layout gives it. Used to match the parts of a
        /// localized shortcut string.
        /// </summary>
        private class KeyDescription
        {
            private Keys key;
            private string description;

            internal KeyDescription(Keys key, string description)
            {
                this.key = key;
                this.description = description;
            }

            internal Keys Key
            {
                get { return key; }
            }

            internal string Description
            {
                get { return description; }
            }
        }

        #endregion

        #region ComparerWrapper

        /// <summary>
        /// Adapts a non-generic IComparer so that the object[] overloads can share the generic
        /// merge sort.
        /// </summary>
        private class ComparerWrapper<T> : IComparer<T>
        {
            IComparer comparer;
            public ComparerWrapper( IComparer comparer )
            {
                this.comparer = comparer;
            }
            public int Compare( T x, T y )
            {
                return this.comparer.Compare( x, y );
            }
        }

        #endregion
        #region KeyDescriptions

        private static KeyDescription[] localizedKeyDescriptions = null;
        /// <summary>
        /// Built once, holding the names the keyboard layout gives the keys listed below. It is
        /// null when unmanaged code permission can't be asserted, which makes ParseShortcutString
        /// fall back to Enum.Parse. The names reflect the layout active at first use.
        /// </summary>
        private static KeyDescription[] LocalizedKeyDescriptions
        {
            get
            {
                if (Utilities.localizedKeyDescriptions != null)
                    return Utilities.localizedKeyDescriptions;
                lock (typeof(KeyDescription))
                {
                    SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    try
                    {
                        // The Demand after the Assert fails when this assembly itself lacks the
                        // permission, so the pair tests for the permission rather than granting
                        // it.
                        securityPermission.Assert();
                        securityPermission.Demand();
                    }
                    catch
                    {
                        return null;
                    }

                    // Only these keys can appear in a localized shortcut: the three modifiers,
                    // Back, Delete, Insert, digits, letters and F1 to F12. Any other part makes
                    // the parse return Shortcut.None.
                    Keys[] keyData =
                        new Keys[]{
                                      Keys.Menu,
                                      Keys.ControlKey,
                                      Keys.ShiftKey,
                                      Keys.Back,
                                      Keys.Delete,
                                      Keys.Insert,
                                      Keys.D0,
                                      Keys.D1,
                                      Keys.D2,
                                      Keys.D3,
                                      Keys.D4,
                                      Keys.D5,
                                      Keys.D6,
                                      Keys.D7,
                                      Keys.D8,
                                      Keys.D9,
                                      Keys.A,
                                      Keys.B,
                                      Keys.C,
                                      Keys.D,
                                      Keys.E,
                                      Keys.F,
                                      Keys.G,
                                      Keys.H,
                                      Keys.I,
                                      Keys.J,
                                      Keys.K,
                                      Keys.L,
                                      Keys.M,
                                      Keys.N,
                                      Keys.O,
                                      Keys.P,
                                      Keys.Q,
                                      Keys.R,
                                      Keys.S,
                                      Keys.T,
                                      Keys.U,
                                      Keys.V,
                                      Keys.W,
                                      Keys.X,
                                      Keys.Y,
                                      Keys.Z,
                                      Keys.F1,
                                      Keys.F2,
                                      Keys.F3,
                                      Keys.F4,
                                      Keys.F5,
                                      Keys.F6,
                                      Keys.F7,
                                      Keys.F8,
                                      Keys.F9,
                                      Keys.F10,
                                      Keys.F11,
                                      Keys.F12
                                  };

                    localizedKeyDescriptions = new KeyDescription[keyData.Length];

                    for (int i = 0; i < keyData.Length; i++)
                    {
                        // GetLocalizedKeyStringHelper falls back to the enum name, so every entry
                        // gets a non-empty description.
                        localizedKeyDescriptions[i] = new KeyDescription(keyData[i],
                            GetLocalizedKeyStringHelper(keyData[i]));
                    }
                }
                return Utilities.localizedKeyDescriptions;
            }
        }

        #endregion //KeyDescriptions

        #region ParseShortcutString


        /// <summary>
        /// Parses a string, which describes a keyboard shortcut, to a Shortcut. Accelerator
        /// strings of the form "Alt+X", "Ctrl+Shift+Y", etc. will be recognized.
        /// </summary>
        /// <param name="shortcutString">Shortcut string to be parsed.</param>
        public static Shortcut ParseShortcutString(string shortcutString)
        {
            return ParseShortcutString(shortcutString, DefaultSeparator);
        }

        /// <summary>
        /// Parses a string, which describes a keyboard shortcut, to a Shortcut. Accelerator
        /// strings of the form "Alt-X", "Ctrl-Shift-Y", etc. will be recognized.
        /// </summary>
        /// <param name="shortcutString">Shortcut string to be parsed.</param>
        /// <param name="separator">separator for shortcut string.</param>
        public static Shortcut ParseShortcutString(string shortcutString, char separator)
        {
            // default behavior: just try to parse the string into a Shortcut - this should
            // succeed either if it was one of the predefined shortcut strings, or if it
            // is a modified shortkey under a US keyboard (the Shortcut strings that have
            // the form "Ctrl+Shift+Y" will always be under the same name, irrespective of
            // the current language/keyboard).

            if (Utilities.LocalizedKeyDescriptions == null)
            {
                try
                {
                    // Fallback when the layout can't be queried: "Ctrl+Shift+Y" becomes
                    // "CtrlShiftY", which parses, ignoring case, to Shortcut.CtrlShiftY. Anything
                    // that isn't a Shortcut name, including a null string, gives Shortcut.None.
                    string text = shortcutString.Replace(separator.ToString(), string.Empty);

                    return (Shortcut)Enum.Parse(typeof(Shortcut), text, true);
                }
                catch
                {
                    return Shortcut.None;
                }
            }
            else
            {
                // this is set to three since we are only supporting ctrl, shift and alt modifiers

                string[] strs = shortcutString.Split(new char[] { separator }, 3);
                Shortcut shortcut = Shortcut.None;

                // strs holds at most three parts. For "Ctrl+Shift+Alt+X" the third part is
                // "Alt+X", which matches no key name and gives Shortcut.None.
                foreach (string item in strs)
                {
                    Keys key = Keys.None;
                    foreach (KeyDescription kd in LocalizedKeyDescriptions)
                    {
                        // Each part is compared, ignoring case in the current culture, with the
                        // name the keyboard layout gives the key, not with the enum name.
                        if (string.Compare(item, kd.Description, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        {
                            key = kd.Key;
                            break;
                        }
                    }

                    if (key == Keys.None)
                    {
                        // if we couldn't find key, bail out returning Shortcut.None
                        return Shortcut.None;
                    }
                    else
                    {

                        // Modifier keys become modifier flags, and repeated parts simply OR
                        // together. Example: "Ctrl+S" gives Keys.Control | Keys.S, the value of
                        // Shortcut.CtrlS. Combinations Shortcut does not define, such as modifiers
                        // alone, come back as None.
                        switch (key)
                        {
                            case Keys.ControlKey:
                                shortcut |= (Shortcut)Keys.Control;
                                break;
                            case Keys.ShiftKey:
                                shortcut |= (Shortcut)Keys.Shift;
                                break;
                            case Keys.Menu:
                                shortcut |= (Shortcut)Keys.Alt;
                                break;
                            default:
                                shortcut |= (Shortcut)key;
                                break;
                        }
                    }
                }
                // only return shortcuts that are actually defined
                return System.Enum.IsDefined(typeof(Shortcut), shortcut) ? shortcut : Shortcut.None;

            }
        }

        #endregion // ParseShortcutString

        #region GetLocalizedShortcutString

        /// <summary>
        /// Translates a shortcut key code into a legible shortcut key combination.
        /// Use this method if you want to get a legible string representation of the shortcut.
        /// </summary>
        /// <param name="shortcut">Shortcut code to be translated.</param>
        public static string GetLocalizedShortcutString(Shortcut shortcut)
        {
            return GetLocalizedShortcutString(shortcut, DefaultSeparator);
        }

        /// <summary>
        /// Translates a shortcut key code into a legible shortcut key combination.
        /// Use this method if you want to get a legible string representation of the shortcut.
        /// </summary>
        /// <param name="shortcut">Shortcut code to be translated.</param>
        /// <param name="separator">separator for shortcut string.</param>
        public static string GetLocalizedShortcutString(Shortcut shortcut, char separator)
        {
            // Shortcut.None gives an empty string rather than a key name.
            if (shortcut == Shortcut.None)
                return string.Empty;

            // Shortcut values use the same bit layout as Keys, so the cast keeps both the
            // modifiers and the key code.
            return GetLocalizedKeyString((Keys)shortcut, separator );
        }


        /// <summary>
        /// Translates a System.Windows.Forms.Keys into a legible shortcut key combination.
        /// </summary>
        /// <param name="keys">keys to be translated.</param>
        public static string GetLocalizedKeyString(Keys keys)
        {
            return GetLocalizedKeyString(keys, DefaultSeparator);
        }

        /// <summary>
        /// Translates a System.Windows.Forms.Keys to a legible shortcut key combination.
        /// </summary>
        /// <param name="keys">keys to be translated.</param>
        /// <param name="separator">separator for shortcut string.</param>
        public static string GetLocalizedKeyString(Keys keys, char separator)
        {
            // Modifiers are always written in the order Alt, Ctrl, Shift, whatever order they were
            // combined in.
            bool prependAlt     = 0 != (keys & Keys.Alt);
            bool prependControl = 0 != (keys & Keys.Control);
            bool prependShift   = 0 != (keys & Keys.Shift);
            // Drops the modifier bits. Example: Keys.Control | Keys.A leaves Keys.A.
            long keyCode        = (long)(keys & Keys.KeyCode);
            Keys key            = (Keys)Enum.ToObject(typeof(Keys), keyCode);

            bool permittedToQueryKeyboardLayout;
            // Permission is checked once here rather than for each key, so the helper can also
            // serve callers that have already checked.
            SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                securityPermission.Assert();
                securityPermission.Demand();
                permittedToQueryKeyboardLayout = true;
            }
            catch
            {
                permittedToQueryKeyboardLayout = false;
            }

            StringBuilder sb = new StringBuilder();

            // The check for permissions is done here so that
            // GetLocalizedKeyStringHelper can be reused.
            //
            if (prependAlt && key != Keys.Menu)
            {
                // A modifier that is itself the key code is written only once: Keys.Menu |
                // Keys.Alt gives just the Alt name.
                sb.Append(( permittedToQueryKeyboardLayout ? 
                    GetLocalizedKeyStringHelper(Keys.Menu) : 
                    Infragistics.Shared.SR.GetString("DefaultMenuKey")));
                sb.Append(separator);
            }

            if (prependControl && key != Keys.ControlKey)
            {
                sb.Append(( permittedToQueryKeyboardLayout ?
                    GetLocalizedKeyStringHelper(Keys.ControlKey) :
                    Infragistics.Shared.SR.GetString("DefaultControlKey")));
                sb.Append(separator);
            }

            if (prependShift && key != Keys.ShiftKey)
            {
                sb.Append(( permittedToQueryKeyboardLayout ?
                    GetLocalizedKeyStringHelper(Keys.ShiftKey) :
                    Infragistics.Shared.SR.GetString("DefaultShiftKey")));
                sb.Append(separator);
            }

            // Without permission to query the keyboard layout, use the
            // virtual key name except for 0-9
            //
            if (permittedToQueryKeyboardLayout)
                sb.Append(GetLocalizedKeyStringHelper(key));
            else
            {
                // Without permission, D0 to D9 are written as digits rather than enum names.
                // Example: Keys.Control | Keys.D7 gives the DefaultControlKey resource string,
                // '+', then "7", since (int)D7 - (int)D0 = 7.
                switch (key)
                {
                    case Keys.D0:
                        sb.Append("0");
                        break;
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                        sb.Append(((int)key - (int)Keys.D0).ToString());
                        break;
                    default:
                        sb.Append(key.ToString());
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion // GetLocalizedShortcutString

        #region GetLocalizedKeyStringHelper

        // GetLocalizedKeyStringUnsafe may fail for many of the keys that
        // can be passed in. This safe helper falls back to the virtual
        // key name when no localized name could be obtained.
        private static string GetLocalizedKeyStringHelper( Keys key ) 
        {
            // An empty result means the layout has no name for the key, and Keys.ToString() is
            // used instead.
            string val = GetLocalizedKeyStringUnsafe( key );
            
            if ( null == val || val.Length == 0 )
            {
                // return a failsafe - the virtual key name
                return key.ToString();
            }

            return val;
        }
        #endregion //GetLocalizedKeyStringHelper

        #region GetLocalizedKeyStringUnsafe

        /// <summary>
        /// Asks the active keyboard layout for the key's display name. Needs unmanaged code
        /// permission, which callers check. May return an empty string.
        /// </summary>
        private static string GetLocalizedKeyStringUnsafe( Keys key )
        {
            // Only the low 16 bits are kept, which drops the modifier flags.
            long keyCode = (int) key & 0xffff;
            StringBuilder pszBuf = new StringBuilder( 256 );

            long lParam = NativeWindowMethods.MapVirtualKey((uint)keyCode ,0);
            // MapVirtualKey's result goes into bits 16 and up, where GetKeyNameText reads the
            // key's scan code.
            lParam <<= 16;

            if (keyCode == 45 || // Keys.Insert
                keyCode == 46 || // Keys.Delete
                keyCode == 144 || // Keys.NumLock
                (keyCode >= 33 && keyCode <= 40)) // Keys.Home, Keys.Down, Keys.Left, Keys.Up, .etc
            {
                // Extended key
                lParam |= 1L << 24;
            }


            // The buffer holds 256 characters, so a longer name is cut off. The return value is
            // not examined; an empty buffer is replaced by the helper.
            NativeWindowMethods.GetKeyNameText((int)lParam, pszBuf, 256);

            return pszBuf.ToString();
        }

        #endregion // GetLocalizedKeyStringUnsafe

        #region CopyGraphics

        /// <summary>
        /// Copies the specified area of the source graphics to the destination graphics.
        /// </summary>
        /// <param name="destGraphics">The graphics to copy to.</param>
        /// <param name="destLocation">The location in the destination graphics.</param>
        /// <param name="sourceGraphics">The graphics to copy from.</param>
        /// <param name="sourceRect">The area of the source graphics to copy.</param>
        /// <returns>True if the copy succeeded; otherwise false.</returns>
		public static bool CopyGraphics( Graphics destGraphics, Point destLocation, Graphics sourceGraphics, Rectangle sourceRect )
		{
			// Returns false on any exception, including a missing permission or a failed GetHdc.
			// The copy counts as successful whenever nothing throws.
			try
			{
                SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				if ( Utilities.CanAssert )
					securityPermission.Assert();

				IntPtr hdcSrc = IntPtr.Zero;
				IntPtr hdcDest = IntPtr.Zero;

				try
				{
					// While a Graphics holds its HDC, drawing through that Graphics fails. Both
					// HDCs are therefore released in the finally, even if BitBlt throws.
					hdcSrc = sourceGraphics.GetHdc();
					hdcDest = destGraphics.GetHdc();

                    // Copies at the source size with no stretching; the destination point receives
                    // sourceRect's top-left corner.
                    NativeWindowMethods.BitBltApi( 
						hdcDest, destLocation.X, destLocation.Y, sourceRect.Width, sourceRect.Height,
						hdcSrc, sourceRect.Left, sourceRect.Top, 13369376 ); // SRCCOPY
				}
				finally
				{
					if ( IntPtr.Zero != hdcSrc )
						sourceGraphics.ReleaseHdc( hdcSrc );

					if ( IntPtr.Zero != hdcDest )
						destGraphics.ReleaseHdc( hdcDest );
				}
				// Ends the assert early. It is reached only when nothing threw; otherwise the
				// assert lapses when the method returns.
				CodeAccessPermission.RevertAssert();
			}
			catch
			{
				return false;
			}


			return true;
		}

		#endregion // CopyGraphics

		#region CaptureScreen

		/// <summary>
		/// Captures the screen at the specified location/size.
		/// </summary>
		/// <param name="pt">The center of the region to capture</param>
		/// <param name="size">The size of the region to capture</param>
        /// <returns>A <see cref="Bitmap"/> of the captured screen area or null if no image could be created.</returns>
		public static Bitmap CaptureScreen( Point pt, Size size )
		{
			Rectangle rect = new Rectangle( pt, size );
			// pt is the centre: pt (100, 100) with size (40, 20) gives the rectangle (80, 90, 40,
			// 20).
			rect.Offset( - size.Width/2, - size.Height/2 );

			return Utilities.CaptureScreen( rect );
		}

		/// <summary>
		/// Captures the screen at the specified location/size.
		/// </summary>
		/// <param name="rect">The region to capture</param>
        /// <returns>A <see cref="Bitmap"/> of the captured screen area or null if no image could be created.</returns>
		public static Bitmap CaptureScreen( Rectangle rect )
		{
			// A Bitmap can't have a zero dimension, so this returns null early. Negative sizes
			// fail in the Bitmap constructor and also give null.
			if (rect.Width == 0 || rect.Height == 0)
				return null;

			System.Security.Permissions.SecurityPermission securityPermission = 
				new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
			Graphics destGraphics = null;

			try
			{
				// First we'll check to see if we have the permissions to capture the screen
				securityPermission.Demand();
	
				// The bitmap is handed to the caller, who owns it. Only the Graphics drawing into
				// it is disposed below.
				Bitmap bitmap = new Bitmap( rect.Width, rect.Height );
				destGraphics = Graphics.FromImage( bitmap );
	
				// Then we'll get a handle to the boundaries of the virtual screen
				Graphics srcGraphics = Graphics.FromHwnd( IntPtr.Zero );
	
				// A Graphics on the zero window handle reads the screen, so rect is in screen
				// coordinates.
				if ( Utilities.CopyGraphics( destGraphics, Point.Empty, srcGraphics, rect ) )
					return bitmap;
			}
			catch
			{
				return null;
			}
			finally
			{
                if ( null != destGraphics )
				    destGraphics.Dispose();
			}

			// Reached when the copy reports failure.
			return null;
		}

		#endregion // CaptureScreen

		#region CreateTimer

		/// <summary>
		/// Creates the thread safe timer that uses <see cref="System.Windows.Forms.Timer"/> timer.
		/// </summary>
        /// <param name="container">Container provided by <see cref="UltraControlBase"/> that would dispose the timer when the control gets disposed.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public static System.Windows.Forms.Timer CreateTimer( System.ComponentModel.IContainer container )
		{
			// The container may be null.
			// 
			if ( null == container )
				return CreateTimer( );

			return new WinTimer( container );
		}

		/// <summary>
		/// Creates the thread safe timer that uses <see cref="System.Windows.Forms.Timer"/> timer.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public static System.Windows.Forms.Timer CreateTimer( )
		{
			return new WinTimer( );
		}

		#endregion // CreateTimer

		#region ScreenFromRectangle

        /// <summary>
        /// Returns the screen that contains the largest portion of the specified rectangle.
        /// </summary>
        /// <param name="rect"><see cref="Rectangle"/> to get screen for.</param>
        /// <returns>Returned screen.</returns>
        public static Screen ScreenFromRectangle(Rectangle rect)
        {
            return ScreenFromRectangle(rect, Rectangle.Empty);
        }

		/// <summary>
		/// When mustContainRect is not empty, it restricts which screens may win once one screen
		/// that contains it and overlaps rect has been seen. Rectangle.Empty means no restriction.
		/// PrimaryScreen, which can be null, is returned only when no screen is found at all.
		/// </summary>
		internal static Screen ScreenFromRectangle( Rectangle rect, Rectangle mustContainRect )
		{
			// we need to determine which screen contains the largest portion of this rect.
			// we shouldn't validate the rect since we want to size the menu to fit on the 
			// screen that has at the least an intersecting rect.

			// Early out for the case when the rect is inside the primary screen
            Screen primaryScreen = Screen.PrimaryScreen;
            bool mustContainRectEmpty = mustContainRect.IsEmpty;

            if (null != primaryScreen)
            {
                Rectangle primaryScreenBounds = primaryScreen.Bounds;
                Rectangle intRect = Rectangle.Intersect(primaryScreenBounds, rect);

                if (!intRect.IsEmpty)
                {
                    if ( mustContainRectEmpty || primaryScreenBounds.Contains( mustContainRect ) )
                    {
                        // The primary screen wins early only when the overlap exceeds half of the
                        // smaller width and half of the smaller height. Example: an 800 x 600 rect
                        // on a 1920 x 1080 primary needs more than 400 x 300 of overlap.
                        if ( intRect.Width > Math.Min(primaryScreenBounds.Width, rect.Width) / 2 &&
                            intRect.Height > Math.Min(primaryScreenBounds.Height, rect.Height) / 2 )
                            return primaryScreen;
                    }
                }
            }


			Screen[] screens = Screen.AllScreens;

			// A single screen is returned even when rect does not touch it.
			if ( screens.Length == 1 )
				return screens[0];

			int maxIntersect = 0;
			Screen maxScreen = null;
            bool foundMatchingScreen = false;

			for ( int i = 0; i < screens.Length; i++ )
			{
				Screen s = screens[i];
				Rectangle r = s.Bounds;

				// After a screen containing mustContainRect has been found, screens that don't
				// contain it are skipped. Screens checked earlier were not filtered this way.
				if ( ! mustContainRectEmpty && foundMatchingScreen && ! r.Contains( mustContainRect ) )
					continue;

				// A screen holding all of rect wins at once. An empty rect matches the first
				// screen checked, which is what GetPrimaryScreen relies on.
				Rectangle intersection = Rectangle.Intersect(r, rect);

				// if it actually equals the rect we're checking, use this monitor
				//
				if ( intersection.Size == rect.Size )
					return s;

				int intersectArea = intersection.Width * intersection.Height;
				// The first screen that overlaps rect and contains mustContainRect takes the lead
				// regardless of area, replacing a larger overlap from an earlier screen.
				if ( intersectArea != 0 && ! mustContainRectEmpty && ! foundMatchingScreen && r.Contains( mustContainRect ) )
				{
					maxIntersect = intersectArea;
					maxScreen = s;
					foundMatchingScreen = true;
				}

				// Only a strictly larger area wins, so on equal overlap the earlier screen in
				// AllScreens is kept.
				if ( intersectArea > maxIntersect )
				{
					maxIntersect = intersectArea;
					maxScreen = s;	
				}
			}

			if ( maxScreen != null )
				return maxScreen;

			// no screen intersects the rect so use the screen whose center
			// is closest to the center of the rect
			//
			Point rectCenter = new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );
			int distance = int.MaxValue;
			Screen closestScreen = null;

			for ( int i = 0; i < screens.Length; i++ )
			{
				Screen s = screens[i];
				Rectangle r = s.Bounds;
				Point screenCenter = new Point( (r.X + r.Width / 2), (r.Y + r.Height / 2) );
				int absX = Math.Abs(rectCenter.X - screenCenter.X);
				int absY = Math.Abs(rectCenter.Y - screenCenter.Y);
				// Uses the sum of the horizontal and vertical distances between centres. On a tie
				// the earlier screen is kept.
				int dist = absX + absY;

				if (dist < distance)
				{
					distance = dist;
					closestScreen = s;
				}
			}

			if (closestScreen != null)
				return closestScreen;

			// Last ditch effort: screens count is >= 1 and yet we still haven't found any matching screen.
			//
			return Screen.PrimaryScreen;
		}

		#endregion // ScreenFromRectangle

		#region ScreenFromPoint

        /// <summary>
        /// Returns the screen that contains the <see cref="Point"/> specified.
        /// </summary>
        /// <param name="point"><see cref="Point"/> to get screen for.</param>
        /// <returns>Returned screen.</returns>
        public static Screen ScreenFromPoint(Point point)
		{
			Screen[] screens = Screen.AllScreens;

			// First try. Check if the point is within any of the screens.
			//
			for ( int i = 0; i < screens.Length; i++ )
			{
				Screen s = screens[i];
				// Rectangle.Contains excludes the right and bottom edges. A point exactly on a
				// screen's right edge is resolved by the distance search below, unless a
				// neighbouring screen contains it.
				if (s.Bounds.Contains(point))
					return s;
			}

			// Second try.
			//
			double? minDistance = null;
			Screen closestScreen = null;

			for ( int i = 0; i < screens.Length; i++ )
			{
				Screen s = screens[i];
				Rectangle r = s.Bounds;
				Point screenCenter = new Point( (r.X + r.Width / 2), (r.Y + r.Height / 2) );
				// Uses straight-line distance to the screen centre, unlike ScreenFromRectangle,
				// which adds the axis distances.
				double dist = GetDistance( point, screenCenter );

				if ( null == minDistance || dist < minDistance.Value )
				{
					minDistance = dist;
					closestScreen = s;
				}
			}

			if ( null != closestScreen )
				return closestScreen;

			// Last ditch effort: screens count is >= 1 and yet we still haven't found any matching screen.
			//
			return Screen.PrimaryScreen;
		}

        /// <summary>
        /// Returns the distance in pixels between the two points.
        /// </summary>
        /// <param name="pointA"><see cref="Point"/> A.</param>
        /// <param name="pointB"><see cref="Point"/> B.</param>
        /// <returns>Returned distance.</returns>
        public static double GetDistance(Point pointA, Point pointB)
		{
			int distanceX = Math.Abs(pointA.X - pointB.X); // keep it positive.
			int distanceY = Math.Abs(pointA.Y - pointB.Y); // keep it positive.

			// Example: (0, 0) and (3, 4) are 5 apart.
			return Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
		}

		#endregion // ScreenFromPoint

		#region SortMerge

		/// <summary>
		/// Performs merge sort on the specified array.
		/// </summary>
        /// <param name="arrayList">The ArrayList that needs to be sorted.</param>
        /// <param name="comparer">IComparer object.     </param>
		public static void SortMerge( ArrayList arrayList, IComparer comparer )
		{
			if( null == arrayList )
				throw new ArgumentNullException( "arrayList" );

			if ( null == comparer )
				throw new ArgumentNullException( "comparer" );
			// The list is sorted through an array copy and then refilled, so the same ArrayList
			// instance ends up holding the sorted items.
			object[] arr = (object[])arrayList.ToArray( );
			Utilities.SortMerge( arr, null, comparer );
			arrayList.Clear( );
			arrayList.AddRange( arr );
		}

		/// <summary>
		/// Performs merge sort on the specified array.
		/// </summary>
        /// <param name="arr">The array that needs to be sorted.</param>
        /// <param name="comparer">IComparer object.     </param>
        public static void SortMerge(object[] arr, IComparer comparer)
        {
            Utilities.SortMerge(arr, null, comparer);
        }

		/// <summary>
		/// Performs merge sort on the specified array.
		/// </summary>
        /// <param name="arr">The array that needs to be sorted.</param>
        /// <param name="tmpArr">A temporary array that will be created for sorting purposes if it's not provided.</param>
        /// <param name="comparer">IComparer object.     </param>
		public static void SortMerge( object[] arr, object[] tmpArr, IComparer comparer )
		{
			Utilities.SortMerge( arr, tmpArr, comparer, 0, arr.Length - 1 );
		}

		/// <summary>
		/// Performs merge sort on the specified array.
		/// </summary>
        /// <param name="arr">The array that needs to be sorted.</param>
        /// <param name="tmpArr">A temporary array that will be created for sorting purposes if it's not provided.</param>
        /// <param name="comparer">IComparer object.</param>     
        /// <param name="si">Starting index from which to sort</param>
        /// <param name="ei">End index until which to sort</param>
		public static void SortMerge( object[] arr, object[] tmpArr, IComparer comparer, int si, int ei )
		{
			if( null == arr )
				throw new ArgumentNullException( "arr" );

			if ( null == comparer )
				throw new ArgumentNullException( "comparer" );
			// tmpArr must be at least arr.Length long, because the whole array is copied even when
			// si..ei covers only part of it.
			if ( null == tmpArr )
				tmpArr = (object[])arr.Clone( );
			else
				Array.Copy( arr, tmpArr, arr.Length );

			// This method is a wrapper around the generic implementation.
			// 
			Utilities.SortMergeHelper<object>( arr, tmpArr, new ComparerWrapper<object>( comparer ), si, ei );
        }

        /// <summary>
        /// Performs merge sort on the specified array.
        /// </summary>
        /// <param name="list">The List that needs to be sorted.</param>
        /// <param name="comparer">IComparer object.     </param>
        public static void SortMergeGeneric<T>(List<T> list, IComparer<T> comparer)
        {
            if (null == list)
                throw new ArgumentNullException("list");

            if (null == comparer)
                throw new ArgumentNullException("comparer");

            // Same as the ArrayList overload: sorted through a copy, then the same List<T> is
            // cleared and refilled.
            T[] arr = list.ToArray();
            Utilities.SortMergeGeneric(arr, null, comparer);
            list.Clear();
            list.AddRange(arr);
        }

        /// <summary>
        /// Performs merge sort on the specified array.
        /// </summary>
        /// <param name="arr">The array that needs to be sorted.</param>
        /// <param name="comparer">IComparer object.     </param>
        public static void SortMergeGeneric<T>(T[] arr, IComparer<T> comparer)
        {
            Utilities.SortMergeGeneric(arr, null, comparer);
        }

        /// <summary>
        /// Performs merge sort on the specified array.
        /// </summary>
        /// <param name="arr">The array that needs to be sorted.</param>
        /// <param name="tmpArr">A temporary array that will be created for sorting purposes if it's not provided.</param>
        /// <param name="comparer">IComparer object.     </param>     
        public static void SortMergeGeneric<T>(T[] arr, T[] tmpArr, IComparer<T> comparer)
        {
            Utilities.SortMergeGeneric<T>(arr, tmpArr, comparer, 0, arr.Length - 1);
        }

        /// <summary>
        /// Performs merge sort on the specified array.
        /// </summary>
        /// <param name="arr">The array that needs to be sorted.</param>
        /// <param name="tmpArr">A temporary array that will be created for sorting purposes if it's not provided.</param>
        /// <param name="comparer">IComparer object.</param>     
        /// <param name="si">Starting index from which to sort</param>
        /// <param name="ei">End index until which to sort</param>
        public static void SortMergeGeneric<T>(T[] arr, T[] tmpArr, IComparer<T> comparer, int si, int ei)
        {
            if (null == arr)
                throw new ArgumentNullException("arr");

            if (null == comparer)
                throw new ArgumentNullException("comparer");

            if (null == tmpArr)
                tmpArr = (T[])arr.Clone();
            else
                Array.Copy(arr, tmpArr, arr.Length);

            Utilities.SortMergeHelper<T>(arr, tmpArr, comparer, si, ei);
        }

        /// <summary>
        /// Both arrays must hold the same values over [si, ei] on entry. Each level sorts its
        /// halves into tmpArr by recursing with the two arrays swapped, then merges them back into
        /// arr. The public overloads copy arr into tmpArr first to set this up.
        /// </summary>
        private static void SortMergeHelper<T>( T[] arr, T[] tmpArr, IComparer<T> comparer, int si, int ei )
        {
            int    si1;              // Start of first run
            int    si2;              // Start of second run
            int    sto;              // Start of crunch
			T val1 = default( T );
            T val2 = default( T );

            // If the range is lower than our shortcut cutoff use insertion sort,
            // which keeps the sort stable.
            if ( ei - si < 6 )
            {
				// Ranges of at most six elements (ei - si below 6) are sorted in place by
				// insertion. An element moves left only past strictly greater ones, because of the
				// break on >= 0, so equal elements keep their order. An empty array arrives as si
				// 0, ei -1 and does nothing.
				for ( int i = 1 + si; i <= ei; i++ )
				{
					val1 = arr[i];
					int n = i;

					for ( ; n > si; n-- )
					{
						val2 = arr[n - 1];
						if ( comparer.Compare( val1, val2 ) >= 0 )
							break;
						arr[n] = val2;
					}

					// Written back only when the element moved; n == i means it was already in
					// place.
					if ( i != n )
						arr[n] = val1;
				}

                return;
            }

            //The Index of the middle of the range to sort
            int mp = (si + ei) / 2;

            //sort the first half
            //First pass we're reading from what we were provided and writing to our temp location,
            //however subsequent calls read from the actual array we're sorting and write to the temp location
            Utilities.SortMergeHelper<T>( tmpArr, arr, comparer, si, mp );
            //sort the second half
            Utilities.SortMergeHelper<T>( tmpArr, arr, comparer, mp + 1, ei );
            // Merges the two sorted halves of tmpArr back into arr. Ties take from the left run
            // (Compare <= 0), which keeps the sort stable. val1 and val2 keep stale values once
            // their run is used up; the si1 <= mp and si2 > ei tests keep those stale values from
            // being written.
            si1 = si;
            si2 = mp + 1;
            for ( sto = si; sto <= ei; sto++ )
            {
                if ( si1 <= mp )
                    val1 = tmpArr[si1];

                if ( si2 <= ei )
                    val2 = tmpArr[si2];

                if ( si2 > ei ||
                    ( si1 <= mp && comparer.Compare( val1, val2 ) <= 0 ) )
                {
                    arr[sto] = val1;
                    si1++;
                }
                else
                {
                    arr[sto] = val2;
                    si2++;
                }
            }
        }

		#endregion // SortMerge

		#region GetInheritanceAttribute

		/// <summary>
		/// Returns the inheritance attribute for the specified component.
		/// </summary>
		/// <param name="component">Component to use.</param>
		/// <returns>Returns InheritanceAttribute or null in case of a security exception.</returns>
		public static InheritanceAttribute GetInheritanceAttribute( Component component )
		{
			try
			{
				AttributeCollection attributes = TypeDescriptor.GetAttributes( component );

				// Returns the first InheritanceAttribute, or null when there is none or reading
				// the attributes is denied.
				foreach ( Attribute attr in attributes )
				{
					if ( attr is InheritanceAttribute )
						return attr as InheritanceAttribute;
				}
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // GetInheritanceAttribute

		#region IsActiveFormRelated

		/// <summary>
		/// Determines if the control is part of currently activated form
		/// </summary>
		/// <param name="control">The control to be checked</param>
		public static bool IsActiveFormRelated( Control control )
		{
			return Utilities.IsActiveFormRelated( control, false );
		}

		/// <summary>
		/// Determines if the control is part of currently activated form
		/// </summary>
		/// <param name="control">The control to be checked</param>
		/// <param name="checkFocus">Use the Focused property if another form is not active.</param>
		public static bool IsActiveFormRelated( Control control, bool checkFocus )
		{
			// Throws for a null control. A control outside any form counts only when checkFocus is
			// set, no form is active and the control holds the focus.
			if ( control == null )
				throw new ArgumentNullException( );

			// Demand is fine since its only called from places where it 'bubbles up'
			UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
			if ( Utilities.CanAssert )
				uiPermission.Assert( );

			Form controlForm = control.FindForm( );

			if ( controlForm == null )
				return checkFocus && Form.ActiveForm == null && control.ContainsFocus;

			// Climbs from a form hosted inside another control to the form that can become active.
			// An MDI child ends the climb because it is activated through its parent.
			while ( ! controlForm.IsMdiChild && controlForm.Parent != null )
			{
				controlForm = controlForm.Parent.FindForm( );

				if ( controlForm == null )
					return false;
			}

			// Determine whether the form is active by iterating up all owners
			Form currentForm = Form.ActiveForm;

			// If the active form is owned, directly or further up, by the control's form, the
			// control counts as related.
			while ( currentForm != null )
			{
				if ( currentForm.IsMdiContainer && currentForm.ActiveMdiChild == controlForm )
					return true;

				if ( currentForm == controlForm )
					return true;

				currentForm = currentForm.Owner;
			}

            // If the application is not active the Form.ActiveForm returns null
            // so we can't check whether the control is active by checking the parent form/mdi child. 
            // This happens when a dialog has keyboard focus, but the application itself is not in the foreground.
            // In this case we utilize the handle returned by GetForegroundWindow to determine if
            // the control is on the active form.

            // revert the security assert
            CodeAccessPermission.RevertAssert();
            SecurityPermission unmanagedCodePermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            unmanagedCodePermission.Assert();

            IntPtr hwndForeground = NativeWindowMethods.GetForegroundWindowApi();
            if (IntPtr.Zero != hwndForeground)
            {
                IntPtr currentWnd = hwndForeground;

                while ( currentWnd != IntPtr.Zero )
                {
                    // Reading Handle creates the window of a control or form that has none yet.
                    if ( control.Handle == currentWnd || controlForm.Handle == currentWnd || DropDownManager.IsChildControl( control, currentWnd ) )
                        return true;

                    currentWnd = NativeWindowMethods.GetWindowLong( currentWnd, -8 );
                }
            }

            CodeAccessPermission.RevertAssert();

			return false;
		}

		#endregion // IsActiveFormRelated

		#region FindContained...ByName

		/// <summary>
		/// Finds a contained control by name.
		/// </summary>
		/// <remarks>
		/// <p class="body">This will iterate the controls collection of the container to find
		/// a named control.</p>
		/// </remarks>
		/// <param name="container"></param>
		/// <param name="controlName"></param>
		/// <returns></returns>
		public static Control FindContainedControlByName( Control container, string controlName )
		{
			// Depth-first: a child is tested before its own descendants, and earlier children
			// before later ones. Names are compared ordinally and case-sensitively. A null
			// container throws.
			foreach ( Control control in container.Controls )
			{
				if ( control.Name.Equals( controlName ) )
					return control;

				Control childControl = Utilities.FindContainedControlByName( control, controlName );

				if ( childControl != null )
					return childControl;
			}

			return null;
		}

		/// <summary>
		/// Finds a contained component by name.
		/// </summary>
		/// <remarks>
		/// <p class="body">This will iterate the controls collection of the container to find
		/// a named control. Also, it will check the NamedComponentManager for this control
		/// to see if it has associated a named component with this control.</p>
		/// </remarks>
		/// <param name="container"></param>
		/// <param name="componentName"></param>
		/// <returns></returns>
		public static Component FindContainedComponentByName( Control container, string componentName )
		{
			// A control anywhere below container wins over a named component.
			Control control = Utilities.FindContainedControlByName( container, componentName );

			if ( null != control )
				return control;

			Component component;

			// Descendants are searched before the container's own named components, so a match
			// registered on a child wins. Each level repeats the control search already done above
			// it.
			foreach ( Control childControl in container.Controls )
			{
				component = Utilities.FindContainedComponentByName( childControl, componentName );

				if ( component != null )
					return component;
			}

			// otherwise check the NamedComponentManager
			component = NamedComponentManager.GetNamedComponent( container, componentName ) as Component;

			return component;
		}
		#endregion // FindContained...ByName

		#region IsControlOnActiveForm
		/// <summary>
		/// Indicates whether the specified control is on the active form.
		/// </summary>
		/// <param name="control">The control to test</param>
		/// <returns>Indicates whether the specified control is on the active form.</returns>
		public static bool IsControlOnActiveForm( Control control )
		{
			return Utilities.IsControlOnActiveForm( control, false );
		}

		/// <summary>
		/// Indicates whether the specified control is on the active form.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="checkFocus">Use the Focused property when another form is not active</param>
		/// <returns></returns>
		public static bool IsControlOnActiveForm( Control control, bool checkFocus )
		{
			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPermission.Assert( );

				// The native check below applies when the control has no form, or when its form is
				// not an MDI child, has a handle and has a native ancestor according to
				// GetAncestorApi.
				Form controlForm = control.FindForm( );

				// If the control is on a win32 dialog e.g. file dialog, then
				// the control will not be on ActiveForm. Instead there will be
				// a new window (win32 control is new window) whose parent is
				// the form that the control is on.
				if ( null == controlForm || ( ! controlForm.IsMdiChild && controlForm.IsHandleCreated && NativeWindowMethods.GetAncestorApi( controlForm.Handle, 1 ) != IntPtr.Zero ) )
				{
					// A control without a handle has no window that could be in the foreground
					// chain.
					if ( ! control.IsHandleCreated )
						return false;

					try
					{
						IntPtr hwndFore = NativeWindowMethods.GetForegroundWindowApi( );
						IntPtr hwndCtl = control.Handle;
						Form foreForm = Control.FromHandle( hwndFore ) as Form;

						// Check if the control is on the foreground form. If it is, then
						// as we go up the parent hierarchy of the control, we will find the foreground form.
						//
						if ( null != foreForm && foreForm is IOwnedForm )
						{
							// When the foreground form reports an owner, the control counts if
							// that owner is the control or one of its parents. This loop reassigns
							// control, but hwndCtl was taken before it.
							Control owner = ((IOwnedForm)foreForm).Owner;
							while ( null != owner && null != control )
							{
								if ( owner == control )
									return true;

								control = control.Parent;
							}
						}

						// Otherwise the control counts if the foreground window is the control's
						// own window or one of its native parents.
						while ( hwndCtl != IntPtr.Zero )
						{
							if ( hwndCtl == hwndFore )
								return true;

							hwndCtl = NativeWindowMethods.GetParentApi( hwndCtl );
						}
					}
					catch ( System.Security.SecurityException )
					{
					}

					return false;
				}

				Form activeForm = Form.ActiveForm;

				if ( activeForm != null )
				{
					if ( activeForm == controlForm )
						return true;

					if ( null != controlForm && activeForm == controlForm.MdiParent && activeForm.ActiveMdiChild == controlForm )
						return true;

					// With an MDI container active, only forms whose ParentForm chain reaches the
					// active child count. A false result here skips the plain ParentForm check
					// below.
					if ( activeForm.IsMdiContainer )
					{
						Form activeChildForm = activeForm.ActiveMdiChild;

						while ( controlForm != null )
						{
							if ( controlForm.ParentForm == activeChildForm )
								return true;

							controlForm = controlForm.ParentForm;
						}

						return false;
					}
					
					// A form hosted inside the active form, whose ParentForm chain reaches it,
					// counts as being on the active form.
					while ( controlForm != null )
					{
						if ( controlForm.ParentForm == activeForm )
							return true;

						controlForm = controlForm.ParentForm;
					}
				}
				else if ( checkFocus )
				{
					// checkFocus applies only when no form of this application is active.
					if ( control != null && control.ContainsFocus )
						return true;
				}
			}
				// If a security exception is thrown, catch it.
				//
			catch ( Exception )
			{
			}

			return false;
		}
		#endregion // IsControlOnActiveForm

        #region Add/RemoveMessageFilter

        /// <summary>
        /// Pre-screens incoming Windows messages.
        /// </summary>
        public static void AddMessageFilter(IMessageFilter value)
        {
            // Null filters are ignored here, whereas AddPreFilterMessageFilter passes them on.
            if (value == null)
                return;
            MessageFilterManager.Instance.AddMessageFilter(value, false);
        }

        /// <summary>
        /// Finishes pre-screening a Windows message.
        /// </summary>
        /// <param name="value">IMessageFilter interface.</param>
        public static void RemoveMessageFilter(IMessageFilter value)
        {
            if (value == null)
                return;
            MessageFilterManager.Instance.RemoveMessageFilter(value);
        }

        /// <summary>
        /// ForceNativeMessageFilter will force our message filtering to use the native hook filter instead of the default filter hook.
        /// </summary>
        public static void ForceNativeMessageFilter()
        {
            MessageFilterManager.Instance.ForceNativeMessageFilter();
        }

        /// <summary>
        /// EnterNativeMessageFilterMode is used with <see cref="ExitNativeMessageFilterMode"/> to enable native filtering
        /// wrappers can use this to to temporarily enable native filtering
        /// </summary>
        /// <remarks>
        /// <p>PLEASE NOTE: forcenative logic takes precedence over these methods as it means that the developer wants to force us to always use the native marhshalling</p>
        /// </remarks>
        public static void EnterNativeMessageFilterMode()
        {
            MessageFilterManager.Instance.EnterNativeMessageFilterMode();
        }

        /// <summary>
        /// ExitNativeMessageFilterMode is used with <see cref="EnterNativeMessageFilterMode"/>
        /// </summary>
        public static void ExitNativeMessageFilterMode()
        {
            MessageFilterManager.Instance.ExitNativeMessageFilterMode();
        }

        /// <summary>
        /// Routes registered IMessageFilter objects either through Application.AddMessageFilter or
        /// through a WH_GETMESSAGE hook on the current thread. After any switch only one of the two
        /// paths is in use; usingApplicationFilter and usingNativeFilter record which.
        /// </summary>
        [SuppressUnmanagedCodeSecurityAttribute]
        [SecurityCriticalAttribute]
        private class MessageFilterManager : IMessageFilter
        {
            #region Member Variables
            // Always use the hook if this is true, do not use the app filter
            private bool alwaysUseNativeMessageFilter = false;

            // Do not use the appliction filter if this is greater than zero
            private int nativeFilterRequestCount = 0;

            /// <summary>
            /// Created on the first AddMessageFilter together with cachedNextFilters. It is null
            /// until then, which PreFilterMessage treats as no filters.
            /// </summary>
            private LinkedList<IMessageFilter> filters;

            // Used to make it so we don't lose our ability to call 
            // next on an item in the linkedlist that is in the process of 
            // being removed.
            List<LinkedListNode<IMessageFilter>> cachedNextFilters;

            /// <summary>
            /// One manager per thread. The application filter and the hook, which is installed for
            /// GetCurrentThreadIdApi, only see messages of the thread that registered them.
            /// </summary>
            [ThreadStatic]
            private static MessageFilterManager instance = null;

            private const int PM_REMOVE = 1;
            private const int PM_NOREMOVE = 0;
            #endregion //Member Variables

            #region Constructor

            private MessageFilterManager() : base()
            {
                // No finalizer is needed until a hook exists. SetHook re-registers for
                // finalization and ReleaseHook suppresses it again.
                GC.SuppressFinalize(this);
            }

            #endregion //Constructor

            #region Destructor

            ~MessageFilterManager()
            {
                // Runs only while a hook is installed, so a manager that is collected still takes
                // its hook down.
                ReleaseHook();
            }
            #endregion //Destructor

            #region Instance

            internal static MessageFilterManager Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new MessageFilterManager();
                    }
                    return instance;
                }
            }
            #endregion //Instance

            #region ShouldUseApplicationFilter

            /// <summary>
            /// ShouldUseApplicationFilter will check if we should use the application filtering or our native hook filtering.
            /// </summary>
            /// <returns>if not forced native and not in any native requests, we should use the app filter, otherwise we should use the native hook filter.</returns>
            private bool ShouldUseApplicationFilter
            {
                // Application filters are only called by a running Windows Forms message loop.
                // Without one the hook has to be used instead.
                get
                {
                    // use app filter if not forced native, native count is 0 and there is a message loop
                    return !alwaysUseNativeMessageFilter && this.nativeFilterRequestCount == 0 && Application.MessageLoop;
                }
            }

            #endregion //ShouldUseApplicationFilter

            #region IMessageFilter Members

            bool IMessageFilter.PreFilterMessage(ref Message m)
            {
                if (this.filters != null)
                {
                    // Each nested call gets its own slot at index pos, holding the node to visit
                    // next; a filter can pump messages and re-enter here. RemoveMessageFilter and
                    // AddMessageFilter patch these slots, so removing or appending a filter during
                    // a walk neither breaks the walk nor skips filters.
                    int pos = this.cachedNextFilters.Count;
                    this.cachedNextFilters.Add(null);
                    try
                    {
                        LinkedListNode<IMessageFilter> filterNode = this.filters.First;
                        while (filterNode != null)
                        {
                            // The next node goes into the slot before the filter runs, because the
                            // filter may remove itself. The slot is read again afterwards since it
                            // may have been patched meanwhile.
                            this.cachedNextFilters[pos] = filterNode.Next;

                            // Returns true to filter the message and stop it from being dispatched.
                            if (filterNode.Value.PreFilterMessage(ref m))
                                return true;

                            filterNode = this.cachedNextFilters[pos];
                        }
                    }
                    catch (Exception ex)
                    {
                        // A throwing filter is reported as a thread exception and the message is
                        // eaten, so the remaining filters do not see it.
                        Application.OnThreadException(ex);
                        return true;
                    }
                    finally
                    {
                        // The slot is popped even on an early return or an exception, so slot
                        // indexes stay in step with the nesting depth.
                        this.cachedNextFilters.RemoveAt(pos);
                    }
                }

                return false;
            }
            #endregion //IMessageFilter Members

            #region AddMessageFilter

            /// <summary>
            /// Demands unmanaged code permission before registering anything. A pre-filter goes to
            /// the front and others go to the end. Adding the same filter twice registers it twice.
            /// </summary>
            internal void AddMessageFilter(IMessageFilter filter, bool isPreFilter)
            {
                SecurityPermission unmanagedCodePermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                unmanagedCodePermission.Demand();

                if (this.filters == null)
                {
                    this.filters = new LinkedList<IMessageFilter>();
                    this.cachedNextFilters = new List<LinkedListNode<IMessageFilter>>();
                }

                // A filter added at the front is not seen by walks already in progress, since
                // their next slots already point past the head.
                if (isPreFilter)
                    this.filters.AddFirst(filter);
                else
                {
                    // Append the filter to the end.
                    var addedNode = this.filters.AddLast(filter);

                    if (this.cachedNextFilters != null)
                    {
                        for (int i = 0; i < this.cachedNextFilters.Count; i++)
                        {
                            var entry = this.cachedNextFilters[i];

                            // We are in the middle of filtering through events, make sure we start processing the filters in the correct order.
                            // see if the next was null, and if so, set it to our new filter. effectively saying they ended prematurely.
                            if (entry == null)
                                this.cachedNextFilters[i] = addedNode;
                        }
                    }
                }

                // when there is only one message filter, try to use the application hook.
                if (this.filters.Count == 1)
                {
                    // The mode is chosen only when the first filter arrives. Later filters join
                    // whichever mode is already active.
                    if (ShouldUseApplicationFilter)
                        SwitchToApplicationFilter();
                    else
                        SwitchToNativeFilter();
                }
            }
            #endregion // AddMessageFilter

            #region EnterNativeMessageFilterMode

            internal void EnterNativeMessageFilterMode()
            {
                // Enter and Exit must be paired. The first Enter switches to the hook when filters
                // exist. An unmatched Exit leaves the count negative, and
                // ShouldUseApplicationFilter stays false until the count is back at zero.
                int result = System.Threading.Interlocked.Increment(ref this.nativeFilterRequestCount);

                // when there is only one native hook request, use the native hook.
                if (result == 1 && this.filters != null && this.filters.Count > 0)
                    SwitchToNativeFilter();
            }
            #endregion //EnterNativeMessageFilterMode

            #region ExitNativeMessageFilterMode

            internal void ExitNativeMessageFilterMode()
            {
                // Only the call that brings the count back to zero can switch back, and only if
                // the application filter is usable at that moment.
                int result = System.Threading.Interlocked.Decrement(ref this.nativeFilterRequestCount);

                // when there are no more native hook requests but there are still filters, switch to the application filter.
                if (result == 0 && this.filters != null && this.filters.Count > 0 && ShouldUseApplicationFilter)
                    SwitchToApplicationFilter();
            }

            #endregion // ExitNativeMessageFilterMode

            #region ForceNativeMessageFilter

            internal void ForceNativeMessageFilter()
            {
                // Nothing clears this flag, so after this the application filter is used only when
                // the hook can't be installed. The switch happens even when no filters are
                // registered yet.
                this.alwaysUseNativeMessageFilter = true;

                SwitchToNativeFilter();
            }

            #endregion // ForceNativeMessageFilter

            #region RemoveMessageFilter

            /// <summary>
            /// In-progress walks are patched before the list changes: any slot pointing at the node
            /// being removed moves to that node's Next. Only the first node holding the filter is
            /// touched, matching LinkedList.Remove, so a filter added twice stays registered once.
            /// </summary>
            internal void RemoveMessageFilter(IMessageFilter filter)
            {
                // Update any cached next node that corresponds the node for the filter we are about to remove. The LinkedList has already
                // been invalidated though, so attempting to retrieve the Next property of the node will throw an exception. Also, it will
                // check to make sure the list hasn't been modified, so anything we try to do after the removal has happened will throw
                // an exception as well.
                if (this.cachedNextFilters != null)
                {
                    // Get the node for the filter we are about to remove.
                    var nodeToBeRemoved = this.filters.Find(filter);

                    // If it was found in the list, look for any nodes that correspond to it and update them to the next node. Use a for
                    // loop instead of a foreach because we are going to modify the list.
                    for (int i = 0; i < this.cachedNextFilters.Count; i++)
                    {
                        var cachedNextNode = this.cachedNextFilters[i];

                        if (cachedNextNode != null)
                        {
                            if (cachedNextNode == nodeToBeRemoved)
                                this.cachedNextFilters[i] = cachedNextNode.Next;
                        }
                    }
                }

                if (this.filters != null)
                    this.filters.Remove(filter);

                // The hook is released when the last filter goes. An application filter stays
                // registered with an empty list, and its PreFilterMessage then passes every
                // message through.
                if (this.filters != null && this.filters.Count == 0 && this.usingNativeFilter)
                {
                    RemoveNativeFilter();
                }
            }
            #endregion // RemoveMessageFilter

            #region RefreshMessageFilter

            /// <summary>
            /// Removes only the application filter and clears its flag. No hook is installed here,
            /// and nothing registers the application filter again until a later switch does.
            /// </summary>
            internal static void RefreshMessageFilter()
            {
                // ensure that we do not use the app filter anymore
                if (MessageFilterManager.instance != null && MessageFilterManager.instance.usingApplicationFilter)
                {
                    System.Windows.Forms.Application.RemoveMessageFilter(MessageFilterManager.instance);
                    MessageFilterManager.instance.usingApplicationFilter = false;
                }
            }
            #endregion //RefreshMessageFilter

            #region AddNativeFilter

            private void AddNativeFilter()
            {
                // Set before the hook is attempted. SwitchToNativeFilter checks hookfailed
                // afterwards and falls back to the application filter.
                this.usingNativeFilter = true;

                // Created once and reused for later hooks.
                if (this.hookProc == null)
                    PrepareForHook();

                SetHook();
            }
            #endregion //AddNativeFilter

            #region HookExitEvents

            private void HookExitEvents()
            {
                // Unsubscribing first keeps repeated SetHook calls from stacking duplicate
                // handlers. Removing a handler that isn't subscribed has no effect.
                UnhookExitEvents();

                // release the hook when the application exits or the app domain unloads.
                Application.ApplicationExit += new EventHandler(OnApplicationExit);

                if (AppDomain.CurrentDomain != null)
                    AppDomain.CurrentDomain.DomainUnload += new EventHandler(this.OnAppDomainUnloaded);
            }
            #endregion //HookExitEvents

            #region HookProc

            private IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam)
            {
                const int WM_DESTROY = 2;

                // Only messages being removed from the queue (PM_REMOVE) are filtered, so each
                // message is filtered once. Peeked messages and negative codes go straight to the
                // next hook.
                if (ncode >= 0 && wParam.ToInt64() == PM_REMOVE)
                {
                    try
                    {
                        if (ShouldUseApplicationFilter)
                        {
                            // Once the application filter becomes usable, for example after a
                            // message loop has started, this message is passed on unfiltered and
                            // the manager switches over, which also releases this hook.
                            IntPtr returnValue = NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);

                            // switch to the application filter
                            SwitchToApplicationFilter();
                            return returnValue;
                        }

                        NativeWindowMethods.MSG msg = (NativeWindowMethods.MSG)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.MSG));
                        // Filters get a Message copied from the native MSG. Changes they make to m
                        // are not written back, apart from the consumption below.
                        Message m = Message.Create(msg.hwnd, msg.message, msg.wParam, msg.lParam);

                        if (((IMessageFilter)this).PreFilterMessage(ref m))
                        {
                            // consume the message by setting it to a non-existing message.
                            msg.message = 0;
                            // The changed MSG is written over the caller's structure so that the
                            // receiver gets the replacement message.
                            Marshal.StructureToPtr(msg, lParam, true);
                            return IntPtr.Zero;
                        }

                        if (m.Msg == WM_DESTROY)
                        {
                            try
                            {
                                return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
                            }
                            finally
                            {
                                // Any WM_DESTROY that no filter consumed releases the hook, after
                                // the message has been passed to the next hook.
                                ReleaseHook();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Exceptions are kept from reaching native code; the message still goes
                        // down the chain below.
                        ;
                    }
                }

                // Every path that does not consume the message calls the next hook.
                return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
            }
            #endregion //HookProc

            #region OnAppDomainUnloaded

            private void OnAppDomainUnloaded(object sender, EventArgs e)
            {
                ReleaseHook();
            }
            #endregion //OnAppDomainUnloaded

            #region OnApplicationExit

            private void OnApplicationExit(object sender, EventArgs e)
            {
                ReleaseHook();
            }
            #endregion //OnApplicationExit

            #region PrepareForHook

            private void PrepareForHook()
            {
                hookProc = HookProc;
            }
            #endregion //PrepareForHook

            #region ReleaseHook

            private void ReleaseHook()
            {
                // There is nothing to release when no hook was installed, and after a failed
                // install the handle is zero as well.
                if (this.hookfailed || this.hookHandle == IntPtr.Zero)
                    return;

                UnhookExitEvents();

                try
                {
                    NativeWindowMethods.UnhookWindowsHookExApi(this.hookHandle);
                    // Cleared so that SetHook can install a new hook later.
                    this.hookHandle = IntPtr.Zero;

                    // The hook is released so the finalizer is no longer needed.
                    GC.SuppressFinalize(this);
                }
                catch
                {
                    ;
                }
            }
            #endregion //ReleaseHook

            #region RemoveNativeFilter

            private void RemoveNativeFilter()
            {
                this.usingNativeFilter = false;
                ReleaseHook();
            }
            #endregion //RemoveNativeFilter

            #region SetHook

            private void SetHook()
            {
                // Never retried after a failure, and never installs a second hook while one is
                // held.
                if (this.hookfailed || this.hookHandle != IntPtr.Zero)
                    return;

                try
                {
                    this.hookHandle = NativeWindowMethods.SetWindowsHookExApi(unchecked((int)NativeWindowMethods.HookType.WH_GETMESSAGE),
                                                                 this.hookProc,
                                                                 IntPtr.Zero,
                                                                 NativeWindowMethods.GetCurrentThreadIdApi());

                    // Re-register for finalization so that the hook is released
                    // if this object is collected while the hook is in place.
                    GC.ReRegisterForFinalize(this);

                    HookExitEvents();
                }
                catch
                {
                    // A failed install is remembered for the life of this thread's manager, and
                    // SwitchToNativeFilter then falls back to the application filter.
                    this.hookfailed = true;
                }
            }
            #endregion //SetHook

            #region SwitchToApplicationFilter

            private void SwitchToApplicationFilter()
            {
                if (this.usingNativeFilter)
                    RemoveNativeFilter();

                if (!this.usingApplicationFilter)
                {
                    // Registered at most once; usingApplicationFilter keeps this manager from
                    // being added twice.
                    System.Windows.Forms.Application.AddMessageFilter(this);
                    this.usingApplicationFilter = true;
                }
            }
            #endregion //SwitchToApplicationFilter

            #region SwitchToNativeFilter

            private void SwitchToNativeFilter()
            {
                if (this.usingApplicationFilter)
                {
                    // Removed before hooking so that no message is filtered by both paths.
                    System.Windows.Forms.Application.RemoveMessageFilter(this);
                    this.usingApplicationFilter = false;
                }

                if (!this.usingNativeFilter)
                    AddNativeFilter();

                // where the hook can't be set (no user32), the application filter gets the messages
                if (this.hookfailed)
                    SwitchToApplicationFilter();
            }
            #endregion //SwitchToNativeFilter

            #region UnhookExitEvents

            private void UnhookExitEvents()
            {
                Application.ApplicationExit -= new EventHandler(OnApplicationExit);

                if (AppDomain.CurrentDomain != null)
                    AppDomain.CurrentDomain.DomainUnload -= new EventHandler(this.OnAppDomainUnloaded);
            }
            #endregion //UnhookExitEvents

            #region Fields

            /// <summary>
            /// The delegate is kept in a field so the garbage collector cannot collect it while
            /// native code holds a pointer to it.
            /// </summary>
            private NativeWindowMethods.HookProc hookProc;
            private IntPtr hookHandle = IntPtr.Zero;

            // set when installing the hook failed so that it is not attempted again
            private bool hookfailed = false;

            /// <summary>
            /// Both are false before the first filter is added.
            /// </summary>
            private bool usingApplicationFilter;
            private bool usingNativeFilter;
            #endregion //Fields
        }

        #endregion // Add/RemoveMessageFilter

		#region GetTimeZones

		/// <summary>
		/// Returns a sorted collection of string that represent TimeZones.
		/// </summary>
		/// <returns></returns>
		public static ArrayList GetTimeZones()
		{
			// Any failure reading the registry falls back to the built-in table.
			try
			{
				return GetTimeZonesImpl();
			}
			catch ( Exception )
			{
				return GetTimeZonesFromTable();
			}
		}

		private static ArrayList GetTimeZonesImpl()
		{
			string regKeyWinNTWSTimeZones = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";
			string regKeyWin9XTimeZones = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Time Zones";

			// First check to see if we have permission to access the registry
			try
			{
				string strKeyName = "HKEY_LOCAL_MACHINE\\" + regKeyWinNTWSTimeZones 
					+ ";" + "HKEY_LOCAL_MACHINE\\" + regKeyWin9XTimeZones;
				RegistryPermission securityCheck = null;
				securityCheck = new RegistryPermission( RegistryPermissionAccess.Read, strKeyName);
				// Permission is checked for both keys before either is opened; a denial returns
				// the built-in table.
				securityCheck.Demand();
			}
			catch
			{
				return Utilities.GetTimeZonesFromTable();
			}


			RegistryKey regKeyTimeZones = null;
			// The Windows NT key is tried first; the other key is read only when it is missing.
			regKeyTimeZones = Registry.LocalMachine.OpenSubKey( regKeyWinNTWSTimeZones, false );
			
			if ( regKeyTimeZones == null )
				regKeyTimeZones = Registry.LocalMachine.OpenSubKey( regKeyWin9XTimeZones, false );

			if ( regKeyTimeZones == null )
				return Utilities.GetTimeZonesFromTable();

			string[] arrTimeZoneKeys = regKeyTimeZones.GetSubKeyNames();

			if (arrTimeZoneKeys == null)
				return Utilities.GetTimeZonesFromTable(); // This shouldn't happen because all OS ver have TimeZ keys

			string szKeyName = null;
			RegistryKey regKeyCurrTimeZone = null;

			ArrayList alTimeZones = new ArrayList( arrTimeZoneKeys.Length );

			for (int i = 0; i < arrTimeZoneKeys.Length; i++)
			{
				szKeyName = arrTimeZoneKeys[i];

				if ( szKeyName != null )
				{
					regKeyCurrTimeZone = regKeyTimeZones.OpenSubKey( szKeyName, false );

					if ( regKeyCurrTimeZone != null )
					{
						// Missing values come through as null, and a missing Index as -1; they are
						// passed to TimeZoneInfo as they are.
						string sTimeZ = regKeyCurrTimeZone.GetValue(@"Display") as string;
						string sStStr = regKeyCurrTimeZone.GetValue(@"Std") as string;
						string sDlStr = regKeyCurrTimeZone.GetValue(@"Dlt") as string;
						object oIndex = regKeyCurrTimeZone.GetValue(@"Index");
						int index = oIndex is int ? (int)oIndex : -1;
						byte[] btTimeZI = new byte[44];
						// The 44-byte array is replaced by whatever TZI holds, or by null when the
						// value is missing or not binary.
						btTimeZI = regKeyCurrTimeZone.GetValue(@"TZI") as byte[];

						TimeZoneInfo tzi = new TimeZoneInfo( sTimeZ, sStStr, sDlStr, index, btTimeZI );
						RegistryKey dynRegKey = null;
						try
						{
							// The Dynamic DST subkey is optional; a failure to open it is treated
							// as if it were absent.
							dynRegKey = regKeyCurrTimeZone.OpenSubKey( "Dynamic DST" );
						}
						catch
						{
						}
												
												
						if ( dynRegKey != null )
							tzi.SetDynamicDSTEntries( dynRegKey );

						alTimeZones.Add( tzi );
					}
				}
			}

			// Sorted by the entries' own comparison, so every entry must be comparable with the
			// others.
			alTimeZones.Sort();
			return alTimeZones;
		}

		private static ArrayList GetTimeZonesFromTable()
		{
			// Returned in this order without sorting, unlike the registry list.
			ArrayList alTimeZones = new ArrayList( 75 );

			alTimeZones.Add( new TimeZoneInfo( 720, 0, -60, "(GMT-12:00) International Date Line West", "Dateline Standard Time", "Dateline Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 0 ) ); // (GMT - 12:00
			alTimeZones.Add( new TimeZoneInfo( 660, 0, -60, "(GMT-11:00) Midway Island, Samoa", "Samoa Standard Time", "Samoa Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 1 ) ); // (GMT - 11:00
			alTimeZones.Add( new TimeZoneInfo( 600, 0, -60, "(GMT-10:00) Hawaii", "Hawaiian Standard Time", "Hawaiian Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 2 ) ); // (GMT - 10:00
			alTimeZones.Add( new TimeZoneInfo( 540, 0, -60, "(GMT-09:00) Alaska", "Alaskan Standard Time", "Alaskan Daylight Time", new DateTime(2007, 11, 4, 2, 0, 0, 0), new DateTime(2007, 3, 11, 2, 0, 0, 0), 3 ) ); // (GMT - 09:00
			alTimeZones.Add( new TimeZoneInfo( 480, 0, -60, "(GMT-08:00) Pacific Time (US & Canada)", "Pacific Standard Time", "Pacific Daylight Time", new DateTime(2007, 11, 4, 2, 0, 0, 0), new DateTime(2007, 3, 11, 2, 0, 0, 0), 4 ) ); // (GMT - 08:00
			alTimeZones.Add( new TimeZoneInfo( 480, 0, -60, "(GMT-08:00) Tijuana, Baja California", "Pacific Standard Time (Mexico)", "Pacific Daylight Time (Mexico)", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), unchecked( (int)0x80000045 ) ) );
			alTimeZones.Add( new TimeZoneInfo( 420, 0, -60, "(GMT-07:00) Arizona", "US Mountain Standard Time", "US Mountain Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 15 ) ); // (GMT - 07:00
			alTimeZones.Add( new TimeZoneInfo( 420, 0, -60, "(GMT-07:00) Chihuahua, La Paz, Mazatlan - New", "Mountain Standard Time (Mexico)", "Mountain Daylight Time (Mexico)", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), unchecked( (int)0x80000044 ) ) );
			alTimeZones.Add( new TimeZoneInfo( 420, 0, -60, "(GMT-07:00) Chihuahua, La Paz, Mazatlan - Old", "Mexico Standard Time 2", "Mexico Daylight Time 2", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), 13 ) );
			alTimeZones.Add( new TimeZoneInfo( 420, 0, -60, "(GMT-07:00) Mountain Time (US & Canada)", "Mountain Standard Time", "Mountain Daylight Time", new DateTime(2007, 11, 4, 2, 0, 0, 0), new DateTime(2007, 3, 11, 2, 0, 0, 0), 10 ) ); // (GMT - 07:00
			alTimeZones.Add( new TimeZoneInfo( 360, 0, -60, "(GMT-06:00) Central America", "Central America Standard Time", "Central America Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 33 ) ); // (GMT - 06:00
			alTimeZones.Add( new TimeZoneInfo( 360, 0, -60, "(GMT-06:00) Central Time (US & Canada)", "Central Standard Time", "Central Daylight Time", new DateTime(2007, 11, 4, 2, 0, 0, 0), new DateTime(2007, 3, 11, 2, 0, 0, 0), 20 ) ); // (GMT - 06:00
			alTimeZones.Add( new TimeZoneInfo( 360, 0, -60, "(GMT-06:00) Guadalajara, Mexico City, Monterrey - New", "Central Standard Time (Mexico)", "Central Daylight Time (Mexico)", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), unchecked( (int)0x80000043 ) ) );
			alTimeZones.Add( new TimeZoneInfo( 360, 0, -60, "(GMT-06:00) Guadalajara, Mexico City, Monterrey - Old", "Mexico Standard Time", "Mexico Daylight Time", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), 30 ) );
			alTimeZones.Add( new TimeZoneInfo( 360, 0, -60, "(GMT-06:00) Saskatchewan", "Canada Central Standard Time", "Canada Central Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 25 ) ); // (GMT - 06:00
			alTimeZones.Add( new TimeZoneInfo( 300, 0, -60, "(GMT-05:00) Bogota, Lima, Quito, Rio Branco", "SA Pacific Standard Time", "SA Pacific Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 45 ) ); // (GMT - 05:00
			alTimeZones.Add( new TimeZoneInfo( 300, 0, -60, "(GMT-05:00) Eastern Time (US & Canada)", "Eastern Standard Time", "Eastern Daylight Time", new DateTime(2007, 11, 4, 2, 0, 0, 0), new DateTime(2007, 3, 11, 2, 0, 0, 0), 35 ) ); // (GMT - 05:00
			alTimeZones.Add( new TimeZoneInfo( 300, 0, -60, "(GMT-05:00) Indiana (East)", "US Eastern Standard Time", "US Eastern Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 40 ) ); // (GMT - 05:00
			alTimeZones.Add( new TimeZoneInfo( 240, 0, -60, "(GMT-04:00) Atlantic Time (Canada)", "Atlantic Standard Time", "Atlantic Daylight Time", new DateTime(2007, 11, 4, 2, 0, 0, 0), new DateTime(2007, 3, 11, 2, 0, 0, 0), 50 ) ); // (GMT - 04:00
			alTimeZones.Add( new TimeZoneInfo( 240, 0, -60, "(GMT-04:00) Caracas, La Paz", "SA Western Standard Time", "SA Western Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 55 ) ); // (GMT - 04:00
			alTimeZones.Add( new TimeZoneInfo( 240, 0, -60, "(GMT-04:00) Manaus", "Central Brazilian Standard Time", "Central Brazilian Daylight Time", new DateTime(2007, 2, 25, 2, 0, 0, 0), new DateTime(2007, 11, 4, 2, 0, 0, 0), unchecked( (int)0x80000048 ) ) );
			alTimeZones.Add( new TimeZoneInfo( 240, 0, -60, "(GMT-04:00) Santiago", "Pacific SA Standard Time", "Pacific SA Daylight Time", new DateTime(2007, 3, 10, 23, 59, 59, 0), new DateTime(2007, 10, 13, 23, 59, 59, 0), 56 ) );
			alTimeZones.Add( new TimeZoneInfo( 210, 0, -60, "(GMT-03:30) Newfoundland", "Newfoundland Standard Time", "Newfoundland Daylight Time", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), 60 ) ); // (GMT - 03:30
			alTimeZones.Add( new TimeZoneInfo( 180, 0, -60, "(GMT-03:00) Brasilia", "E. South America Standard Time", "E. South America Daylight Time", new DateTime(2007, 2, 25, 2, 0, 0, 0), new DateTime(2007, 11, 4, 2, 0, 0, 0), 65 ) );
			alTimeZones.Add( new TimeZoneInfo( 180, 0, -60, "(GMT-03:00) Buenos Aires, Georgetown", "SA Eastern Standard Time", "SA Eastern Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 70 ) ); // (GMT - 03:00
			alTimeZones.Add( new TimeZoneInfo( 180, 0, -60, "(GMT-03:00) Greenland", "Greenland Standard Time", "Greenland Daylight Time", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 4, 1, 2, 0, 0, 0), 73 ) );
			alTimeZones.Add( new TimeZoneInfo( 180, 0, -60, "(GMT-03:00) Montevideo", "Montevideo Standard Time", "Montevideo Daylight Time", new DateTime(2007, 3, 11, 2, 0, 0, 0), new DateTime(2007, 10, 7, 2, 0, 0, 0), unchecked( (int)0x80000049 ) ) );			
			alTimeZones.Add( new TimeZoneInfo( 120, 0, -60, "(GMT-02:00) Mid-Atlantic", "Mid-Atlantic Standard Time", "Mid-Atlantic Daylight Time", new DateTime(2007, 9, 30, 2, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 75 ) );
			alTimeZones.Add( new TimeZoneInfo(  60, 0, -60, "(GMT-01:00) Azores", "Azores Standard Time", "Azores Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 80 ) ); // (GMT - 01:00
			alTimeZones.Add( new TimeZoneInfo(  60, 0, -60, "(GMT-01:00) Cape Verde Is.", "Cape Verde Standard Time", "Cape Verde Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 83 ) ); // (GMT - 01:00
			alTimeZones.Add( new TimeZoneInfo(   0, 0, -60, "(GMT) Casablanca, Monrovia, Reykjavik", "Greenwich Standard Time", "Greenwich Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 90 ) ); // (GMT
			alTimeZones.Add( new TimeZoneInfo(   0, 0, -60, "(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London", "GMT Standard Time", "GMT Daylight Time", new DateTime(2007, 10, 28, 2, 0, 0, 0), new DateTime(2007, 3, 25, 1, 0, 0, 0), 85 ) );
			alTimeZones.Add( new TimeZoneInfo(  -60, 0, -60, "(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", "W. Europe Standard Time", "W. Europe Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 110 ) );
			alTimeZones.Add( new TimeZoneInfo(  -60, 0, -60, "(GMT+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague", "Central Europe Standard Time", "Central Europe Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 95 ) );
			alTimeZones.Add( new TimeZoneInfo(  -60, 0, -60, "(GMT+01:00) Brussels, Copenhagen, Madrid, Paris", "Romance Standard Time", "Romance Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 105 ) );
			alTimeZones.Add( new TimeZoneInfo(  -60, 0, -60, "(GMT+01:00) Sarajevo, Skopje, Warsaw, Zagreb", "Central European Standard Time", "Central European Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 100 ) );
			alTimeZones.Add( new TimeZoneInfo(  -60, 0, -60, "(GMT+01:00) West Central Africa", "W. Central Africa Standard Time", "W. Central Africa Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 113 ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Amman", "Jordan Standard Time", "Jordan Daylight Time", new DateTime(2007, 9, 28, 1, 0, 0, 0), new DateTime(2007, 3, 29, 0, 0, 0, 0), unchecked( (int)0x80000042 ) ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Athens, Bucharest, Istanbul", "GTB Standard Time", "GTB Daylight Time", new DateTime(2007, 10, 28, 4, 0, 0, 0), new DateTime(2007, 3, 25, 3, 0, 0, 0), 130 ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Beirut", "Middle East Standard Time", "Middle East Daylight Time", new DateTime(2007, 10, 27, 23, 59, 59, 0), new DateTime(2007, 3, 25, 0, 0, 0, 0), unchecked( (int)0x80000041 ) ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Cairo", "Egypt Standard Time", "Egypt Daylight Time", new DateTime(2007, 9, 27, 23, 59, 59, 0), new DateTime(2007, 4, 26, 23, 59, 59, 0), 120 ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Harare, Pretoria", "South Africa Standard Time", "South Africa Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 140 ) ); // (GMT + 02:00)
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius", "FLE Standard Time", "FLE Daylight Time", new DateTime(2007, 10, 28, 4, 0, 0, 0), new DateTime(2007, 3, 25, 3, 0, 0, 0), 125 ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Jerusalem", "Jerusalem Standard Time", "Jerusalem Daylight Time", new DateTime(2007, 9, 16, 2, 0, 0, 0), new DateTime(2007, 3, 30, 2, 0, 0, 0), 135 ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, -60, "(GMT+02:00) Minsk", "E. Europe Standard Time", "E. Europe Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 115 ) );
			alTimeZones.Add( new TimeZoneInfo( -120, 0, 60, "(GMT+02:00) Windhoek", "Namibia Standard Time", "Namibia Daylight Time", new DateTime(2007, 4, 1, 2, 0, 0, 0), new DateTime(2007, 9, 2, 2, 0, 0, 0), unchecked( (int)0x80000046 ) ) );
			alTimeZones.Add( new TimeZoneInfo( -180, 0, -60, "(GMT+03:00) Baghdad", "Arabic Standard Time", "Arabic Daylight Time", new DateTime(2007, 10, 7, 4, 0, 0, 0), new DateTime(2007, 4, 1, 3, 0, 0, 0), 158 ) );
			alTimeZones.Add( new TimeZoneInfo( -180, 0, -60, "(GMT+03:00) Kuwait, Riyadh", "Arab Standard Time", "Arab Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 150 ) ); // (GMT + 03:00)
			alTimeZones.Add( new TimeZoneInfo( -180, 0, -60, "(GMT+03:00) Moscow, St. Petersburg, Volgograd", "Russian Standard Time", "Russian Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 145 ) );
			alTimeZones.Add( new TimeZoneInfo( -180, 0, -60, "(GMT+03:00) Nairobi", "E. Africa Standard Time", "E. Africa Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 155 ) ); // (GMT + 03:00)
			alTimeZones.Add( new TimeZoneInfo( -180, 0, -60, "(GMT+03:00) Tbilisi", "Georgian Standard Time", "Georgian Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), unchecked( (int)0x80000047 ) ) );
			alTimeZones.Add( new TimeZoneInfo( -210, 0, -60, "(GMT+03:30) Tehran", "Iran Standard Time", "Iran Daylight Time", new DateTime(2007, 9, 25, 2, 0, 0, 0), new DateTime(2007, 3, 4, 2, 0, 0, 0), 160 ) );
			alTimeZones.Add( new TimeZoneInfo( -240, 0, -60, "(GMT+04:00) Abu Dhabi, Muscat", "Arabian Standard Time", "Arabian Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 165 ) ); // (GMT + 04:00)
			alTimeZones.Add( new TimeZoneInfo( -240, 0, -60, "(GMT+04:00) Baku", "Azerbaijan Standard Time", "Azerbaijan Daylight Time", new DateTime(2007, 10, 28, 5, 0, 0, 0), new DateTime(2007, 3, 25, 4, 0, 0, 0), unchecked( (int)0x80000040 ) ) );
			alTimeZones.Add( new TimeZoneInfo( -240, 0, -60, "(GMT+04:00) Yerevan", "Caucasus Standard Time", "Caucasus Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 170 ) );
			alTimeZones.Add( new TimeZoneInfo( -270, 0, -60, "(GMT+04:30) Kabul", "Afghanistan Standard Time", "Afghanistan Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 175 ) ); // (GMT + 04:30)
			alTimeZones.Add( new TimeZoneInfo( -300, 0, -60, "(GMT+05:00) Ekaterinburg", "Ekaterinburg Standard Time", "Ekaterinburg Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 180 ) );
			alTimeZones.Add( new TimeZoneInfo( -300, 0, -60, "(GMT+05:00) Islamabad, Karachi, Tashkent", "West Asia Standard Time", "West Asia Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 185 ) ); // (GMT + 05:00)
			alTimeZones.Add( new TimeZoneInfo( -330, 0, -60, "(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi", "India Standard Time", "India Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 190 ) ); // (GMT + 05:30)
			alTimeZones.Add( new TimeZoneInfo( -330, 0, -60, "(GMT+05:30) Sri Jayawardenepura", "Sri Lanka Standard Time", "Sri Lanka Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 200 ) ); // (GMT + 05:30)
			alTimeZones.Add( new TimeZoneInfo( -345, 0, -60, "(GMT+05:45) Kathmandu", "Nepal Standard Time", "Nepal Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 193 ) ); // (GMT + 05:45)
			alTimeZones.Add( new TimeZoneInfo( -360, 0, -60, "(GMT+06:00) Almaty, Novosibirsk", "N. Central Asia Standard Time", "N. Central Asia Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 201 ) );
			alTimeZones.Add( new TimeZoneInfo( -360, 0, -60, "(GMT+06:00) Astana, Dhaka", "Central Asia Standard Time", "Central Asia Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 195 ) ); // (GMT + 06:00)
			alTimeZones.Add( new TimeZoneInfo( -390, 0, -60, "(GMT+06:30) Yangon (Rangoon)", "Myanmar Standard Time", "Myanmar Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 203 ) ); // (GMT + 06:30)
			alTimeZones.Add( new TimeZoneInfo( -420, 0, -60, "(GMT+07:00) Bangkok, Hanoi, Jakarta", "SE Asia Standard Time", "SE Asia Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 205 ) ); // (GMT + 07:00)
			alTimeZones.Add( new TimeZoneInfo( -420, 0, -60, "(GMT+07:00) Krasnoyarsk", "North Asia Standard Time", "North Asia Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 207 ) );
			alTimeZones.Add( new TimeZoneInfo( -480, 0, -60, "(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi", "China Standard Time", "China Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 210 ) ); // (GMT + 08:00)
			alTimeZones.Add( new TimeZoneInfo( -480, 0, -60, "(GMT+08:00) Irkutsk, Ulaan Bataar", "North Asia East Standard Time", "North Asia East Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 227 ) );
			alTimeZones.Add( new TimeZoneInfo( -480, 0, -60, "(GMT+08:00) Kuala Lumpur, Singapore", "Malay Peninsula Standard Time", "Malay Peninsula Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 215 ) ); // (GMT + 08:00)
			alTimeZones.Add( new TimeZoneInfo( -480, 0, -60, "(GMT+08:00) Perth", "W. Australia Standard Time", "W. Australia Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 225 ) ); // (GMT + 08:00)
			alTimeZones.Add( new TimeZoneInfo( -480, 0, -60, "(GMT+08:00) Taipei", "Taipei Standard Time", "Taipei Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 220 ) );
			alTimeZones.Add( new TimeZoneInfo( -540, 0, -60, "(GMT+09:00) Osaka, Sapporo, Tokyo", "Tokyo Standard Time", "Tokyo Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 235 ) ); // (GMT + 09:00)
			alTimeZones.Add( new TimeZoneInfo( -540, 0, -60, "(GMT+09:00) Seoul", "Korea Standard Time", "Korea Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 230 ) ); // (GMT + 09:00)
			alTimeZones.Add( new TimeZoneInfo( -540, 0, -60, "(GMT+09:00) Yakutsk", "Yakutsk Standard Time", "Yakutsk Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 240 ) );
			alTimeZones.Add( new TimeZoneInfo( -570, 0, -60, "(GMT+09:30) Adelaide", "Cen. Australia Standard Time", "Cen. Australia Daylight Time", new DateTime(2007, 3, 25, 3, 0, 0, 0), new DateTime(2007, 10, 28, 2, 0, 0, 0), 250 ) );
			alTimeZones.Add( new TimeZoneInfo( -570, 0, -60, "(GMT+09:30) Darwin", "AUS Central Standard Time", "AUS Central Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 245 ) ); // (GMT + 09:30)
			alTimeZones.Add( new TimeZoneInfo( -600, 0, -60, "(GMT+10:00) Brisbane", "E. Australia Standard Time", "E. Australia Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 260 ) ); // (GMT + 10:00)
			alTimeZones.Add( new TimeZoneInfo( -600, 0, -60, "(GMT+10:00) Canberra, Melbourne, Sydney", "AUS Eastern Standard Time", "AUS Eastern Daylight Time", new DateTime(2007, 3, 25, 3, 0, 0, 0), new DateTime(2007, 10, 28, 2, 0, 0, 0), 255 ) );
			alTimeZones.Add( new TimeZoneInfo( -600, 0, -60, "(GMT+10:00) Guam, Port Moresby", "West Pacific Standard Time", "West Pacific Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 275 ) ); // (GMT + 10:00)
			alTimeZones.Add( new TimeZoneInfo( -600, 0, -60, "(GMT+10:00) Hobart", "Tasmania Standard Time", "Tasmania Daylight Time", new DateTime(2007, 3, 25, 3, 0, 0, 0), new DateTime(2007, 10, 7, 2, 0, 0, 0), 265 ) ); // (GMT + 10:00)
			alTimeZones.Add( new TimeZoneInfo( -600, 0, -60, "(GMT+10:00) Vladivostok", "Vladivostok Standard Time", "Vladivostok Daylight Time", new DateTime(2007, 10, 28, 3, 0, 0, 0), new DateTime(2007, 3, 25, 2, 0, 0, 0), 270 ) );
			alTimeZones.Add( new TimeZoneInfo( -660, 0, -60, "(GMT+11:00) Magadan, Solomon Is., New Caledonia", "Central Pacific Standard Time", "Central Pacific Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 280 ) ); // (GMT + 11:00)
			alTimeZones.Add( new TimeZoneInfo( -720, 0, -60, "(GMT+12:00) Auckland, Wellington", "New Zealand Standard Time", "New Zealand Daylight Time", new DateTime(2007, 3, 18, 3, 0, 0, 0), new DateTime(2007, 10, 7, 2, 0, 0, 0), 290 ) ); // (GMT + 12:00)
			alTimeZones.Add( new TimeZoneInfo( -720, 0, -60, "(GMT+12:00) Fiji, Kamchatka, Marshall Is.", "Fiji Standard Time", "Fiji Daylight Time", new DateTime(1, 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 285 ) ); // (GMT + 12:00)
			alTimeZones.Add( new TimeZoneInfo( -780, 0, -60, "(GMT+13:00) Nuku'alofa", "Tonga Standard Time", "Tonga Daylight Time", new DateTime( 1 , 1, 1, 0, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0, 0), 300 ) ); // (GMT + 13:00)

			return alTimeZones;
		}

		#endregion // GetTimeZones

		#region GetFirstMnemonicChar

        /// <summary>
        /// Returns first character that is preceded by the ampersand character.
        /// </summary>
        /// <param name="text">String to be tested.</param>
        /// <returns>Returned char.</returns>
        public static char GetFirstMnemonicChar(string text)
        {
            return Utilities.GetFirstMnemonicChar(text, System.Globalization.CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Returns first character that is preceded by the ampersand character.
        /// </summary>
        /// <param name="text">String to be tested.</param>
        /// <param name="culture">Culture to use when determining mnemonics.</param>
        /// <returns></returns>
        public static char GetFirstMnemonicChar(string text, System.Globalization.CultureInfo culture)
        {
			// (char)0 means no mnemonic.
			if ( null == text || text.Length < 1 )
				return (char)0;

            int length = text.Length;
			int index = text.IndexOf( '&' );
			if ( index < 0 )
				return (char)0;

			// An ampersand followed by anything other than a letter or digit is skipped together
			// with that character, so "&&" never yields a mnemonic. Example: "A&&B&C" skips the
			// pair at index 1 and returns 'C' from the ampersand at index 4.
			for ( ; index < length - 1;  )
			{
				char c = text[ index + 1 ];
				if ( char.IsLetterOrDigit( c ) )
				{
					// Upper-cased in the given culture; a null culture returns the character as
					// written.
					if ( null != culture )
						return char.ToUpper(c, culture);

					return c;
				}
				int newIndex = text.IndexOf( '&', index + 2 );
				// IndexOf returns -1 when no ampersand is left, which ends the loop. A trailing
				// '&' also gives (char)0.
				if ( newIndex <= index )
					break;
				else
					index = newIndex;
			}

			return (char)0;
		}

		#endregion // GetFirstMnemonicChar

		#region StripMnemonics

		/// <summary>
		/// Strips the ampersands from the specified string. Note that it doesn't escape the ampersand.
		/// </summary>
		/// <param name="text">String to strip ampersands from</param>
		public static string StripMnemonics( string text )
		{
			// Null, empty and ampersand-free text is returned as the same instance.
			if ( null == text || text.Length < 1 )
				return text;

			int index = text.IndexOf( '&' );
			if ( index < 0 )
				return text;

			try
			{
				int nIndex = 1;
				int length = text.Length;
				int index1 = index;
				
				// allocate enough indicies - at most there are length / 2 & characters in a string
				//
				int[] mnemIndicies = new int[length / 2 + 1];
				mnemIndicies[0] = index1;
				while ( index1 < length - 2 )
				{
					// The search restarts two past the last ampersand, so the character after it
					// is kept even when it is another '&'. Example: "A&&B" records only index 1
					// and becomes "A&B"; "Save &As" becomes "Save As".
					index = text.IndexOf( '&', index1 + 2 );

					// if we have no more mnemonics, bail out.
					if ( index <= index1 )
						break;
					else
					{
						mnemIndicies[nIndex] = index;
						index1 = index;
						nIndex++;
					}
				} // while

				StringBuilder returnVal = new StringBuilder(text.Length + 1);

				// add the appropriate number of chars
				for( int i = 0; i < nIndex; i ++ )
				{
					// add the part before the first mnemonic
					if ( i == 0 && mnemIndicies[i] > 0  )
						returnVal.Append( text.Substring( 0, mnemIndicies[i] ) );

					if ( i == nIndex - 1 )
					{
						// add the part after the last mnemonic, if any
						// check the index to ensure that its not the last character
						if ( mnemIndicies[i] + 1 < text.Length )
							returnVal.Append( text.Substring( mnemIndicies[i] + 1 ) );
					}
					else
						returnVal.Append( text.Substring( mnemIndicies[i] + 1, mnemIndicies[i+1] - ( 1 + mnemIndicies[i])  ) );


				}
				text = returnVal.ToString( );
			}
			catch
			{
			}
			// On any failure the original text is returned unchanged.
			return text;
		}

		#endregion // StripMnemonics

		#region GetFirstLineOfString

		/// <summary>
		/// Retuns the first line from the specified text.
		/// </summary>
		/// <param name="text">String to pull the first line from</param>
		public static string GetFirstLineOfString( string text )
		{
			if ( null == text || text.Length == 0 )
				return text;

			// Splits on any character of the newline, at most once. With "\r\n" as NewLine,
			// "a\r\nb" and "a\nb" both give "a".
			string[] lines = text.Split( Environment.NewLine.ToCharArray( ), 2 );
			if ( lines.Length > 0 )
				return lines[0];

			return text;
		}

		#endregion // GetFirstLineOfString

		#region CreateSolidBrush

		/// <summary>
		/// Creates a solid brush with the specified color.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: System colors (e.g. SystemColors.ControlDark) cannot be used as brush colors. Since a lot of our themes utilize system colors, this method can be used to create brushes where color is either a system or a non-system color.</p>
		/// </remarks>
		/// <param name="color">The color to use for the brush</param>
		/// <returns>Returns a solidbrush object</returns>
		public static SolidBrush CreateSolidBrush( Color color )
		{

			// Copying the ARGB value makes a plain color. The brush keeps the system color's
			// current value and does not follow later changes.
			if ( color.IsSystemColor )
                color = Color.FromArgb( color.ToArgb() );

			return new SolidBrush( color );
		}

		#endregion // CreateSolidBrush

		#region CreatePen

		/// <summary>
		/// Creates a pen with the specified color.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: System colors (e.g. SystemColors.ControlDark) cannot be used as brush colors. Since a lot of our themes utilize system colors, this method can be used to create stystem pens where color is either a system color or a non-system color.</p>
		/// </remarks>
		/// <param name="color"></param>
		/// <returns></returns>
		public static Pen CreatePen( Color color )
		{

			if ( color.IsSystemColor )
				color = Color.FromArgb( color.ToArgb() );

			return new Pen( color );
		}

		/// <summary>
		/// Creates a pen with the specified color.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: System colors (e.g. SystemColors.ControlDark) cannot be used as brush colors. Since a lot of our themes utilize system colors, this method can be used to create stystem pens where color is either a system color or a non-system color.</p>
		/// </remarks>
		/// <param name="color"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		public static Pen CreatePen( Color color, float width )
		{

			if ( color.IsSystemColor )
				color = Color.FromArgb( color.ToArgb() );

			return new Pen( color, width );
		}

		#endregion // CreatePen

		#region GetNonSystemColor
		/// <summary>
		/// If passed in color is a sustem color, returns a copy of the passed in color that's not a system color. Otherwise returns the passed in color.
		/// </summary>
		/// <param name="color">The color to use for the brush</param>
		public static Color GetNonSystemColor( Color color )
		{
			if ( color.IsSystemColor )
				color = Color.FromArgb( color.ToArgb( ) );

			return color;
		} 
		#endregion // GetNonSystemColor

		#region GetLocalizedString
		/// <summary>
		/// Returns localized string from resource.
		/// </summary>
		public static string GetLocalizedString( string name ) 
		{
			return Infragistics.Shared.SR.GetString( name );
		}
		#endregion //GetLocalizedString

		#region GetTextHeight

		/// <summary>
		/// Returns the proper y coordinate for text align in the specified Control.
		/// </summary>
		/// <param name="control">Control to use when determining text height.</param>
		/// <param name="alignment">Alignment to use.</param>
		/// <param name="font">The desired font to use.</param>
		/// <returns>Returns the proper y coordinate for text align in the specified Control.</returns>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode ) ]
		public static int GetTextHeight( Control control, ContentAlignment alignment, Font font ) 
		{
			Rectangle cr = control.ClientRectangle;

			int up = 0;
			int ht = 0;

			using ( Graphics g = control.CreateGraphics() ) 
			{
				NativeWindowMethods.TextMetric tm = Utilities.GetGDITextMetrics(g, font);
				up = tm.tmAscent + 1;
				ht = tm.tmHeight;
			}

			// ContentAlignment members are distinct bits, so OR-ing the three members of a row
			// gives a mask for that row.
			const	ContentAlignment yTop = ContentAlignment.TopLeft	| ContentAlignment.TopCenter    | ContentAlignment.TopRight;
			const	ContentAlignment yMid = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;

			// Returns a baseline y. Example: client top 0, height 100, tmHeight 16 and tmAscent 13
			// give 14 for top alignment, 0 + 50 - 8 + 14 = 56 for middle and 100 - 16 + 14 = 98
			// for bottom.
			if ((alignment & yTop) != 0) 
				return cr.Top + up;
			else if ((alignment & yMid) != 0) 
				return cr.Top + cr.Height / 2 - ht / 2 + up;

			return cr.Bottom - ht + up;
		}

		#endregion // GetTextHeight

		#region GetGDITextMetrics

		internal static NativeWindowMethods.TextMetric GetGDITextMetrics(Graphics graphics, Font font)
		{
			// The Graphics can't be used for drawing until ReleaseHdc below.
			IntPtr hdc = graphics.GetHdc( );
			// ToHfont creates a new GDI font handle that this method owns and deletes at the end.
			IntPtr hfont = font.ToHfont( );

            IntPtr result = NativeWindowMethods.SelectObject(new HandleRef( graphics, hdc ), new HandleRef( font, hfont ));

			// Select the font into the device context to get its text metrics
			//
			NativeWindowMethods.TextMetric tm = new NativeWindowMethods.TextMetric();
			NativeWindowMethods.GetTextMetrics(new HandleRef( graphics, hdc ), tm);

			// The previous font is selected back before ReleaseHdc and before the HFONT is
			// deleted. GDI does not delete an object that is still selected into a DC.
			NativeWindowMethods.SelectObject( new HandleRef( graphics, hdc ), new HandleRef( font, result ) );
			graphics.ReleaseHdc();
			NativeWindowMethods.DeleteObject( hfont );

			return tm;
		}
		#endregion //GetTextMetrics

		#region IsNumericType
		/// <summary>
		/// Returns whether the passed in type is numeric.
		/// </summary>
		/// <param name="type">The type to check.</param>
		/// <returns>true or false depending whether the passed in type is numeric.</returns>
		public static bool IsNumericType( Type type ) 
		{
			if ( type == null )
				return false;

			// Primitive includes IntPtr and UIntPtr, which therefore count as numeric. Nullable
			// types such as int? are not primitive and return false.
			if ( type.IsPrimitive || type == typeof( decimal ) )
			{
				if ( type != typeof( bool ) && type != typeof( System.Char ) )
					return true;
			}
			return false;
		}
		#endregion //IsNumericType

		#region IsActiveControl

		/// <summary>
		/// Determines whether the focused control in the container
		/// is the specified control. Note that it is not the same as 
		/// <see cref="Control.Focused"/>. If the controls passed to this
		/// method is a container, it will return false.
		/// </summary>
		/// <param name="control">Control to inspect.</param>
		/// <returns>True if control is active on the form, false otherwise.</returns>
		public static bool IsActiveControl( Control control )
		{
			// if the specified control is a container then in some cases Form.ActiveControl
			// may return a child control in the container when the container is the active control. To
			// work around this we return false if the specified control is a container itself and also
			// the ActiveControl property returns some other control within the container.
			// 
			if ( control is IContainerControl && null != ((IContainerControl)control).ActiveControl )
				return false;

            // A control that isn't inside any container control counts as active.
            IContainerControl container = control.GetContainerControl();

            if (container == null)
                return true;

			return Utilities.IsActiveControlHelper( control, container );
		}

		// Mono's ToolStripDropDown closed by the program's Close() stays the run loop's keyboard capture (only
		// Escape or a click outside gives it up), so the loop sends the form's keys to it, and throws once it
		// is disposed.
		private static readonly PropertyInfo keyboardActiveProperty = typeof( ToolStrip ).GetProperty( "KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic );

		/// <summary>Gives back the keyboard a drop-down closed by the program held, as a user's dismissal does.</summary>
		internal static void ReleaseKeyboardCapture( ToolStrip strip )
		{
			// When the non-public KeyboardActive property isn't found, this does nothing.
			if ( null != keyboardActiveProperty )
				keyboardActiveProperty.SetValue( strip, false, null );
		}

		internal static bool IsActiveControlHelper( Control control ) 
		{
			try 
			{
				UIPermission constructPermission = new UIPermission(UIPermissionWindow.AllWindows);
				// Asserts only when CanAssert allows it. The SecurityException catch covers a
				// check that is denied without the assert.
				if ( Utilities.CanAssert )
					constructPermission.Assert();

				return Utilities.IsActiveControl( control );
			}
			catch ( System.Security.SecurityException ) 
			{
			}

			return false;
		}

		/// <summary>
		/// Walks outward. The control must be the ActiveControl of its container, that container
		/// the ActiveControl of its parent's container, and so on up to a container with no parent.
		/// A parent with no container ends the walk with false.
		/// </summary>
		private static bool IsActiveControlHelper( Control control, IContainerControl container )
		{
			if ( container.ActiveControl == control ) 
			{
				Control containerControl = container as Control;

				if ( containerControl.Parent == null )
					return true;

				IContainerControl parentContainer = containerControl.Parent.GetContainerControl();

				if ( parentContainer != null )
					return Utilities.IsActiveControlHelper( containerControl, parentContainer );
			}

			return false;
		}
		#endregion //IsActiveControl

		#region CreateLargestFont

        /// <summary>
        /// Returns a clone of the largest font found within the specified array of UltraDropDownAppearance objects.
        /// </summary>
        /// <param name="appearances">An array of AppearanceTableEntry objects</param>
        /// <param name="baseFont">Base font to use if appearance does not specify a font to use.</param>
        /// <returns>A clone of the largest font found within the specified AppearanceTableEntry array</returns>
        public static Font CreateLargestFont(AppearanceData[] appearances, Font baseFont)
        {
            return Utilities.CreateLargestFont(appearances, baseFont, GdiDrawStringFlags.None);
        }

        /// <summary>
        /// Returns a clone of the largest font found within the specified array of UltraDropDownAppearance objects.
        /// </summary>
        /// <param name="appearances">An array of AppearanceTableEntry objects.</param>
        /// <param name="baseFont">Base font to use if appearance does not specify a font to use.</param>
        /// <param name="gdiDrawStringFlags">Flags to use when calculating text area.</param>
        /// <returns>A clone of the largest font found within the specified AppearanceTableEntry array.</returns>
		public static Font CreateLargestFont( AppearanceData[] appearances, Font baseFont, GdiDrawStringFlags gdiDrawStringFlags )
		{
			// The result is always a new Font owned by the caller: either a clone of the base font
			// or one of the fonts created here.
			if ( null == baseFont )
				baseFont = System.Windows.Forms.Control.DefaultFont;

			// Our return value is a clone of the base font
			// and if we do not have a valid list to work with return a clone
			//
			if ( null == appearances || appearances.Length == 0 )
				return baseFont.Clone() as Font;

			Font[] fonts = new Font[ appearances.Length ];
			int letter  = 0;

			// Create a font for every appearance that sets a new value for its FontData
			//
			for ( int i = 0; i < appearances.Length; i++ )
			{
				AppearanceData app = appearances[ i ];

				if ( app.HavePropertiesBeenSet( AppearancePropFlags.FontData ) )
				{
					// Only the last appearance with a given font creates one; earlier duplicates
					// are skipped, so each distinct font is measured once.
					bool duplicate = false;

					// Check to see if we already have a font for the current appearance's FontData property
					//
					for ( int j = i + 1; j < appearances.Length; j++ )
					{
						AppearanceData app2 = appearances[ j ];

						if ( app2.HavePropertiesBeenSet( AppearancePropFlags.FontData ) &&
							app.IsSameFont( ref  app2 ) )
						{
							duplicate = true;
							break;
						}					
					}
					
					if ( ! duplicate )
					{
						// If the FontData property isnt used for any other appearance
						// create the font and add it to our font array
						//
						Font font = app.CreateFont( baseFont );

						if ( null != font )
						{
							// fonts is filled from the front, and letter counts the fonts created
							// so far.
							fonts[ letter ] = font;
							letter++;
						}
					}
				}
			}

			// If we dont have any fonts return a clone
			//
			if ( letter == 0 )
				return baseFont.Clone() as Font;

			Font curUsedFont = baseFont;


			// Get a graphics obejct and call MeasureString on it
			// testing against the font with the highest bounds
			//
			Graphics g = DrawUtility.GetCachedGraphics( null );

			try
			{
                // A short sample string with an ascender and a descender is enough
                // to compare the fonts and is much faster than the full alphabet.
                const string chars = "Wj";
                    
					// Fonts compete by the area of the measured sample. Example: a base of 20 x 13
					// = 260 against 30 x 19 = 570 picks the second font. Only a strictly larger
					// area wins, so on a tie the base font or the earlier font stays.
					Size bounds = Size.Ceiling( DrawUtility.MeasureString( g, chars, baseFont, gdiDrawStringFlags ) );
					int curArea = bounds.Width * bounds.Height;

					for ( int i = 0; i < letter; i++ )
					{
						Font testFont = fonts[ i ];

						Size newBounds = Size.Ceiling( DrawUtility.MeasureString( g, chars, testFont, gdiDrawStringFlags ) );
						int newArea	 = newBounds.Height * newBounds.Width;

						if ( newArea > curArea )
						{
							curUsedFont = testFont;
							curArea = newArea;

						}
					}

			}
			finally
			{
				// The cached Graphics is released even when measuring throws.
				if ( null != g )
					DrawUtility.ReleaseCachedGraphics( g );


				// Dispose the fonts we created - except for the current used font
				//
				for ( int i = letter - 1 ; i >= 0; i-- )
				{
					// Every created font except the winner is disposed; the winner goes to the
					// caller.
					if ( curUsedFont != fonts[ i ] && null != fonts[ i ] )
						fonts[ i ].Dispose();
				}
			}

			// If the current font we are using is the base font
			// return a clone
			//
			if ( curUsedFont == baseFont )
				return baseFont.Clone() as Font; 

			return curUsedFont;
		}


		#endregion //CreateLargestFont

		#region InitUserPreferenceChanged

		private static void InitUserPreferenceChanged()
		{
			// The handler is static and never removed, so it stays subscribed for the life of the
			// process.
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
		}

		private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
            // Only Color category changes mark the cache stale; the next IsHighContrast read
            // recomputes it.
            if (e.Category != UserPreferenceCategory.Desktop && e.Category == UserPreferenceCategory.Color )
                Utilities.NeedRefreshHighContrast = true;
		}

		#endregion //InitUserPerferenceChanged

		#region CopyToClipboard

		/// <summary>
		/// Places the specified data on the clipboard, serializing custom types when necessary.
		/// </summary>
		public static void CopyToClipboard( object data, bool copy )
		{
			System.Windows.Forms.IDataObject dataObject = data as System.Windows.Forms.IDataObject;
			
			if ( dataObject != null )
			{
				// Library formats holding objects are replaced with bytes or JSON before the
				// clipboard sees them.
				Utilities.SerializeCustomTypesIfNecessary( ref dataObject );
				// A copy value of true keeps the data on the clipboard after the application
				// exits.
				System.Windows.Forms.Clipboard.SetDataObject( dataObject, copy );
			}
			else
				System.Windows.Forms.Clipboard.SetDataObject( data, copy );
		}
		#endregion //CopyToClipboard

        #region VerifyEnumIsValid

        internal static void VerifyEnumIsValid(Enum enumValue, string argumentName)
        {
            Type type = enumValue.GetType();

            // Combined flag values that the enum does not name fail this check.
            if (!Enum.IsDefined(type, enumValue))
            {
                throw new InvalidEnumArgumentException(
                    argumentName, (int)Enum.ToObject(type, enumValue), type);
            }
        }

        #endregion //VerifyEnumIsValid

        #region VerifyNonNull

        internal static void VerifyNonNull(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException();
            }
        }

        #endregion // VerifyNonNull

        #region ShouldSetAppearanceProperty

        internal static bool ShouldSetAppearanceProperty(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty)
        {
            if (appearance.HasPropertyBeenSet(appearanceProperty))
            {
                // If we've already found a value for this property, don't bother with it.
                return false;
            }

            // Every bit of appearanceProperty must be requested, not just one of them.
            return ((requestedProps & appearanceProperty) == appearanceProperty);
        }

        #endregion // ShouldSetAppearanceProperty

        #region GetUnderlyingType
        /// <summary>
        /// returns the underlying type of a nullable type or the type if its not nullable
        /// </summary>
        /// <param name="type">The type to get the underlying type of.</param>
        /// <returns></returns>
        public static Type GetUnderlyingType(Type type)
        {
            if (type == null)
                return null;

            Type underlyingType = System.Nullable.GetUnderlyingType(type);

            if (underlyingType != null)
                type = underlyingType;

            return type;
        }
        #endregion // GetUnderlyingType

        #region AddPreFilterMessageFilter

        /// <summary>
        /// Enables pre-screening of Windows messages before the Windows Forms message loop.
        /// </summary>
        public static void AddPreFilterMessageFilter(IMessageFilter filter)
        {
            MessageFilterManager.Instance.AddMessageFilter(filter, true);
        }

        /// <summary>
        /// Disables pre-screening of Windows messages before the Windows Forms message loop.
        /// </summary>
        internal static void RemovePreFilterMessageFilter(IMessageFilter filter)
        {
            MessageFilterManager.Instance.RemoveMessageFilter(filter);
        }

        #endregion // AddPreFilterMessageFilter

        #region IsPressed
        /// <summary>
        /// Returns true if the button state indicates that the mouse button is down and is over a particular button.
        /// </summary>
        /// <param name="state">A UIElementButtonState value.</param>
        /// <returns></returns>
        public static bool IsPressed(UIElementButtonState state)
        {
            // Both parts of MouseDownAndOver must be set.
            return ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver);
        }
        #endregion // IsPressed

        #region IsHotTracked
        /// <summary>
        /// Returns true if the button state indicates that the button is hot-tracked.
        /// </summary>
        /// <param name="state">A UIElementButtonState value.</param>
        /// <returns></returns>
        public static bool IsHotTracked(UIElementButtonState state)
        {
            // Within the MouseDownAndOver bits only MouseOver's bits may be set, so a pressed
            // button is not hot-tracked.
            return ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseOver);
        }
        #endregion //IsHotTracked

        #region IsLineLimit
        internal static bool IsLineLimit(TextTrimming textTrimming)
        {
            // Relies on the WithLineLimit members having consecutive values from
            // CharacterWithLineLimit to WordWithLineLimit. A member with a value outside that
            // range is not recognised.
            if ((int)TextTrimming.CharacterWithLineLimit <= (int)textTrimming
                && (int)textTrimming <= (int)TextTrimming.WordWithLineLimit)
                return true;

            return false;
        }
        #endregion // IsLineLimit

        #region GetPrimaryScreen

        /// <summary>
        /// Returns the <see cref="Screen"/> that contains the <see cref="Screen.PrimaryScreen">primary screen</see>.
        /// </summary>
        /// <returns>The <see cref="Screen"/> that contains the primary screen. Never returns null.</returns>
        public static Screen GetPrimaryScreen()
        {
            Screen screen = Screen.PrimaryScreen;

            // Screen.PrimaryScreen seems to be able to return null when there is no actual, physical monitor, just a remote desktop environment.
            //
            if (screen == null)
                return Utilities.ScreenFromRectangle(Rectangle.Empty);

            return screen;
        }

        #endregion // GetPrimaryScreen

        #region TextToStringTrimming

        internal static void TextToStringTrimming(TextTrimming textTrimming, ref StringTrimming stringTrimming)
        {
            stringTrimming = TextToStringTrimming(textTrimming, stringTrimming);
        }

        internal static StringTrimming TextToStringTrimming(TextTrimming textTrimming, StringTrimming defStringTrimming)
        {
            // Values without a case below keep the default.
            StringTrimming stringTrimming = defStringTrimming;

            switch (textTrimming)
            {
                case TextTrimming.Character:
                case TextTrimming.CharacterWithLineLimit:
                    stringTrimming = StringTrimming.Character;
                    break;
                case TextTrimming.EllipsisCharacter:
                case TextTrimming.EllipsisCharacterWithLineLimit:
                    stringTrimming = StringTrimming.EllipsisCharacter;
                    break;
                case TextTrimming.EllipsisPath:
                case TextTrimming.EllipsisPathWithLineLimit:
                    stringTrimming = StringTrimming.EllipsisPath;
                    break;
                case TextTrimming.EllipsisWord:
                case TextTrimming.EllipsisWordWithLineLimit:
                    stringTrimming = StringTrimming.EllipsisWord;
                    break;
                case TextTrimming.Word:
                case TextTrimming.WordWithLineLimit:
                    stringTrimming = StringTrimming.Word;
                    break;
                case TextTrimming.None:
                case TextTrimming.NoneWithLineLimit:
                    stringTrimming = StringTrimming.None;
                    break;
            }

            return stringTrimming;
        }
        #endregion // TextToStringTrimming

        #region InWinTimerSetEnabled

        /// <summary>
        /// Per-thread counter; the property below reports whether it is above zero on the current
        /// thread.
        /// </summary>
        [ThreadStatic()]
        internal static int inWinTimerSetEnabled = 0;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public static bool InWinTimerSetEnabled
		{
			get
			{
                return Utilities.inWinTimerSetEnabled > 0;
			}
		}

		#endregion // InWinTimerSetEnabled

		#region ResolveControlBackColor

		/// <summary>
		/// This method resolves the device independent back color of a control.
		/// </summary>
		/// <returns>The device independent back color of the control.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This overload is obsolete. Use an overload that takes the 'enabled' state of the control.")]
        public static Color ResolveControlBackColor(Infragistics.Win.AppStyling.UIRole role, 
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi, AppearanceBase appearance, Color controlBackColor)
		{
            return Utilities.ResolveControlBackColor(role, roi, appearance, controlBackColor, true);
        }

        /// <summary>
        /// This method resolves the device independent backcolor of a control.
        /// </summary>
        /// <returns>The device independent backcolor of the control.</returns>
        /// <param name="role"></param>
        /// <param name="roi"></param>
        /// <param name="appearance"></param>
        /// <param name="controlBackColor"></param>
        /// <param name="enabled"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Color ResolveControlBackColor(Infragistics.Win.AppStyling.UIRole role,
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi, AppearanceBase appearance, Color controlBackColor, bool enabled)
        {
			// requestedProps is passed by ref through each step, so each step can change which
			// properties are still wanted. Order: the role before the control (when UseStyleBefore
			// is set), then the control's appearance, then the role after the control.
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor 
				| AppearancePropFlags.AlphaLevel | AppearancePropFlags.BackColorAlpha 
				| AppearancePropFlags.BackColor2
				| AppearancePropFlags.BackGradientStyle;


			// Disabled colors are requested only for a disabled control.
			if ( ! enabled )
				requestedProps |= AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2;

			if ( roi.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( null != appearance && roi.UseControlInfo )
				appearance.MergeData( ref appData, ref requestedProps );

            // If the control's back color is non-transparent and the the back color hasn't been already
            // set in the control appearance propagate it.
            // 
            if ( (int)AppearancePropFlags.BackColor == ( (long)AppearancePropFlags.BackColor & (long)requestedProps )
				&& ! controlBackColor.IsEmpty )
            {
                // A non-empty control BackColor is kept out of the role-after step. With the flag
                // cleared the role can't supply BackColor, and the final step falls back to
                // controlBackColor.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }


			if ( roi.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            return ResolveControlBackColor( ref appData, controlBackColor, enabled );
		}

		#endregion // ResolveControlBackColor

		#region ResolveControlBackColor
		
		/// <summary>
		/// This method resolves the device independent backcolor of a control.
		/// </summary>
		/// <param name="appData">The AppearanceData structure that specifies the visual settings to use for the control.</param>
		/// <param name="controlBackColor">The backcolor of the control.</param>
		/// <returns>The device independent back color of the control.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This overload is obsolete. Use an overload that takes the 'enabled' state of the control.")]
        public static Color ResolveControlBackColor(ref AppearanceData appData, Color controlBackColor)
        {
            return Utilities.ResolveControlBackColor(ref appData, controlBackColor, true);
        }

        /// <summary>
        /// This method resolves the device independent backcolor of a control.
        /// </summary>
        /// <returns>The device independent backcolor of the control.</returns>
        /// <param name="appData"></param>
        /// <param name="controlBackColor"></param>
        /// <param name="enabled"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Color ResolveControlBackColor(ref AppearanceData appData, Color controlBackColor, bool enabled)
		{
            // The result is either an opaque color or Color.Transparent; a partly transparent
            // result comes back as Transparent.
            Alpha alpha = appData.BackColorAlpha;

            switch ( alpha )
            {
				case Alpha.Transparent:
					return Color.Transparent;

				case Alpha.Opaque:
				{
                    AppearancePropFlags usePropFlag = enabled ? AppearancePropFlags.BackColor : AppearancePropFlags.BackColorDisabled;

					// When the color is unset, the control's own BackColor is returned unchanged,
					// even if it is transparent.
					if ( ! appData.HasPropertyBeenSet( usePropFlag ) )
					{
						return controlBackColor;
					}

                    Color backColor = appData.GetBackColor( enabled );

					// A gradient counts as solid only when its second color is opaque too;
					// otherwise Transparent is returned.
					if ( 255 == backColor.A )
					{		
						GradientStyle gradientStyle = GradientStyle.None;
						if ( GradientStyle.Default != appData.BackGradientStyle )
							gradientStyle = appData.BackGradientStyle;

                        Color backColor2 = appData.GetBackColor2( enabled );

                        if (GradientStyle.None == gradientStyle || 255 == backColor2.A)
						{
							return backColor;
						}			
					}
					return Color.Transparent;
				}
				case Alpha.Default:
				default:
				// AlphaLevel 0 or 255 is treated as opaque. Any level in between, such as 128,
				// gives Transparent.
				if ( 0 == appData.AlphaLevel || 255 == appData.AlphaLevel )
				{
					goto case  Alpha.Opaque;
				}
                return Color.Transparent;
			}
		}

		#endregion // ResolveControlBackColor
        
		#region ActiveForm

		internal static Form ActiveForm
		{
			get
			{
				try
				{
					UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
					if ( Utilities.CanAssert )
						uiPermission.Assert();

					Form activeForm = Form.ActiveForm;

					// It is possible that Form.ActiveForm will return a disposing form
					// in such a case the actual form that is currently displayed and active won't be the same as 
					// Form.ActiveForm. In this while loop we will keep navigating the owner form chain until we find
					// a non-disposing form.
					// 
					while ( null != activeForm && ( activeForm.Disposing || activeForm.IsDisposed ) )
						activeForm = activeForm.Owner;

					if ( null == activeForm || activeForm.Disposing || activeForm.IsDisposed )
						return null;

					return activeForm;
				}
				catch ( System.Security.SecurityException )
				{
					return null;
				}
			}
		}

		#endregion // ActiveForm

		#region ProcessEvent

		internal static void ProcessEvent( Control control, ControlUIElementBase.ProcessEvent eventToProcess, EventArgs e )
		{
			// If the control has been disposed, then we don't need to bother with any of this.
			//
			if ( control.IsDisposed )
				return;

			IControlElementEventProcessor controlEventProcessor = control as IControlElementEventProcessor;

			if ( null == controlEventProcessor || ! controlEventProcessor.HasControlUIElements )
				return;

			List<WeakReference> controlElements = controlEventProcessor.ControlUIElements;

			// Iterates a snapshot because handlers may add elements to controlElements or remove
			// them.
			foreach ( WeakReference item in controlElements.ToArray() )
			{
				ControlUIElementBase controlElement = Infragistics.Win.Utilities.GetWeakReferenceTarget( item ) as ControlUIElementBase;
				
				if ( null != controlElement && 
					0 != ( controlElement.EventsToProcess & eventToProcess ) )
				{
					switch ( eventToProcess )
					{
						case ControlUIElementBase.ProcessEvent.Click:
							controlElement.ProcessClick( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.Disposed:
							controlElement.ProcessDisposed( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.DoubleClick:
							controlElement.ProcessDoubleClick( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.FontChanged:
							controlElement.ProcessFontChanged( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.GotFocus:
							controlElement.ProcessGotFocus( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.KeyDown:
							// The EventArgs must match the event. KeyDown needs KeyEventArgs, and
							// mouse down, move and up need MouseEventArgs, or the cast throws.
							controlElement.ProcessKeyDown( (KeyEventArgs)e );
							break;
						case ControlUIElementBase.ProcessEvent.LostFocus:
							controlElement.ProcessLostFocus( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.MouseDown:
							controlElement.ProcessMouseDown( control, (MouseEventArgs)e );
							break;
						case ControlUIElementBase.ProcessEvent.MouseEnter:
							controlElement.ProcessMouseEnter( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.MouseHover:
							controlElement.ProcessMouseHover( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.MouseLeave:
							controlElement.ProcessMouseLeave( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.MouseMove:
							controlElement.ProcessMouseMove( control,(MouseEventArgs) e );
							break;
						case ControlUIElementBase.ProcessEvent.MouseUp:
							controlElement.ProcessMouseUp( control, (MouseEventArgs)e );
							break;
						case ControlUIElementBase.ProcessEvent.ParentChanged:
							controlElement.ProcessParentChanged( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.Resize:
							controlElement.ProcessResize( control, e );
							break;
						case ControlUIElementBase.ProcessEvent.VisibleChanged:
							controlElement.ProcessVisibleChanged( control, e );
							break;
					}
				}
			}

			// Dead references are pruned back to front, so each removal leaves the indexes still
			// to visit unchanged.
			for ( int i = controlElements.Count - 1; i >= 0; i-- )
			{
				var item = controlElements[i];

				if ( Infragistics.Win.Utilities.GetWeakReferenceTarget( item ) == null )
				{
					controlElements.RemoveAt( i );
				}
			}
		}

		#endregion // ProcessEvent

		#region RemoveControlElementFromEventProcessorElements

		internal static void RemoveControlElementFromEventProcessorElements( 
			ControlUIElementBase controlElement, List<WeakReference> controlElements )
		{
			// Removes every entry for the element, not just the first.
			for ( int i = controlElements.Count - 1; i >= 0; i-- )
			{
				var item = controlElements[i];

				// don't need to remove dead items because the ProcessEvent method will
				// take care of that
				//
				if ( Infragistics.Win.Utilities.GetWeakReferenceTarget( item ) == controlElement )
				{
					controlElements.RemoveAt( i );
				}
			}
		}

		#endregion // RemoveControlElementFromEventParricipantElements

		#region GetWeakReferenceTarget

        internal static object GetWeakReferenceTarget(WeakReference weakRef)
        {
            try
            {
                if (weakRef == null || !weakRef.IsAlive)
                    return null;

                return weakRef.Target;
            }
            catch (System.InvalidOperationException)
            {
                // The weakref may still be alive while the target
                // isn't so we need to catch InvalidOperationException.
                // In this case return null.
                return null;
            }

        }

		#endregion //GetWeakReferenceTarget

		#region GetXLParam

		internal static int GetXLParam( IntPtr lParam )
		{
			// The cast to short sign-extends the low word, which keeps negative coordinates on
			// monitors left of or above the primary. Example: lParam 0x0010FFFF gives x = -1.
			return (int) (short) ( lParam.ToInt64() & 0xffff);
		}

		#endregion // GetXLParam

		#region GetYLParam

		internal static int GetYLParam( IntPtr lParam )
		{
			// The same lParam gives y = 16. Bits above the high word are dropped by the short
			// cast.
			return (int) (short) ( lParam.ToInt64() >> 16 );
		}

		#endregion // GetYLParam

		#region FocusControlWithoutScrollingIntoView

		/// <summary>
		/// Focuses the specified control without scrolling it into view.
		/// </summary>
		/// <param name="control"></param>
		public static void FocusControlWithoutScrollingIntoView( Control control )
		{
			// AutoScrollOffset is changed only for the duration of the focus call. The finally
			// restores it even when focusing throws.
			Point oldAutoScrollOffset = control.AutoScrollOffset;

			try
			{
				Point newScroll = control.Location;

				Control curControl = Infragistics.Win.Utilities.GetParent( control );

				while ( null != curControl )
				{
					ScrollableControl sc = curControl as ScrollableControl;

					if ( null != sc && sc.AutoScroll )
					{
						Point displ = Utilities.GetDisplayRectLocationToScrollControlIntoView( sc, control );
						// By the helper's arithmetic, where AutoScrollOffset is added last, the
						// position computed with this offset equals the current DisplayRectangle
						// location. Scrolling to the control therefore leaves the view where it
						// is.
						newScroll = new Point( oldAutoScrollOffset.X + sc.DisplayRectangle.X - displ.X,
							oldAutoScrollOffset.Y + sc.DisplayRectangle.Y - displ.Y );
						break;
					}

					// Until an auto-scrolling ancestor is found, the location is added up through
					// each parent's coordinates.
					newScroll.Offset( curControl.Location );

					curControl = Infragistics.Win.Utilities.GetParent( curControl );
				}

				control.AutoScrollOffset = newScroll;

				Utilities.FocusControl( control );
			}
			finally
			{
				control.AutoScrollOffset = oldAutoScrollOffset;
			}
		}

		#endregion // FocusControlWithoutScrollingIntoView

		#region DefaultCompare
		/// <summary>
		/// Compares two specified objects and returns a value indicating whether the value of x is less than, equal to or greater than y. This method does not support comparing different types of objects.
		/// </summary>
		/// <param name="x">One of the objects to compare. Can be null.</param>
		/// <param name="y">The object to compare with parameter x. Can be null.</param>
		/// <param name="caseInSensitive">Specifies whether to do a case-sensitive (may only be valid when comparing strings and could be ignored). utilized when comparing strings.</param>
		/// <returns>A signed number indicating the relative values of x and y, as shown in the following table.
		/// Less than zero - x is considered less than y. If x or y is null or DBNull it is considered less than a non null, non-DBNull value. 
		/// Zero - x is equal to y, the objects being compared are either both DBNull or both null or the compare method of the either of the objects returns 0.
		/// Greater than zero - x is considered greater than y or if either x or y is null or is DBNull.
		/// </returns>
		public static int DefaultCompare(object x, object y, bool caseInSensitive)
		{
			return Utilities.DefaultCompare( x, y, false, caseInSensitive );
		}


		/// <summary>
		/// Compares two specified objects and returns a value indicating whether the value of x is less than, equal to or greater than y. This method does not support comparing different types of objects.
		/// </summary>
		/// <param name="x">One of the objects to compare. Can be null.</param>
		/// <param name="y">The object to compare with parameter x. Can be null.</param>
		/// <param name="duringSort">Specifies whether the compare is being performed during a sort operation.</param>
		/// <param name="caseInSensitive">Specifies whether to do a case-sensitive (may only be valid when comparing strings and could be ignored). utilized when comparing strings.</param>
		/// <returns>A signed number indicating the relative values of x and y, as shown in the following table.
		/// Less than zero - x is considered less than y. If x or y is null or DBNull it is considered less than a non null, non-DBNull value. 
		/// Zero - x is equal to y, the objects being compared are either both DBNull or both null or the compare method of the either of the objects returns 0.
		/// Greater than zero - x is considered greater than y or if either x or y is null or is DBNull.
		/// </returns>
		public static int DefaultCompare( object x, object y, bool duringSort, bool caseInSensitive )
		{
			// null and DBNull are equal to each other and less than any other value.
			if ( null == x || DBNull.Value == x ) 
			{
				if ( null == y || DBNull.Value == y )
					return 0;

				// UNSET can be interpreted as negative infinity.
				//
				return -1; 
			}
			else if ( null == y || DBNull.Value == y ) 
			{
				// Values that are not UNSET can be interperted as greater
				// than negative infinity.
				//
				return 1; 
			}

			// The case-insensitive path applies only when both values are strings; otherwise
			// IComparable below decides.
			if ( caseInSensitive )
			{
				string s1 = x as string, y1 = y as string;

				if ( null != s1 && null != y1 )
					return string.Compare( s1, y1, caseInSensitive, System.Globalization.CultureInfo.CurrentCulture );
			}


			// Support IComparable so that any custom objects
			// can be used in the comparison.
			//
			IComparable iComparable = x as IComparable;
			// IComparable is tried before the type check, so values of mixed types reach
			// CompareTo, which may throw.
			if ( null != iComparable )
				return iComparable.CompareTo( y );
			
			// Objects that don't implement IComparable throw when their types differ.
			if ( x.GetType( ) != y.GetType( ) )
				throw new Exception( string.Format( Infragistics.Shared.SR.GetString( "LE_Exception_240" ), x.GetType( ), y.GetType( ) ) );
 
			int retVal = 0;

			// Do some explicit casting to speed perf.
			//
			Type type = x.GetType( );
				
			if ( typeof( string ) == type )
				retVal = String.Compare( (string) x, (string) y, false, System.Globalization.CultureInfo.CurrentCulture );
			else if ( typeof( char ) == type )
			{
				if ( (char) x < (char) y )
					retVal = -1;
				else if ( (char) x > (char) y )
					retVal = 1;
			}
			else if ( typeof( int ) == type )
			{
				if ( (int) x < (int) y )
					retVal = -1;
				else if ( (int) x > (int) y )
					retVal = 1;
			}
			else if ( typeof( uint ) == type )
			{
				if ( (uint) x < (uint) y )
					retVal = -1;
				else if ( (uint) x > (uint) y )
					retVal = 1;
			}					
			else if ( typeof( long ) == type )
			{
				if ( (long) x < (long) y )
					retVal = -1;
				else if ( (long) x > (long) y )
					retVal = 1;
			}
			else if ( typeof( ulong ) == type )
			{
				if ( (ulong) x < (ulong) y )
					retVal = -1;
				else if ( (ulong) x > (ulong) y )
					retVal = 1;
			}
			else if ( typeof( short ) == type )
			{
				if ( (short) x < (short) y )
					retVal = -1;
				else if ( (short) x > (short) y )
					retVal = 1;
			}
			else if ( typeof( ushort ) == type )
			{
				if ( (ushort) x < (ushort) y )
					retVal = -1;
				else if ( (ushort) x > (ushort) y )
					retVal = 1;
			}
			else if ( typeof( double ) == type )
			{
				if ( (double) x < (double) y )
					retVal = -1;
				else if ( (double) x > (double) y )
					retVal = 1;
			}
			else if ( typeof( float ) == type )
			{
				if ( (float) x < (float) y )
					retVal = -1;
				else if ( (float) x > (float) y )
					retVal = 1;
			}
			else if ( typeof( decimal ) == type )
			{
				if ( (decimal) x < (decimal) y )
					retVal = -1;
				else if ( (decimal) x > (decimal) y )
					retVal = 1;
			}
			else if ( typeof( DateTime ) == type )
			{
				if ( (DateTime) x < (DateTime) y )
					retVal = -1;
				else if ( (DateTime) x > (DateTime) y )
					retVal = 1;
			}
			else if ( typeof( DayOfWeek ) == type )
			{
				if ( (DayOfWeek) x < (DayOfWeek) y )
					retVal = -1;
				else if ( (DayOfWeek) x > (DayOfWeek) y )
					retVal = 1; 
			}	
			else if ( typeof( byte ) == type )
			{
				if ( (byte) x < (byte) y )
					retVal = -1;
				else if ( (byte) x > (byte) y )
					retVal = 1;
			}
			else if ( typeof( sbyte ) == type )
			{
				if ( (sbyte) x < (sbyte) y )
					retVal = -1;
				else if ( (sbyte) x > (sbyte) y )
					retVal = 1;
			}
			else if ( typeof( Color ) == type )
			{
				// ToArgb is signed. An opaque color (alpha 255) is negative and sorts below any
				// color with alpha under 128.
				int argbX = ((Color)x).ToArgb();
				int argbY = ((Color)y).ToArgb();

				if ( argbX < argbY )
					retVal = -1;
				else if ( argbX > argbY )
					retVal = 1;
			}
			else		
			{
                // -2 tells the caller the values are unequal but have no order. It is returned
                // only outside a sort.
                if ( ! duringSort )
                {
					// Return an int that will signal an exception
					// - The .Equals method should never return -2.
                    retVal = x.Equals( y ) ? 0 : -2;
                }
                else
                {
                    // During sort, when we encounter objects that can't be compared otherwise,
                    // simply compare their string representation.
                    //
                    string x1 = x.ToString( ), y1 = y.ToString( );

                    // During a sort every pair gets an order, taken from their ToString text in
                    // the current culture.
                    retVal = string.Compare( x1, y1, false, System.Globalization.CultureInfo.CurrentCulture );
                }
			}

			return retVal;
		}

		#endregion //DefaultCompare

		#region IsNullOrEmptyString

		internal static bool IsNullOrEmptyString( string value )
		{
			return null == value || value.Length == 0;
		}

		#endregion // IsNullOrEmptyString

		#region VerifyIsValidEnum

		/// <summary>Throws an InvalidEnumArgumentException when the value is not one the enum defines.</summary>
		internal static void VerifyIsValidEnum( Type enumType, int value )
		{
			if ( !Enum.IsDefined( enumType, value ) )
				throw new InvalidEnumArgumentException( "value", value, enumType );
		}

		#endregion // VerifyIsValidEnum

		#region FocusControl

		internal static bool FocusControl( Control control )
		{
			try
			{
                // UltraControlBase controls go through their own focus path.
                if (control is UltraControlBase)
                {
                    return ((UltraControlBase)control).FocusInternal();
                }

                return control.Focus();
			}
			catch ( System.Security.SecurityException )
			{
			}

			// Reached only after a SecurityException. Focus is then set natively when the control
			// can take it.
			try
			{
				if ( control.CanFocus )
				{
					IntPtr hwnd = control.Handle;

					NativeWindowMethods.SetFocusApi( hwnd );
				}
			}
			catch
			{
			}

			// Reports the actual focus state, whatever the calls above returned.
			return control.Focused;
		}

		#endregion // FocusControl

        #region GetParent

        /// <summary>
        /// Used to obtain the value of the <see cref="Control.Parent"/> property of the specified control under partial trust situations.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static Control GetParent(Control control)
        {
            if (control == null)
                return null;

            try
            {
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    uiPermission.Assert();

                return control.Parent;
            }
            catch (System.Security.SecurityException)
            {
            }

            return null;
        }
        #endregion //GetParent

		#region GetMdiParent

		internal static Form GetMdiParent( Form form )
		{
			if ( null == form || ! form.IsMdiChild )
				return null;

			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				return form.MdiParent;
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // GetMdiParent

		#region GetOwner

		internal static Form GetOwner( Form form )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				return form.Owner;
			}
			catch ( System.Security.SecurityException )
			{
				return null;
			}
		}

		#endregion // GetOwner

		#region SetOwner

		internal static bool SetOwner( Form form, Form owner )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				form.Owner = owner;

				return true;
			}
			catch ( System.Security.SecurityException )
			{
				return false;
			}
		}

		#endregion // SetOwner

		#region VerifyPermission

		/// <summary>
		/// Assert and then Demand: the Demand fails when this assembly does not itself hold the
		/// permission, because an assert can't cover more than the asserting code has. The
		/// exception reaches the caller.
		/// </summary>
		internal static void VerifyPermission( System.Security.IStackWalk permission )
		{
			// try the permission first
			//

			// note that this can still result in an exception...
			//
			permission.Assert();

			Utilities.VerifyPermissionHelper( permission );
		}

		private static void VerifyPermissionHelper( System.Security.IStackWalk permission )
		{
			permission.Demand();
		}

		#endregion // VerifyPermission

		#region ActivateForm

		internal static void ActivateForm( Form form )
		{
			try
			{
				form.Activate();
			}
			catch( System.Security.SecurityException )
			{
				// we need to make sure it is visible and its handle has been created
				bool okToProceed = form.Visible && form.IsHandleCreated;

				// Without a visible window that has a handle, there is nothing to activate
				// natively.
				if ( ! okToProceed )
					return;

				// if its an mdichild, we want to pass the WM_MDIACTIVATE to its parent
				if ( form.IsMdiChild )
				{
					MdiClient mdiClient = Infragistics.Win.Utilities.GetParent( form ) as MdiClient;

					if ( null != mdiClient )
					{
						try
						{
							// An MDI child is activated through its MdiClient with WM_MDIACTIVATE;
							// other forms are brought to the foreground instead.
							NativeWindowMethods.SendMessageApi( mdiClient.Handle, (int)NativeWindowMethods.Msgs.WM_MDIACTIVATE, form.Handle, IntPtr.Zero );
						}
						catch( System.Security.SecurityException )
						{
						}
					}
				}
				else
				{
					try
					{
						NativeWindowMethods.SetForegroundWindowApi( form.Handle );
					}
					catch ( System.Security.SecurityException )
					{
					}
				}
			}
		}

		#endregion // ActivateForm

        #region GetContainerControl

        internal static IContainerControl GetContainerControl(Control control)
        {
            try
            {
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                uiPermission.Assert();

                return control.GetContainerControl() as IContainerControl;
            }
            catch (System.Security.SecurityException)
            {
            }

            return null;
        }
        #endregion // GetContainerControl

        #region ControlFromChildHandle

        internal static Control ControlFromChildHandle( IntPtr handle )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				return Control.FromChildHandle( handle );
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // ControlFromChildHandle

		#region ControlFromHandle

		internal static Control ControlFromHandle( IntPtr handle )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				return Control.FromHandle( handle );
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // ControlFromHandle

		#region FindForm

		internal static Form FindForm( Control control )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				return control.FindForm();
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // FindForm

		#region GraphicsFromHdc
		internal static Graphics GraphicsFromHdc( IntPtr hdc )
		{
			try
			{
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				if ( Utilities.CanAssert )
					securityPermission.Assert();

				return Graphics.FromHdc( hdc );
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}
		#endregion GraphicsFromHdc

		#region ReleaseGraphicsHdc
		internal static void ReleaseGraphicsHdc( Graphics grfx, IntPtr hdc )
		{
			try
			{
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				if ( Utilities.CanAssert )
					securityPermission.Assert();

				grfx.ReleaseHdc( hdc );
			}
			catch ( System.Security.SecurityException )
			{
			}
		}
		#endregion ReleaseGraphicsHdc

		#region SetControlCapture

		internal static void SetControlCapture( Control control, bool capture )
		{
			if ( control.Capture == capture )
				return;

			// Releasing capture needs no fallback; only acquiring it falls back to SetCaptureApi.
			if ( ! capture )
			{
				control.Capture = capture;
				return;
			}

			try
			{
				control.Capture = capture;
			}
			catch( System.Security.SecurityException )
			{
				try
				{
					if ( control.IsHandleCreated )
					{
						NativeWindowMethods.SetCaptureApi( control.Handle );
					}
				}
				catch ( System.Security.SecurityException )
				{
				}
			}
		}

		#endregion // SetControlCapture

		#region SetActiveControl

		internal static void SetActiveControl( IContainerControl container, Control activeControl )
		{
			try
			{
				container.ActiveControl = activeControl;
			}
			catch( System.Security.SecurityException )
			{
			}
		}

		#endregion // SetActiveControl

		#region IsHighContrast

		internal static bool NeedRefreshHighContrast = true;
		private static bool cachedIsHighContrast = false;

        /// <summary>
        /// Gets a value indicating whether High Contrast Mode is enabled.
        /// </summary>
        /// <value><b>True</b> if High Contrast Mode is enabled. <b>False</b> if High Contrast mode is disabled</value>
		public static bool IsHighContrast
		{
			get
			{
				// Recomputed only after NeedRefreshHighContrast is set again, which
				// OnUserPreferenceChanged does for color changes.
				if ( Utilities.NeedRefreshHighContrast )
				{
					Utilities.NeedRefreshHighContrast = false;
					
					// SystemInformation.HighContrast is not reliable for all
					// high contrast schemes so the control colors are compared as well.
					if ( ! SystemInformation.HighContrast )
					{
						// Black controls with white text, and white controls with black text,
						// count as high contrast even when SystemInformation says otherwise.
						if ( SystemColors.Control.ToArgb() == Color.Black.ToArgb()
							&& SystemColors.ControlText.ToArgb() == Color.White.ToArgb() )
						{
							Utilities.cachedIsHighContrast = true;
						}
						else
						{
							if ( SystemColors.Control.ToArgb() == Color.White.ToArgb()
								&& SystemColors.ControlText.ToArgb() == Color.Black.ToArgb()  )
							{
								Utilities.cachedIsHighContrast = true;
							}
							else
								Utilities.cachedIsHighContrast = false;
						}

					}
					else
						Utilities.cachedIsHighContrast = true;
				}

				return Utilities.cachedIsHighContrast;

			}
		}
		#endregion IsHighContrast

		#region SetFocusToOwnerIfActive

		internal static void SetFocusToOwnerIfActive( Control ownerControl, Control childControl )
		{
			if ( null == childControl )
				return;

			// isActiveControl is worked out here, before any focus change.
			Utilities.SetFocusToOwnerIfActive( ownerControl, childControl, Utilities.IsActiveControlHelper( childControl ) );
		}

		internal static void SetFocusToOwnerIfActive( Control ownerControl, Control childControl, bool isActiveControl )
		{
			if ( null == childControl )
				return;

			if ( null != ownerControl && ! ownerControl.Disposing && ! ownerControl.IsDisposed )
			{
				Form ownerControlForm = UltraControlBase.GetParentForm( ownerControl );

				if ( null != ownerControlForm )
				{
					// Climbs to the owner's top-level form or MDI child, the form whose activation
					// is checked below.
					while ( ! ownerControlForm.IsMdiChild
						&& ! ownerControlForm.TopLevel )
					{
						Control parentControl = Utilities.GetParent( ownerControlForm );

						if ( null == parentControl )
							break;

						Form parentForm = UltraControlBase.GetParentForm( parentControl );

						if ( null == parentForm )
							break;

						ownerControlForm = parentForm;
					}

					// This code checks if the owner control is on current active form
					// then checks if the owner control is currently active. If so, restores focus to it.
					//
					if ( isActiveControl && Utilities.ActiveForm == ownerControlForm )
					{
						// Focus returns to the owner only when the child was active and the
						// owner's form is the active form.
						Utilities.FocusControlWithoutScrollingIntoView( ownerControl );
						return;
					}
					else if ( ownerControlForm.IsMdiChild && ownerControlForm.MdiParent == Utilities.ActiveForm &&
						ownerControlForm.MdiParent.ActiveMdiChild == ownerControlForm &&
						// The active control of the active mdi child form could actually
						// end up being the owner control and not the form itself. If we
						// reverted active control to itself that won't work, active control
						// will go to default control in that case. We want to restore it
						// to the owner control if it's active.
						//
						ownerControlForm.MdiParent.ActiveControl == ownerControlForm
						&& isActiveControl )
					{
						Utilities.FocusControlWithoutScrollingIntoView( ownerControl );
						return;
					}
				}
				else if ( isActiveControl && childControl.ContainsFocus )
				{
					// focus the owner control
					Utilities.FocusControlWithoutScrollingIntoView( ownerControl );
				}
			}
		}

		#endregion //SetFocusToOwnerIfActive

		#region ToString

		/// <summary>
		/// Returns null when neither a custom formatter nor IFormattable gives a result. With
		/// ignoreFormatIfEmpty, a null or empty format skips IFormattable, so 3.5 with format ""
		/// returns null.
		/// </summary>
		internal static string ToString( object value, string format, IFormatProvider provider, bool ignoreFormatIfEmpty )
		{
			string result = null;

			if ( null != provider )
			{
				ICustomFormatter formatter = provider.GetFormat( typeof( ICustomFormatter ) ) as ICustomFormatter;

				if ( null != formatter )
					result = formatter.Format( format, value, provider );
			}

			// A custom formatter that returns null falls through to IFormattable.
			if ( null == result && value is IFormattable )
			{
				if ( ! ignoreFormatIfEmpty || ! Utilities.IsNullOrEmptyString( format ) )
					result = ((IFormattable)value).ToString( format, provider );
			}

			return result;
		}

		#endregion // ToString

		#region ToGenericIList

		internal static IList<T> ToGenericIList<T>( System.Collections.IList list )
		{
			IList<T> newList = new List<T>( list.Count );
			// Every element must cast to T or the loop throws; a null list throws as well.
			foreach ( T o in list )
				newList.Add( o );

			return newList;
		}

		#endregion // ToGenericIList

		#region IsFormActive

		/// <summary>
		/// Determines whether the specified form is active or part of the active form.
		/// </summary>
		/// <remarks>
		/// <p class="body">The test to see if a particular form is active is made against the
		/// form itself, its MdiParent or its ActiveMdiChild if it is an mdi child; and against
		/// its owner or childen (since their owned forms will never make it active) for any
		/// forms that will not be activated (because the owner or child is the active form).</p>
		/// </remarks>
		/// <param name="form">The form to be tested</param>
		public static bool IsFormActive( Form form )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					uiPermission.Assert();

				Form activeForm = Form.ActiveForm;

				if ( null != activeForm )
				{
					if ( activeForm == form )
						return true;

					if ( null != form && activeForm == form.MdiParent && 
						activeForm.ActiveMdiChild == form )
						return true;

					// If the active form is not modal, then it could be a child of any
					// of its owners, so we need to iterate its owners.
					//
					if ( ! activeForm.Modal )
					{
						// Owners are walked only for a non-modal active form.
						Form owner = activeForm.Owner;

						while ( null != owner )
						{
							if ( owner == form )
								return true;

							owner = owner.Owner;
						}
					}

					// With an MDI container active, only the ParentForm chain against its active
					// child is checked, and false is returned otherwise.
					if ( activeForm.IsMdiContainer )
					{
						Form activeChildForm = activeForm.ActiveMdiChild;

						while ( null != form )
						{
							if ( form.ParentForm == activeChildForm )
								return true;

							form = form.ParentForm;
						}

						return false;
					}
					
					while ( null != form )
					{
						if ( form.ParentForm == activeForm )
							return true;

						form = form.ParentForm;
					}
				}
			}
				// If a security exception is thrown, catch it.
				//
			catch ( System.Exception )
			{
			}

			return false;
		}

		#endregion // IsFormActive

		#region DegreesToRadians

		internal static double DegreesToRadians(int degrees)
		{
			// Example: 180 gives π and 90 gives π/2.
			return degrees * Math.PI / 180.0;
		}

		#endregion //DegreesToRadians

		#region RefreshMessageFilter

		/// <summary>
		/// Refreshes the application <see cref="Application.AddMessageFilter">message filter</see> if it is being used. This method is used internally by the controls whenever it detects that the application's <see cref="Application.MessageLoop"/> property is false to ensure that the message filter gets called if the application subsequently turns on the <b>MessageLoop ( c# event loop )</b>.
		/// </summary>
		public static void RefreshMessageFilter( )
		{
            MessageFilterManager.RefreshMessageFilter();
		}

		#endregion // RefreshMessageFilter

		#region GetDisplayRectLocationToScrollControlIntoView

		/// <summary>
		/// Given a control inside an autoscrolling control, auto-scrolls the ancestor control so that the specified control is visible but does not scroll its into view.
		/// </summary>
		/// <param name='autoScrollControl'>ScrollableControl that has its AutoScroll property set to true and that is either the specified control's parent (which is simplest) or one of its ancestors.</param> 
		/// <param name='control'>Child contol to be made visible.</param> 
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Point GetDisplayRectLocationToScrollControlIntoView( ScrollableControl autoScrollControl, Control control )
		{
			Rectangle displayRectangle = ((Control)autoScrollControl).DisplayRectangle;
			Rectangle clientRectangle = ((Control)autoScrollControl).ClientRectangle;

			int x = ((Control)autoScrollControl).DisplayRectangle.X;
			int y = ((Control)autoScrollControl).DisplayRectangle.Y;
			Size autoScrollMargin = Utilities.GetResolvedAutoScrollMargin( autoScrollControl );

			Rectangle boundsRelativeToAutoScrollControl = control.Bounds;
			Control curParent = Utilities.GetParent( control );
			// Bounds are converted through screen coordinates when the control sits deeper than a
			// direct child of the scrolling control.
			if ( null != curParent && curParent != autoScrollControl )
			{
				boundsRelativeToAutoScrollControl =	autoScrollControl.RectangleToClient(curParent.RectangleToScreen( boundsRelativeToAutoScrollControl ));
			}

			// Check if left side of control is above top of panel's client rectangle.
			if ( boundsRelativeToAutoScrollControl.X < autoScrollMargin.Width )
			{
				// Scroll left so we can see it.
				x = displayRectangle.X + autoScrollMargin.Width - boundsRelativeToAutoScrollControl.X;
			}
			else if ( boundsRelativeToAutoScrollControl.Right + autoScrollMargin.Width > clientRectangle.Width )
			{
				// Scroll in the amount we are off by
				x = clientRectangle.Width - ( boundsRelativeToAutoScrollControl.Right + autoScrollMargin.Width - displayRectangle.X );

				// Example: client width 200, margin 0, display X 0, control X 250 and width 40
				// give x = 200 - (290 - 0) = -90. Since 250 - 90 = 160 is not left of the margin,
				// -90 stands. A control wider than the client keeps its left edge visible instead.
				if ( ( boundsRelativeToAutoScrollControl.X + x - displayRectangle.X ) < autoScrollMargin.Width )
					x = displayRectangle.X + autoScrollMargin.Width - boundsRelativeToAutoScrollControl.X;
			}
			
			// Check if top of control is above top of panel's client rectangle.
			if ( boundsRelativeToAutoScrollControl.Y < autoScrollMargin.Height )
			{
				// Scroll down so we can see it.
				y = ((Control)autoScrollControl).DisplayRectangle.Y + autoScrollMargin.Height - boundsRelativeToAutoScrollControl.Y;
			}
			else if ( boundsRelativeToAutoScrollControl.Bottom + autoScrollMargin.Height > clientRectangle.Height )
			{
				// Scroll in the amount we are off by
				y = clientRectangle.Height - ( boundsRelativeToAutoScrollControl.Bottom + autoScrollMargin.Height - displayRectangle.Y );

				if ( ( boundsRelativeToAutoScrollControl.Y + y - displayRectangle.Y ) < autoScrollMargin.Height )
					y = displayRectangle.Y + autoScrollMargin.Height - boundsRelativeToAutoScrollControl.Y;
			}
			
			// The control's AutoScrollOffset is added last, and
			// FocusControlWithoutScrollingIntoView depends on this.
			x += control.AutoScrollOffset.X;
			y += control.AutoScrollOffset.Y;


			return new Point( x, y );
		}

		private static Size GetResolvedAutoScrollMargin( ScrollableControl autoScrollControl )
		{
			// check for the container being empty
			//
			if ( ((Control)autoScrollControl).Controls.Count == 0 )
			{
				// An empty container ignores AutoScrollMargin and Padding altogether.
				return Size.Empty;
			}

			Size autoScrollMargin = autoScrollControl.AutoScrollMargin;

			autoScrollMargin.Height += ((Control)autoScrollControl).Padding.Bottom;
			autoScrollMargin.Width  += ((Control)autoScrollControl).Padding.Right;

			// scan through all the child controls, looking for the ones that are visible
			// and are using dock styles that need a margin for sizing.
			//
			for ( int i = 0; i < ((Control)autoScrollControl).Controls.Count; i++ )
			{
				Control child = ((Control)autoScrollControl).Controls[i];

				if ( child != null && child.Visible )
				{
					// Only Bottom and Right docking add to the margin. Example: margin (5, 5),
					// Padding right 3 and bottom 2, and one visible bottom-docked child 20 high
					// give (8, 27).
					switch ( child.Dock )
					{
						case DockStyle.Bottom:
						{
							autoScrollMargin.Height += child.Size.Height;
							break;
						}
						case DockStyle.Right:
						{
							autoScrollMargin.Width += child.Size.Width;
							break;
						}
					}
				}
			}

			return autoScrollMargin;
		}
		#endregion // GetDisplayRectLocationToScrollControlIntoView

        #region GetNextCheckState

        /// <summary>
        /// Invokes GetNextCheckState
        /// </summary>
        /// <param name="checkState"></param>
        /// <param name="supportsIndeterminateState"></param>
        /// <returns></returns>
        public static CheckState GetNextCheckState(CheckState checkState, bool supportsIndeterminateState)
        {
            // With three states the cycle is Unchecked, Indeterminate, Checked, then Unchecked
            // again. Values outside the enum act as Unchecked.
            if (supportsIndeterminateState)
            {
                switch (checkState)
                {
                    case CheckState.Indeterminate:
                        return CheckState.Checked;
                    case CheckState.Checked:
                        return CheckState.Unchecked;
                    default: // CheckState.Unchecked
                        return CheckState.Indeterminate;
                }
            }
            else
            {
                // if its checked or indeterminate return unchecked,
                // otherwise return checked
                if (checkState == CheckState.Checked || checkState == CheckState.Indeterminate)
                    return CheckState.Unchecked;
                else
                    return CheckState.Checked;
            }
        }
        #endregion //GetNextCheckState

        #region IsFormOrOwnedFormActive

        /// <summary>
        /// Determines whether the specified form or any forms that are owned by this form is active or part of the active form.
        /// </summary>
        /// <remarks>
        /// <p class="body">The test to see if a particular form or owned form is active is made against the
        /// form itself, its MdiParent or its ActiveMdiChild if it is an mdi child; and against
        /// its owner or childen (since their owned forms will never make it active) for any
        /// forms that will not be activated (because the owner or child is the active form).</p>
        /// </remarks>
        /// <param name="form">The form to be tested</param>
        /// <param name="associatedForms">The collection of associated forms to check.</param>
        public static bool IsFormOrOwnedFormActive(Form form, System.Collections.IEnumerable associatedForms)
        {
            try
            {
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    uiPermission.Assert();

                // Utilities.ActiveForm skips forms that are being disposed, unlike the
                // Form.ActiveForm used in IsFormActive.
                Form activeForm = Utilities.ActiveForm;

                if (null != activeForm)
                {
                    if (activeForm == form)
                        return true;

                    if (null != form && activeForm == form.MdiParent &&
                        activeForm.ActiveMdiChild == form)
                        return true;

                    // Check if the current form is associated with the form that's active
                    if (associatedForms != null)
                    {
                        // Any associated form being active counts. Every item must be a Form, or
                        // the cast throws and the method returns false.
                        foreach (Form associatedForm in associatedForms)
                        {
                            if (associatedForm == activeForm)
                                return true;
                        }
                    }

                    // If the active form is not modal, then it could be a child of any
                    // of its owners, so we need to iterate its owners.
                    //
                    Form owner;
                    if (!activeForm.Modal)
                    {
                        // To get an item's "real" owner, we need to check the Owner property iteratively
                        // followed by the MdiParent if null. An owner's active mdi child is also
                        // considered to be owned.
						//
						owner = activeForm.Owner;

                        while (null != owner)
                        {
                            if (owner == form)
                                return true;

                            if (owner.ActiveMdiChild == form)
                                return true;

                            // When an owner has no Owner, its MdiParent continues the walk, so
                            // chains through MDI parents are followed too.
                            Form newOwner = owner.Owner;
                            if (newOwner != null)
                                owner = newOwner;
                            else
                                owner = owner.MdiParent;
                        }
                    }

                    if (activeForm.IsMdiContainer)
                    {
                        Form activeChildForm = activeForm.ActiveMdiChild;

                        while (null != form)
                        {
                            if (form.ParentForm == activeChildForm)
                                return true;

                            form = form.ParentForm;
                        }

                        return false;
                    }

                    while (null != form)
                    {
                        if (form.ParentForm == activeForm)
                            return true;

                        form = form.ParentForm;
                    }
                }
            }
            // If a security exception is thrown, catch it.
            //
            catch (System.Exception)
            {
            }

            return false;
        }

        #endregion // IsFormOrOwnedFormActive

        #region IsNullableType
        /// <summary>
        /// returns true if the type passed in is a nullable type
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True if the passed in type is a nullable type.</returns>
        public static bool IsNullableType(Type type)
        {
            if (type == null)
                return false;

            if (!type.IsGenericType)
                return false;

            // Also true for the open typeof(Nullable<>) itself.
            type = type.GetGenericTypeDefinition();

            return (type == typeof(Nullable<>));
         }
        #endregion // IsNullableType

        #region CorrectActiveControl

        // When a hidden control is the active control of its parent MDI child form,
        // .Net has trouble setting the active control to another control within the
        // form. So we reset the active control of the form to the parent of the
        // control.
        //
        internal static void CorrectActiveControl( Control control )
        {
            // Only a hidden control that is not disposed or disposing is corrected.
            if ( null == control || control.Disposing || control.IsDisposed || control.Visible )
                return;

            Form form = Utilities.GetContainerControl( control ) as Form;

            if ( null != form && ! form.Disposing && ! form.IsDisposed && form.IsMdiChild
                && form.ActiveControl == control )
            {
                // Using an invoke method to set the ActiveControl because we are
                // calling this method from a Leave/LostFocus/Validating event.
                // If we try to assign ContainerControl.ActiveControl
                // from within a Leave/LostFocus/Validating event, .Net
                // will revert the active control of the form.
                //
                Control parent = Utilities.GetParent( control );

                try
                {
                    // The field is cleared at once. Setting it to the parent is posted with
                    // BeginInvoke and then happens only if the field is still null, so a control
                    // activated in the meantime is kept.
                    Utilities.SetActiveControlFieldHelper( form, null, false );

                    if ( null != parent )
                        parent.BeginInvoke( new Utilities.SetActiveControlFieldDelegate( Utilities.SetActiveControlField ), new object[] { form, parent } );
                }
                catch ( Exception )
                {
                    // If the field can't be reached or BeginInvoke fails, for example because the
                    // parent has no handle, the public ActiveControl setter is used instead.
                    Utilities.SetActiveControl( form, parent );
                }
            }
        }

        internal static bool IsActiveControlInContainer( Control control )
        {
            try
            {
                UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

                if ( Utilities.CanAssert )
                    uiPermission.Assert( );

                return Utilities.IsActiveControlInContainerHelper( control );
            }
            catch ( System.Security.SecurityException )
            {
                return false;
            }
        }

        // Checks whether the control is active in its container. If the control
        // is itself the container, the container of its parent is used instead
        // to avoid infinite recursion.
        // 
        internal static bool IsActiveControlInContainerHelper( Control control )
        {
            IContainerControl container = control.GetContainerControl( );

            if ( container == control && null != control.Parent )
                container = control.Parent.GetContainerControl( );

            if ( null == container )
                return true;

            return Utilities.IsActiveControlHelper( control, container );
        }

        private static void SetActiveControlField( Form form, Control activeControl )
        {
            try
            {
                Utilities.SetActiveControlFieldHelper( form, activeControl, true );
            }
            catch
            {
            }
        }

        private static void SetActiveControlFieldHelper( Form form, Control activeControl,
            bool checkActiveControlIsNull )
        {
            ReflectionPermission permission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

            if (Utilities.CanAssert )
                permission.Assert();

            // Set the field using reflection. Using GetField without the
            // DeclaredOnly binding flag will throw an ambiguous match exception.
            // 
            string fieldName = "_activeControl";
            // The field name is the runtime's internal one. If it is absent, GetField returns
            // null, and the exception this causes below is caught by the callers.
            System.Reflection.FieldInfo activeControlField = typeof( ContainerControl ).GetField(fieldName,
                System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.DeclaredOnly );

            if ( checkActiveControlIsNull && null != activeControlField.GetValue( form ) )
                return;

            activeControlField.SetValue( form, activeControl );
        }
        #endregion // CorrectActiveControl

		#region DragScrollTimerIntervalFromDelta

		/// <summary>
		/// Utility method for scrolling
		/// </summary>
		/// <param name="delta">Delta between mouse position and the inside edge.</param>
		/// <param name="screenSize">Dimension of the element we're scrolling ( for a row scrollregion, pass the range of proportions ).</param>
		/// <param name="min">Minimum for the result range - similar to the min interval a grid tooltip may have.</param>
		/// <param name="max">Maximum for the result range - similar to the max duration a grid tooltip may have.</param>
		/// <returns>A value in the intervals range, representing a weight that decreases as the mouse approaches the maximum. </returns>
		public static int DragScrollTimerIntervalFromDelta( int delta, int screenSize, int min, int max )
		{
			// Symmetry.
			//
			min  = Math.Abs( min );
			max  = Math.Abs( max );
			delta = Math.Abs( delta );

			// Example: min 50, max 500 give log(10) ≈ 2.303. A delta of 50 over a screenSize of
			// 100 gives a ratio of 1.151, and 500 / e^1.151 ≈ 158. A delta of 0 gives max, and a
			// delta equal to screenSize gives 500 / 10 = 50. The interval therefore falls from max
			// towards min as the delta grows.
			double areaRatio = Math.Log( max / min );
			double ratio = (double)delta / (double)screenSize;

			ratio = Math.Abs( ratio * areaRatio );
			int  returnVal = (int)( max / Math.Pow( Math.E, ratio ) );

			// in between -- just for sanity
			//
			returnVal = Math.Min( returnVal, max );
			// Deltas larger than screenSize would go below min, and this clamp stops that.
			returnVal = Math.Max( returnVal, min );

			return returnVal;
		}

		#endregion // DragScrollTimerIntervalFromDelta

		#region EnableFormCloseButton

		/// <summary>
		/// Enables or disables the X button of a Win32 window.
		/// </summary>
		/// <param name="window">Window to enable/disable the X button of.</param>
		/// <param name="enabled">True if you want to enable the X button, false to disable it.</param>
		public static void EnableFormCloseButton( IWin32Window window, bool enabled )
		{
			try
			{
                // false returns the window's current system menu rather than a reset copy, so the
                // change applies to the menu the user sees.
                IntPtr hwndSysMenu = NativeWindowMethods.GetSystemMenuApi( window.Handle, false );
				int enable = enabled ? (int)NativeWindowMethods.MenuFlags.MF_ENABLED : (int)NativeWindowMethods.MenuFlags.MF_GRAYED;
                NativeWindowMethods.EnableMenuItemApi( hwndSysMenu, (int)NativeWindowMethods.SysCommands.SC_CLOSE, enable );
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		#endregion // EnableFormCloseButton

		#region CanAssert

		/// <summary>
		/// Cached per thread; the first answer on a thread is kept.
		/// </summary>
		[ThreadStatic()]
		private static bool? canAssert = null;

		/// <summary>
		/// Returns whether an assert can succeed
		/// </summary>
		public static bool CanAssert
		{
			get
			{
				// If there are other assertions already in place when one asserts,
				// asserting will throw an exception.
				//
				if ( ! canAssert.HasValue )
				{
					try
					{
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						// The assert ends when this getter returns, so it only serves as a probe.
						uiPermission.Assert( );
						
						canAssert = true;
					}
					catch ( System.InvalidOperationException )
					{
						canAssert = false;
					}
				}

				return canAssert.Value;
			}
		}

		#endregion // CanAssert

		#region IsDataMemberChangeRequired

		/// <summary>
		/// Determines whether attempting to set the specified data member will actually result in a change.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="dataSource"></param>
		/// <param name="dataMember"></param>
		/// <returns></returns>
		public static bool IsDataMemberChangeRequired( Control control, object dataSource, string dataMember )
		{
			// Order matters. An empty data member always needs setting, but a control that isn't
			// created yet reports false before the data source is looked at.
			if ( null == dataMember || 0 == dataMember.Length )
				return true;

			if ( null == control || ! control.Created )
				return false;
            
			if ( null == control.BindingContext )
				return false;
    
			if ( null != dataSource )
			{
				CurrencyManager currencyManager = control.BindingContext[ dataSource ] as CurrencyManager;

				if ( null == currencyManager )
					return false;

                try
                {
                    // An exception while resolving the member is ignored, and the item properties
                    // are tried next.
                    if (null != control.BindingContext[dataSource, dataMember])
                        return false;
                }
                catch
                {
                }

                // Use GetItemProperties to allow properties to be dynamically determined.
                PropertyDescriptorCollection propertiesDescriptorCollection = currencyManager.GetItemProperties();

                if ( null != propertiesDescriptorCollection[ dataMember ] )
                    return false;
			}

			// A null dataSource with a non-empty member on a created control reports true.
			return true;
		}

		#endregion // IsDataMemberChangeRequired
        
		#region HasVisibleMenuStrip

		internal static bool HasVisibleMenuStrip( Form form )
		{
			// Any direct ToolStrip child counts, visible or not, including plain toolbars. Strips
			// nested deeper are not found.
			foreach ( Control child in form.Controls )
			{
				if ( child is ToolStrip )
					return true;
			}

			return false;
		}

		#endregion // HasVisibleMenuStrip

        #region VerifySelStartAndSelLength
        /// <summary>
        /// Adjust the start and length passed in so that they are within the bounds
        /// of the text in the text box.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="startingIndex"></param>
        /// <param name="selectionLength"></param>
        public static void VerifySelStartAndSelLength(string text, ref int startingIndex, ref int selectionLength)
        {
            // Example with "hello": start 7 and length 3 become 5 and 0; start -2 and length 10
            // become 0 and 5. A null text throws.
            startingIndex = Math.Max(startingIndex, 0);
            selectionLength = Math.Max(selectionLength, 0);

            startingIndex = Math.Min(startingIndex, text.Length);
            selectionLength = Math.Min(selectionLength, text.Length - startingIndex);
        }
        #endregion // VerifySelStartAndSelLength

        #region ReplaceSubString
        /// <summary>
        /// Replaces a substring in a string.
        /// </summary>
        /// <param name="originalText"></param>
        /// <param name="startingIndex"></param>
        /// <param name="selectionLength"></param>
        /// <param name="replacementText"></param>
        /// <returns></returns>
        public static string ReplaceSubString(string originalText, int startingIndex, int selectionLength, string replacementText)
        {
            StringBuilder sb = new StringBuilder();

            // The indexes must already be in range (see VerifySelStartAndSelLength). Example:
            // "abcdef", 2, 3, "X" gives "abXf".
            sb.Append(originalText.Substring(0, startingIndex));
            sb.Append(replacementText);
            sb.Append(originalText.Substring(startingIndex + selectionLength));

            return sb.ToString();
        }
        #endregion // ReplaceSubString
        #region IsTouchSupported
        /// <summary>
        /// Indicates if the current system supports touch via a device &amp; OS configuration
        /// </summary>
        /// <returns>a bool value of whether the platform supports touch</returns>
        public static bool IsTouchSupported()
        {
            bool multiInput = false, deviceReady = false;

            return Utilities.IsTouchSupported(out multiInput, out deviceReady);
        }
        /// <summary>
        /// Indicates if the current system supports touch via a device &amp; OS configuration
        /// </summary>
        /// <param name="multiInput">out parameter that indicates whether it a multi touch input device exists</param>
        /// <param name="deviceReady">out parameter that indicates whether a touch input device is ready (engaged)</param>
        /// <returns>a bool value of whether the platform supports touch</returns>
        public static bool IsTouchSupported(out bool multiInput, out bool deviceReady)
        {
            return Infragistics.Win.Touch.TouchSupport.IsTouchSupported(out multiInput, out deviceReady);
        }
        #endregion // IsTouchSupported

        #region ToRoleName

        internal static  string ToRoleName(ScrollBarItem scrollBarItem, System.Windows.Forms.Orientation orientation)
        {
            switch (scrollBarItem)
            {
                case ScrollBarItem.ScrollBarButton:
                    return "ScrollBarButton";
                case ScrollBarItem.Track:
                    return "ScrollBarTrack";
                case ScrollBarItem.SubTrackUp:
                    return "ScrollBarTrackSectionTop";
                case ScrollBarItem.SubTrackDown:
                    return "ScrollBarTrackSectionBottom";
                case ScrollBarItem.SubTrackLeft:
                    return "ScrollBarTrackSectionLeft";
                case ScrollBarItem.SubTrackRight:
                    return "ScrollBarTrackSectionRight";
                case ScrollBarItem.Thumb:
                    return orientation == System.Windows.Forms.Orientation.Horizontal ? "ScrollBarThumbHorizontal" : "ScrollBarThumbVertical";
                case ScrollBarItem.ArrowUp:
                    return "ScrollBarArrowUp";
                case ScrollBarItem.ArrowDown:
                    return "ScrollBarArrowDown";
                case ScrollBarItem.ArrowLeft:
                    return "ScrollBarArrowLeft";
                case ScrollBarItem.ArrowRight:
                    return "ScrollBarArrowRight";
                case ScrollBarItem.MinMaxUp:
                case ScrollBarItem.MinMaxDown:
                case ScrollBarItem.MinMaxLeft:
                case ScrollBarItem.MinMaxRight:
                    return orientation == System.Windows.Forms.Orientation.Horizontal ? "ScrollBarMinMaxHorizontal" : "ScrollBarMinMaxVertical";
                default:
                    return "ScrollBar";
            }
        }

        #endregion //ToRoleName

        #region ToRoleState

        internal static Infragistics.Win.AppStyling.RoleState ToRoleState(UIElementButtonState buttonState)
        {
            AppStyling.RoleState state = Infragistics.Win.AppStyling.RoleState.Normal;

            // Determine the current state of the role
            //
            if ((buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate)
                state |= Infragistics.Win.AppStyling.RoleState.Indeterminate;

            if ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
                state |= Infragistics.Win.AppStyling.RoleState.Pressed;

            if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                state |= Infragistics.Win.AppStyling.RoleState.HotTracked;

            if ((buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
                state |= Infragistics.Win.AppStyling.RoleState.Checked;

            return state;
        }

        #endregion //ToRoleState

        #region StripDiacritics

        /// <summary>
        /// Gets a string where diacritics are stripped from original specified text.
        /// </summary>
        /// <param name="text">String where diacritics need to be removed.</param>
        /// <returns>String where diacritics are removed.</returns>
        public static string StripDiacritics(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // FormD splits an accented letter into its base letter and combining marks. Dropping
            // the marks and recomposing turns "café" into "cafe". Letters with no decomposition,
            // such as ø, are kept.
            string stNormalized = text.Normalize(NormalizationForm.FormD);

            StringBuilder sb = new StringBuilder();

            foreach (char c in stNormalized)
            {
                UnicodeCategory uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
                if (uc != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }

            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
        #endregion // StripDiacritics

        #region SetDialogBoundsWithScreenBoundsVerification

        /// <summary>
        /// Sets the dialog bounds making sure there is enough area visible on at least one screen.
        /// We should not allow the dialogues to disappear completely from the view when the user changes
        /// screen configurations.
        /// </summary>
        /// <param name="form">Form to change the bounds of.</param>
        /// <param name="bounds">New bounds.</param>
        internal static void SetDialogBoundsWithScreenBoundsVerification(Form form, Rectangle bounds)
        {
            Screen screen = Utilities.ScreenFromRectangle(bounds);

            Rectangle screenBounds = screen.Bounds;
            // The location is applied only when it overlaps the chosen screen by at least 16 x 16
            // pixels. Otherwise the form keeps its current location, while its size is still set.
            Rectangle intRect = Rectangle.Intersect(screenBounds, bounds);

            // If there's at least 16x16 pixels to show, leave the dialog on the screen, otherwise
            // we'll force it to show on the main screen.
            //
            if (intRect.Width >= 16 && intRect.Height >= 16)
                form.Location = bounds.Location;

            // The size of the form is always fine.
            form.Size = bounds.Size;
        }
        #endregion // SetDialogBoundsWithScreenBoundsVerification

        #region AdjustPointForScaling

        /// <summary>
        /// Returns a point adjusted for scaling. This is intended to be a wrapper around <see cref="System.Windows.Forms.Control.PointToScreen"/>
        /// </summary>
        /// <param name="control">The control to get the point from.</param>
        /// <param name="point">The point to convert.</param>
        /// <param name="scale">Indicates whether to apply scaling.</param>
        /// <returns></returns>
        public static Point PointToScreen(Control control, Point point, bool scale = false)
        {
            Point toReturn = control.PointToScreen(point);

            // Get the current scaling factor
            float factor = scale ? DrawUtility.ScalingFactor : 1f;

            if (factor == 1.0)
                return toReturn;

            // Rounded up. Example: factor 1.5 turns x 101 into 151.5 and then 152.
            int x = (int)Math.Ceiling( (double)( toReturn.X * factor ) );
            int y = (int)Math.Ceiling( (double)( toReturn.Y * factor ) );

            return new Point(x,y);
        }
        #endregion // AdjustPointForScaling

        #region RectangleToScreen
        /// <summary>
        /// Returns a rectangle adjusted for scaling. This is intended to be a wrapper around <see cref="System.Windows.Forms.Control.RectangleToScreen"/>.
        /// </summary>
        /// <param name="control">The control to get the rectangle from.</param>
        /// <param name="rect">The rectangle to convert.</param>
        /// <param name="scale">Indicates whether to apply scaling.</param>
        /// <returns></returns>
        public static Rectangle RectangleToScreen(Control control, Rectangle rect, bool scale = false)
        {
            Rectangle toReturn = control.RectangleToScreen(rect);
            
            // Get the current scaling factor
            float factor = scale ? DrawUtility.ScalingFactor : 1f;

            if (factor == 1.0)
                return toReturn;

            int x = (int)Math.Ceiling( (double)( toReturn.X * factor ) );
            int y = (int)Math.Ceiling( (double)( toReturn.Y * factor ) );
            // Width and height are rounded up separately, so the right edge can land one pixel
            // past the exactly scaled one.
            int width = (int)Math.Ceiling( (double)( toReturn.Width * factor ) );
            int height = (int)Math.Ceiling( (double)( toReturn.Height * factor ) );

            return new Rectangle(x, y, width, height);
        }

        #endregion // RectangleToScreen

        #region DrawControlToBitmap

        /// <summary>
        /// Renders the current state of the control into the specified bitmap.
        /// </summary>
        public static void DrawControlToBitmap(Control control, Bitmap bitmap, Rectangle targetBounds)
        {
            try
            {
                NativeWindowMethods.DrawControlToBitmapUnsafe(control, bitmap, targetBounds);
            }
            catch (SecurityException)
            {
                control.DrawToBitmap(bitmap, targetBounds);
            }
        }

        #endregion // DrawControlToBitmap

        #region ContainsControl

        /// <summary>
		/// Determines if the 'ancestor' Control contains the specified 'discendent' control.
		/// </summary>
		/// <param name="ancestorControl"></param>
		/// <param name="descendantControl"></param>
		/// <returns></returns>
		internal static bool ContainsControl( Control ancestorControl, Control descendantControl )
		{
            while (null != descendantControl)
            {
                if (descendantControl == ancestorControl)
                    return true;

                descendantControl = descendantControl.Parent;
            }

            return false;
		}
        #endregion // ContainsControl

        #region ContainsFocusedControl

        /// <summary>
        /// Determines if the 'ancestor' Control contains the control that is currently focused.
        /// </summary>
        /// <param name="ancestorControl"></param>
        /// <returns></returns>
        internal static bool ContainsFocusedControl(Control ancestorControl)
        {
            Control focusedControl = Utilities.GetFocusedControl();

            return Utilities.ContainsControl(ancestorControl, focusedControl);
        }
        #endregion // ContainsFocusedControl

        #region GetFocusedControl

        /// <summary>
		/// Returns the <see cref="Control"/> that has focus.
        /// </summary>
        /// <returns>The control with focus or null if no control has focus.</returns>
        internal static Control GetFocusedControl()
		{
			Control focusedControl = null;

			IntPtr focusedWindowHandle = NativeWindowMethods.GetFocusApi();
            if (IntPtr.Zero != focusedWindowHandle)
                focusedControl = Control.FromChildHandle(focusedWindowHandle);

			return focusedControl;
		}
		#endregion // GetFocusedControl

        #region IsFullDragWindows

        /// <summary>
		/// Determines whether windows is setup for full drag or not.
        /// </summary>
        /// <returns></returns>
        internal static bool IsFullDragWindowsEnabled()
		{
            int result;
            const uint SPI_GETDRAGFULLWINDOWS = 38;
            bool success = NativeWindowMethods.GetSystemParametersInfoApi(SPI_GETDRAGFULLWINDOWS, 0, out result, 0);
            return success && result != 0;
		}
        #endregion // IsFullDragWindows

        #region GetFontForZoomFactor

        /// <summary>
        /// Returns a clone of the <paramref name="baseFont"/> adjusted for the given zoom factor. If the zoom factor is 1, the base font will be returned unchanged.
        /// </summary>
        /// <param name="baseFont">The base font to apply the zoom factor to.</param>
        /// <param name="zoomFactor">The zoom factor to apply.</param>
        /// <param name="disposeBaseFont">Whether to dispose the base font. If the zoom factor is not 1, a new font is returned, so the base font doesn't need to be kept anymore and can be disposed. The appropriate value should be specified in order to avoid memory leaks.</param>
        /// <returns>A clone of the <paramref name="baseFont"/> with the zoom factor applied, or the <paramref name="baseFont"/> if the zoom factor is 1.</returns>
        public static Font GetFontForZoomFactor(Font baseFont, float zoomFactor, bool disposeBaseFont)
        {
            // At factor 1 the same instance comes back and disposeBaseFont is ignored, so
            // disposing the base font then also disposes the result.
            if (zoomFactor == 1f)
                return baseFont;

            // Example: a 9-point font at factor 1.25 becomes 11.25 points, in the same unit.
            var toReturn = new Font(baseFont.FontFamily, baseFont.Size * zoomFactor, baseFont.Style, baseFont.Unit);

            if (disposeBaseFont)
            {
                baseFont.Dispose();
                baseFont = null;
            }

            return toReturn;
        }

        #endregion // GetFontForZoomFactor

        #region GetRectangleForZoomFactor

        /// <summary>
        /// Returns a copy of the <paramref name="baseRect"/> adjusted for the given zoom factor. If the zoom factor is 1, the base rectangle will be returned unchanged.
        /// </summary>
        /// <param name="baseRect">The base rectangle to apply the zoom factor to.</param>
        /// <param name="zoomFactor">The zoom factor to apply.</param>
        /// <param name="scaleDown">Specified whether to scale up (by multiplying the dimensions by the <paramref name="zoomFactor"/>) or scale down (by dividing the dimensions by the <paramref name="zoomFactor"/> instead.</param> 
        /// <returns>A copy of the <paramref name="baseRect"/> with the zoom factor applied, or the <paramref name="baseRect"/> if the zoom factor is 1.</returns>
        public static Rectangle GetRectangleForZoomFactor(Rectangle baseRect, float zoomFactor, bool scaleDown = false)
        {
            if (zoomFactor == 1f)
                return baseRect;

            // Each field is rounded on its own, so edges can drift. X 1 and Width 1 at factor 1.5
            // become 2 and 2, putting Right at 4 where 3 is exact.
            baseRect.X = Utilities.GetZoomedValue(baseRect.X, zoomFactor, scaleDown);
            baseRect.Y = Utilities.GetZoomedValue(baseRect.Y, zoomFactor, scaleDown);
            baseRect.Width = Utilities.GetZoomedValue(baseRect.Width, zoomFactor, scaleDown);
            baseRect.Height = Utilities.GetZoomedValue(baseRect.Height, zoomFactor, scaleDown);

            return baseRect;
        }

        /// <summary>
        /// Returns a copy of the <paramref name="baseRect"/> adjusted for the <see cref="UltraControlBase.ZoomFactor"/> of the given control. If the zoom factor is 1 or the given <paramref name="ultraControl"/> is null, the base rectangle will be returned unchanged.
        /// </summary>
        /// <param name="baseRect">The base rectangle to apply the zoom factor to.</param>
        /// <param name="ultraControl">The <see cref="UltraControlBase"/> to obtain the <see cref="UltraControlBase.ZoomFactor"/> from.</param>
        /// <param name="scaleDown">Specified whether to scale up (by multiplying the dimensions by the <paramref name="ultraControl"/>'s <see cref="UltraControlBase.ZoomFactor"/>) or scale down (by dividing the dimensions by the <paramref name="ultraControl"/>'s <see cref="UltraControlBase.ZoomFactor"/> instead.</param> 
        /// <returns>A copy of the <paramref name="baseRect"/> with the zoom factor applied, or the <paramref name="baseRect"/> if the zoom factor is 1 or the <paramref name="ultraControl"/> is null.</returns>
        public static Rectangle GetRectangleForZoomFactor(Rectangle baseRect, UltraControlBase ultraControl, bool scaleDown = false)
        {
            if (ultraControl == null)
                return baseRect;

            return Utilities.GetRectangleForZoomFactor(baseRect, ultraControl.ZoomFactor, scaleDown);
        }

        /// <summary>
        /// Returns a copy of the <paramref name="baseRect"/> adjusted for the given zoom factor. If the zoom factor is 1, the base rectangle will be returned unchanged.
        /// </summary>
        /// <param name="baseRect">The base rectangle to apply the zoom factor to.</param>
        /// <param name="zoomFactor">The zoom factor to apply.</param>
        /// <param name="scaleDown">Specified whether to scale up (by multiplying the dimensions by the <paramref name="zoomFactor"/>) or scale down (by dividing the dimensions by the <paramref name="zoomFactor"/> instead.</param> 
        /// <returns>A copy of the <paramref name="baseRect"/> with the zoom factor applied, or the <paramref name="baseRect"/> if the zoom factor is 1.</returns>
        public static RectangleF GetRectangleForZoomFactor(RectangleF baseRect, float zoomFactor, bool scaleDown)
        {
            if (zoomFactor == 1f)
                return baseRect;

            // RectangleF values are not rounded.
            if (scaleDown)
            {
                baseRect.X /= zoomFactor;
                baseRect.Y /= zoomFactor;
                baseRect.Width /= zoomFactor;
                baseRect.Height /= zoomFactor;
            }
            else
            {
                baseRect.X *= zoomFactor;
                baseRect.Y *= zoomFactor;
                baseRect.Width *= zoomFactor;
                baseRect.Height *= zoomFactor;
            }

            return baseRect;
        }

        /// <summary>
        /// Returns a copy of the <paramref name="baseRect"/> adjusted for the <see cref="UltraControlBase.ZoomFactor"/> of the given control. If the zoom factor is 1 or the given <paramref name="ultraControl"/> is null, the base rectangle will be returned unchanged.
        /// </summary>
        /// <param name="baseRect">The base rectangle to apply the zoom factor to.</param>
        /// <param name="ultraControl">The <see cref="UltraControlBase"/> to obtain the <see cref="UltraControlBase.ZoomFactor"/> from.</param>
        /// <param name="scaleDown">Specified whether to scale up (by multiplying the dimensions by the <paramref name="ultraControl"/>'s <see cref="UltraControlBase.ZoomFactor"/>) or scale down (by dividing the dimensions by the <paramref name="ultraControl"/>'s <see cref="UltraControlBase.ZoomFactor"/> instead.</param> 
        /// <returns>A copy of the <paramref name="baseRect"/> with the zoom factor applied, or the <paramref name="baseRect"/> if the zoom factor is 1 or the <paramref name="ultraControl"/> is null.</returns>
        public static RectangleF GetRectangleForZoomFactor(RectangleF baseRect, UltraControlBase ultraControl, bool scaleDown)
        {
            if (ultraControl == null)
                return baseRect;

            return Utilities.GetRectangleForZoomFactor(baseRect, ultraControl.ZoomFactor, scaleDown);
        }

        #endregion // GetRectangleForZoomFactor

        #region GetZoomedValue

        /// <summary>
        /// Returns the given value multipled by the <see cref="UltraControlBase.ZoomFactor"/> of the specified control. If a given <paramref name="control"/> is null or the <see cref="UltraControlBase.ZoomFactor"/> is 1, the <paramref name="originalValue"/> is returned unmodified.
        /// </summary>
        /// <param name="originalValue">The value to apply the <paramref name="control"/>'s zoom factor to.</param>
        /// <param name="control">The <see cref="UltraControlBase"/> to obtain the <see cref="UltraControlBase.ZoomFactor"/> from.</param>
        /// <param name="scaleDown">Specified whether to scale up (by multiplying the dimensions by the <paramref name="control"/>'s <see cref="UltraControlBase.ZoomFactor"/>) or scale down (by dividing the dimensions by the <paramref name="control"/>'s <see cref="UltraControlBase.ZoomFactor"/> instead.</param> 
        /// <returns>Returns the given value multipled by the <see cref="UltraControlBase.ZoomFactor"/> of the specified control (or divided by the zoom factor if <paramref name="scaleDown"/> is true).</returns>
        public static int GetZoomedValue(int originalValue, UltraControlBase control, bool scaleDown = false)
        {
            if (control == null)
                return originalValue;

            return Utilities.GetZoomedValue(originalValue, control.ZoomFactor, scaleDown);
        }

        /// <summary>
        /// Returns the given value multipled by the the given <paramref name="zoomFactor"/>. If the <paramref name="zoomFactor"/> is 1, the <paramref name="originalValue"/> is returned unmodified.
        /// </summary>
        /// <param name="originalValue">The value to apply the zoom factor to.</param>
        /// <param name="zoomFactor">The zoom factor to apply.</param>
        /// <param name="scaleDown">Specified whether to scale up (by multiplying the dimensions by the <paramref name="zoomFactor"/>) or scale down (by dividing the dimensions by the <paramref name="zoomFactor"/> instead.</param> 
        /// <returns>Returns the given value multipled by the given zoom factor (or divided by the <paramref name="zoomFactor"/> if <paramref name="scaleDown"/> is true).</returns>
        public static int GetZoomedValue(int originalValue, float zoomFactor, bool scaleDown = false)
        {
            // Math.Round rounds halves to even: 3 at factor 1.5 gives 4.5 and then 4, while 5
            // gives 7.5 and then 8.
            if (scaleDown)
                return (int)Math.Round(originalValue / zoomFactor);

            return (int)Math.Round(originalValue * zoomFactor);
        }

        #endregion // GetZoomedValue

        #region AdjustRectangleForBorders

        /// <summary>
        /// Returns the specified rectangle reduced by the widths of the borders of the specified element.
        /// </summary>
        /// <param name="element">The element whose' border style will be used to adjust the rectangle</param>
        /// <param name="rectToAdjust">The rectangle that needs to be made smaller to accomodate the border lines.</param>
        /// <returns>The adjusted rectangle without the borders.</returns>
        public static Rectangle AdjustRectangleForBorders(UIElement element, Rectangle rectToAdjust)
        {
            // The extent is reduced by the width of the border on each side
            // that has a border.
            //
            Border3DSide borderSides = element.BorderSides;

            if (borderSides != 0)
            {
                UIElementBorderStyle borderStyle = element.BorderStyle;

                if (UIElementBorderStyle.None != borderStyle)
                {
                    UIElementBorderWidths borderWidths = element.GetBorderWidths( borderStyle, borderSides );

                    if ( borderWidths.Left == borderWidths.Right
                        && borderWidths.Top == borderWidths.Bottom )
                    {
                        // Equal opposite widths shrink both sides at once. Example: widths of 1 on
                        // (0, 0, 100, 20) give (1, 1, 98, 18).
                        rectToAdjust.Inflate( new Size( -borderWidths.Left, -borderWidths.Top ) );
                    }
                    else
                    {
                        // Left and/or top will resize and move the rect
                        if ( borderWidths.Left > 0 )
                        {
                            rectToAdjust.Width -= borderWidths.Left;
                            rectToAdjust.Offset( borderWidths.Left, 0 );
                        }
                        if ( borderWidths.Top > 0 )
                        {
                            rectToAdjust.Height -= borderWidths.Top;
                            rectToAdjust.Offset( 0, borderWidths.Top );
                        }

                        // Right and/or bottom will resize only
                        if ( borderWidths.Right > 0 )
                        {
                            rectToAdjust.Width -= borderWidths.Right;
                        }
                        if ( borderWidths.Bottom > 0 )
                        {
                            rectToAdjust.Height -= borderWidths.Bottom;
                        }
                    }
                }
            }

            return rectToAdjust;
        }

        #endregion // AdjustRectangleForBorders

        #region NumberContainsNoFractionalPart

        /// <summary>
        /// Determines whether the floating point value has a fractional value.
        /// </summary>
        /// <param name="number"></param>
        /// <returns>True if the value has no fractional part; false otherwise.</returns>
        public static bool NumberContainsNoFractionalPart(float number)
        {
            // float.Epsilon is the smallest positive float, so this is an exact test: 2.0 gives
            // true and 2.0000002 gives false. NaN and infinity give false.
            return Math.Abs(number % 1) < float.Epsilon;
        }

        #endregion //NumberContainsNoFractionalPart
        #region IsWin81OrLater
        private static bool? isWin81OrLater = null;
        internal static bool IsWin81OrLater
        {
            get
            {
                if (isWin81OrLater == null)
                    isWin81OrLater = OSVersionUtilities.IsOSVersion(OSVersionUtilities.OS.Win81, true);

                return isWin81OrLater.Value;
            }
        }
        #endregion //IsWin81OrLater
        #region IsWin10OrLater

        private static bool? isWin10OrLater = null;
        /// <summary>
        /// Returns OS information about version of Windows 10
        /// </summary>
        public static bool IsWin10OrLater
        {
            get
            {
                if (isWin10OrLater == null)
                    isWin10OrLater = OSVersionUtilities.IsOSVersion(OSVersionUtilities.OS.Win10, true);

                return isWin10OrLater.Value;
            }
        }
        #endregion //IsWin10OrLater
        #region IsWin11OrLater
        private static bool? isWin11OrLater = null;

        /// <summary>
        /// Returns OS information about version of Windows 11
        /// </summary>
        public static bool IsWin11OrLater
        {
            get
            {
                if (isWin11OrLater == null)
                    isWin11OrLater = OSVersionUtilities.IsOSVersion(OSVersionUtilities.OS.Win11, true);

                return isWin11OrLater.Value;
            }
        }
        #endregion //IsWin11OrLater
        #region StrLike

        /// <summary>
        /// Compares the specified comparison string with a specified file name.
        /// </summary>
        /// <param name="source">The string to compare.</param>
        /// <param name="pattern">The comparison string.</param>
        /// <param name="isCaseInsensitive">If true ignores case. However only non-true values are handled at this time.</param>
        /// <returns></returns>
        public static bool StrLike(string source, string pattern, bool isCaseInsensitive)
        {
            bool isMatched = true;

            // Any failure, such as an invalid pattern or a null source, counts as no match.
            try
            {
                Regex rex = global::WildcardToRegexConverter.Convert(pattern, isCaseInsensitive);
                isMatched = rex.IsMatch(source);                
            }
            catch
            {
                isMatched = false;
            }

            return isMatched;
        }
        #endregion // StrLike

        #region IsInDesignToolsServer
        private static bool? _isInDesignToolsServer;

        /// <summary>
        /// Returns whether the current application is DesignToolsServer. In that case our wrappers will have setters
        /// for some properties exposed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static bool IsInDesignToolsServer
        {
            get
            {
                if (_isInDesignToolsServer == null)
                {
                    // Cached on first read. A null entry assembly, as when the process was started
                    // by an unmanaged host, gives false.
                    var entry = System.Reflection.Assembly.GetEntryAssembly();

                    _isInDesignToolsServer = entry != null && string.Equals(System.IO.Path.GetFileNameWithoutExtension(entry.Location), "DesignToolsServer", StringComparison.OrdinalIgnoreCase);
                }

                return _isInDesignToolsServer.Value;
            }
        }
        #endregion //IsInDesignToolsServer
        #region GetSite

        /// <summary>
        /// Returns the site for the specified component.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static System.ComponentModel.ISite GetSite(System.ComponentModel.Component component)
        {
            // For an element-backed component, the site of the control owning its main element is
            // used. A null main element gives null without looking at the component's own Site.
            if (component is IUltraControlElement)
            {
                var mainElement = ((IUltraControlElement)component).MainUIElement;

                if (mainElement != null)
                {
                    if (mainElement.UltraControl is System.ComponentModel.Component)
                    {
                        return ((System.ComponentModel.Component)mainElement.UltraControl).Site;
                    }
                }
            }
            else if (component is System.Windows.Forms.Control)
            {
                var control = (System.Windows.Forms.Control)component;

                if (control.Site != null)
                {
                    return control.Site;
                }

                // Climbs parents until one is sited. The recursion ends at a null parent, which
                // the last branch turns into null.
                return GetSite(control.Parent);
            }
            else if (component != null)
            {
                return component.Site;
            }

            return null;
        }
        #endregion //GetSite
        #region BinaryFormatterDisplaysUnsupportedMessage

        private static bool binaryFormatterDisplaysUnsupportedMessage = true;

        /// <summary>
        /// Gets or sets a value indicating whether a message box will appear whenever BinaryFormatter is used.
        /// </summary>
        public static bool BinaryFormatterDisplaysUnsupportedMessage
        {
            get => binaryFormatterDisplaysUnsupportedMessage;
            set
            {
                binaryFormatterDisplaysUnsupportedMessage = value;
            }
        }
        #endregion //BinaryFormatterDisplaysUnsupportedMessage
        #region BinaryFormatterUnsupportedExceptionEnabled

        private static bool binaryFormatterUnsupportedExceptionEnabled = false;

        /// <summary>
        /// Gets or sets a value indicating whether an exception is thrown whenever BinaryFormatter is used.
        /// </summary>
        public static bool BinaryFormatterUnsupportedExceptionEnabled
        {
            get => binaryFormatterUnsupportedExceptionEnabled;
            set
            {
                binaryFormatterUnsupportedExceptionEnabled = value;
            }
        }
        #endregion //BinaryFormatterUnsupportedExceptionEnabled
        #region BinaryFormatterNotSupportedMessageBoxInfo

        private static UltraMessageBoxInfo binaryFormatterNotSupportedMessageBoxInfo = null;

        private static UltraMessageBoxInfo BinaryFormatterNotSupportedMessageBoxInfo
        {
            get
            {
                // Built once and reused for every message.
                if (binaryFormatterNotSupportedMessageBoxInfo == null)
                {
                    var messageBoxInfo = new UltraMessageBoxInfo();
                    messageBoxInfo.TextFormatted = Infragistics.Shared.SR.GetString("BinaryFormatter_NotSupported");
                    messageBoxInfo.Caption = Infragistics.Shared.SR.GetString("BinaryFormatter_ActionFailed");
                    messageBoxInfo.Buttons = MessageBoxButtons.OK;
                    messageBoxInfo.ShowHelpButton = DefaultableBoolean.True;
                    messageBoxInfo.HelpInfo = new HelpInfo("https://aka.ms/binaryformatter", HelpNavigator.Index);
                    messageBoxInfo.StartPosition = DialogStartPosition.CenterPrimaryScreen;
                    messageBoxInfo.Icon = MessageBoxIcon.Error;

                    binaryFormatterNotSupportedMessageBoxInfo = messageBoxInfo;
                }

                return binaryFormatterNotSupportedMessageBoxInfo;
            }
        }
        #endregion //BinaryFormatterNotSupportedMessageBoxInfo
        #region CreateDataObject

        /// <summary>
        /// Creates a new data object for the clipboard.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Forms.IDataObject"/>.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static IDataObject CreateDataObject()
        {
            return new DataObject();
        }
        #endregion //CreateDataObject
        #region RetrieveFromClipboard

        /// <summary>
        /// Retrieves a copy of the data residing on the <see cref="Clipboard"/>.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Forms.IDataObject"/>.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static IDataObject RetrieveFromClipboard()
        {
            var dataObject = Clipboard.GetDataObject();

            if (dataObject != null)
            {
                dataObject = new ClipboardDataObjectWrapper(dataObject);
            }

            return dataObject;
        }
        #endregion //RetrieveFromClipboard
        #region VerifyBinaryFormatterEnabled

        /// <summary>
        /// Gets a value indicating whether <see cref="BinaryFormatter"/> is enabled.
        /// </summary>
        /// <value>If false, a message will be shown if <see cref="BinaryFormatterDisplaysUnsupportedMessage"/> is true.</value>
        /// <remarks>This may affect functionality of features such as copying and pasting.</remarks>
        /// <param name="forceSilentFail">Ignores <see cref="BinaryFormatterDisplaysUnsupportedMessage"/>. Useful for gracefully handling unsupported behavior on older frameworks.</param>
        /// <returns>Indicates whether <see cref="BinaryFormatter"/> is enabled or <see cref="BinaryFormatterUnsupportedExceptionEnabled"/> is true.</returns>
        public static bool VerifyBinaryFormatterEnabled(bool forceSilentFail = false)
        {
            var isSupported = IsBinaryFormatterEnabled;

            // If not supported, just display a standard message
            if (!isSupported && BinaryFormatterDisplaysUnsupportedMessage && !forceSilentFail)
            {
                UltraMessageBoxManager.Show(BinaryFormatterNotSupportedMessageBoxInfo);
            }

            // Also true when the exception switch is on. Callers then go ahead, and the
            // BinaryFormatter use itself raises the error.
            return isSupported || BinaryFormatterUnsupportedExceptionEnabled;
        }
        #endregion //VerifyBinaryFormatterEnabled
        #region IsBinaryFormatterEnabled
        private static DefaultableBoolean _isBinaryFormatterEnabled = DefaultableBoolean.Default;

        /// <summary>
        /// Gets a value indicating whether <see cref="BinaryFormatter"/> is enabled.
        /// </summary>
        internal static bool IsBinaryFormatterEnabled
        {
            get
            {
                // Worked out once per process; later changes to the switch are not seen.
                if (_isBinaryFormatterEnabled == DefaultableBoolean.Default)
                {
                    bool result;
                    if (AppContext.TryGetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", out result))
                    {
                        // Even if the switch enables BinaryFormatter, BinaryFormatter may still not be usable,
                        // so BinaryFormatter.IsSupported cannot be relied upon.
                        // We need to actually try to use the BinaryFormatter to ensure we can.
                        if (result)
                        {
                            try
                            {
#pragma warning disable SYSLIB0011
                                var bf = new BinaryFormatter();

                                using (MemoryStream ms = new MemoryStream())
                                {
                                    bf.Serialize(ms, "Test");
                                    ms.Position = 0;
                                    bf.Deserialize(ms);
                                    // if this line executes without exception then BinaryFormatter is supported
                                }
#pragma warning restore SYSLIB0011
                            }
                            catch
                            {
                                // we cannot actually use BinaryFormatter so disable it anyway
                                result = false;
                            }
                        }
                        _isBinaryFormatterEnabled = result ? DefaultableBoolean.True : DefaultableBoolean.False;
                    }
                    else
                    {
                        // BinaryFormatter is implicitly disabled since the switch doesn't exist.
                        _isBinaryFormatterEnabled = DefaultableBoolean.False;
                    }
                }

                return _isBinaryFormatterEnabled == DefaultableBoolean.True;
            }
        }
        #endregion //IsBinaryFormatterEnabled
        #region ParseSerializedObject

        /// <summary>
        /// Tries to parse the specified string into an object. Used to handle actions that would typically be handled by the <see cref="BinaryFormatter"/>.
        /// </summary>
        /// <typeparam name="T">Expected value type (or a derived object).</typeparam>
        /// <param name="value">Serializd value.</param>
        /// <returns></returns>
        internal static T ParseSerializedObject<T>(string value) where T : class
        {
            // value must be Base64; other text throws FormatException.
            var bytes = Convert.FromBase64String(value);

            // First try IGBF, as close to BinaryFormatter as possible
            // Enumerations will be serialized as BinaryFormatter's, so this is ok to use first.
            //
            if (HasIgbfHeader(bytes))
            {
                // Payloads with the IGBF header go to the library serializer whether or not
                // BinaryFormatter is enabled. A wrapped root value is unwrapped.
                Infragistics.Win.Serialization.SerializationFactories.EnsureRegistered();

                using (var ms = new MemoryStream(bytes))
                {
                    var deserialized = Infragistics.Shared.Serialization.InfragisticsSerializer.Deserialize<object>(ms, default(StreamingContext));

                    var wrapper = deserialized as Infragistics.Shared.Serialization.RootValueWrapper;
                    if (wrapper != null)
                        deserialized = wrapper.Value;

                    // A result of another type gives null rather than an exception.
                    return deserialized as T;
                }
            }

            // If BinaryFormatter is not enabled, extract the supported types manually
            if (!VerifyBinaryFormatterEnabled(forceSilentFail: true))
            {
                T retValue = null;

                using (var ms = new MemoryStream(bytes))
                {
                    // With BinaryFormatter unavailable, only Bitmap and the two glyph info types
                    // are rebuilt from the NRBF records. Anything else, Cursor included, gives
                    // null.
                    if (System.Formats.Nrbf.NrbfDecoder.StartsWithPayloadHeader(ms))
                    {
                        // Manually extract from the ClassRecord.
                        ms.Position = 0;
                        System.Formats.Nrbf.SerializationRecord root = System.Formats.Nrbf.NrbfDecoder.Decode(ms, null, leaveOpen: true);
                        if (root is not null)
                        {
                            switch (root.TypeName.Name)
                            {
                                case "Bitmap":
                                    retValue = ExtractImageWithoutBinaryFormatter((System.Formats.Nrbf.ClassRecord)root) as T;
                                    break;
                                case "CheckBoxImageGlyphInfo":
                                case "RadioButtonImageGlyphInfo":
                                    retValue = ExtractGlyphInfoWithoutBinaryFormatter((System.Formats.Nrbf.ClassRecord)root) as T;
                                    break;
                                case "Cursor":
                                default:
                                    break;
                            }
                        }

                        return retValue;
                    }
                    else
                    {
                        // Not a BinaryFormatter payload, try the .Net defaults

                        ms.Position = 0;
                        Type type = typeof(T);
                        // Payloads that are not NRBF are read as raw image or icon file data.
                        // Other target types give null.
                        if (typeof(Image).IsAssignableFrom(type))
                        {
                            // file
                            byte[] b = ms.ToArray();
                            var clone = new byte[b.Length];
                            b.CopyTo(clone, 0);
                            // the image keeps reading from this stream, so it must stay open
                            var msb = new MemoryStream(clone);
                            {
                                retValue = Image.FromStream(msb) as T;
                            }
                        }
                        else if (typeof(Icon).IsAssignableFrom(type))
                        {
                            // file
                            byte[] b = ms.ToArray();
                            var clone = new byte[b.Length];
                            b.CopyTo(clone, 0);
                            using (var msb = new MemoryStream(clone))
                            {
                                retValue = new Icon(msb) as T;
                            }
                        }
                        else if (typeof(Cursor).IsAssignableFrom(type))
                        {
                            // stream
                        }
                        else if (typeof(GlyphInfoBase).IsAssignableFrom(type))
                        {
                            // not a BinaryFormatter expected serializable
                        }
                        else
                        {
                            // other types are not supported without BinaryFormatter
                        }
                    }
                }

                return retValue;
            }

            // deserialize using the BinaryFormatter
#pragma warning disable SYSLIB0011
            var formatter = new BinaryFormatter();
            // Type resolution during deserialization goes through the library's Binder.
            formatter.Binder = new Infragistics.Win.Serialization.Binder();

            object obj = null;
            using (var ms = new MemoryStream(bytes))
            {
                obj = formatter.Deserialize(ms);
            }
#pragma warning restore SYSLIB0011

            return obj as T;
        }
        #endregion //ParseSerializedObject
        #region HasIgbfHeader
        private static bool HasIgbfHeader(byte[] bytes)
        {
            // Null input, or fewer than four bytes, means no header.
            return bytes is not null 
                && bytes.Length >= 4 
                && bytes[0] == (byte)'I' 
                && bytes[1] == (byte)'G' 
                && bytes[2] == (byte)'B' 
                && bytes[3] == (byte)'F';
        }
        #endregion //HasIgbfHeader
        #region ExtractGlyphInfoWithoutBinaryFormatter
        private static object ExtractGlyphInfoWithoutBinaryFormatter(System.Formats.Nrbf.ClassRecord record)
        {
            object retValue = null;

            // The member names must match those written when the glyph info was serialized.
            GlyphType _glyphType = (GlyphType)record.GetInt32("GlyphType");
            string _description = record.GetString("Description");
            // the glyph info id may not have been serialized out
            GlyphInfoId _gylphInfoId = (GlyphInfoId)(record.HasMember("GlyphInfoId") ? record.GetInt32("GlyphInfoId") : (int)GlyphInfoId.Custom);

            // There is no record for the image glyph info, so navigate CombinedGlyphImage and jump into the internal data
            System.Formats.Nrbf.ClassRecord imageRecord = record.GetClassRecord("CombinedGlyphImage").GetClassRecord("objectValue");
            Bitmap bitmap = ExtractImageWithoutBinaryFormatter(imageRecord) as Bitmap;

            // Glyph types other than check box and radio button give null.
            switch (_glyphType)
            {
                case GlyphType.CheckBox:
                    retValue = new CheckBoxImageGlyphInfo(bitmap, _description, _gylphInfoId);
                    break;
                case GlyphType.RadioButton:
                    retValue = new RadioButtonImageGlyphInfo(bitmap, _description, _gylphInfoId);
                    break;
            }

            return retValue;
        }
        #endregion //ExtractGlyphInfoWithoutBinaryFormatter
        #region ExtractImageWithoutBinaryFormatter

        private static object ExtractImageWithoutBinaryFormatter(System.Formats.Nrbf.ClassRecord record)
        {
            object retValue = null;

            byte[] array = ((System.Formats.Nrbf.SZArrayRecord<byte>)record.GetArrayRecord("Data")).GetArray(true);
            byte[] copy = new byte[array.Length];
            array.CopyTo(copy, 0);

            MemoryStream memoryStream = new MemoryStream(copy);
            // The stream is not disposed, because an Image made from a stream needs that stream
            // for as long as the Image lives.
            retValue = Image.FromStream(memoryStream);

            return retValue;
        }
        #endregion // ExtractImageWithoutBinaryFormatter
        #region SerializeCustomTypesIfNecessary
        #pragma warning disable SYSLIB0011 // Type or member is obsolete
        private static void SerializeCustomTypesIfNecessary(ref IDataObject dataObject)
        {
            if (dataObject != null)
            {
                // GetFormats returns an array, so calling SetData inside the loop does not disturb
                // the iteration.
                foreach (var format in dataObject.GetFormats())
                {
                    // Strings are left as they are, so JSON produced by an earlier pass is not
                    // encoded again.
                    if (format.StartsWith("Infragistics") && !(dataObject.GetData(format) is string))
                    {
                        object serializedData;
                        var data = dataObject.GetData(format);

                        if (VerifyBinaryFormatterEnabled(forceSilentFail: true))
                        {
                            var bf = new BinaryFormatter();
                            using (var ms = new MemoryStream())
                            {
                                bf.Serialize(ms, data);
                                serializedData = ms.ToArray();
                            }
                        }
                        else
                        {
                            // JSON output is a string. ClipboardDataObjectWrapper turns it back
                            // into an object, using the format name as the type name.
                            serializedData = System.Text.Json.JsonSerializer.Serialize(data, JsonOptions);
                        }

                        dataObject.SetData(format, serializedData);
                    }
                }
            }
        }
        #pragma warning restore SYSLIB0011
        #endregion //SerializeCustomTypesIfNecessary
        #region Private Type: ClipboardDataObjectWrapper

        // Custom types placed on the clipboard are serialized without BinaryFormatter when it is not available.
        // By wrapping the clipboard's data object, we can intercept the serialized data and deserialize it
        // without BinaryFormatter.
        private class ClipboardDataObjectWrapper : IDataObject
        {
            private readonly IDataObject _backingObject;

            public ClipboardDataObjectWrapper(IDataObject backingObject)
            {
                if (backingObject == null)
                    throw new ArgumentNullException(nameof(backingObject));

                _backingObject = backingObject;
            }

            #region IDataObject members
            /// <summary>
            /// Format names here are full type names. A name that doesn't resolve to a loaded type
            /// returns the raw data.
            /// </summary>
            private object DeserializeIfNeeded(string format, object data)
            {
                if (format.StartsWith("Infragistics"))
                {
                    var type = Utilities.ResolveType(format);
                    if (type != null)
                    {
                        return DeserializeIfNeeded(type, data);
                     }
                }

                return data;
            }
            private object DeserializeIfNeeded(Type type, object data)
            {
                if (type != null && type.FullName.StartsWith("Infragistics"))
                {
                    if (data is byte[])
                    {
                        var b = (byte[])data;

                        // Bytes with the IGBF header go to the library serializer. Other bytes
                        // need BinaryFormatter and are returned raw when it is off.
                        if (b.Length >= 4
                            && b[0] == (byte)'I'
                            && b[1] == (byte)'G'
                            && b[2] == (byte)'B'
                            && b[3] == (byte)'F')
                        {
                            using (var ms = new MemoryStream(b))
                            {
                                return Infragistics.Shared.Serialization.InfragisticsSerializer.Deserialize<object>(ms, default(StreamingContext));
                            }
                        }

                        // Other binary data can only be read with BinaryFormatter.
                        if (!Utilities.IsBinaryFormatterEnabled)
                            return data;

#pragma warning disable SYSLIB0011 // Type or member is obsolete
                        var formatter = new BinaryFormatter();
                        formatter.Binder = new Infragistics.Win.Serialization.Binder();
                        using (var ms = new MemoryStream((byte[])data))
                        {
                            return formatter.Deserialize(ms);
                        }
#pragma warning restore SYSLIB0011
                    }

                    if (data is string)
                    {
                        // Strings are JSON written by SerializeIfNeeded or
                        // SerializeCustomTypesIfNecessary; the target type comes from the format
                        // name.
                        return System.Text.Json.JsonSerializer.Deserialize((string)data, type, JsonOptions);
                    }
                }

                return data;
            }
            private object SerializeIfNeeded(string format, object data)
            {
                // ISerializable objects become bytes from the library serializer, other objects
                // become JSON, and strings pass through unchanged.
                if (format.StartsWith("Infragistics") && !(data is string))
                {
                    var serializable = data as System.Runtime.Serialization.ISerializable;
                    if (serializable != null)
                    {
                        using (var ms = new MemoryStream())
                        {
                            // Indicate that any serialized items should be treated as if they were persisted so that
                            // we get the same effect as serializing via BinaryFormatter
                            var context = new StreamingContext(StreamingContextStates.Persistence);

                            Infragistics.Shared.Serialization.InfragisticsSerializer.Serialize(ms, serializable, context);

                            return ms.ToArray();
                        }
                    }

                    return System.Text.Json.JsonSerializer.Serialize(data, JsonOptions);
                }

                return data;
            }
            private object SerializeIfNeeded(Type type, object data)
            {
                return type != null ? SerializeIfNeeded(type.FullName, data) : data;
            }
            public object GetData(Type format)
            {
                var data = _backingObject.GetData(format);
                return DeserializeIfNeeded(format, data);
            }
            public object GetData(string format)
            {
                var data = _backingObject.GetData(format);
                return DeserializeIfNeeded(format, data);
            }
            public object GetData(string format, bool autoConvert)
            {
                var data = _backingObject.GetData(format, autoConvert);
                return DeserializeIfNeeded(format, data);
            }
            /// <summary>
            /// Presence checks go straight to the backing object without deserializing anything.
            /// </summary>
            public bool GetDataPresent(Type format)
            {
                return _backingObject.GetDataPresent(format);
            }
            public bool GetDataPresent(string format)
            {
                return _backingObject.GetDataPresent(format);
            }
            public bool GetDataPresent(string format, bool autoConvert)
            {
                return _backingObject.GetDataPresent(format, autoConvert);
            }
            public string[] GetFormats()
            {
                return _backingObject.GetFormats();
            }
            public string[] GetFormats(bool autoConvert)
            {
                return _backingObject.GetFormats(autoConvert);
            }
            public void SetData(object data)
            {
                // Null data is ignored rather than passed on.
                if (data == null)
                    return;

                // The check uses the runtime type's full name as the format.
                data = SerializeIfNeeded(data.GetType(), data);
                _backingObject.SetData(data);
            }
            public void SetData(string format, object data)
            {
                data = SerializeIfNeeded(format, data);
                _backingObject.SetData(format, data);
            }
            public void SetData(Type format, object data)
            {
                data = SerializeIfNeeded(format, data);
                _backingObject.SetData(format, data);
            }
            public void SetData(string format, bool autoConvert, object data)
            {
                data = SerializeIfNeeded(format, data);
                _backingObject.SetData(format, autoConvert, data);
            }

            #endregion //IDataObject members
        }
        #endregion //Private Type: ClipboardDataObjectWrapper

        #region DeserializeJson

        /// <summary>
        /// Deserializes a improted JSON object, using json-aware options.
        /// </summary>
        /// <typeparam name="T">Expected type.</typeparam>
        /// <param name="element">Probably an <see cref="JsonElement"/>.</param>
        /// <returns></returns>
        public static T DeserializeJson<T>(object element) where T : class
        {
            // Anything other than a JsonElement gives null.
            if (element is JsonElement)
                return JsonSerializer.Deserialize<T>((JsonElement)element, JsonOptions);

            // Not supported
            return default;
        }

        #region JsonOptions property

        /// <summary>
        /// JSON serializer options used when serializing objects to the clipboard.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static JsonSerializerOptions JsonOptions
        {
            get
            {
                if (_jsonOptions == null)
                {
                    // IncludeFields makes public fields round-trip as well as properties. The
                    // converter maps object-typed members back to CLR values.
                    _jsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.General)
                    {
                        IncludeFields = true,
                    };

                    _jsonOptions.Converters.Add(new ObjectToInferredTypesConverter());
                }

                return _jsonOptions;
            }
        }
        private static JsonSerializerOptions _jsonOptions = null;
        #endregion //JsonOptions property

        #region ResolveType
        private static Type ResolveType(string typeName)
        {
            // Type.GetType with a name that isn't assembly-qualified finds only types in the
            // calling assembly and the core library. Other loaded assemblies are searched next,
            // and a type in an assembly that isn't loaded yet is not found.
            var t = Type.GetType(typeName);
            if (t != null) return t;

            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(typeName);
                if (t != null) return t;
            }

            return null;
        }
        #endregion //ResolveType

        #region Private Type: ObjectToInferredTypesConverter

        // Used for deserializing data objects that get serialized using the property bag approach
        // and can't be deserialized in a strongly-typed way.
        internal class ObjectToInferredTypesConverter : JsonConverter<object>
        {
            public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                // We're making a best guess to resolve the appropriate value from a property bag.
                switch (reader.TokenType)
                {
                    case JsonTokenType.True:
                        return true;
                    case JsonTokenType.False:
                        return false;
                    case JsonTokenType.Number:
                        // Numbers try long, then decimal, then double: 42 comes back as long 42,
                        // and 1.5 as decimal 1.5.
                        if (reader.TryGetInt64(out long l))
                        {
                            return l;
                        }
                        if (reader.TryGetDecimal(out decimal d))
                        {
                            return d;
                        }
                        return reader.GetDouble();
                    case JsonTokenType.String:
                        // Strings in a form TryGetDateTime accepts come back as DateTime, not
                        // string.
                        if (reader.TryGetDateTime(out DateTime datetime))
                        {
                            return datetime;
                        }
                        return reader.GetString();
                    default:
                        // Use JsonElement as fallback.
                        JsonDocument document = JsonDocument.ParseValue(ref reader);
                        // Clone gives an element that stays valid after the parsed document is
                        // gone.
                        return document.RootElement.Clone();
                }
            }

            public override void Write(Utf8JsonWriter writer, object objectToWrite, JsonSerializerOptions options)
            {
                Type runtimeType = objectToWrite.GetType();
                // A bare object is written as {}. Serializing it through JsonSerializer as object
                // would select this converter again.
                if (runtimeType == typeof(object))
                {
                    writer.WriteStartObject();
                    writer.WriteEndObject();
                    return;
                }

                // Callback into JsonSerializer.Serialize(writer, value, typeof(object)) which will throw
                // if there isn't a supported converter for the value.
                JsonSerializer.Serialize(writer, objectToWrite, runtimeType, options);
            }
        }
        #endregion //Private Type: ObjectToInferredTypesConverter

        #endregion //DeserializeJson

        #region SetActiveControlFieldDelegate

        /// <summary>
        /// Lets SetActiveControlField be posted with BeginInvoke.
        /// </summary>
        private delegate void SetActiveControlFieldDelegate(Form form, Control activeControl);

        #endregion // SetActiveControlFieldDelegate
    }
}
