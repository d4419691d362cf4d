using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A check box glyph drawn from a combined image: 5 visual states across (inactive, normal,
	/// mouse over, mouse down, mouse down and over) by 3 value states down (unchecked, checked,
	/// indeterminate).
	/// </summary>
	public class CheckBoxImageGlyphInfo : ImageGlyphInfo
	{
		/// <summary>A check box glyph from <paramref name="combinedGlyphImage"/>; the glyph size follows from the image.</summary>
		public CheckBoxImageGlyphInfo( Bitmap combinedGlyphImage, string description )
			: base( GlyphType.CheckBox, GlyphSizeOf( combinedGlyphImage, 3 ), combinedGlyphImage, description )
		{
		}

		internal CheckBoxImageGlyphInfo( Bitmap combinedGlyphImage, string description, GlyphInfoId glyphInfoId )
			: base( GlyphType.CheckBox, GlyphSizeOf( combinedGlyphImage, 3 ), combinedGlyphImage, description, glyphInfoId )
		{
		}

		// The image holds 5 columns of visual states and one row per value state.
		internal static Size GlyphSizeOf( Bitmap combinedGlyphImage, int valueStates )
		{
			return new Size( combinedGlyphImage.Width / 5, combinedGlyphImage.Height / valueStates );
		}
	}

	/// <summary>
	/// A radio button glyph drawn from a combined image: 5 visual states across by 2 value states
	/// down (unchecked, checked).
	/// </summary>
	public class RadioButtonImageGlyphInfo : ImageGlyphInfo
	{
		/// <summary>A radio button glyph from <paramref name="combinedGlyphImage"/>; the glyph size follows from the image.</summary>
		public RadioButtonImageGlyphInfo( Bitmap combinedGlyphImage, string description )
			: base( GlyphType.RadioButton, CheckBoxImageGlyphInfo.GlyphSizeOf( combinedGlyphImage, 2 ), combinedGlyphImage, description )
		{
		}

		internal RadioButtonImageGlyphInfo( Bitmap combinedGlyphImage, string description, GlyphInfoId glyphInfoId )
			: base( GlyphType.RadioButton, CheckBoxImageGlyphInfo.GlyphSizeOf( combinedGlyphImage, 2 ), combinedGlyphImage, description, glyphInfoId )
		{
		}
	}
}
