using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// A range of values marked on the scale of a radial gauge.
	/// </summary>
	public class XamRadialGaugeRange : INotifyPropertyChanged
	{
		private double _startValue;
		private double _endValue;

		public event PropertyChangedEventHandler PropertyChanged;

		public double StartValue
		{
			get { return _startValue; }
			set
			{
				// Raises PropertyChanged on every set, even when the value is unchanged.
				_startValue = value;
				this.OnPropertyChanged("StartValue");
			}
		}

		public double EndValue
		{
			get { return _endValue; }
			set
			{
				_endValue = value;
				this.OnPropertyChanged("EndValue");
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			// Copied first so a handler removed after the null check is still called safely.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
