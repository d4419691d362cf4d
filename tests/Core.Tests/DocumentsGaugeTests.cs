using System;
using Infragistics.Controls.Gauges;
using Infragistics.Portable;
using Infragistics.Portable.Components.UI.Events;
using Xunit;

namespace Core.Tests
{
	// The radial gauge sits in Core beside the document parts; its tests share this file group.
	public class DocumentsGaugeTests
	{
		// a point 40 px from the centre (100, 100) of a 200 x 200 gauge, at the angle in degrees
		private static Point At(double degrees)
		{
			double radians = degrees * Math.PI / 180;
			return new Point(100 + 40 * Math.Cos(radians), 100 + 40 * Math.Sin(radians));
		}

		[Fact]
		public void SettingTheValueMovesTheNeedle()
		{
			var gauge = new XamRadialGauge();
			Assert.False(gauge.NeedleContainsPoint(At(135)));

			gauge.Viewport = new Rect(0, 0, 200, 200);
			// the default scale runs clockwise from 135 degrees (minimum 0) to 45 degrees (maximum 100)
			Assert.True(gauge.NeedleContainsPoint(At(135)));
			Assert.False(gauge.NeedleContainsPoint(At(45)));
			Assert.False(gauge.NeedleContainsPoint(new Point(5, 5)));

			DoubleValueChangedEventArgs changed = null;
			gauge.ValueChanged += (sender, e) => changed = e;
			gauge.Value = 100;

			Assert.Equal(100, changed.NewValue);
			Assert.True(gauge.NeedleContainsPoint(At(45)));
			Assert.False(gauge.NeedleContainsPoint(At(135)));
		}

		[Fact]
		public void HighlightNeedleShowsWhileAHighlightValueIsSetAndReversedBoundsAreSwapped()
		{
			var gauge = new XamRadialGauge { Viewport = new Rect(0, 0, 200, 200) };
			gauge.MinimumValue = 100;
			gauge.MaximumValue = 0;

			gauge.HighlightValue = 50;
			// half way round the 270 degree sweep points straight up
			Assert.True(gauge.HighlightNeedleContainsPoint(At(270)));
			Assert.True(gauge.NeedleContainsPoint(At(135)));

			gauge.HighlightValue = double.NaN;
			Assert.False(gauge.HighlightNeedleContainsPoint(At(270)));
		}
	}
}
