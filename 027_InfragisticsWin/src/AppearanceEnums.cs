using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>A boolean that can also be left to its default.</summary>
	public enum DefaultableBoolean
	{
		Default = 0,
		True = 1,
		False = 2,
	}

	/// <summary>Horizontal alignment.</summary>
	public enum HAlign
	{
		Default = 0,
		Left = 1,
		Center = 2,
		Right = 3,
	}

	/// <summary>Vertical alignment.</summary>
	public enum VAlign
	{
		Default = 0,
		Top = 1,
		Middle = 2,
		Bottom = 3,
	}

	/// <summary>Gradient used to fill a background.</summary>
	public enum GradientStyle
	{
		Default = 0,
		None,
		Vertical,
		Horizontal,
		ForwardDiagonal,
		BackwardDiagonal,
		Elliptical,
		Rectangular,
		Circular,
		VerticalBump,
		HorizontalBump,
		GlassTop20,
		GlassTop37,
		GlassTop50,
		GlassTop20Bright,
		GlassTop37Bright,
		GlassTop50Bright,
		GlassBottom20,
		GlassBottom37,
		GlassBottom50,
		GlassBottom20Bright,
		GlassBottom37Bright,
		GlassBottom50Bright,
		GlassLeft20,
		GlassLeft37,
		GlassLeft50,
		GlassLeft20Bright,
		GlassLeft37Bright,
		GlassLeft50Bright,
		GlassRight20,
		GlassRight37,
		GlassRight50,
		GlassRight20Bright,
		GlassRight37Bright,
		GlassRight50Bright,
		HorizontalWithGlassTop50,
		HorizontalWithGlassBottom50,
		VerticalWithGlassLeft50,
		VerticalWithGlassRight50,
	}

	/// <summary>The area a gradient is aligned to.</summary>
	public enum GradientAlignment
	{
		Default = 0,
		Element,
		Client,
		Container,
		Form,
	}

	/// <summary>How alpha blending is done.</summary>
	public enum AlphaBlendMode
	{
		Default = 0,
		Optimized,
		Standard,
		Disabled,
	}

	/// <summary>How an appearance's alpha level applies to a part.</summary>
	public enum Alpha
	{
		Default = 0,
		UseAlphaLevel,
		Opaque,
		Transparent,
	}

	/// <summary>Corners of a rectangle.</summary>
	[Flags]
	public enum Corners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		Top = TopLeft | TopRight,
		All = TopLeft | TopRight | BottomLeft | BottomRight,
	}

	/// <summary>Kind of glyph drawn for a check or option element.</summary>
	public enum GlyphType
	{
		Standard = 0,
		CheckBox,
		OptionButton,
		RadioButton,
	}

	/// <summary>How colors are rendered.</summary>
	public enum ColorRenderMode
	{
		Color = 0,
		Monochrome,
	}

	/// <summary>Hatch drawn over a background.</summary>
	public enum BackHatchStyle
	{
		Default = 0,
		None,
		LargeCheckerBoard,
	}

	/// <summary>How a background image is laid out.</summary>
	public enum ImageBackgroundStyle
	{
		Default = 0,
		Centered,
		Stretched,
		Tiled,
	}

	/// <summary>The origin a background image is placed from.</summary>
	public enum ImageBackgroundOrigin
	{
		Relative = 0,
		Client,
		Container,
		Form,
	}

	/// <summary>Whether images are scaled.</summary>
	public enum ScaleImage
	{
		OnlyWhenNeeded = 0,
		Always,
		Never,
	}

	/// <summary>Which text renderer draws text.</summary>
	public enum TextRenderingMode
	{
		Default = 0,
		GDI,
		GDIPlus,
	}

	/// <summary>How text that does not fit is trimmed.</summary>
	public enum TextTrimming
	{
		Default = 0,
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath,
		NoneWithLineLimit,
		CharacterWithLineLimit,
		WordWithLineLimit,
		EllipsisCharacterWithLineLimit,
		EllipsisWordWithLineLimit,
		EllipsisPathWithLineLimit,
	}

	/// <summary>How a value is treated by the formatted text editor.</summary>
	public enum TreatValueAs
	{
		Auto = 0,
		FormattedText,
		URL,
	}

	/// <summary>Where a dialog starts.</summary>
	public enum DialogStartPosition
	{
		CenterOwnerForm = 0,
		CenterOwnerScreen,
		CenterActiveScreen,
		CenterPrimaryScreen,
		Manual,
		WindowsDefaultLocation,
	}

	/// <summary>Flags telling how text is drawn.</summary>
	[Flags]
	public enum GdiDrawStringFlags
	{
		None = 0,
		GDI = 1,
		GDIPlus = 2,
		NoPadding = 4,
		ThemedWithGlow = 8,
		UseGdiPlusTextRenderingOn = 16,
		UseGdiPlusTextRenderingOff = 32,
	}

	/// <summary>
	/// The appearance properties, one bit each, with the groups the code asks for.
	/// </summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		None = 0,
		Empty = 0,
		BackColor = 1L << 0,
		BackColor2 = 1L << 1,
		BackColorDisabled = 1L << 2,
		BackColorDisabled2 = 1L << 3,
		BackColorAlpha = 1L << 4,
		BackGradientStyle = 1L << 5,
		BackGradientAlignment = 1L << 6,
		BackHatchStyle = 1L << 7,
		BorderColor = 1L << 8,
		BorderColor2 = 1L << 9,
		BorderColor3DBase = 1L << 10,
		BorderAlpha = 1L << 11,
		ForeColor = 1L << 12,
		ForeColorDisabled = 1L << 13,
		ForegroundAlpha = 1L << 14,
		FontBold = 1L << 15,
		FontItalic = 1L << 16,
		FontName = 1L << 17,
		FontSize = 1L << 18,
		FontStrikeout = 1L << 19,
		FontUnderline = 1L << 20,
		Image = 1L << 21,
		ImageAlpha = 1L << 22,
		ImageHAlign = 1L << 23,
		ImageVAlign = 1L << 24,
		ImageBackground = 1L << 25,
		ImageBackgroundAlpha = 1L << 26,
		ImageBackgroundDisabled = 1L << 27,
		ImageBackgroundOrigin = 1L << 28,
		ImageBackgroundStyle = 1L << 29,
		ImageBackgroundStretchMargins = 1L << 30,
		TextHAlign = 1L << 31,
		TextVAlign = 1L << 32,
		TextTrimming = 1L << 33,
		Cursor = 1L << 34,
		AlphaLevel = 1L << 35,
		ThemedElementAlpha = 1L << 36,
		BackGradientAlignedElement = 1L << 37,
		FontSizeDelta = 1L << 38,
		ImageBackgroundOrientation = 1L << 39,
		RightToLeft = 1L << 40,
		TextVAlignAsString = 1L << 41,
		FontDataSizeInPoints = 1L << 42,
		// Ask an owner to merge the appearance of that part (a tab, group, header, row cell,
		// caption, group-by box, filter operator or file item) into the resolved one.
		UseTabAppearance = 1L << 43,
		UseGroupAppearance = 1L << 44,
		UseHeaderAppearance = 1L << 45,
		UseRowCellAppearance = 1L << 46,
		UseCaptionAppearance = 1L << 47,
		UseGroupByBoxAppearance = 1L << 48,
		UseFilterOperatorAppearance = 1L << 49,
		UseFileAppearance = 1L << 50,

		// Marks a request: the bits still wanted are resolved by whoever handles it.
		Compute = 1L << 61,
		Resolved = 1L << 62,

		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		FontDataBold = FontBold,
		FontDataItalic = FontItalic,
		FontDataName = FontName,
		FontDataStrikeout = FontStrikeout,
		FontDataUnderline = FontUnderline,

		AllImageBackgroundProps = ImageBackground | ImageBackgroundAlpha | ImageBackgroundDisabled | ImageBackgroundOrigin | ImageBackgroundStyle | ImageBackgroundStretchMargins,

		AllRender = BackColor | BackColor2 | BackColorDisabled | BackColorDisabled2 | BackColorAlpha | BackGradientStyle | BackGradientAlignment | BackHatchStyle
			| BorderColor | BorderColor2 | BorderColor3DBase | BorderAlpha | ForeColor | ForeColorDisabled | ForegroundAlpha | FontData
			| Image | ImageAlpha | ImageHAlign | ImageVAlign | AllImageBackgroundProps | TextHAlign | TextVAlign | TextTrimming | AlphaLevel | ThemedElementAlpha,

		AllRenderAndCursor = AllRender | Cursor,

		AllRenderingRequired = AllRender,
	}

	/// <summary>Margins of a background image that are not stretched.</summary>
	[Serializable]
	public struct ImageBackgroundStretchMargins
	{
		public static readonly ImageBackgroundStretchMargins Empty = new ImageBackgroundStretchMargins( 0, 0, 0, 0 );

		private int left, top, right, bottom;

		public ImageBackgroundStretchMargins( int left, int top, int right, int bottom )
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Left { get { return this.left; } set { this.left = value; } }
		public int Top { get { return this.top; } set { this.top = value; } }
		public int Right { get { return this.right; } set { this.right = value; } }
		public int Bottom { get { return this.bottom; } set { this.bottom = value; } }

		public bool IsEmpty
		{
			get { return this.left == 0 && this.top == 0 && this.right == 0 && this.bottom == 0; }
		}

		public override bool Equals( object obj )
		{
			if ( !( obj is ImageBackgroundStretchMargins ) )
				return false;
			ImageBackgroundStretchMargins m = (ImageBackgroundStretchMargins)obj;
			return m.left == this.left && m.top == this.top && m.right == this.right && m.bottom == this.bottom;
		}

		public override int GetHashCode()
		{
			return this.left ^ ( this.top << 8 ) ^ ( this.right << 16 ) ^ ( this.bottom << 24 );
		}

		public static bool operator ==( ImageBackgroundStretchMargins a, ImageBackgroundStretchMargins b ) { return a.Equals( b ); }
		public static bool operator !=( ImageBackgroundStretchMargins a, ImageBackgroundStretchMargins b ) { return !a.Equals( b ); }
	}
}
