using System.Drawing;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>The colour without transparency (alpha 255); an empty colour stays empty.</summary>
		public static Color MakeOpaque( Color color )
		{
			if ( color.IsEmpty || color.A == 255 )
				return color;

			return Color.FromArgb( 255, color );
		}

		/// <summary>Measures text an embeddable editor shows for an owner, wrapped to width.</summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, int width, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return MeasureString( graphics, text, font, width, GdiDrawStringFlags.None );
		}
	}
}
