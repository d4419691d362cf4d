using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>The uxtheme call that draws glowing (themed) text, with its options.</summary>
	internal partial class NativeWindowMethods
	{
		/// <summary>
		/// Each flag tells DrawThemeTextEx to read the DTTOPTS field of the same name. Fields
		/// without their flag are ignored.
		/// </summary>
		[Flags]
		internal enum DTT_FLAGS
		{
			DTT_TEXTCOLOR = 1 << 0,
			DTT_BORDERCOLOR = 1 << 1,
			DTT_SHADOWCOLOR = 1 << 2,
			DTT_SHADOWTYPE = 1 << 3,
			DTT_SHADOWOFFSET = 1 << 4,
			DTT_BORDERSIZE = 1 << 5,
			DTT_FONTPROP = 1 << 6,
			DTT_COLORPROP = 1 << 7,
			DTT_STATEID = 1 << 8,
			DTT_CALCRECT = 1 << 9,
			DTT_APPLYOVERLAY = 1 << 10,
			DTT_GLOWSIZE = 1 << 11,
			DTT_CALLBACK = 1 << 12,
			DTT_COMPOSITED = 1 << 13,
		}

		/// <summary>
		/// Field order matches the native DTTOPTS, and dwSize must hold this struct's marshaled
		/// size. fApplyOverlay is a bool, which marshals here as a four-byte BOOL.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct DTTOPTS
		{
			public int dwSize;
			public int dwFlags;
			public uint crText;
			public uint crBorder;
			public uint crShadow;
			public int iTextShadowType;
			public POINT ptShadowOffset;
			public int iBorderSize;
			public int iFontPropId;
			public int iColorPropId;
			public int iStateId;
			public bool fApplyOverlay;
			public int iGlowSize;
			public int pfnDrawTextCallback;
			public IntPtr lParam;

			public DTTOPTS( int size, int flags, uint textColor, uint borderColor, uint shadowColor, int textShadowType, POINT shadowOffset,
				int borderSize, int fontPropId, int colorPropId, int stateId, bool applyOverlay, int glowSize, int drawTextCallback, IntPtr lParam )
			{
				this.dwSize = size;
				this.dwFlags = flags;
				this.crText = textColor;
				this.crBorder = borderColor;
				this.crShadow = shadowColor;
				this.iTextShadowType = textShadowType;
				this.ptShadowOffset = shadowOffset;
				this.iBorderSize = borderSize;
				this.iFontPropId = fontPropId;
				this.iColorPropId = colorPropId;
				this.iStateId = stateId;
				this.fApplyOverlay = applyOverlay;
				this.iGlowSize = glowSize;
				this.pfnDrawTextCallback = drawTextCallback;
				this.lParam = lParam;
			}
		}

		[DllImport( "uxtheme", CharSet = CharSet.Unicode, EntryPoint = "DrawThemeTextEx" )]
		private static extern int DrawThemeTextEx( IntPtr hTheme, IntPtr hdc, int partId, int stateId, string text, int length, uint flags, ref RECT rect, ref DTTOPTS options );

		/// <summary>Draws the text with the theme's options; an HRESULT (0 on success).</summary>
		internal static int DrawThemeTextExApi( IntPtr hTheme, IntPtr hdc, int partId, int stateId, string text, int length, uint flags, ref RECT rect, ref DTTOPTS options )
		{
			// There is no fallback off Windows: where uxtheme is missing, the DllNotFoundException
			// reaches the caller.
			return DrawThemeTextEx( hTheme, hdc, partId, stateId, text, length, flags, ref rect, ref options );
		}
	}
}
