using System;
using System.Drawing;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		private DrawCache drawCache;

		/// <summary>A pen of the kind and color, from the paint's draw cache (released when the paint ends).</summary>
		public Pen GetPen( DrawCache.PenType penType, Color color )
		{
			if ( null == this.drawCache )
				this.drawCache = new DrawCache( this.graphics, ColorRenderMode.Color, false );
			return this.drawCache.GetPen( penType, color );
		}

		/// <summary>Releases the pens of the paint.</summary>
		internal void ReleaseDrawCache()
		{
			if ( null != this.drawCache )
			{
				this.drawCache.Dispose();
				this.drawCache = null;
			}
		}
	}
}
