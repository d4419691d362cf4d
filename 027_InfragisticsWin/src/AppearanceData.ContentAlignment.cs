using System.Drawing;

namespace Infragistics.Win
{
	public partial struct AppearanceData
	{
		/// <summary>The content alignment of a horizontal and a vertical alignment (Default reads as Left and Top).</summary>
		public static ContentAlignment ContentAlignmentFromHVAlign( HAlign hAlign, VAlign vAlign )
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			if ( vAlign == VAlign.Middle )
				return (ContentAlignment)( 0x10 << column );
			if ( vAlign == VAlign.Bottom )
				return (ContentAlignment)( 0x100 << column );
			return (ContentAlignment)( 0x1 << column );
		}
	}
}
