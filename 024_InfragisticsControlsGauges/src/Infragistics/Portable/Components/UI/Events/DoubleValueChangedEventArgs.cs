using System;

namespace Infragistics.Portable.Components.UI.Events
{
	/// <summary>
	/// The old and new value of a number that changed.
	/// </summary>
	public class DoubleValueChangedEventArgs : EventArgs
	{
		public DoubleValueChangedEventArgs(double oldValue, double newValue)
		{
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public double OldValue { get; private set; }

		public double NewValue { get; private set; }
	}
}
