using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The tooltip a chart shows when the application supplies none: one "name: value" line per
	/// entry of the DefaultTooltipInfo, in the series' color.
	/// </summary>
	public class DefaultTooltipControl : Control
	{
		private DefaultTooltipLayerSpecificStyles styling;

		/// <summary>
		/// Sets which parts of the data the tooltip shows.
		/// </summary>
		public void SetTooltipStyling(DefaultTooltipLayerSpecificStyles styling)
		{
			this.styling = styling;
		}

		/// <summary>
		/// Shows the info; unless forceRefresh, the control is left alone when its text would not change.
		/// </summary>
		public void UpdateTooltip(DefaultTooltipInfo info, bool forceRefresh)
		{
			StringBuilder text = new StringBuilder();
			if ((this.styling & DefaultTooltipLayerSpecificStyles.TooltipDataDictionary) != 0)
			{
				foreach (KeyValuePair<string, object> entry in info.DataDictionary)
				{
					if (text.Length > 0)
						text.Append(Environment.NewLine);
					text.Append(entry.Key).Append(": ").Append(entry.Value);
				}
			}

			if (!forceRefresh && text.ToString() == this.Text && info.SeriesColor == this.ForeColor)
				return;

			this.ForeColor = info.SeriesColor;
			this.Text = text.ToString();
			this.Size = TextRenderer.MeasureText(this.Text, this.Font) + new Size(this.Padding.Horizontal, this.Padding.Vertical);
			this.Invalidate();
		}

		/// <summary>
		/// Draws the lines of the tooltip.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(this.Padding.Left, this.Padding.Top), this.ForeColor);
		}
	}
}
