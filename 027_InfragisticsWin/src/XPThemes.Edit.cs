using System.Drawing;

namespace Infragistics.Win
{
	public partial class XPThemes
	{
		/// <summary>
		/// The colours of the theme's edit box. No theme is active here (see IsThemeActive), so these are the
		/// system's window colours the non-themed edit box shows.
		/// </summary>
		public static class Edit
		{
			/// <summary>The text colour of an editable box.</summary>
			public static Color EditTextColor { get { return SystemColors.WindowText; } }

			/// <summary>The text colour of a read-only box.</summary>
			public static Color EditTextColorReadOnly { get { return SystemColors.WindowText; } }

			/// <summary>The fill colour of an editable box.</summary>
			public static Color EditFillColor { get { return SystemColors.Window; } }

			/// <summary>The fill colour of a read-only box.</summary>
			public static Color EditFillColorReadOnly { get { return SystemColors.Control; } }
		}
	}
}
