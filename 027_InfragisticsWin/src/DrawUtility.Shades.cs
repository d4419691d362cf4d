using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The four 3D border shades of a base colour.</summary>
	public partial class DrawUtility
	{
		/// <summary>The lightest shade (the outer light edge).</summary>
		public static Color LightLight( Color baseColor )
		{
			return ControlPaint.LightLight( baseColor );
		}

		/// <summary>The light shade (the inner light edge).</summary>
		public static Color Light( Color baseColor )
		{
			return ControlPaint.Light( baseColor );
		}

		/// <summary>The dark shade (the inner dark edge).</summary>
		public static Color Dark( Color baseColor )
		{
			return ControlPaint.Dark( baseColor );
		}

		/// <summary>The darkest shade (the outer dark edge).</summary>
		public static Color DarkDark( Color baseColor )
		{
			return ControlPaint.DarkDark( baseColor );
		}
	}
}
