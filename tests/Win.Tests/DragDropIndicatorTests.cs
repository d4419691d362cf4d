using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	public class DragDropIndicatorTests
	{
		// The drop indicator for a target shows opposing arrows beyond the target's ends, centred on the
		// aligned edge; setting a custom image switches it to the image shape, whose missing sides are the
		// set image turned (the bottom arrow is the top one flipped), and the drag picture follows the mouse.
		[Fact]
		public void DropIndicatorMarksTheAlignedEdgeAndTakesCustomImages()
		{
			using (var form = new Form())
			using (var bitmap = new Bitmap(20, 10))
			{
				var button = new Button { Bounds = new Rectangle(50, 50, 100, 30) };
				form.Controls.Add(button);
				form.Show();
				Rectangle target = button.RectangleToScreen(button.ClientRectangle);

				using (var manager = new DragDropIndicatorManager(Orientation.Horizontal, button))
				{
					manager.ShowDropIndicator(target, IndicatorAlignment.Top);
					Rectangle drop = manager.DropIndicatorRectangle;
					Assert.True(manager.IsDropIndicatorVisible);
					Assert.Equal(target.Left - 5, drop.Left);
					Assert.Equal(target.Right + 5, drop.Right);
					Assert.Equal(target.Top, drop.Top + drop.Height / 2);

					manager.InitializeDropIndicator(new DragDropIndicatorSettings(null, null, null, bitmap, Color.Blue));
					manager.ShowDropIndicator(target, IndicatorAlignment.Left, Orientation.Vertical);
					Assert.Equal(DragDropIndicatorManager.IndicatorShape.CustomImage, manager.DropIndicatorShape);
					Assert.Equal(new Rectangle(target.Left - 10, target.Top - 10, 20, 10 + target.Height + 10), manager.DropIndicatorRectangle);

					manager.InitializeDragIndicator(bitmap);
					manager.ShowDragIndicator(new Point(200, 200));
					Assert.Equal(new Rectangle(200, 200, 20, 10), manager.DragIndicatorRectangle);
				}
			}
		}
	}
}
