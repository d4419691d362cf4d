using Infragistics.Controls.Charts.Messaging;
using Infragistics.Win.DataVisualization;
using Xunit;

namespace Win.Tests
{
	public class PartsSparklineTests
	{
		[Fact]
		public void TooltipShowsTheSparklineValuesAndAHandlersChange()
		{
			var values = new Infragistics.Controls.Charts.SparklineToolTipContext { First = 2, Last = 4, High = 7, Low = 1 };
			var message = new ToolTipMessage { Context = values };
			var content = new SparklineTooltipContent();
			SparklineToolTipContext seen = null;
			// The handler sees the context before the text is built, so raising High to 9 here
			// shows "High: 9" rather than 7.
			content.GetSparklineContent = (sender, e) => { seen = e.DataContext; e.DataContext.High = 9; };

			var control = Assert.IsType<DefaultTooltipControl>(content.UpdateContent(message, null, null));

			Assert.Equal(string.Join(System.Environment.NewLine, "First: 2", "Last: 4", "High: 9", "Low: 1"), control.Text);
			// The change made in the handler does not mark the context as modified.
			Assert.False(seen.Modified);

			// The next update reuses the control it is given.
			content.GetSparklineContent = null;
			Assert.Same(control, content.UpdateContent(message, control, null));
		}
	}
}
