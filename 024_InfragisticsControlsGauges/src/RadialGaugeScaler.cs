using System;
using Infragistics.Portable.Graphics;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Maps values of a gauge's range onto angles of its scale. Angles are given in degrees,
	/// measured clockwise on screen from the positive x axis; the scale runs from the start angle
	/// to the end angle in its sweep direction.
	/// </summary>
	internal sealed class RadialGaugeScaler
	{
		private readonly double _minimumValue;
		private readonly double _maximumValue;
		private readonly double _startAngle;
		private readonly double _sweep;

		public RadialGaugeScaler(double minimumValue, double maximumValue, double startAngle, double endAngle, SweepDirection sweepDirection)
		{
			_minimumValue = minimumValue;
			_maximumValue = maximumValue;
			_startAngle = startAngle;

			double sweep = endAngle - startAngle;
			if (sweepDirection == SweepDirection.Clockwise)
			{
				while (sweep <= 0)
					sweep += 360;
			}
			else
			{
				while (sweep >= 0)
					sweep -= 360;
			}

			_sweep = sweep;
		}

		/// <summary>
		/// The angle, in radians, of the value on the scale.
		/// </summary>
		public double GetScaledAngle(double value)
		{
			double range = _maximumValue - _minimumValue;
			double ratio = range == 0 ? 0 : (value - _minimumValue) / range;
			return (_startAngle + ratio * _sweep) * Math.PI / 180;
		}
	}
}
