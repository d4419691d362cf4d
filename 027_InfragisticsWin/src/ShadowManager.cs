using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The drop shadow around a drop-down window. The shadow is drawn in layered windows beside the
	/// window, which only Windows has; here it keeps the window and bounds it is given and whether
	/// it is shown, and draws nothing.
	/// </summary>
	internal class ShadowManager : IDisposable
	{
		private Form form;
		private Rectangle bounds;
		private Rectangle exclusionBounds;
		private bool rightShadow;
		private bool bottomShadow;
		private bool visible;

		internal ShadowManager( Form form, Rectangle bounds, Rectangle exclusionBounds, bool rightShadow, bool bottomShadow )
		{
			this.form = form;
			this.bounds = bounds;
			this.exclusionBounds = exclusionBounds;
			this.rightShadow = rightShadow;
			this.bottomShadow = bottomShadow;
		}

		internal bool Visible { get { return this.visible; } }

		internal void Show()
		{
			this.visible = null != this.form;
		}

		internal void Hide()
		{
			this.visible = false;
		}

		public void Dispose()
		{
			this.visible = false;
			this.form = null;
		}
	}
}
