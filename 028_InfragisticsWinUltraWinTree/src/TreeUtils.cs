using System.Drawing;
using System.Windows.Automation;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Helpers of the tree.</summary>
	internal static class TreeUtils
	{
		/// <summary>A graphics to measure with on the tree (on the screen when there is none).</summary>
		internal static Graphics GetCachedGraphics( UltraTree tree )
		{
			return DrawUtility.GetCachedGraphics( tree );
		}

		/// <summary>Releases a graphics GetCachedGraphics gave.</summary>
		internal static void ReleaseCachedGraphics( UltraTree tree, Graphics g )
		{
			DrawUtility.ReleaseCachedGraphics( g );
		}

		/// <summary>The UI Automation toggle state of a check state.</summary>
		internal static ToggleState GetToggleState( CheckState state )
		{
			switch ( state )
			{
				case CheckState.Checked:
					return ToggleState.On;
				case CheckState.Indeterminate:
					return ToggleState.Indeterminate;
				default:
					return ToggleState.Off;
			}
		}
	}
}
