using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The shared check box and radio button glyphs, and drawing a glyph the way ControlPaint does.
	/// </summary>
	public partial struct UIElementDrawParams
	{
		/// <summary>The glyphs ControlPaint draws.</summary>
		internal enum ControlPaintGlyph
		{
			UncheckedCheckBox = 0,
			CheckedCheckBox = 1,
			RadioButton,
			MixedCheckBox,
		}

		private static GlyphInfoBase standardCheckBoxGlyphInfo;
		private static GlyphInfoBase standardRadioButtonGlyphInfo;
		private static GlyphInfoBase[] styledGlyphInfos = new GlyphInfoBase[ 8 ];

		/// <summary>The standard Windows check box glyph.</summary>
		public static GlyphInfoBase StandardCheckBoxGlyphInfo
		{
			get
			{
				if ( null == standardCheckBoxGlyphInfo )
					standardCheckBoxGlyphInfo = new StandardGlyphInfo( GlyphType.CheckBox );
				return standardCheckBoxGlyphInfo;
			}
		}

		/// <summary>The standard Windows radio button glyph.</summary>
		public static GlyphInfoBase StandardRadioButtonGlyphInfo
		{
			get
			{
				if ( null == standardRadioButtonGlyphInfo )
					standardRadioButtonGlyphInfo = new StandardGlyphInfo( GlyphType.RadioButton );
				return standardRadioButtonGlyphInfo;
			}
		}

		/// <summary>The Office 2007 check box glyph.</summary>
		public static GlyphInfoBase Office2007CheckBoxGlyphInfo { get { return StyledGlyph( 0, GlyphInfoId.Office2007CheckBoxGlyphInfo ); } }
		/// <summary>The Office 2007 radio button glyph.</summary>
		public static GlyphInfoBase Office2007RadioButtonGlyphInfo { get { return StyledGlyph( 1, GlyphInfoId.Office2007RadioButtonGlyphInfo ); } }
		/// <summary>The scenic ribbon check box glyph.</summary>
		public static GlyphInfoBase ScenicRibbonCheckBoxGlyphInfo { get { return StyledGlyph( 2, GlyphInfoId.ScenicRibbonCheckBoxGlyphInfo ); } }
		/// <summary>The scenic ribbon radio button glyph.</summary>
		public static GlyphInfoBase ScenicRibbonRadioButtonGlyphInfo { get { return StyledGlyph( 3, GlyphInfoId.ScenicRibbonRadioButtonGlyphInfo ); } }
		/// <summary>The Office 2010 check box glyph.</summary>
		public static GlyphInfoBase Office2010CheckBoxGlyphInfo { get { return StyledGlyph( 4, GlyphInfoId.Office2010CheckBoxGlyphInfo ); } }
		/// <summary>The Office 2010 radio button glyph.</summary>
		public static GlyphInfoBase Office2010RadioButtonGlyphInfo { get { return StyledGlyph( 5, GlyphInfoId.Office2010RadioButtonGlyphInfo ); } }
		/// <summary>The Office 2013 check box glyph.</summary>
		public static GlyphInfoBase Office2013CheckBoxGlyphInfo { get { return StyledGlyph( 6, GlyphInfoId.Office2013CheckBoxGlyphInfo ); } }
		/// <summary>The Office 2013 radio button glyph.</summary>
		public static GlyphInfoBase Office2013RadioButtonGlyphInfo { get { return StyledGlyph( 7, GlyphInfoId.Office2013RadioButtonGlyphInfo ); } }

		// The styled glyphs' own images did not come with the code: their sheets are drawn here
		// with the flat ControlPaint glyphs in every visual and value state.
		private static GlyphInfoBase StyledGlyph( int index, GlyphInfoId id )
		{
			if ( null == styledGlyphInfos[ index ] )
			{
				bool checkBox = ( index % 2 ) == 0;
				Size size = GlyphInfoBase.DefaultGlyphSize;
				int rows = checkBox ? 3 : 2;
				Bitmap sheet = new Bitmap( size.Width * 5, size.Height * rows );

				using ( Graphics g = Graphics.FromImage( sheet ) )
				{
					for ( int row = 0; row < rows; row++ )
					{
						for ( int col = 0; col < 5; col++ )
						{
							ButtonState state = ButtonState.Flat;
							if ( row == 1 )
								state |= ButtonState.Checked;
							if ( col == 0 )
								state |= ButtonState.Inactive;
							else if ( col >= 3 )
								state |= ButtonState.Pushed;

							ControlPaintGlyph glyph = !checkBox ? ControlPaintGlyph.RadioButton
								: row == 2 ? ControlPaintGlyph.MixedCheckBox
								: row == 1 ? ControlPaintGlyph.CheckedCheckBox : ControlPaintGlyph.UncheckedCheckBox;
							if ( row == 2 )
								state |= ButtonState.Checked;

							DrawGlyph( g, glyph, new Rectangle( col * size.Width, row * size.Height, size.Width, size.Height ), state );
						}
					}
				}

				string description = SR.GetString( "ImageGlyphInfo_Default_Description" );
				styledGlyphInfos[ index ] = checkBox
					? (GlyphInfoBase)new CheckBoxImageGlyphInfo( sheet, description, id )
					: new RadioButtonImageGlyphInfo( sheet, description, id );
			}

			return styledGlyphInfos[ index ];
		}

		/// <summary>
		/// Draws a check box, mixed check box or radio button as ControlPaint draws it, at the
		/// alpha level (through a bitmap when below opaque) and in monochrome when asked.
		/// </summary>
		internal static void DrawControlPaintGlyph( Graphics graphics, ControlPaintGlyph glyph, Rectangle destRect,
			ButtonState buttonState, short alphaLevel, AlphaBlendMode alphaBlendMode, Rectangle invalidRect,
			ColorRenderMode colorRenderMode, bool flatMode )
		{
			if ( null == graphics || destRect.Width <= 0 || destRect.Height <= 0 )
				return;

			if ( !invalidRect.IsEmpty && !invalidRect.IntersectsWith( destRect ) )
				return;

			if ( flatMode )
				buttonState |= ButtonState.Flat;

			if ( glyph == ControlPaintGlyph.CheckedCheckBox || glyph == ControlPaintGlyph.MixedCheckBox )
				buttonState |= ButtonState.Checked;

			if ( alphaLevel >= 255 && colorRenderMode == ColorRenderMode.Color )
			{
				DrawGlyph( graphics, glyph, destRect, buttonState );
				return;
			}

			using ( Bitmap bitmap = new Bitmap( destRect.Width, destRect.Height ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
					DrawGlyph( g, glyph, new Rectangle( Point.Empty, destRect.Size ), buttonState );

				short level = alphaBlendMode == AlphaBlendMode.Disabled ? (short)255 : alphaLevel;
				DrawUtility.DrawImage( graphics, bitmap, destRect, new Rectangle( Point.Empty, destRect.Size ),
					level, null, false, colorRenderMode, ImageBackgroundStretchMargins.Empty );
			}
		}

		/// <summary>
		/// The size of the themed glyph for the control when the system draws glyphs themed. Themes
		/// are not supported here (XPThemes), so there is none: false and an empty size.
		/// </summary>
		internal static bool GetThemedGlyphSize( Control control, GlyphInfoBase glyphInfo, out Size glyphSize )
		{
			glyphSize = Size.Empty;
			return false;
		}

		private static void DrawGlyph( Graphics g, ControlPaintGlyph glyph, Rectangle rect, ButtonState state )
		{
			switch ( glyph )
			{
				case ControlPaintGlyph.RadioButton:
					ControlPaint.DrawRadioButton( g, rect, state );
					break;
				case ControlPaintGlyph.MixedCheckBox:
					ControlPaint.DrawMixedCheckBox( g, rect, state );
					break;
				default:
					ControlPaint.DrawCheckBox( g, rect, state );
					break;
			}
		}
	}
}
