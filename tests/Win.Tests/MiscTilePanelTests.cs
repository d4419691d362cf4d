using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Xunit;

namespace Win.Tests
{
	public class MiscTilePanelTests
	{
		class TestTile : UltraTile
		{
			/// <summary>
			/// Each tile hosts a Label with the tile's text as its control.
			/// </summary>
			public TestTile(string text) : base(text, new Label { Text = text }) { }

			public void ClickStateButton()
			{
				int size = this.Font.Height;
				// The point is the centre of a font-high square whose right edge is 4 px in from
				// the tile's right and whose top is 2 px down; the clicks rely on the state button
				// lying there.
				var e = new MouseEventArgs(MouseButtons.Left, 1, this.Width - 4 - size / 2, 2 + size / 2, 0);
				// Down then up with the same arguments, as one click.
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		[Fact]
		public void TilePanelLaysTilesOutInAGridAndMaximizingOneSizesTheOthersDownBesideIt()
		{
			using (var form = new Form { ClientSize = new Size(500, 400) })
			using (var panel = new UltraTilePanel { Bounds = new Rectangle(0, 0, 400, 300) })
			{
				var tiles = new TestTile[4];
				for (int i = 0; i < 4; i++)
					tiles[i] = (TestTile)panel.Tiles.Add(new TestTile("Tile " + i));
				form.Controls.Add(panel);
				form.Show();

				// 2 x 2 cells of (400 - 30) / 2 by (300 - 30) / 2, 10 px apart.
				Assert.Equal(new Rectangle(10, 10, 185, 135), tiles[0].Bounds);
				Assert.Equal(new Rectangle(205, 10, 185, 135), tiles[1].Bounds);
				Assert.Equal(new Rectangle(10, 155, 185, 135), tiles[2].Bounds);
				Assert.Equal(new Rectangle(205, 155, 185, 135), tiles[3].Bounds);
				Assert.Equal(tiles[0].Bounds.Width - 2, tiles[0].Control.Width);

				tiles[1].ClickStateButton();
				Assert.Equal(TileState.Large, tiles[1].State);
				Assert.Same(tiles[1], panel.LargeTile);
				Assert.Equal(new Rectangle(10, 10, 280, 280), tiles[1].Bounds);
				Assert.Equal(300, tiles[1].Parent.Right);
				// The other three in one column of the 100 px strip at the right.
				Assert.Equal(300, tiles[0].Parent.Left);
				Assert.Equal(new Rectangle(10, 10, 80, 86), tiles[0].Bounds);
				Assert.Equal(new Rectangle(10, 107, 80, 86), tiles[2].Bounds);
				Assert.Equal(new Rectangle(10, 203, 80, 86), tiles[3].Bounds);

				tiles[1].ClickStateButton();
				Assert.Null(panel.LargeTile);
				Assert.Equal(new Rectangle(205, 10, 185, 135), tiles[1].Bounds);

				panel.Size = new Size(430, 300);
				// At 430 px wide each column is (430 - 30) / 2 = 200, so the second starts at 10 +
				// 200 + 10 = 220.
				Assert.Equal(new Rectangle(220, 10, 200, 135), tiles[1].Bounds);
			}
		}
	}
}
