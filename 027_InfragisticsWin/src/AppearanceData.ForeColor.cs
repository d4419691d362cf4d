using System.Drawing;

namespace Infragistics.Win
{
	public partial struct AppearanceData
	{
		/// <summary>
		/// The fore colour text is drawn in: ForeColor when enabled; when disabled ForeColorDisabled
		/// if it is set, else ForeColor.
		/// </summary>
		public Color GetForeColor( bool drawEnabled )
		{
			if ( !drawEnabled && !this.ForeColorDisabled.IsEmpty )
				return this.ForeColorDisabled;

			return this.ForeColor;
		}
	}
}
