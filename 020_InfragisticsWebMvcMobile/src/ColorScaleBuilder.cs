/*
 * Offers the custom palette as the color scale; calling it records its model for the caller to
 * read.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	public class ColorScaleBuilder
	{
		private ColorScaleBaseModel _colorScale;

		public ColorScaleBaseModel ColorScale { get { return _colorScale; } }

		public CustomPalette CustomPalette()
        {
			var palette = new CustomPalette();
			_colorScale = palette.Model;
			return palette;
		}
	}
}
