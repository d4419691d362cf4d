using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Touch;
using Xunit;

namespace Win.Tests
{
	public class CoreMenusTouchTests
	{
		// Touch targets are sized from millimetres at the DPI: 9 mm optimal and 5 mm minimum at 96 DPI
		// round up to 35 and 19 pixels; a size the table does not name takes the optimal 9 mm; touch
		// mode only grows a control's extent to the touch size.
		[Fact]
		public void TouchElementSizesTurnIntoPixelsAndGrowExtentsInTouchMode()
		{
			Assert.Equal(new Size(35, 19), TouchUtilities.GetTouchElementSize(96f, 96f, TouchElementSizes.Optimal, TouchElementSizes.Minimum));
			Assert.Equal(new Size(35, 35), TouchUtilities.GetTouchElementSize(96f, 96f, TouchElementSizes.ScrollbarArrowWidth, TouchElementSizes.Default));

			using (var control = new Control())
			{
				Size touch = TouchUtilities.GetTouchElementSize(control);
				Assert.Equal(new Size(touch.Width, touch.Height + 50), TouchUtilities.AdjustForTouchMode(control, true, new Size(1, touch.Height + 50)));
				Assert.Equal(new Size(1, 1), TouchUtilities.AdjustForTouchMode(control, false, new Size(1, 1)));
			}
		}
	}
}
