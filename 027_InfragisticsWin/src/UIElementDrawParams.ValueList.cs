using System.Drawing;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>While drawing right to left, mirrors the rectangle across the bounds.</summary>
		public void MirrorRectIfNeeded( Rectangle bounds, ref Rectangle rect, bool inclusiveRight )
		{
			if ( this.RightToLeft )
				MirrorRect( bounds, ref rect, inclusiveRight );
		}
	}
}
