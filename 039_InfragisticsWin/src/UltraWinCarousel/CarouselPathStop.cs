using System;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>A value (a scale or an opacity) at an offset along the carousel's path, 0 at its start and 1 at its end.</summary>
	public class CarouselPathStop
	{
		private float offset;
		private float value;

		/// <summary>Creates the stop.</summary>
		public CarouselPathStop( float offset, float value )
		{
			this.offset = offset;
			this.value = value;
		}

		/// <summary>The offset along the path, 0 to 1.</summary>
		public float Offset
		{
			get { return this.offset; }
		}

		/// <summary>The value at the offset.</summary>
		public float Value
		{
			get { return this.value; }
		}
	}
}
