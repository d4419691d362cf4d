using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>Draws borders of the style on the given sides of the element's rectangle.</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides )
		{
			this.DrawBorders( borderStyle, sides, this.Element.Rect );
		}

		/// <summary>Draws borders of the style and color on the given sides of the rectangle, inside the clip rectangle.</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides, System.Drawing.Color borderColor, System.Drawing.Rectangle rect, System.Drawing.Rectangle clipRect )
		{
			System.Drawing.Region clip = this.Graphics.Clip;
			try
			{
				this.Graphics.SetClip( clipRect, System.Drawing.Drawing2D.CombineMode.Intersect );
				this.DrawBorders( borderStyle, sides, borderColor, rect );
			}
			finally
			{
				this.Graphics.Clip = clip;
			}
		}

		/// <summary>
		/// Fills the part of the rectangle inside the invalid rectangle with the appearance's back
		/// color (and its BackColor2 gradient when it has one).
		/// </summary>
		public void DrawBackColor( ref AppearanceData appearance, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool ignoreGradient )
		{
			System.Drawing.Rectangle fill = System.Drawing.Rectangle.Intersect( rect, invalidRect );
			if ( appearance.BackColor.IsEmpty || fill.Width <= 0 || fill.Height <= 0 )
				return;
			if ( !ignoreGradient && !appearance.BackColor2.IsEmpty && appearance.BackGradientStyle != GradientStyle.None && appearance.BackGradientStyle != GradientStyle.Default )
			{
				using ( System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush( rect, appearance.BackColor, appearance.BackColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical ) )
					this.Graphics.FillRectangle( brush, fill );
				return;
			}
			using ( System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush( appearance.BackColor ) )
				this.Graphics.FillRectangle( brush, fill );
		}
	}
}
