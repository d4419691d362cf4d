using System.Drawing;

namespace Infragistics.Win
{
	// The DrawBackColor form the masked edit's display characters (075) call.
	public partial class DrawUtility
	{
		internal static void DrawBackColor( Graphics graphics, ref AppearanceData appearanceData,
			Rectangle rect, Rectangle invalidRect, bool enabled )
		{
			DrawBackColor( null, graphics, ref appearanceData, rect, invalidRect, enabled );
		}
	}
}
