using System;

namespace Infragistics.Win
{
	public partial class XPThemes
	{
		/// <summary>
		/// The values the themed text drawing (DrawThemeText) takes.
		/// </summary>
		internal class NativeWindowMethods
		{
			/// <summary>DrawText format flags.</summary>
			[Flags]
			internal enum TextFlags : uint
			{
				DT_LEFT = 0x00000000,
				DT_PATH_ELLIPSIS = 0x00004000,
				DT_END_ELLIPSIS = 0x00008000,
				DT_WORD_ELLIPSIS = 0x00040000,
			}
		}
	}
}
