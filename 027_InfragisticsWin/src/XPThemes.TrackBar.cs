using System.Drawing;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	public partial class XPThemes
	{
		/// <summary>The track bar parts of the theme.</summary>
		public class TrackBar
		{
			private TrackBar()
			{
			}

			/// <summary>Draws the thumb themed; false (not drawn) as no theme is available here.</summary>
			public static bool DrawThumb( TrackBarOrientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, UIElementButtonState buttonState )
			{
				return false;
			}
		}
	}
}
