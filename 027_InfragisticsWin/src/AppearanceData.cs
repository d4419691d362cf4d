using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The resolved values of an appearance. A property counts as set when it holds something
	/// other than its default (an empty color, a Default enum value, a null image ...); merging
	/// copies only properties that are asked for and set in the source, and takes them off the
	/// request, so the first source that sets a property wins.
	/// </summary>
	public partial struct AppearanceData
	{
		public Color BackColor;
		public Color BackColor2;
		public Color BackColorDisabled;
		public Color BackColorDisabled2;
		public Alpha BackColorAlpha;
		public GradientStyle BackGradientStyle;
		public GradientAlignment BackGradientAlignment;
		public BackHatchStyle BackHatchStyle;
		public Color BorderColor;
		public Color BorderColor2;
		public Color BorderColor3DBase;
		public Alpha BorderAlpha;
		public Color ForeColor;
		public Color ForeColorDisabled;
		public Alpha ForegroundAlpha;
		public object Image;
		public Alpha ImageAlpha;
		public HAlign ImageHAlign;
		public VAlign ImageVAlign;
		public Image ImageBackground;
		public Image ImageBackgroundDisabled;
		public Alpha ImageBackgroundAlpha;
		public ImageBackgroundOrigin ImageBackgroundOrigin;
		public ImageBackgroundStyle ImageBackgroundStyle;
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins;
		public HAlign TextHAlign;
		public VAlign TextVAlign;
		public TextTrimming TextTrimming;
		public Cursor Cursor;
		public short AlphaLevel;
		public Alpha ThemedElementAlpha;
		/// <summary>
		/// This reference is copied with the struct, so copies of one AppearanceData share a single
		/// FontData until Merge gives the target its own.
		/// </summary>
		private FontData fontData;

		/// <summary>The font settings; created on first use.</summary>
		public FontData FontData
		{
			get
			{
				// Created lazily. When the getter runs on a temporary copy, such as a readonly
				// field or a returned value, the new object lands on that copy and is lost. Writes
				// through the returned object reach every struct copy that holds the same
				// FontData.
				if ( null == this.fontData )
					this.fontData = new FontData();

				return this.fontData;
			}
		}

		/// <summary>True when some font setting is made.</summary>
		public bool HasFontData
		{
			// The FontData getter may already have made an empty object, so a non-null check alone
			// would report settings that were never made.
			get { return null != this.fontData && this.fontData.ShouldSerialize(); }
		}

		/// <summary>True when the property (or, for a group, any of it) holds a value.</summary>
		public bool HasPropertyBeenSet( AppearancePropFlags requestedProp )
		{
			// Any single bit of requestedProp that is set is enough.
			return 0 != ( this.SetProperties & requestedProp );
		}

		/// <summary>True when every property asked about holds a value.</summary>
		public bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck )
		{
			// Every bit must be set. An empty request returns true.
			return ( this.SetProperties & propertiesToCheck ) == propertiesToCheck;
		}

		/// <summary>The properties that hold a value.</summary>
		public AppearancePropFlags SetProperties
		{
			get
			{
				// Recomputed on every call from the current field values; nothing is cached.
				AppearancePropFlags flags = 0;

				if ( !this.BackColor.IsEmpty ) flags |= AppearancePropFlags.BackColor;
				if ( !this.BackColor2.IsEmpty ) flags |= AppearancePropFlags.BackColor2;
				if ( !this.BackColorDisabled.IsEmpty ) flags |= AppearancePropFlags.BackColorDisabled;
				if ( !this.BackColorDisabled2.IsEmpty ) flags |= AppearancePropFlags.BackColorDisabled2;
				if ( this.BackColorAlpha != Alpha.Default ) flags |= AppearancePropFlags.BackColorAlpha;
				if ( this.BackGradientStyle != GradientStyle.Default ) flags |= AppearancePropFlags.BackGradientStyle;
				if ( this.BackGradientAlignment != GradientAlignment.Default ) flags |= AppearancePropFlags.BackGradientAlignment;
				if ( this.BackHatchStyle != BackHatchStyle.Default ) flags |= AppearancePropFlags.BackHatchStyle;
				if ( !this.BorderColor.IsEmpty ) flags |= AppearancePropFlags.BorderColor;
				if ( !this.BorderColor2.IsEmpty ) flags |= AppearancePropFlags.BorderColor2;
				if ( !this.BorderColor3DBase.IsEmpty ) flags |= AppearancePropFlags.BorderColor3DBase;
				if ( this.BorderAlpha != Alpha.Default ) flags |= AppearancePropFlags.BorderAlpha;
				if ( !this.ForeColor.IsEmpty ) flags |= AppearancePropFlags.ForeColor;
				if ( !this.ForeColorDisabled.IsEmpty ) flags |= AppearancePropFlags.ForeColorDisabled;
				if ( this.ForegroundAlpha != Alpha.Default ) flags |= AppearancePropFlags.ForegroundAlpha;
				if ( null != this.Image ) flags |= AppearancePropFlags.Image;
				if ( this.ImageAlpha != Alpha.Default ) flags |= AppearancePropFlags.ImageAlpha;
				if ( this.ImageHAlign != HAlign.Default ) flags |= AppearancePropFlags.ImageHAlign;
				if ( this.ImageVAlign != VAlign.Default ) flags |= AppearancePropFlags.ImageVAlign;
				if ( null != this.ImageBackground ) flags |= AppearancePropFlags.ImageBackground;
				if ( null != this.ImageBackgroundDisabled ) flags |= AppearancePropFlags.ImageBackgroundDisabled;
				if ( this.ImageBackgroundAlpha != Alpha.Default ) flags |= AppearancePropFlags.ImageBackgroundAlpha;
				// Relative counts as unset here, not a Default member, so an explicit Relative is
				// never merged.
				if ( this.ImageBackgroundOrigin != ImageBackgroundOrigin.Relative ) flags |= AppearancePropFlags.ImageBackgroundOrigin;
				if ( this.ImageBackgroundStyle != ImageBackgroundStyle.Default ) flags |= AppearancePropFlags.ImageBackgroundStyle;
				if ( !this.ImageBackgroundStretchMargins.IsEmpty ) flags |= AppearancePropFlags.ImageBackgroundStretchMargins;
				if ( this.TextHAlign != HAlign.Default ) flags |= AppearancePropFlags.TextHAlign;
				if ( this.TextVAlign != VAlign.Default ) flags |= AppearancePropFlags.TextVAlign;
				if ( this.TextTrimming != TextTrimming.Default ) flags |= AppearancePropFlags.TextTrimming;
				if ( null != this.Cursor ) flags |= AppearancePropFlags.Cursor;
				// Zero counts as unset, so an explicit level of 0 cannot be taken from a source.
				if ( this.AlphaLevel != 0 ) flags |= AppearancePropFlags.AlphaLevel;
				if ( this.ThemedElementAlpha != Alpha.Default ) flags |= AppearancePropFlags.ThemedElementAlpha;

				if ( null != this.fontData )
				{
					// A null or empty name counts as unset.
					if ( null != this.fontData.Name && this.fontData.Name.Length > 0 ) flags |= AppearancePropFlags.FontName;
					// A size of zero or below counts as unset.
					if ( this.fontData.SizeInPoints > 0 ) flags |= AppearancePropFlags.FontSize;
					if ( this.fontData.Bold != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontBold;
					if ( this.fontData.Italic != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontItalic;
					if ( this.fontData.Underline != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontUnderline;
					if ( this.fontData.Strikeout != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontStrikeout;
				}

				return flags;
			}
		}

		/// <summary>
		/// Copies into the target each requested property that the source has set, and takes it
		/// off the request.
		/// </summary>
		public static void Merge( ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			// For example, a request of BackColor|ForeColor against a source that sets only
			// ForeColor takes ForeColor and leaves BackColor on the request.
			AppearancePropFlags take = requestedProps & source.SetProperties;

			// Leaves requestedProps unchanged when the source has nothing to give.
			if ( 0 == take )
				return;

			if ( 0 != ( take & AppearancePropFlags.BackColor ) ) target.BackColor = source.BackColor;
			if ( 0 != ( take & AppearancePropFlags.BackColor2 ) ) target.BackColor2 = source.BackColor2;
			if ( 0 != ( take & AppearancePropFlags.BackColorDisabled ) ) target.BackColorDisabled = source.BackColorDisabled;
			if ( 0 != ( take & AppearancePropFlags.BackColorDisabled2 ) ) target.BackColorDisabled2 = source.BackColorDisabled2;
			if ( 0 != ( take & AppearancePropFlags.BackColorAlpha ) ) target.BackColorAlpha = source.BackColorAlpha;
			if ( 0 != ( take & AppearancePropFlags.BackGradientStyle ) ) target.BackGradientStyle = source.BackGradientStyle;
			if ( 0 != ( take & AppearancePropFlags.BackGradientAlignment ) ) target.BackGradientAlignment = source.BackGradientAlignment;
			if ( 0 != ( take & AppearancePropFlags.BackHatchStyle ) ) target.BackHatchStyle = source.BackHatchStyle;
			if ( 0 != ( take & AppearancePropFlags.BorderColor ) ) target.BorderColor = source.BorderColor;
			if ( 0 != ( take & AppearancePropFlags.BorderColor2 ) ) target.BorderColor2 = source.BorderColor2;
			if ( 0 != ( take & AppearancePropFlags.BorderColor3DBase ) ) target.BorderColor3DBase = source.BorderColor3DBase;
			if ( 0 != ( take & AppearancePropFlags.BorderAlpha ) ) target.BorderAlpha = source.BorderAlpha;
			if ( 0 != ( take & AppearancePropFlags.ForeColor ) ) target.ForeColor = source.ForeColor;
			if ( 0 != ( take & AppearancePropFlags.ForeColorDisabled ) ) target.ForeColorDisabled = source.ForeColorDisabled;
			if ( 0 != ( take & AppearancePropFlags.ForegroundAlpha ) ) target.ForegroundAlpha = source.ForegroundAlpha;
			if ( 0 != ( take & AppearancePropFlags.Image ) ) target.Image = source.Image;
			if ( 0 != ( take & AppearancePropFlags.ImageAlpha ) ) target.ImageAlpha = source.ImageAlpha;
			if ( 0 != ( take & AppearancePropFlags.ImageHAlign ) ) target.ImageHAlign = source.ImageHAlign;
			if ( 0 != ( take & AppearancePropFlags.ImageVAlign ) ) target.ImageVAlign = source.ImageVAlign;
			if ( 0 != ( take & AppearancePropFlags.ImageBackground ) ) target.ImageBackground = source.ImageBackground;
			if ( 0 != ( take & AppearancePropFlags.ImageBackgroundDisabled ) ) target.ImageBackgroundDisabled = source.ImageBackgroundDisabled;
			if ( 0 != ( take & AppearancePropFlags.ImageBackgroundAlpha ) ) target.ImageBackgroundAlpha = source.ImageBackgroundAlpha;
			if ( 0 != ( take & AppearancePropFlags.ImageBackgroundOrigin ) ) target.ImageBackgroundOrigin = source.ImageBackgroundOrigin;
			if ( 0 != ( take & AppearancePropFlags.ImageBackgroundStyle ) ) target.ImageBackgroundStyle = source.ImageBackgroundStyle;
			if ( 0 != ( take & AppearancePropFlags.ImageBackgroundStretchMargins ) ) target.ImageBackgroundStretchMargins = source.ImageBackgroundStretchMargins;
			if ( 0 != ( take & AppearancePropFlags.TextHAlign ) ) target.TextHAlign = source.TextHAlign;
			if ( 0 != ( take & AppearancePropFlags.TextVAlign ) ) target.TextVAlign = source.TextVAlign;
			if ( 0 != ( take & AppearancePropFlags.TextTrimming ) ) target.TextTrimming = source.TextTrimming;
			if ( 0 != ( take & AppearancePropFlags.Cursor ) ) target.Cursor = source.Cursor;
			if ( 0 != ( take & AppearancePropFlags.AlphaLevel ) ) target.AlphaLevel = source.AlphaLevel;
			if ( 0 != ( take & AppearancePropFlags.ThemedElementAlpha ) ) target.ThemedElementAlpha = source.ThemedElementAlpha;

			// Font bits in take come from source.SetProperties, which sets them only when
			// source.fontData is non-null, so from is not null here.
			if ( 0 != ( take & AppearancePropFlags.FontData ) )
			{
				// The target gets its own copy, so a struct copy that shares the font settings is left as it was.
				FontData from = source.fontData;
				// Cloning keeps the font settings the target already had and that are not in take.
				FontData to = null == target.fontData ? new FontData() : target.fontData.Clone();
				target.fontData = to;
				if ( 0 != ( take & AppearancePropFlags.FontName ) ) to.Name = from.Name;
				if ( 0 != ( take & AppearancePropFlags.FontSize ) ) to.SizeInPoints = from.SizeInPoints;
				if ( 0 != ( take & AppearancePropFlags.FontBold ) ) to.Bold = from.Bold;
				if ( 0 != ( take & AppearancePropFlags.FontItalic ) ) to.Italic = from.Italic;
				if ( 0 != ( take & AppearancePropFlags.FontUnderline ) ) to.Underline = from.Underline;
				if ( 0 != ( take & AppearancePropFlags.FontStrikeout ) ) to.Strikeout = from.Strikeout;
			}

			// Taken bits leave the request, so a later source in the chain cannot override them.
			// This is what makes the first source win.
			requestedProps &= ~take;
		}

		/// <summary>Merges a source passed by value (an appearance's Data).</summary>
		public static void MergeAppearance( ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			// The copy still shares its FontData reference with the caller's value. Merge only
			// reads from it.
			AppearanceData.Merge( ref target, ref source, ref requestedProps );
		}

		/// <summary>The image: an Image, or an index or key into the image list.</summary>
		public Image GetImage( ImageList imageList )
		{
			return AppearanceData.ResolveImage( this.Image, imageList );
		}

		internal static Image ResolveImage( object image, ImageList imageList )
		{
			// An Image is returned as is, even when imageList is null.
			if ( image is Image )
				return (Image)image;

			if ( null == imageList || null == image )
				return null;

			if ( image is int )
			{
				int index = (int)image;
				// An index out of range gives null instead of throwing.
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
			}

			string key = image as string;
			// A missing key gives null. So does any value that is not an Image, int or string.
			if ( null != key && imageList.Images.ContainsKey( key ) )
				return imageList.Images[key];

			return null;
		}

		/// <summary>The background image for the enabled or disabled state.</summary>
		public Image GetImageBackground( bool enabled )
		{
			// When disabled and no disabled image is set, this falls back to the enabled image.
			if ( !enabled && null != this.ImageBackgroundDisabled )
				return this.ImageBackgroundDisabled;

			return this.ImageBackground;
		}

		/// <summary>A font made from the base font with this appearance's font settings.</summary>
		public Font CreateFont( Font baseFont )
		{
			// Both branches return a new Font, which the caller owns and must dispose.
			return null == this.fontData ? (Font)baseFont.Clone() : this.fontData.CreateFont( baseFont );
		}
	}

	/// <summary>The font settings of an appearance; unset values leave the base font's.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[Serializable]
	public class FontData
	{
		private string name;
		private float sizeInPoints;
		private DefaultableBoolean bold;
		private DefaultableBoolean italic;
		private DefaultableBoolean underline;
		private DefaultableBoolean strikeout;

		public string Name { get { return this.name; } set { this.name = value; } }

		public float SizeInPoints { get { return this.sizeInPoints; } set { this.sizeInPoints = value; } }

		public DefaultableBoolean Bold { get { return this.bold; } set { this.bold = value; } }

		public DefaultableBoolean Italic { get { return this.italic; } set { this.italic = value; } }

		public DefaultableBoolean Underline { get { return this.underline; } set { this.underline = value; } }

		public DefaultableBoolean Strikeout { get { return this.strikeout; } set { this.strikeout = value; } }

		/// <summary>
		/// Parsing ignores case. An unknown name throws ArgumentException and a null value throws
		/// ArgumentNullException.
		/// </summary>
		public string BoldAsString { get { return this.bold.ToString(); } set { this.bold = (DefaultableBoolean)Enum.Parse( typeof( DefaultableBoolean ), value, true ); } }

		public string UnderlineAsString { get { return this.underline.ToString(); } set { this.underline = (DefaultableBoolean)Enum.Parse( typeof( DefaultableBoolean ), value, true ); } }

		public bool ShouldSerialize()
		{
			// These tests must match the font tests in AppearanceData.SetProperties, or
			// HasFontData and the set flags will disagree.
			return ( null != this.name && this.name.Length > 0 ) || this.sizeInPoints > 0
				|| this.bold != DefaultableBoolean.Default || this.italic != DefaultableBoolean.Default
				|| this.underline != DefaultableBoolean.Default || this.strikeout != DefaultableBoolean.Default;
		}

		internal FontData Clone()
		{
			// The fields are value types and a string, so the copy shares nothing that can be
			// changed.
			return (FontData)this.MemberwiseClone();
		}

		public void Reset()
		{
			this.name = null;
			this.sizeInPoints = 0;
			this.bold = this.italic = this.underline = this.strikeout = DefaultableBoolean.Default;
		}

		/// <summary>A font made from the base font with these settings applied.</summary>
		public Font CreateFont( Font baseFont )
		{
			// Settings left at Default keep the base style bit. For example, with a Bold|Italic
			// base, Bold False and Underline True, the result is Italic|Underline.
			FontStyle style = baseFont.Style;
			style = FontData.Apply( style, FontStyle.Bold, this.bold );
			style = FontData.Apply( style, FontStyle.Italic, this.italic );
			style = FontData.Apply( style, FontStyle.Underline, this.underline );
			style = FontData.Apply( style, FontStyle.Strikeout, this.strikeout );

			string family = null != this.name && this.name.Length > 0 ? this.name : baseFont.FontFamily.Name;
			// A size of zero or below takes the base font's size.
			float size = this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;

			return new Font( family, size, style, GraphicsUnit.Point );
		}

		private static FontStyle Apply( FontStyle style, FontStyle flag, DefaultableBoolean value )
		{
			if ( value == DefaultableBoolean.True )
				return style | flag;
			if ( value == DefaultableBoolean.False )
				return style & ~flag;
			return style;
		}

		public override bool Equals( object obj )
		{
			FontData other = obj as FontData;
			return null != other && other.name == this.name && other.sizeInPoints == this.sizeInPoints
				&& other.bold == this.bold && other.italic == this.italic && other.underline == this.underline && other.strikeout == this.strikeout;
		}

		public override int GetHashCode()
		{
			// Underline and strikeout are left out of the hash. Equal objects still hash alike,
			// because Equals compares them too.
			return ( null != this.name ? this.name.GetHashCode() : 0 ) ^ this.sizeInPoints.GetHashCode() ^ ( (int)this.bold << 2 ) ^ ( (int)this.italic << 4 );
		}
	}
}
