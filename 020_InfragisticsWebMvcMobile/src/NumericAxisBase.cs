namespace Infragistics.Web.Mvc
{
	#region NumericAxisBase

	/// <summary>
	/// Provides basic rendering for a numeric axis
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class NumericAxisBase<T, M, A>
		: Axis<T, M, A>
		where T : class
		where M : NumericAxisBaseModel, new()
		where A : NumericAxisBase<T, M, A>
	{
		/// <summary>
		/// Gets or sets the minimum value of a numeric axis.
		/// </summary>
		/// <param name="minimumValue"></param>
		/// <returns></returns>
		public A MinimumValue(double minimumValue)
		{
			// Minimum and maximum are stored independently; a minimum above the maximum is passed
			// through unchecked.
			M m = this.Model;
			m.MinimumValue = minimumValue;

			return (A)(object)this;
		}
		/// <summary>
		/// Gets or sets the maximum value of a numeric axis.
		/// </summary>
		/// <param name="maximumValue"></param>
		/// <returns></returns>
		public A MaximumValue(double maximumValue)
		{
			M m = this.Model;
			m.MaximumValue = maximumValue;

			return (A)(object)this;
		}
		/// <summary>
		/// Gets or sets the value in axis units to which interval stepping will be applied.
		/// </summary>
		/// <param name="interval"></param>
		/// <returns></returns>
		public A Interval(double interval)
		{
			M m = this.Model;
			m.Interval = interval;

			return (A)(object)this;
		}
		/// <summary>
		/// Gets or sets the axis value at which the major tick marks will intersect with this axis or at which crossing axes will intersect this axis.
		/// </summary>
		/// <param name="referenceValue"></param>
		/// <returns></returns>
		public A ReferenceValue(double referenceValue)
		{
			M m = this.Model;
			m.ReferenceValue = referenceValue;

			return (A)(object)this;
		}
		/// <summary>
		/// Gets or sets a value indicating whether the axis is logarithmic.
		/// </summary>
		/// <param name="isLogarithmic"></param>
		/// <returns></returns>
		public A IsLogarithmic(bool isLogarithmic)
		{
			// LogarithmBase only has effect when IsLogarithmic is true; setting the base alone
			// does not switch the axis to logarithmic scale.
			M m = this.Model;
			m.IsLogarithmic = isLogarithmic;

			return (A)(object)this;
		}
		/// <summary>
		/// Gets or sets the base for a logarithmic axis.
		/// </summary>
		/// <param name="logarithmBase"></param>
		/// <returns></returns>
		public A LogarithmBase(int logarithmBase)
		{
			// Integer base, so fractional bases cannot be expressed through this setter.
			M m = this.Model;
			m.LogarithmBase = logarithmBase;

			return (A)(object)this;
		}
	}
	#endregion // NumericAxisBase
}
