namespace Infragistics.Web.Mvc
{
	#region NumericAxisBaseModel

	/// <summary>
	/// Model for a numeric axis
	/// </summary>
	public abstract class NumericAxisBaseModel : AxisModel
	{
		/// <summary>
		/// Gets or sets the minimum value of a numeric axis.
		/// </summary>
		public double? MinimumValue
		{
			// All axis values are nullable so unset options are omitted from the client options.
			get { return this.GetDouble("minimumValue"); }
			set { this.SetDouble("minimumValue", value); }
		}


		/// <summary>
		/// Gets or sets the maximum value of a numeric axis.
		/// </summary>
		public double? MaximumValue
		{
			get { return this.GetDouble("maximumValue"); }
			set { this.SetDouble("maximumValue", value); }
		}


		/// <summary>
		/// Gets or sets the value in axis units to which interval stepping will be applied.
		/// </summary>
		public double? Interval
		{
			get { return this.GetDouble("interval"); }
			set { this.SetDouble("interval", value); }
		}

		/// <summary>
		/// Gets or sets the axis value at which the major tick marks will intersect with this axis or at which crossing axes will intersect this axis.
		/// </summary>
		public double? ReferenceValue
		{
			get { return this.GetDouble("referenceValue"); }
			set { this.SetDouble("referenceValue", value); }
		}


		/// <summary>
		/// Gets or sets a value indicating whether the axis is logarithmic.
		/// </summary>
		public bool? IsLogarithmic
		{
			// Read alongside LogarithmBase by the client.
			get { return this.GetBool("isLogarithmic"); }
			set { this.SetBool("isLogarithmic", value); }
		}


		/// <summary>
		/// Gets or sets the base for a logarithmic axis.
		/// </summary>
		public int? LogarithmBase
		{
			get { return this.GetInt("logarithmBase"); }
			set { this.SetInt("logarithmBase", value); }
		}
	}

	#endregion // NumericAxisBaseModel
}
