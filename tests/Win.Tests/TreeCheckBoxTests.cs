using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Olap.FlatData;
using Infragistics.Win;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Infragistics.Win.UltraWinTree;
using Xunit;
using Sale = Win.Tests.PivotGridTests.Sale;

namespace Win.Tests
{
	public class TreeCheckBoxTests
	{
		/// <summary>
		/// Three regions, so the All node has three members. Unchecking one of them leaves All
		/// partly checked.
		/// </summary>
		static readonly Sale[] Sales =
		{
			new Sale { Region = "East", Product = "Apples", Year = 2020, Amount = 10 },
			new Sale { Region = "West", Product = "Pears", Year = 2021, Amount = 30 },
			new Sale { Region = "North", Product = "Plums", Year = 2021, Amount = 2 },
		};

		static Point Middle(Rectangle rect)
		{
			return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		[Fact]
		public void TheFilterSelectorShowsACheckBoxPerMemberThatAClickOrSpaceUnchecks()
		{
			using (var form = new Form { ClientSize = new Size(600, 400) })
			{
				var grid = new UltraPivotGrid { Dock = DockStyle.Fill };
				form.Controls.Add(grid);
				form.Show();
				var source = new FlatDataSource(Sales, typeof(Sale), new FlatDataSourceInitialSettings
				{
					Rows = "[Product].[Product]",
					Filters = "[Region].[Region]",
					Columns = "[Year].[Year].[Year]",
					Measures = "[Measures].[Amount]",
				});
				source.GenerateCube(new CubeGenerationParameters { MeasureProperties = new[] { "Amount" } });
				grid.SetDataSource(source);
				// Waits at most 50 rounds for the cube. If it never comes, the test goes on and
				// fails at a later step instead of hanging.
				for (int i = 0; i < 50 && (source.IsBusy || source.Result == null); i++)
					RealInput.Pump();

				// The user opens Region's filter: every member is checked.
				grid.UIElement.VerifyChildElements(true);
				RealInput.Click(grid, Middle(PivotGridTests.Elements<PivotGridFilterButtonUIElement>(grid.UIElement).Single().Rect));
				var tree = PivotGridTests.Controls(grid.FilterSelector).OfType<UltraTree>().Single();
				// Also bounded: waits until the filter tree is enabled and filled.
				for (int i = 0; i < 50 && (!tree.Enabled || tree.Nodes.Count == 0); i++)
					RealInput.Pump();
				UltraTreeNode all = tree.Nodes[0];
				// Expanded so the member nodes get elements to hit-test.
				all.Expanded = true;
				RealInput.Pump();
				UltraTreeNode west = all.Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "West");
				UltraTreeNode north = all.Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "North");
				Assert.True(all.Nodes.Cast<UltraTreeNode>().All(n => n.CheckedState == CheckState.Checked));

				// Each member shows its box just left of its text.
				tree.UIElement.VerifyChildElements(true);
				Rectangle westText = west.UIElement.GetDescendant(typeof(TextUIElement)).Rect;
				// A point 9 pixels left of the text at mid-height. The next assert checks that a
				// checkbox element lies there, so a layout change fails at that check rather than
				// at the click.
				Point westBox = new Point(westText.Left - 9, westText.Top + westText.Height / 2);
				UIElement box = west.UIElement.ElementFromPoint(westBox);
				Assert.Contains("CheckBox", box.GetType().Name);

				// A click on West's box unchecks it (the All member then is partly checked).
				RealInput.Click(tree, westBox);
				Assert.Equal(CheckState.Unchecked, west.CheckedState);
				// Two of the three members are still checked.
				Assert.Equal(CheckState.Indeterminate, all.CheckedState);

				// Space unchecks the active member, North, chosen by a click on its text.
				tree.UIElement.VerifyChildElements(true);
				// A click on the text makes North active without toggling it.
				RealInput.Click(tree, Middle(north.UIElement.GetDescendant(typeof(TextUIElement)).Rect));
				Assert.Same(north, tree.ActiveNode);
				Assert.Equal(CheckState.Checked, north.CheckedState);
				RealInput.Keys("space");
				Assert.Equal(CheckState.Unchecked, north.CheckedState);
			}
		}
	}
}
