using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Xunit;

namespace Win.Tests
{
	public class ChartTests
	{
		static List<T> Elements<T>(UIElement element) where T : UIElement
		{
			var found = new List<T>();
			// The children are positioned before they are read, so the rectangles are current.
			element.VerifyChildElements(true);
			if (element is T)
				found.Add((T)element);
			foreach (UIElement child in element.ChildElements)
				found.AddRange(Elements<T>(child));
			return found;
		}

		static Color Pixel(Control control, int x, int y)
		{
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				// Drawing into a bitmap lets a pixel be read without capturing the screen.
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
				return bitmap.GetPixel(x, y);
			}
		}

		[Fact]
		public void ChartDrawsAColumnAndAPieChartOfAFourRowTableAndItsEmptyMessageWithoutRows()
		{
			var table = new DataTable();
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Sales", typeof(double));
			table.Rows.Add("North", 10.0);
			table.Rows.Add("South", 30.0);
			table.Rows.Add("East", 20.0);
			table.Rows.Add("West", 40.0);

			using (var form = new Form { ClientSize = new Size(420, 320) })
			using (var chart = new UltraChart { Dock = DockStyle.Fill })
			{
				form.Controls.Add(chart);
				form.Show();
				chart.ChartType = ChartType.ColumnChart;
				chart.TitleTop.Text = "Sales by region";
				chart.Data.DataSource = table;
				chart.Data.DataBind();
				UIElement main = ((IUltraControlElement)chart).MainUIElement;

				var bars = Elements<ChartDataItemUIElement>(main);
				Assert.Equal(4, bars.Count);
				// The 3-pixel tolerance allows for rounding in the bar heights.
				Assert.InRange(bars[3].Rect.Height - 4 * bars[0].Rect.Height, -3, 3);      // West (40) is four times North (10)
				// All bars stand on the same baseline.
				Assert.Equal(bars[0].Rect.Bottom, bars[3].Rect.Bottom);
				Point middle = new Point(bars[1].Rect.X + bars[1].Rect.Width / 2, bars[1].Rect.Y + bars[1].Rect.Height / 2);
				// The pixel at the middle of the second bar must be the colour model's start
				// colour.
				Assert.Equal(chart.ColorModel.ColorBegin.ToArgb(), Pixel(chart, middle.X, middle.Y).ToArgb());
				Assert.Single(Elements<ChartTitleUIElement>(main));

				chart.ChartType = ChartType.PieChart;
				var slices = Elements<ChartDataItemUIElement>(main);
				Assert.Equal(4, slices.Count);
				Assert.All(slices, s => Assert.True(s.IsSlice));
				// Each sweep is share * 360: 10/100 gives 36, 30/100 gives 108, 20/100 gives 72,
				// 40/100 gives 144.
				Assert.Equal(new[] { 36.0, 108.0, 72.0, 144.0 }, slices.ConvertAll(s => Math.Round(s.SweepAngle, 6)).ToArray());
				// The last slice (West, 144 degrees from 126 degrees clockwise past the top) has the end colour.
				Rectangle pie = slices[3].Rect;
				// Start at the top (-90), pass the 216 degrees of the first three slices, then
				// half of West's 144. That gives 198 degrees, the middle of West's arc.
				double angle = (-90 + 36 + 108 + 72 + 72) * Math.PI / 180;
				// The point lies a quarter of the pie's size from its centre, well inside the
				// slice.
				var p = new Point(pie.X + pie.Width / 2 + (int)(Math.Cos(angle) * pie.Width / 4), pie.Y + pie.Height / 2 + (int)(Math.Sin(angle) * pie.Height / 4));
				Assert.Same(slices[3], main.ElementFromPoint(p));
				Assert.Equal(chart.ColorModel.ColorEnd.ToArgb(), Pixel(chart, p.X, p.Y).ToArgb());

				table.Rows.Clear();
				chart.Data.DataBind();
				Assert.Empty(Elements<ChartDataItemUIElement>(main));
				Assert.Contains(Elements<TextUIElement>(main), t => t.Text == chart.EmptyChartText);
			}
		}
	}
}
