using System;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>The metrics and the view styles' border pens of the group boxes.</summary>
	internal static class GroupBoxUtil
	{
		/// <summary>The space between the border's corner and the caption, and between the caption and the expansion indicator.</summary>
		internal const int CaptionOffset = 6;

		/// <summary>
		/// Each view style has a dark and light pair. They are read only through the pen getters
		/// below.
		/// </summary>
		private static readonly Color Office2003Dark = Color.FromArgb( 0, 45, 150 );
		private static readonly Color Office2003Light = Color.FromArgb( 227, 239, 255 );
		private static readonly Color Office2007Dark = Color.FromArgb( 101, 147, 207 );
		private static readonly Color Office2007Light = Color.FromArgb( 218, 234, 253 );
		private static readonly Color VisualStudio2005Dark = Color.FromArgb( 165, 162, 148 );
		private static readonly Color VisualStudio2005Light = Color.FromArgb( 255, 255, 255 );

		/// <summary>
		/// Dark colours always use SolidPen1 and light colours SolidPen2. One dark and one light
		/// pen of a style therefore come from different pen types.
		/// </summary>
		internal static Pen GetOffice2003DarkPen( ref UIElementDrawParams drawParams ) { return drawParams.GetPen( DrawCache.PenType.SolidPen1, Office2003Dark ); }

		internal static Pen GetOffice2003LightPen( ref UIElementDrawParams drawParams ) { return drawParams.GetPen( DrawCache.PenType.SolidPen2, Office2003Light ); }

		internal static Pen GetOffice2007DarkPen( ref UIElementDrawParams drawParams ) { return drawParams.GetPen( DrawCache.PenType.SolidPen1, Office2007Dark ); }

		internal static Pen GetOffice2007LightPen( ref UIElementDrawParams drawParams ) { return drawParams.GetPen( DrawCache.PenType.SolidPen2, Office2007Light ); }

		internal static Pen GetVisualStudio2005DarkPen( ref UIElementDrawParams drawParams ) { return drawParams.GetPen( DrawCache.PenType.SolidPen1, VisualStudio2005Dark ); }

		internal static Pen GetVisualStudio2005LightPen( ref UIElementDrawParams drawParams ) { return drawParams.GetPen( DrawCache.PenType.SolidPen2, VisualStudio2005Light ); }
	}
}
