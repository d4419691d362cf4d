using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Xunit;

namespace Win.Tests
{
	public class MiscLayoutTests
	{
		[Fact]
		public void GridBagLayoutPlacesThreeControlsByTheirConstraintsAndLaysThemOutAgainOnResize()
		{
			using (var form = new Form { ClientSize = new Size(700, 200) })
			using (var manager = new UltraGridBagLayoutManager(new Container()))
			{
				var panel = new Panel { Bounds = new Rectangle(0, 0, 400, 100) };
				var left = new Button();
				var middle = new Button();
				var right = new Button();
				panel.Controls.AddRange(new Control[] { left, middle, right });
				form.Controls.Add(panel);

				((ISupportInitialize)manager).BeginInit();
				manager.SetGridBagConstraint(left, new GridBagConstraint { Fill = FillType.Both, WeightX = 1, WeightY = 1 });
				manager.SetPreferredSize(left, new Size(50, 40));
				manager.SetGridBagConstraint(middle, new GridBagConstraint { Fill = FillType.None, WeightX = 1 });
				manager.SetPreferredSize(middle, new Size(50, 30));
				manager.SetGridBagConstraint(right, new GridBagConstraint { Fill = FillType.Both, WeightX = 2, WeightY = 1 });
				manager.SetPreferredSize(right, new Size(100, 40));
				manager.ContainerControl = panel;
				Assert.Equal(new Size(75, 23), middle.Size);    // not laid out before EndInit
				((ISupportInitialize)manager).EndInit();
				form.Show();

				// 200 px over the preferred 200 shared 1:1:2; the middle one keeps its size, centred.
				Assert.Equal(new Rectangle(0, 0, 100, 100), left.Bounds);
				Assert.Equal(new Rectangle(125, 35, 50, 30), middle.Bounds);
				Assert.Equal(new Rectangle(200, 0, 200, 100), right.Bounds);

				panel.Size = new Size(600, 150);
				Application.DoEvents();
				// At 600 by 150 the extra 400 is split 100, 100 and 200, giving widths 150, 150
				// and 300. The middle button is centred at 150 + 50 = 200 and at y (150 - 30) / 2
				// = 60.
				Assert.Equal(new Rectangle(0, 0, 150, 150), left.Bounds);
				Assert.Equal(new Rectangle(200, 60, 50, 30), middle.Bounds);
				Assert.Equal(new Rectangle(300, 0, 300, 150), right.Bounds);
			}
		}
	}
}
