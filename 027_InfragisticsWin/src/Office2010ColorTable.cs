using System;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides access to the colors of the various UI elements.
	/// </summary>
	/// <remarks>
	/// <para class="body">The ColorTable class encapsulates color constants used to specify the colors of visual elements. If a UI element is drawn programmatically (i.e. owner drawn), using reasonable colors from the ColorTable ensures a consistent look and feel with the rest of the application.</para>
	/// </remarks>
	public sealed partial class Office2010ColorTable : MicrosoftColorTable
	{
		/// <summary>
		/// This static event is fired when the BaseColor and custom colors change for the Win2010 ColorTable.
		/// </summary>
		public static event EventHandler ColorSchemeChanged
		{
			add
			{
				Office2010ColorTable.colorSchemeChanged.AddHandler(value);
			}
			remove
			{
				Office2010ColorTable.colorSchemeChanged.RemoveHandler(value);
			}
		}

		private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color)
			{
				// The cached high-contrast flag is marked stale so the next read re-queries the
				// system.
				Utilities.NeedRefreshHighContrast = true;

				// Colors are recalculated only when high-contrast mode actually flips, not on
				// every color preference change.
				if (Utilities.IsHighContrast != Office2010ColorTable.lastIsHighContrast)
				{
					Office2010ColorTable.lastIsHighContrast = Utilities.IsHighContrast;
					Office2010ColorTable.isNonThemeRefreshNeeded = true;
					Office2010ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		private static System.Drawing.Color AdjustColor(Color[] colorArray)
		{
			// Scheme values start at 1 while the array is zero-based, so the array holds one color
			// per scheme in scheme order; a scheme value of 0 would index -1 and throw.
			System.Drawing.Color colorByScheme = colorArray[(int)(Office2010ColorTable.colorSchemeResolved - 1)];
			System.Drawing.Color customColor = Office2010ColorTable.customBlendColorResolved;
			// An empty custom color means no blending, so the scheme color is returned unchanged.
			if (customColor.IsEmpty)
				return colorByScheme;

			int r = AdjustColor(colorByScheme.R, customColor.R);
			int g = AdjustColor(colorByScheme.G, customColor.G);
			int b = AdjustColor(colorByScheme.B, customColor.B);
			// Alpha is kept from the scheme color; masking with 0xFF keeps each channel within
			// 0-255 so FromArgb does not throw.
			return System.Drawing.Color.FromArgb(colorByScheme.A, r & 0xFF, g & 0xFF, b & 0xFF);
		}
		private static int AdjustColor(int startValue, int baseValue)
		{
			return Office2007ColorTable.AdjustColor(startValue, baseValue);
		}
	}
}
