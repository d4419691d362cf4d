namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Renders an axis for a RadialSegmentSeries that displays numeric headings at regular inverals.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class NumericAngleAxis<T>
		: NumericAxisBase<T, NumericAngleAxisModel, NumericAngleAxis<T>>
		where T : class
	{
		/// <summary>
		/// Gets or sets the start angle offset of the NumericAngleAxis in degrees.
		/// </summary>
		/// <param name="startAngleOffset"></param>
		/// <returns></returns>
		public NumericAngleAxis<T> StartAngleOffset(double startAngleOffset)
        {
			// Angle offset is in degrees, so 90 rotates the axis start a quarter turn.
			this.Model.StartAngleOffset = startAngleOffset;
            return this;
        }
	}
}
