using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class XPThemes
	{
		/// <summary>The button parts of the theme.</summary>
		public class Button
		{
			private Button()
			{
			}

			/// <summary>The colour of a themed scroll button's arrow.</summary>
			public static Color ScrollButtonForeColor
			{
				get { return SystemColors.ControlText; }
			}

			/// <summary>The colour of a disabled themed scroll button's arrow.</summary>
			public static Color ScrollButtonForeColorDisabled
			{
				get { return SystemColors.GrayText; }
			}
		}

		/// <summary>The scroll bar parts of the theme.</summary>
		public class ScrollBar
		{
			private ScrollBar()
			{
			}

			/// <summary>Draws a scroll thumb themed; false (not drawn) as no theme is available here.</summary>
			public static bool DrawScrollThumb( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, UIElementButtonState buttonState, bool hot )
			{
				return false;
			}
		}
	}
}
