using System.Drawing;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>The colour blended with the alpha level of the phase being drawn.</summary>
		public Color GetAlphaBlendColor( Color color )
		{
			short alpha = this.DrawPhaseAlphaLevel;
			if ( alpha >= 255 || color.IsEmpty )
				return color;

			return Color.FromArgb( color.A * alpha / 255, color );
		}
	}
}
