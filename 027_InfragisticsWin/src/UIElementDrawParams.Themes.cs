using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>What the themed drawing (ThemeItemBase) asks of the draw parameters.</summary>
	public partial struct UIElementDrawParams
	{
		/// <summary>The region a themed element is clipped to; null for its rectangle.</summary>
		internal Region themedElementRegion;

		private bool mirroringThemes;

		/// <summary>The device context WinForms has set on the graphics: none here, so themed drawing takes the graphics' own.</summary>
		public IntPtr NativeDC
		{
			get { return IntPtr.Zero; }
		}

		/// <summary>Whether the control lays out right to left.</summary>
		public bool RightToLeft
		{
			get
			{
				Control control = null != this.controlElement ? this.controlElement.Control : null;
				return null != control && System.Windows.Forms.RightToLeft.Yes == control.RightToLeft;
			}
		}

		/// <summary>Whether themed parts are drawn mirrored (between BeginMirroringThemes and EndMirroringThemes).</summary>
		public bool ShouldMirrorThemedDrawing
		{
			get { return this.mirroringThemes; }
		}

		/// <summary>Themed parts drawn from here on are mirrored (for a right-to-left layout).</summary>
		public void BeginMirroringThemes()
		{
			this.mirroringThemes = true;
		}

		/// <summary>Themed parts are drawn unmirrored again.</summary>
		public void EndMirroringThemes()
		{
			this.mirroringThemes = false;
		}

		/// <summary>While themed parts are mirrored, mirrors the rectangle across the control element.</summary>
		public void MirrorRectIfNeeded( ref Rectangle rect, bool inclusiveRight )
		{
			if ( this.mirroringThemes && null != this.controlElement )
				MirrorRect( this.controlElement.Rect, ref rect, inclusiveRight );
		}

		/// <summary>Adjusts a rectangle laid out for the element to the graphics drawn on; the layout is drawn as laid out here (no zoom).</summary>
		public void AdjustForDrawing( ref Rectangle rect )
		{
		}

		/// <summary>The alpha level the phase being drawn is blended with: opaque (255) here.</summary>
		public short DrawPhaseAlphaLevel
		{
			get { return 255; }
		}
	}
}
