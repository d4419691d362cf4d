using System;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base of the data points a series holds.
	/// </summary>
	public abstract class DataPointBase : ICloneable
	{
		private bool _DataBound;

		/// <summary>
		/// True for a point that stands for a row of the series' data source rather than one the
		/// user added; SeriesBase drops such points when it binds again.
		/// </summary>
		public bool DataBound
		{
			get { return this._DataBound; }
			set { this._DataBound = value; }
		}

		/// <summary>
		/// A copy of the point with the same values.
		/// </summary>
		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
