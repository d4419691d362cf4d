using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Class for storing <see cref="UltraTabbedMdiManager"/>, <see cref="UltraDockManager"/> and <see cref="UltraStatusBar"/> color schemes.
	/// </summary>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		#region ColorSchemeChanged static event

		/// <summary>
		/// Occurs when the current <see cref="Office2007ColorScheme"/> has changed due to the change in the system's colors. NOTE: Specialized usage of this class is required when you change the <see cref="CustomBlendColor"/> or <see cref="ColorScheme"/> because those are not based on the system's color settings.
		/// </summary>
		public static event EventHandler ColorSchemeChanged
		{
			add
			{
				Office2007ColorTable.colorSchemeChanged.AddHandler(value);
			}
			remove
			{
				Office2007ColorTable.colorSchemeChanged.RemoveHandler(value);
			}
		}

		#endregion // ColorSchemeChanged static event

		private static void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			//for themes there are other notifications that are sent, so ignore
			if (e.Category != Microsoft.Win32.UserPreferenceCategory.Color)
				return;

			// The refresh flag is raised before IsHighContrast is read, so the read reflects the
			// new system colors.
			Utilities.NeedRefreshHighContrast = true;

			var temp = Utilities.IsHighContrast;
			// Only a switch into or out of high contrast triggers a refresh; other color changes
			// stop here.
			if (temp != lastIsHighContrast)
			{
				lastIsHighContrast = temp;

				// The flag is set before UpdateResolvedValues runs so that the update includes the
				// non-theme refresh.
				isNonThemeRefreshNeeded = true;
				UpdateResolvedValues(updateRibbon: true, refreshColors: true);
			}

		}

		/// <summary>
		/// The array is indexed by the resolved scheme value minus one, so it needs one entry for
		/// every scheme value from 1 upward.
		/// </summary>
		internal static Color AdjustColor(Color[] colorArray)
		{
			// get the base color from the color array based on the color scheme
			Color colorDest = colorArray[((int)Office2007ColorTable.colorSchemeResolved) - 1];

			// get the source color which would be the current CustomBlendColor
			Color colorSource = Office2007ColorTable.customBlendColorResolved;

			// if the CustomBlendColor is not set, return the color from the array
			if (colorSource.IsEmpty)
			{
				// With no blend color, the scheme's color is returned unchanged, including its
				// alpha.
				return colorDest;
			}

			// compute the new value
			int newR = Office2007ColorTable.AdjustColor(colorDest.R, colorSource.R);
			int newG = Office2007ColorTable.AdjustColor(colorDest.G, colorSource.G);
			int newB = Office2007ColorTable.AdjustColor(colorDest.B, colorSource.B);

			// return the new color by masking the value with hex for 255
			return Color.FromArgb(colorDest.A, newR & 0xff, newG & 0xff, newB & 0xff);
		}

		internal static int AdjustColor(int startValue, int baseValue)
		{
			int newValue1 = startValue * baseValue / 255;
			// The result interpolates between multiply (newValue1) and screen, weighted by
			// startValue/255, so it stays within 0 to 255. For example, start 128 and base 64 give
			// multiply 32 and screen 160, so 32 + 128*128/255 = 96.
			int newValue2 = newValue1 + ((startValue * (255 - ((255 - startValue) * (255 - baseValue) / 255) - newValue1)) / 255);

			return newValue2;
		}
    }
}
